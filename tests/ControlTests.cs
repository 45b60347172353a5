using UnityEngine;
using Xunit;

public class ControlTests : EngineTest
{
    [Fact]
    public void TiltMovesTheBikeWithTheLeanClipsInsideTheRoad()
    {
        AccelerometerInput tilt = Script<AccelerometerInput>(a =>
        {
            a.Bike = Obj("Bike");
            a.Bike.AddComponent<Animation>();
            a.DashboardCamera = Obj("DashboardCamera");
            a.gameObject.AddComponent<GivingPos>();
            a.transform.position = new Vector3(20, 0, 0);
        });
        Animation clips = tilt.Bike.GetComponent<Animation>();
        AccelerometerInput.flag = true;
        AccelerometerInput.flaging = false;
        Input.acceleration = new Vector3(0.5f, 0, 0);
        Engine.Run(0.1f);
        Assert.Equal(0f, Time.timeScale);
        Assert.Equal(20.2f, tilt.transform.position.x, 4);

        AccelerometerInput.flaging = true;
        Time.timeScale = 1;
        Engine.Step(0.02f);
        Assert.Equal(20.4f, tilt.transform.position.x, 4);
        Assert.True(clips.IsPlaying("turn right"));
        Engine.Run(1f);
        // At 0.2 a step, 50 steps would reach 30.4. The expected 24.52 is where the right-hand
        // clip holds the bike.
        Assert.Equal(24.52f, tilt.transform.position.x);

        Input.acceleration = new Vector3(-0.05f, 0, 0);
        Engine.Step(0.02f);
        // A small left tilt of -0.05 moves only 0.02, from 24.52 to 24.5.
        Assert.Equal(24.5f, tilt.transform.position.x, 4);
        Assert.Equal("race", clips.queued);
        Input.acceleration = new Vector3(-0.5f, 0, 0);
        Engine.Run(1f);
        Assert.True(clips.IsPlaying("turn left"));
        // At -0.5 tilt, 50 steps of 0.2 would reach 14.5. The expected 15.47 is the left-hand
        // clip.
        Assert.Equal(15.47f, tilt.transform.position.x);
    }

    [Fact]
    public void TiltMoverNeedsMoreThanPointTwoRightAndPointFourLeft()
    {
        TiltMover mover = Script<TiltMover>();
        float[] readings = { 0.2f, 0.3f, -0.4f, -0.5f };
        // Each expected move is half the reading once the reading passes its limit: 0.3 gives 0.15
        // and -0.5 gives -0.25. A reading of 0.2 or -0.4, exactly at the limit, gives nothing.
        float[] moves = { 0, 0.15f, 0, -0.25f };
        for (int i = 0; i < readings.Length; i++)
        {
            Input.acceleration = new Vector3(readings[i], 0, 0);
            float before = mover.transform.position.x;
            Engine.Step(0.02f);
            Assert.Equal(moves[i], mover.transform.position.x - before, 4);
        }
    }

    [Fact]
    public void ButtonsMoveTheCarFiftyUnitsASecondAndTheLeftTouchSetsTheFlags()
    {
        GameObject car = Obj("car");
        left_move left = Script<left_move>(l => l.Car = car);
        right_move right = Script<right_move>(r => r.Car = car);
        // This first step runs Start and leaves a 0.02 s step behind. One unit per press matches
        // fifty units a second over that step.
        Engine.Step(0.02f);
        left.left_move_button();
        Assert.Equal(-1f, car.transform.position.x, 4);
        right.right_move_button();
        right.right_move_button();
        // One left press and two right presses: -1 + 2 = 1.
        Assert.Equal(1f, car.transform.position.x, 4);

        // These flags are statics that Engine.Reset does not clear, so the test clears them
        // itself.
        LeftRightButton.LeftRightPressed = LeftRightButton.flagss = false;
        LeftRightButton button = Script<LeftRightButton>(b =>
        {
            b.gameObject.name = "Left";
            b.SteeringWheel = Obj("wheel");
            b.gameObject.AddComponent<GUITexture>().pixelInset = new Rect(0, 0, 100, 100);
        });
        Input.mouseHeld = true;
        // (150, 50) lies outside the 100-by-100 inset at the origin, so neither flag is set. (50,
        // 50) lies inside and sets both.
        Input.mousePosition = new Vector3(150, 50, 0);
        Engine.Step(0.02f);
        Assert.False(LeftRightButton.LeftRightPressed || LeftRightButton.flagss);
        Input.mousePosition = new Vector3(50, 50, 0);
        Engine.Step(0.02f);
        Assert.True(LeftRightButton.LeftRightPressed && LeftRightButton.flagss);
    }

    [Fact]
    public void CamerasToggleBetweenViewsAndTheFixedCameraLooksAtThePlayer()
    {
        change views = Script<change>(c =>
        {
            c.bike_steering = Obj("steering", active: false);
            c.bike_steering_Camera = Obj("steering camera", active: false);
            c.bike_Character = Obj("character");
            c.bike_backcamera = Obj("back camera");
        });
        // The first step runs Start, which must show the steering view and hide the character and
        // back camera.
        Engine.Step(0.02f);
        Assert.True(views.bike_steering.activeSelf && views.bike_steering_Camera.activeSelf);
        Assert.False(views.bike_Character.activeSelf || views.bike_backcamera.activeSelf);
        views.camera_change();
        Assert.True(views.bike_Character.activeSelf && views.bike_backcamera.activeSelf);
        Assert.False(views.bike_steering.activeSelf || views.bike_steering_Camera.activeSelf);
        views.camera_change();
        Assert.True(views.bike_steering.activeSelf);

        pressure inside = Script<pressure>(p =>
        {
            p.CarCam = new[] { Obj("cam") };
            p.car_inside = new[] { Obj("inside") };
            p.Carbody = new[] { Obj("body", active: false) };
            p.RccCarCam = Obj("rcc cam", active: false);
            p.LeftRareCam = Obj("mirror");
        });
        // Both flags are statics; the asserts expect each one to be cleared in the step that
        // handles it.
        pressure.flag = true;
        Engine.Step(0.02f);
        Assert.False(pressure.flag || inside.CarCam[0].activeSelf || inside.car_inside[0].activeSelf || inside.LeftRareCam.activeSelf);
        Assert.True(inside.Carbody[0].activeSelf && inside.RccCarCam.activeSelf);
        pressure.flag = pressure.flagss = true;
        Engine.Step(0.02f);
        Assert.False(pressure.flagss || inside.Carbody[0].activeSelf || inside.RccCarCam.activeSelf);
        Assert.True(inside.CarCam[0].activeSelf && inside.car_inside[0].activeSelf && inside.LeftRareCam.activeSelf);

        RCCChildFixedCam fixedCam = Script<RCCChildFixedCam>(c => c.player = Obj("Player").transform);
        fixedCam.player.position = new Vector3(3, 4, 3);
        Engine.Step(0.02f);
        // With the camera at the origin, the unit vector toward (3, 4, 3) is (3, 4, 3)/√34, about
        // (0.51, 0.69, 0.51). Rotating the local forward (0, 0, 1) must give that vector.
        Vector3 forward = fixedCam.transform.rotation * new Vector3(0, 0, 1);
        Assert.Equal(0.51f, forward.x, 2);
        Assert.Equal(0.69f, forward.y, 2);
        Assert.Equal(0.51f, forward.z, 2);
    }

    [Fact]
    public void LeanKeysPlayTheLeanAndReturnClips()
    {
        Animator lean = Script<RunAnimation>(r => r.gameObject.AddComponent<Animator>()).GetComponent<Animator>();
        string[] clips = { "Take 001 2", "Take 001", "Take 001 3", "Take 001 1" };
        for (int i = 0; i < 4; i++)
        {
            KeyCode key = i < 2 ? KeyCode.A : KeyCode.D;
            // Even passes press the key and odd passes release it. Because a key event lasts one
            // step, each clip is checked in the step that saw the event.
            if (i % 2 == 0)
                Input.PressKey(key);
            else
                Input.ReleaseKey(key);
            Engine.Step(0.02f);
            Assert.True(lean.IsPlaying(clips[i]));
        }
    }
}
