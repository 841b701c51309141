// The start: does the host's part of Unity on the stand-in. Loads the main menu, then reads one command a
// line until the input ends or the game quits:
//   click METHOD   a UI button: calls that public method on the live script that has it
//   key NAME       holds that key (KeyCode) for one frame
//   press NAME     pointer down on the hold button of that ButtonName; release NAME lets it go
//   wait SECONDS   runs frames for that much game time
//   show NAME      prints the named live object's position and its scripts' public fields
using System;
using System.Collections;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.EventSystems;

Scenes.Register();
Host.LoadLevel(0);
string line;
int level = -1;
while (!Host.quitting && (line = Console.ReadLine()) != null)
{
    // A new scene gets its first frame before the player can touch it.
    for (; level != Application.loadedLevel; level = Application.loadedLevel)
    {
        Host.Frame();
    }
    string[] words = line.Trim().Split(' ', 2);
    string name = words.Length > 1 ? words[1] : "";
    MonoBehaviour[] scripts = Host.Live().SelectMany(o => o.components.OfType<MonoBehaviour>()).ToArray();
    TestGameObject button = scripts.OfType<TestGameObject>().FirstOrDefault(b => b.ButtonName == name);
    switch (words[0])
    {
        case "click":
            MonoBehaviour script = scripts.FirstOrDefault(s => Click(s, name) != null);
            if (script == null)
            {
                Console.WriteLine("No button calls " + name);
                continue;
            }
            try
            {
                Click(script, name).Invoke(script, null);
            }
            catch (TargetInvocationException e)
            {
                Console.WriteLine("Exception in " + name + ": " + e.InnerException);
            }
            break;
        case "key" when Enum.TryParse(name, out KeyCode key):
            Input.heldKey = key;
            break;
        case "press" when button != null:
            button.OnPointerDown(new PointerEventData());
            break;
        case "release" when button != null:
            button.OnPointerUp(new PointerEventData());
            break;
        case "wait" when float.TryParse(name, NumberStyles.Float, CultureInfo.InvariantCulture, out float seconds):
            Host.Run(seconds);
            continue;
        case "show" when GameObject.Find(name) is GameObject shown:
            Console.WriteLine(shown.name + " at " + shown.transform.position);
            foreach (MonoBehaviour part in shown.components.OfType<MonoBehaviour>())
            {
                Console.WriteLine("  " + part.GetType().Name + ": " + string.Join(", ", part.GetType().GetFields().Select(f => f.Name + " = " + Show(f.GetValue(part)))));
            }
            continue;
        default:
            Console.WriteLine("Unknown command or name: " + line);
            continue;
    }
    Host.Frame();
}

static MethodInfo Click(MonoBehaviour script, string method) =>
    script.GetType().GetMethod(method, BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly, Type.EmptyTypes);

static string Show(object value) => value switch
{
    GameObject o => o ? o.name + (o.activeSelf ? "" : " (hidden)") + " at " + o.transform.position : "none",
    UnityEngine.UI.Text o => o ? o.name + " \"" + o.text + "\"" : "none",
    UnityEngine.UI.Image o => o ? o.name + " " + Show(o.sprite) : "none",
    UnityEngine.Object o => o ? o.name : "none",
    ICollection items => items.Count + " items",
    null => "none",
    _ => value.ToString(),
};
