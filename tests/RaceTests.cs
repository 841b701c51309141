/*
 * Runs the race scene, level 3, mostly with its own traffic off, and places copies of its traffic
 * car and pickups ahead of the player to check crashes, near-miss scoring, saved coins, the magnet
 * and the stocked power-ups with their buttons. Other tests check that road tiles are laid 50
 * apart and taken from the pool, that traffic fills a tile's spawn points, that pickups appear far
 * ahead, and how steering, the chase camera and the walls move the car.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using UnityEngine;
using Xunit;

public class RaceTests : GameTest
{
    static GameController Game => Find<GameController>("GameController");
    static PlayerController Driver => Find<PlayerController>("PlayerController");
    static TrafficController Traffic => Find<TrafficController>("TrafficController");
    static PowerUpClicksHandler Buttons => Find<PowerUpClicksHandler>("PowerUpClicksHandler");
    static Transform Player => GameObject.FindGameObjectWithTag("Player").transform;

    /// <summary>
    /// The race with no traffic of its own, so that only a test's cars are on the road.
    /// </summary>
    static void Race()
    {
        Host.LoadLevel(3);
        // Switched off before the first frame runs, so only cars placed by a test are on the road.
        Traffic.CanGenerateTraffic = false;
        Host.Frame();
    }

    /// <summary>
    /// Puts a copy of the race's traffic car or pickup of that tag on the road, dz ahead of the player.
    /// </summary>
    static GameObject Put(string tag, float x, float dz)
    {
        GameObject prefab = tag == "Traffic" ? Traffic.DummyCars[0] : Find<PickUpController>("PickUpController").PickUps.First(p => p.tag == tag);
        // Cars sit at height 0.5 and pickups at 1.3, dz along z from the player's current
        // position.
        return Object.Instantiate(prefab, new Vector3(x, tag == "Traffic" ? 0.5f : 1.3f, Player.position.z + dz), Quaternion.identity);
    }

    [Fact]
    public void TheRoadIsLaidAheadFromEveryPoolTileAndReturnedBehind()
    {
        Race();
        // At speed 300 tiles are laid quickly; a tile counts when LastTile changes over a frame,
        // and counts again when it was the pool's last child just before, showing the pool's end
        // is used.
        Driver.Speed = 300;
        PathGenerator path = Find<PathGenerator>("PathGenerator");
        Transform pool = GameObject.Find("TilesPool").transform;
        int laid = 0, laidFromPoolEnd = 0;
        while (laid < 300)
        {
            GameObject last = path.LastTile, poolEnd = pool.GetChild(pool.childCount - 1).gameObject;
            Host.Frame();
            if (path.LastTile != last)
            {
                laid++;
                laidFromPoolEnd += path.LastTile == poolEnd ? 1 : 0;
            }
        }
        Assert.True(laidFromPoolEnd > 0);
        float[] road = Enumerable.Range(0, path.transform.childCount).Select(i => path.transform.GetChild(i).position.z).OrderBy(z => z).ToArray();
        // Sorted by z, neighbouring tiles lie 50 apart, the nearest at most 110 behind the player
        // and the farthest over 150 ahead.
        Assert.All(road.Zip(road.Skip(1)), pair => Assert.Equal(50, pair.Second - pair.First, 3));
        Assert.InRange(road.First(), Player.position.z - 110, Player.position.z);
        Assert.True(road.Last() - Player.position.z > 150);
    }

    [Fact]
    public void TrafficDrivesOnAndVanishesBehindTheCarFallenOrHit()
    {
        Race();
        // One car 30 ahead and one 15 behind in lane -2.5; in lane 2.5 one 30 ahead dropped 2
        // below the road, and two cars one unit apart at 60 and 61.
        GameObject ahead = Put("Traffic", -2.5f, 30), behind = Put("Traffic", -2.5f, -15), fallen = Put("Traffic", 2.5f, 30);
        GameObject hit = Put("Traffic", 2.5f, 60), hitter = Put("Traffic", 2.5f, 61);
        fallen.transform.Translate(new Vector3(0, -2, 0));
        float z = ahead.transform.position.z;
        Host.Frame();
        Host.Frame();
        // Two frames move the car ahead by 2, one unit a frame or 50 a second; the other four are
        // destroyed and so read as false.
        Assert.Equal(z + 2, ahead.transform.position.z, 3);
        Assert.False(behind || fallen || hit || hitter);
    }

    [Fact]
    public void ANewTileGetsOneToFourCarsOnAllItsSpawnPoints()
    {
        Race();
        foreach (string name in new[] { "TwoCarTile(Clone)", "ThreeCarTile(Clone)" })
        {
            GameObject tile = Find<PathGenerator>("PathGenerator").LastTile = GameObject.Find(name);
            HashSet<string> used = new HashSet<string>();
            // Each tile's 100 calls run on a task bounded at ten seconds, so a call that does not
            // return fails with the tile's name instead of stalling the run.
            Assert.True(Task.Run(() =>
            {
                // before is the car count after the previous call, starting at 0 as the race has
                // no traffic; each call must add 1 to 4 cars.
                for (int i = 0, before = 0; i < 100; i++, before = GameObject.FindGameObjectsWithTag("Traffic").Length)
                {
                    Traffic.GenerateTraffic();
                    GameObject[] cars = GameObject.FindGameObjectsWithTag("Traffic");
                    Assert.InRange(cars.Length - before, 1, 4);
                    used.UnionWith(cars.Select(c => c.transform.position.ToString()));
                }
            }).Wait(10000), "GenerateTraffic hangs on " + name);
            // Compared as two-decimal strings, the positions used over 100 calls must equal the
            // tile's Spawnpoint positions: every spawn point gets a car at some time and no car
            // lands elsewhere.
            Assert.Equal(tile.GetComponentsInChildren<Transform>().Where(t => t.CompareTag("Spawnpoint")).Select(t => t.position.ToString()).OrderBy(p => p), used.OrderBy(p => p));
            // Destroy takes effect at the frame's end, so a frame runs before the next tile is
            // counted from zero.
            GameObject.FindGameObjectsWithTag("Traffic").ToList().ForEach(Object.Destroy);
            Host.Frame();
        }
    }

    [Fact]
    public void HittingATrafficCarStopsThePlayerInTheCrashView()
    {
        Race();
        // A car 10 ahead in the player's lane: within two seconds the player stops and the follow
        // camera is marked destroyed; the next second leaves the car's z unchanged with the camera
        // 20 to the side.
        Put("Traffic", 0, 10);
        Host.Run(2);
        Assert.True(Driver.IsStopped);
        Assert.True(Camera.main.GetComponent<SmoothFollowCSharp>().IsDestroyed);
        float z = Player.position.z;
        Host.Run(1);
        Assert.Equal(z, Player.position.z);
        Assert.Equal(20, System.Math.Abs(Camera.main.transform.position.x - Player.position.x), 3);
    }

    [Fact]
    public void PassingCloseToATrafficCarScoresTimesTheMultiplier()
    {
        Race();
        // A car 2.5 to the side is passed without a crash, and 20 is that pass at multiplier 2.
        Game.ScoreMultiplier = 2;
        Put("Traffic", 2.5f, 10);
        Host.Run(3);
        Assert.Equal(20, Game.Score);
        Assert.False(Driver.IsStopped);
    }

    [Fact]
    public void PickupsAppearFarAheadEvery3To10Seconds()
    {
        Race();
        string[] tags = { "Coins", "CoinsBonus", "ScoreMultiplier", "Magnet", "Bomb", "RocketLauncher", "SpeedBooster", "Phoenix" };
        Dictionary<GameObject, float> aheadBy = new Dictionary<GameObject, float>();
        // 1500 frames is 30 seconds of game time; each pickup's distance ahead is recorded when
        // first seen, and one every 3 to 10 seconds allows 3 to 11 of them.
        for (int frame = 0; frame < 1500; frame++)
        {
            foreach (GameObject pickUp in tags.SelectMany(GameObject.FindGameObjectsWithTag))
            {
                aheadBy.TryAdd(pickUp, pickUp.transform.position.z - Player.position.z);
            }
            Host.Frame();
        }
        Assert.InRange(aheadBy.Count, 3, 11);
        // The first one comes with the race's first frame, on the start tile.
        Assert.All(aheadBy.Values.Skip(1), d => Assert.True(d > 100));
    }

    [Fact]
    public void CoinsAreSavedForTheGarageAndTheMultiplierRises()
    {
        Race();
        int coins = PlayerPrefs.GetInt("Coins"), multiplier = Game.ScoreMultiplier;
        // At 10, 20 and 30 ahead, the three together add 11 to the saved coins and 1 to the
        // multiplier, and the garage then shows the new total.
        Put("Coins", 0, 10);
        Put("CoinsBonus", 0, 20);
        Put("ScoreMultiplier", 0, 30);
        Host.Run(1);
        Assert.Equal(coins + 11, PlayerPrefs.GetInt("Coins"));
        Assert.Equal(multiplier + 1, Game.ScoreMultiplier);
        Load(2);
        Assert.Equal((coins + 11).ToString(), Find<CarSelectionClicksHandler>("ClicksHandler").CoinsText.text);
    }

    [Fact]
    public void TheMagnetPullsCoinsUntilItRunsOut()
    {
        Race();
        CoinAttractor magnet = Player.GetComponent<CoinAttractor>();
        // The magnet, reached within half a second, draws in and counts a coin 3.5 to the side
        // within the next half second, and about ten seconds after it was placed it has run out.
        Put("Magnet", 0, 10);
        Host.Run(0.5f);
        Assert.True(magnet.IsMagnetEnabled);
        int coins = PlayerPrefs.GetInt("Coins");
        GameObject coin = Put("Coins", 3.5f, 15);
        Host.Run(0.5f);
        Assert.False(coin);
        Assert.Equal(coins + 1, PlayerPrefs.GetInt("Coins"));
        Host.Run(9.5f);
        Assert.False(magnet.IsMagnetEnabled);
    }

    [Fact]
    public void CollectedPowerUpsAreStockedAndEachButtonUsesOne()
    {
        Race();
        GameController game = Game;
        int[] stock = { game.Bombs, game.Rockets, game.SpeedBoosters, game.Phoenixes };
        Put("Bomb", 0, 10);
        Put("RocketLauncher", 0, 15);
        Put("SpeedBooster", 0, 20);
        Put("Phoenix", 0, 25);
        Host.Run(1);
        Assert.Equal(stock.Select(n => n + 1), new[] { game.Bombs, game.Rockets, game.SpeedBoosters, game.Phoenixes });

        // Speed doubles from 60 to 120 at once and is back to 60 within 3.1 seconds.
        Buttons.SpeedBooster();
        Assert.Equal(120, Driver.Speed);
        Host.Run(3.1f);
        Assert.Equal(60, Driver.Speed);

        GameObject near = Put("Traffic", -2.5f, 20), far = Put("Traffic", 2.5f, 40);
        // The rocket removes only the nearer car, 20 ahead, and leaves an Explosion copy; the bomb
        // then clears all traffic.
        Buttons.RocketLauncher();
        Host.Frame();
        Assert.False(near);
        Assert.True(far);
        Assert.NotNull(GameObject.Find("Explosion(Clone)"));
        Buttons.Bomb();
        Host.Frame();
        Assert.Empty(GameObject.FindGameObjectsWithTag("Traffic"));

        Put("Traffic", 0, 10);
        Host.Run(2);
        Assert.True(Driver.IsStopped);
        // Phoenix undoes the crash and restores the follow camera; after four pickups and four
        // button uses each count is back where it started.
        Buttons.Phoenix();
        Assert.False(Driver.IsStopped);
        Assert.False(Camera.main.GetComponent<SmoothFollowCSharp>().IsDestroyed);
        Assert.Equal(stock, new[] { game.Bombs, game.Rockets, game.SpeedBoosters, game.Phoenixes });
    }

    [Fact]
    public void AButtonWithNoneInStockDoesNothing()
    {
        Race();
        GameController game = Game;
        game.Bombs = game.Rockets = game.SpeedBoosters = game.Phoenixes = 0;
        GameObject car = Put("Traffic", -2.5f, 20);
        // Stopped first so that Phoenix would have something to undo; with no stock the car
        // survives, speed stays 60 and the player stays stopped.
        Driver.StopPlayerMovement();
        Buttons.Bomb();
        Buttons.RocketLauncher();
        Buttons.SpeedBooster();
        Buttons.Phoenix();
        Host.Frame();
        Assert.True(car);
        Assert.Equal(60, Driver.Speed);
        Assert.True(Driver.IsStopped);
    }

    [Fact]
    public void HoldingRightSteersAndLettingGoStraightens()
    {
        Race();
        TestGameObject button = Find<TestGameObject>("SteerRight");
        WheelCollider wheel = GameObject.FindGameObjectWithTag("FrontRight").GetComponent<WheelCollider>();
        float x = Player.position.x;
        // Holding sets the front wheel to 30 degrees and moves the car over 2 to the right in a
        // second; after release and one frame, half a second brings no sideways drift and a
        // straight wheel.
        button.OnPointerDown(null);
        Host.Run(1);
        Assert.Equal(30, wheel.steerAngle);
        Assert.True(Player.position.x > x + 2);
        button.OnPointerUp(null);
        Host.Frame();
        x = Player.position.x;
        Host.Run(0.5f);
        Assert.Equal(0, wheel.steerAngle);
        Assert.Equal(x, Player.position.x);
    }

    [Fact]
    public void TheChaseCameraTrailsTheCar()
    {
        Race();
        Host.Run(1);
        // The camera stays 10 behind the player on z and level with it on x, to two decimals.
        Assert.Equal(Player.position.z - 10, Camera.main.transform.position.z, 2);
        Assert.Equal(Player.position.x, Camera.main.transform.position.x, 2);
    }

    [Fact]
    public void AWallTurnsTheCarBackTowardStraight()
    {
        Race();
        // Turned 30 degrees and put at x = 5, the car is back to 20 to 25 degrees after one frame
        // and within 0.01 of straight after a second.
        Player.rotation = Quaternion.Euler(0, 30, 0);
        Player.position = new Vector3(5, 0.5f, Player.position.z);
        Host.Frame();
        Assert.InRange(Player.eulerAngles.y, 20, 25);
        Host.Run(1);
        Assert.InRange(Player.eulerAngles.y, 0, 0.01f);
    }

    [Fact]
    public void TheRaceDrivesTheCarChosenInTheGarage()
    {
        Load(2);
        Find<CarSelectionClicksHandler>("ClicksHandler").GoRight();
        Find<CarSelectionClicksHandler>("ClicksHandler").Play();
        Host.Frame();
        // Choosing car 1 in the garage leaves only the second of the driver's cars active in the
        // race.
        Assert.Equal(new[] { false, true, false }, Driver.Cars.Select(c => c.activeSelf));
    }
}
