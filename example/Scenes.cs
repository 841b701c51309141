// The host's part of the four scenes, in build order: the objects that each scene holds, with the names,
// tags and components that the scripts look up. Unity scene files are not written; art is blank (empty
// sprites, silent clips, renderers that only have a size). Prefabs sit under an inactive holder.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Register fixes the build order: scene 0 is MainMenu, 1 Story, 2 Garage and 3 Race, the indices
/// that Application.LoadLevel takes.
/// </summary>
public static class Scenes
{
    /// <summary>
    /// CarNames and CarPrices go together by index; Race makes PlayerController.Cars in this same
    /// order, so index i is the same car in both scenes.
    /// </summary>
    public static readonly string[] CarNames = { "Hatchback", "Roadster", "Coupe" };
    public static readonly int[] CarPrices = { 0, 5, 50 };

    public static void Register()
    {
        // Clearing first means a second Register does not append copies that would shift nothing
        // but leave the list twice as long.
        Host.scenes.Clear();
        Host.scenes.AddRange(new System.Action[] { MainMenu, Story, Garage, Race });
    }

    /// <summary>
    /// The position is local to parent; with no parent the object sits at the root. An inactive
    /// object, or any child of one, is left out of Host.Live, so it gets no messages and no
    /// physics.
    /// </summary>
    static GameObject Make(string name, string tag = "Untagged", GameObject parent = null, float x = 0, float y = 0, float z = 0, bool active = true)
    {
        GameObject gameObject = new GameObject(name) { tag = tag };
        gameObject.transform.parent = parent?.transform;
        gameObject.transform.localPosition = new Vector3(x, y, z);
        // Activity is set last, once parent and position are in place.
        gameObject.SetActive(active);
        return gameObject;
    }

    /// <summary>
    /// A trigger box brings OnTriggerEnter and OnTriggerExit; a solid one brings OnCollisionEnter
    /// and OnCollisionStay.
    /// </summary>
    static void Box(GameObject gameObject, float x, float y, float z, bool isTrigger)
    {
        Collider box = gameObject.AddComponent<Collider>();
        box.size = new Vector3(x, y, z);
        box.isTrigger = isTrigger;
    }

    static void Audio(params string[] clips)
    {
        // AudioController plays only clips named here; a name not passed is matched by no clip and
        // plays nothing.
        GameObject audio = Make("AudioController", "AudioController");
        audio.AddComponent<AudioSource>();
        audio.AddComponent<AudioController>().Sounds = clips.Select(c => new AudioClip { name = c }).ToArray();
    }

    static Camera MainCamera(float y, float z)
    {
        // The MainCamera tag is what makes this Camera.main.
        return Make("Main Camera", "MainCamera", y: y, z: z).AddComponent<Camera>();
    }

    static void MainMenu()
    {
        Audio("ButtonClick");
        Make("GoogleAnalytics").AddComponent<GoogleAnalytics>();
        MainMenuClicksHandler menu = Make("MainMenuClicksHandler").AddComponent<MainMenuClicksHandler>();
        menu.MainMenuScreen = Make("MainMenuScreen");
        // The quit window starts hidden behind the main menu screen.
        menu.QuitWindowScreen = Make("QuitWindowScreen", active: false);
        menu.RateUsLink = "https://example.com/rate-us";
        menu.PromoLink = "https://example.com/promo";
        menu.MoreGamesLink = "https://example.com/more-games";
        MainCamera(5, 0).gameObject.AddComponent<SmoothFollowCSharpMainMenu>().target = Make("MenuCar").transform;
    }

    static void Story()
    {
        // The OK button starts hidden.
        Make("StoryClicksHandler").AddComponent<StoryClicksHandler>().OkButton = Make("OkButton", active: false);
    }

    static void Garage()
    {
        Audio("ButtonClick", "RejectBuy");
        CarSelectionClicksHandler garage = Make("ClicksHandler").AddComponent<CarSelectionClicksHandler>();
        garage.CoinsText = Make("CoinsText").AddComponent<Text>();
        garage.NormalPanel = Make("NormalPanel");
        garage.LockedPanel = Make("LockedPanel", active: false);
        garage.LowCoinsErrorDialog = Make("LowCoinsErrorDialog", active: false);
        garage.LoadingText = Make("LoadingText", active: false);
        garage.CarNameImage = Make("CarNameImage").AddComponent<Image>();
        // One price text shared by all cars, under LockedPanel, so it shows only while that panel
        // is active.
        Text price = Make("PriceText", parent: garage.LockedPanel).AddComponent<Text>();
        garage.SelecitonCars = CarNames.Select((name, i) =>
        {
            // Cars stand 10 apart on x: Hatchback at 0, Roadster at 10, Coupe at 20.
            MainMenuCarScript car = Make(name, x: i * 10).AddComponent<MainMenuCarScript>();
            car.CarName = name;
            car.Price = CarPrices[i];
            // Only the first car, priced 0, starts unlocked.
            car.IsLocked = i > 0;
            car.RotationSpeed = 30;
            car.PriceVisual = price;
            car.CarNameImage = new Sprite { name = name };
            return car.gameObject;
        }).ToArray();
        // The name image and the camera start on the first car, matching the first selection.
        garage.CarNameImage.sprite = garage.SelecitonCars[0].GetComponent<MainMenuCarScript>().CarNameImage;
        MainCamera(3, -10).gameObject.AddComponent<CameraScript>().Target = garage.SelecitonCars[0];
    }

    /// <summary>
    /// A road tile 50 long with a traffic spawn point at each (x, z) given. Traffic keeps to the outer
    /// lanes, so that only steering into it crashes.
    /// </summary>
    static GameObject Tile(string name, GameObject parent, params (float x, float z)[] spawnPoints)
    {
        GameObject tile = Make(name, parent: parent);
        // The road surface is 12 wide and 50 long.
        tile.AddComponent<Renderer>().bounds.size = new Vector3(12, 0.1f, 50);
        tile.AddComponent<TileCollider>();
        foreach ((float x, float z) in spawnPoints)
        {
            // Spawn points sit 0.5 up, at the height of the player's body.
            Make("Spawnpoint", "Spawnpoint", tile, x, 0.5f, z);
        }
        return tile;
    }

    static void Race()
    {
        // Children of this inactive holder are templates: they never wake, move or collide
        // themselves.
        GameObject prefabs = Make("Prefabs", active: false);
        GameObject effect = Make("PickupMagicEffect", parent: prefabs);
        effect.AddComponent<ParticleSystem>();
        Make("GameController", "GameController").AddComponent<GameController>().Explosion = Make("Explosion", parent: prefabs).AddComponent<ParticleSystem>();

        GameObject trafficCar = Make("TrafficCar", "Traffic", prefabs);
        trafficCar.AddComponent<Rigidbody>();
        Box(trafficCar, 2, 1, 4, false);
        trafficCar.AddComponent<TrafficCars>();
        // The trigger zone, 4 by 6, reaches 1 past each side and each end of the 2 by 4 car body.
        GameObject zone = Make("TriggerZone", parent: trafficCar);
        Box(zone, 4, 1, 6, true);
        zone.AddComponent<TrafficTriggerZone>();
        Make("TrafficController", "TrafficController").AddComponent<TrafficController>().DummyCars = new List<GameObject> { trafficCar };

        GameObject player = Make("Player", "Player", y: 0.5f);
        player.AddComponent<Rigidbody>();
        Box(player, 2, 1, 4, false);
        // MagnetTime is the magnet's length in seconds.
        player.AddComponent<CoinAttractor>().MagnetTime = 10;
        // Low enough to pass under the pickups, which the body collects.
        Box(Make("frontcollider", parent: player, z: 2.5f), 2, 0.5f, 1, true);
        // The wheels are found by these tags; PlayerController steers by the average of their two
        // angles.
        Make("FrontRight", "FrontRight", player, 1, 0, 1.5f).AddComponent<WheelCollider>();
        Make("FrontLeft", "FrontLeft", player, -1, 0, 1.5f).AddComponent<WheelCollider>();
        // One model per car name, in CarNames order; PlayerController shows only the one at "Car
        // Number".
        Make("PlayerController", "PlayerController").AddComponent<PlayerController>().Cars = CarNames.Select(n => Make(n, parent: player)).ToArray();

        // Weighted by repeats: coins come up most often.
        string[] pickUps = { "Coins", "Coins", "Coins", "Coins", "Coins", "Coins", "CoinsBonus", "CoinsBonus", "ScoreMultiplier", "Magnet" };
        string[] powerUps = { "Bomb", "RocketLauncher", "SpeedBooster", "Phoenix" };
        // The 14 names each make their own template, repeats included; the name is also the tag,
        // and membership in pickUps decides between PickUp and PowerUp.
        Make("PickUpController", "PickUpController").AddComponent<PickUpController>().PickUps = pickUps.Concat(powerUps).Select(t =>
        {
            GameObject pickUp = Make(t, t, prefabs);
            Box(pickUp, 1, 1, 1, true);
            if (pickUps.Contains(t))
            {
                pickUp.AddComponent<PickUp>().PickupMagicEffect = effect;
            }
            else
            {
                pickUp.AddComponent<PowerUp>();
            }
            return pickUp;
        }).ToArray();
        Make("PowerUpController", "PowerUpController").AddComponent<PowerUpController>();
        Make("PowerUpClicksHandler").AddComponent<PowerUpClicksHandler>();

        GameObject path = Make("PathGenerator", "PathGenerator");
        // The start tile is live under the path generator; the pool tiles stay in the inactive
        // holder.
        Tile("StartTile", path, (-2.5f, 10), (2.5f, 10));
        Make("TilesPool", z: -1000);
        // TwoCarTile puts a pair of cars at z 10; ThreeCarTile a pair at 0 and one more at x 2.5,
        // z 25.
        GameObject[] tiles = { Tile("TwoCarTile", prefabs, (-2.5f, 10), (2.5f, 10)), Tile("ThreeCarTile", prefabs, (-2.5f, 0), (2.5f, 0), (2.5f, 25)) };
        PathGenerator pathGenerator = path.AddComponent<PathGenerator>();
        pathGenerator.DistanceValue = 200;
        // Enough tiles in the pool for the road ahead and the two tiles kept behind.
        pathGenerator.Tiles = Enumerable.Repeat(tiles, 6).SelectMany(t => t).ToList();

        // The chase camera follows the player; PlayerController switches its crash view on and
        // off.
        MainCamera(5, -10).gameObject.AddComponent<SmoothFollowCSharp>().target = player.transform;
        // The only hold button steers right and is found by its ButtonName "Right".
        TestGameObject steer = Make("SteerRight").AddComponent<TestGameObject>();
        steer.ButtonName = "Right";
        steer.MaxSteer = 30;
        // Walls at x -6 and 6 mark the edges of the 12-wide road; 1e6 long, they line the whole
        // run, and being solid they collide rather than trigger.
        foreach ((string name, float x) in new[] { ("WallLeft", -6f), ("WallRight", 6f) })
        {
            GameObject wall = Make(name, x: x);
            Box(wall, 1, 4, 1e6f, false);
            wall.AddComponent<WallScripts>();
        }
    }
}
