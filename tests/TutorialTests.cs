/*
 * Exercises the tutorial scene flow. The constructor resets the static flags shared across tests
 * and builds the tutorial, car and camera-switch scripts with the objects they reference. The
 * first test calls each step in turn (race, brake, tilt, camera) and advances time to check each
 * title toggles, then checks the timed callouts, the end panel and the scene loads. The second
 * test calls steps out of turn and checks the tutorial stays put.
 */
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class TutorialTests : EngineTest
{
    TutorialTraffic tutorial;
    carForwardTut car;
    change cameras;

    public TutorialTests()
    {
        // These counters and TiltControl.flag are static, so they survive between test instances;
        // zeroing them first stops one test's presses leaking into the next.
        TutorialTraffic.tiltPressflag = TutorialTraffic.cameraPressflag = TutorialTraffic.BrakeeePressflag = 0;
        TiltControl.flag = false;
        tutorial = Script<TutorialTraffic>(t =>
        {
            // Each public instance field declared on TutorialTraffic is filled by its type and
            // name. GameObject fields start inactive, so activeSelf checks begin from off. Text
            // fields get labels. Every other field gets an object carrying a Button.
            foreach (FieldInfo f in typeof(TutorialTraffic).GetFields(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly))
                f.SetValue(t, f.FieldType == typeof(GameObject) ? Obj(f.Name, active: false) : f.FieldType == typeof(Text) ? Label(f.Name) : Obj(f.Name).AddComponent<Button>());
        });
        car = Script<carForwardTut>(c =>
        {
            // The controller's enabled state is checked during the tilt step, so it must sit on
            // the car's own object.
            c.gameObject.AddComponent<RCCCarControllerV2>();
            c.gameObject.AddComponent<TiltControl>();
        });
        cameras = Script<change>(c =>
        {
            c.bike_steering = Obj("steering");
            c.bike_steering_Camera = Obj("steering camera");
            c.bike_Character = Obj("character");
            // Needed because the first camera_change is checked through IsPlaying("race").
            c.bike_Character.AddComponent<Animation>();
            c.bike_backcamera = Obj("back camera");
        });
        Engine.Step(0.02f);
    }

    [Fact]
    public void TutorialRunsRaceBrakeTiltCameraThenTheCalloutsAndTheEndPanel()
    {
        Assert.False(tutorial.pause.interactable);
        Assert.True(tutorial.race_Title.activeSelf && tutorial.starting.activeSelf);
        // Passing z 4.5 within 0.5 s means the car moves faster than 9 units per second.
        car.carrace();
        Engine.Run(0.5f);
        Assert.False(tutorial.race_Title.activeSelf);
        Assert.True(car.transform.position.z > 4.5f);
        // The brake title appears by 1.1 s after the race call.
        Engine.Run(0.6f);
        Assert.True(tutorial.brake_Title.activeSelf);

        car.brakecar();
        Engine.Run(0.2f);
        Assert.False(tutorial.brake_Title.activeSelf || tutorial.bikeRide.activeSelf);
        Assert.True(tutorial.tilt_Title.activeSelf);
        Engine.Run(1f);
        Assert.False(tutorial.tilt_Title.activeSelf);
        Assert.True(TiltControl.flag);

        // Tilting right and then left, one step each, counts as two tilt presses.
        Input.acceleration = new Vector3(0.1f, 0, 0);
        Engine.Step(0.02f);
        Input.acceleration = new Vector3(-0.1f, 0, 0);
        Engine.Step(0.02f);
        Assert.Equal(2, TutorialTraffic.tiltPressflag);
        Assert.False(car.GetComponent<RCCCarControllerV2>().enabled);
        // After another 2.02 s the camera title is up and tilt control is switched back off.
        Engine.Run(2.02f);
        Assert.True(tutorial.camera_Title.activeSelf);
        Assert.False(TiltControl.flag);

        cameras.camera_change();
        Assert.True(cameras.bike_Character.GetComponent<Animation>().IsPlaying("race"));
        Engine.Step(0.02f);
        Assert.False(tutorial.camera_Title.activeSelf);
        cameras.camera_change();
        Assert.True(cameras.bike_steering.activeSelf);
        // The callouts follow at fixed gaps: distance at 2.1 s, then time, score and speed 2.52 s
        // apart, and the end panel 3.02 s after speed.
        Engine.Run(2.1f);
        Assert.True(tutorial.distance_Title.activeSelf);
        Assert.Equal("5 km", tutorial.distances.text);
        Engine.Run(2.52f);
        Assert.True(tutorial.time_Title.activeSelf);
        Engine.Run(2.52f);
        Assert.True(tutorial.score_Title.activeSelf);
        Engine.Run(2.52f);
        Assert.True(tutorial.speed_Title.activeSelf);
        // The Tutorial preference only turns to 1 once the end panel shows.
        Assert.Equal(0, PlayerPrefs.GetInt("Tutorial"));
        Engine.Run(3.02f);
        Assert.True(tutorial.last_Title.activeSelf);
        Assert.False(tutorial.speed_Title.activeSelf);
        Assert.Equal(1, PlayerPrefs.GetInt("Tutorial"));

        // With Sc at 1, plays loads city_day. The second test does not set Sc and expects
        // endless1.
        PlayerPrefs.SetInt("Sc", 1);
        tutorial.plays();
        Assert.Equal("city_day", SceneManager.GetActiveScene().name);
        tutorial.menus();
        Assert.Equal("Loading", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void StepsOutOfOrderDoNotAdvanceTheTutorial()
    {
        // Camera presses before the tilt step do not count, and no callout starts.
        cameras.camera_change();
        cameras.camera_change();
        Engine.Run(2.5f);
        Assert.Equal(0, TutorialTraffic.cameraPressflag);
        Assert.False(tutorial.distance_Title.activeSelf);

        // A tilt before braking neither moves the car sideways nor counts as a press.
        Input.acceleration = new Vector3(0.5f, 0, 0);
        Engine.Run(0.5f);
        Assert.Equal(0f, car.transform.position.x);
        Assert.Equal(0, TutorialTraffic.tiltPressflag);

        car.brakecar();
        Engine.Run(2f);
        Assert.True(TiltControl.flag);
        // Clearing the flag and braking again shows the brake step takes effect only once.
        TiltControl.flag = false;
        car.brakecar();
        Engine.Run(2f);
        Assert.False(TiltControl.flag);
        Assert.Equal(0, carForwardTut.carmoveflag);

        tutorial.plays();
        Assert.Equal("endless1", SceneManager.GetActiveScene().name);
    }
}
