// Stand-in for UnityEngine's Application, Input, Debug and PlayerPrefs. Links and logs are printed, since
// there is no browser or console window here; PlayerPrefs keeps its ints in a file in the working directory.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class Application
    {
        public static int loadedLevel { get; internal set; }

        /// <summary>
        /// Takes effect at the end of the frame.
        /// </summary>
        public static void LoadLevel(int index) => Host.levelToLoad = index;

        public static void LoadLevelAsync(int index) => LoadLevel(index);

        public static void Quit()
        {
            Host.quitting = true;
            Console.WriteLine("Application: quit");
        }

        public static void OpenURL(string url) => Console.WriteLine("Application: open " + url);
    }

    public enum KeyCode
    {
        None = 0,
        Escape = 27,
    }

    public static class Input
    {
        internal static KeyCode heldKey;

        public static bool GetKey(KeyCode key) => key == heldKey;
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    public static class PlayerPrefs
    {
        internal const string FileName = "PlayerPrefs.txt";
        static Dictionary<string, int> _values;

        static Dictionary<string, int> Values => _values ??= File.Exists(FileName)
            ? File.ReadAllLines(FileName).Select(l => l.Split('\t')).ToDictionary(p => p[0], p => int.Parse(p[1]))
            : new Dictionary<string, int>();

        /// <summary>
        /// 0 for a key that was never set.
        /// </summary>
        public static int GetInt(string key) => Values.TryGetValue(key, out int value) ? value : 0;

        public static void SetInt(string key, int value)
        {
            Values[key] = value;
            File.WriteAllLines(FileName, Values.Select(p => p.Key + "\t" + p.Value));
        }

        internal static void Clear()
        {
            _values = new Dictionary<string, int>();
            File.Delete(FileName);
        }
    }
}
