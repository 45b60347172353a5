// Does Unity's part for the time-trial race scene (city_day): builds the objects its scripts read,
// wires their fields as the scene would, and steps the frame loop until the results show.
// Usage: dotnet run --project example [speed] [tilt]
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
    /// <summary>
    /// GameObject's constructor registers the object with the engine; SetActive then wakes it. A
    /// fresh object has no behaviours to wake, so later AddComponent calls on an active object get
    /// Awake at once.
    /// </summary>
    static GameObject Obj(string name, bool active = true)
    {
        GameObject go = new GameObject(name);
        go.SetActive(active);
        return go;
    }

    static Text Label(string name) => Obj(name).AddComponent<Text>();

    public static int Main(string[] args)
    {
        // Arguments are parsed with the invariant culture, so the decimal mark is always '.'. A
        // missing argument falls back to 120 for speed and 0 for tilt. Text that is not a number
        // throws before any object is made.
        float speed = args.Length > 0 ? float.Parse(args[0], CultureInfo.InvariantCulture) : 120f;
        float tilt = args.Length > 1 ? float.Parse(args[1], CultureInfo.InvariantCulture) : 0f;
        Engine.Reset();

        // The player, as the scene holds it; the scene's objects are wired before they wake.
        GameObject player = new GameObject("Player") { tag = "Player" };
        // The player stays inactive while its scripts are added and wired. Wake returns early for
        // inactive objects, so none of their Awake calls runs before the fields are set.
        player.SetActive(false);
        player.transform.position = new Vector3(20f, 147.4f, 0f);
        GameObject bike = Obj("Bike");
        bike.AddComponent<Animation>();
        player.AddComponent<RCCCarControllerV2>();
        AccelerometerInput accelerometer = player.AddComponent<AccelerometerInput>();
        accelerometer.Bike = bike;
        accelerometer.DashboardCamera = Obj("DashboardCamera");
        player.AddComponent<GivingPos>();
        PlayerCarHit hit = player.AddComponent<PlayerCarHit>();
        hit.Bike = bike;
        hit.bikeinside = Obj("bikeinside");
        hit.DashboardCamera = accelerometer.DashboardCamera;
        hit.Topcamera = Obj("Topcamera");
        hit.AccidentCamera = Obj("AccidentCamera", false);
        player.AddComponent<RCCUIController>();
        player.AddComponent<StopCar>();
        // Activating now wakes each script on the player in the order it was added, with every
        // field above already assigned.
        player.SetActive(true);

        GameObject start = Obj("Starting_game");
        Starting_game starting = start.AddComponent<Starting_game>();
        starting.car = player;
        starting.RCC = Obj("RCC");
        starting.Bike = bike;

        // The HUD and its panels.
        GameObject hud = Obj("HUD", false);
        // HUD was made inactive, so Timee's Awake waits for hud.SetActive(true) below, after every
        // label and panel is in place.
        Timee timee = hud.AddComponent<Timee>();
        timee.text = Label("time");
        timee.cash12 = Label("cash");
        timee.distance = Label("distance");
        timee.finalcash12 = Label("finalcash");
        timee.finaldistance = Label("finaldistance");
        timee.finaldistance2 = Label("finaldistance2");
        timee.finalpoint = Label("finalpoint");
        timee.NearMissText = Label("nearmiss");
        timee.NearMissText2 = Label("nearmiss2");
        timee.InGame = Obj("InGame");
        hit.Game = timee.InGame;
        timee.GameOver = Obj("GameOver", false);
        timee.HighestScore = Obj("HighestScore", false);
        timee.videoAd = Obj("videoAd", false);
        timee.PausePanel = Obj("PausePanel");
        timee.TextObj = Obj("checkpoint popup", false);
        timee.TextObj.AddComponent<Animator>();
        timee.text_checkpointamount = Label("checkpoint amount");
        hud.SetActive(true);

        // The checkpoint spawner, with one traffic car to copy.
        GameObject traffic = Obj("TrafficCar");
        traffic.tag = "Traffic";
        traffic.AddComponent<Trafficcarforward>();
        // Checkpoint is added to an active object, so its Awake runs before its car array is set.
        // Only Start, run on the first step, can see the traffic car.
        Checkpoint checkpoint = Obj("Checkpoint").AddComponent<Checkpoint>();
        checkpoint.car = new[] { traffic };

        // 50 frames a second; the car physics' part is moving the player at the given speed.
        for (int frame = 1; !timee.videoAd.activeSelf; frame++)
        {
            // Tilt and dashboard speed are written before every step, so they hold the same
            // readings for the whole run.
            Input.acceleration = new Vector3(tilt, 0f, 0f);
            RCCUIDashboardDisplay.speed_bike = speed;
            // Moves the player along its own forward axis. At speed 120 and a time scale of 1 that
            // is 2.4 units a step, or 120 a second; a time scale of 0 stops it.
            player.transform.Translate(0f, 0f, speed * 0.02f * Time.timeScale);
            // Each step is 0.02 s of unscaled time. Step multiplies it by Time.timeScale, so a
            // paused game still runs Update, with a deltaTime of 0.
            Engine.Step(0.02f);
            // Every 50th step, once per simulated second at full scale, prints the HUD labels as
            // they stand.
            if (frame % 50 == 0)
                Console.WriteLine("time {0,3}  cash {1,5}  distance {2,4}  x {3:0.00}  traffic spawned {4}",
                    timee.text.text, timee.cash12.text, timee.distance.text, player.transform.position.x,
                    Checkpoint.check_counter);
        }

        Console.WriteLine("Time is up: the video panel is open; pressing 'no thanks'.");
        // Calls the panel's handler directly in place of a button press. One more step then lets
        // the behaviours update before the labels are read.
        timee.no_adds_watch();
        Engine.Step(0.02f);
        Console.WriteLine("near misses {0}, cash {1}, distance {2}, points {3}", timee.NearMissText.text,
            timee.finalcash12.text, timee.finaldistance.text, timee.finalpoint.text);
        // HighestScore is tested first, so if both panels are active the line reports a new high
        // score.
        Console.WriteLine(timee.HighestScore.activeSelf ? "panel: new high score" : timee.GameOver.activeSelf ? "panel: game over" : "panel: none");
        return 0;
    }
}
