/*
 * Drives the endless-mode scripts through whole scenarios. The first test starts a run, checks
 * that a near miss stays out of the race counter, crashes into traffic, shows the score and then
 * toggles the cameras. The second builds and clears near-miss combos. Script wires each
 * component's fields before it activates. Time passes only through Engine.Step and Engine.Run, so
 * each assertion sees the state after a known number of frames. Much of the checked state is
 * static on Timee, Timeee_1way and Player1endlesshit, so each test sets the values it depends on
 * before acting.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class EndlessTests : EngineTest
{
    /// <summary>
    /// Builds the endless score script with its label and its InGame and GameOver panels. GameOver
    /// starts hidden so the test can see it appear after a crash.
    /// </summary>
    static Timeee_1way Score() => Script<Timeee_1way>(t =>
    {
        t.text = Label();
        t.InGame = Obj("InGame");
        t.GameOver = Obj("GameOver", active: false);
    });

    [Fact]
    public void EndlessRunScoresNearMissesAndEndsOnACrash()
    {
        // flag_1endless is static and survives between tests. It is cleared here so the first
        // frame can be seen setting it.
        Player1endlesshit.flag_1endless = false;
        GameObject bike = Obj("Bike");
        Player1endlesshit endless = Script<Player1endlesshit>(p =>
        {
            // car is the script's own object, so the controller added next is the one whose
            // accelerometer steering is asserted below.
            p.car = p.gameObject;
            p.gameObject.AddComponent<RCCCarControllerV2>();
            p.gameObject.AddComponent<PlayerCarHit>();
            p.RCC = Obj("RCC");
            p.Bike = bike;
            bike.AddComponent<Animation>();
            p.stuntsBtn = Obj("stunts");
        });
        Timeee_1way score = Score();
        NearRightMiss near = NearMiss();
        // Time scale starts at zero so the assertion below shows that the first frame restored it
        // to 1.
        Time.timeScale = 0;
        Engine.Step(0.02f);
        Assert.Equal(1f, Time.timeScale);
        Assert.True(Player1endlesshit.flag_1endless && AccelerometerInput.flaging);
        Assert.True(endless.car.GetComponent<RCCCarControllerV2>().useAccelerometerForSteer);
        Assert.False(endless.stuntsBtn.activeSelf || endless.RCC.activeSelf);
        Assert.True(bike.GetComponent<Animation>().IsPlaying("race"));

        // With flag_1endless now set, a fast pass on NearRightMiss leaves Timee.near_missPoints at
        // 0, unlike the race near-miss test where the same pass scores 100.
        Timee.near_missPoints = 0;
        RCCUIDashboardDisplay.speed_bike = 101;
        near.gameObject.SendMessage("OnTriggerEnter", Obj("car", "Traffic").AddComponent<Collider>());
        Assert.Equal(0, Timee.near_missPoints);
        // Two frames after the traffic collision the test expects the game-over panel shown,
        // InGame hidden, time frozen at 0 and a score label of 100.
        endless.gameObject.SendMessage("OnCollisionEnter", new Collision(Obj("car", "Traffic")));
        Engine.Step(0.02f);
        Engine.Step(0.02f);
        Assert.True(score.GameOver.activeSelf);
        Assert.False(score.InGame.activeSelf);
        Assert.Equal(0f, Time.timeScale);
        Assert.Equal("100", score.text.text);

        // Steering and its camera start hidden while the character and back camera start shown.
        // The first frame flips them to the steering view. Each camera_change call then toggles
        // between the two views, and the stunts button shows only in the character view.
        change_endlessCamera cameras = Script<change_endlessCamera>(c =>
        {
            c.bike_steering = Obj("steering", active: false);
            c.bike_steering_Camera = Obj("steering camera", active: false);
            c.bike_Character = Obj("character");
            c.bike_backcamera = Obj("back camera");
            c.stuntsBtn = endless.stuntsBtn;
        });
        Engine.Step(0.02f);
        Assert.True(cameras.bike_steering.activeSelf && cameras.bike_steering_Camera.activeSelf);
        Assert.False(cameras.bike_Character.activeSelf || cameras.bike_backcamera.activeSelf);
        cameras.camera_change();
        Assert.True(cameras.bike_Character.activeSelf && cameras.bike_backcamera.activeSelf && cameras.stuntsBtn.activeSelf);
        Assert.False(cameras.bike_steering.activeSelf);
        cameras.camera_change();
        Assert.False(cameras.stuntsBtn.activeSelf || cameras.bike_Character.activeSelf);
        Assert.True(cameras.bike_steering.activeSelf);
    }

    [Fact]
    public void NearMissesMakeCombosThatAddTheirBonusAndClear()
    {
        // Starts with the endless flag already on, as it is once an endless run has begun.
        Player1endlesshit.flag_1endless = true;
        Timeee_1way score = Score();
        endless_rightMiss miss = Script<endless_rightMiss>(m =>
        {
            m.TextObj = Obj("popup1");
            m.text = Label();
            m.TextObj2 = Popup();
            m.text2 = Label();
            m.combo = Obj("combo", active: false);
            m.combo_text = Label();
        });
        Engine.Step(0.02f);
        // Speed 101 with distance 10 gives a qualifying near miss whose popup label is the "
        // +15.46" asserted below.
        RCCUIDashboardDisplay.speed_bike = 101;
        Timee.total_distance = 10;
        // Each Pass sends a fresh Traffic-tagged collider into the trigger, as one passing car
        // would.
        void Pass() => miss.gameObject.SendMessage("OnTriggerEnter", Obj("car", "Traffic").AddComponent<Collider>());
        Pass();
        Assert.Equal(" +15.46", miss.text.text);
        Assert.True(miss.TextObj2.activeSelf && Timee.cash_flag);
        // A lone near miss shows no combo, even after two frames.
        Engine.Step(0.02f);
        Engine.Step(0.02f);
        Assert.False(miss.combo.activeSelf);
        // A second pass turns the combo on at 1x with multiplier 1. One frame later
        // near_missPoints holds 100 and score_flag is back to 0.
        Pass();
        Engine.Step(0.02f);
        Assert.True(miss.combo.activeSelf);
        Assert.Equal(" 1x", miss.combo_text.text);
        Assert.Equal(1, Timeee_1way.multiplier);
        Engine.Step(0.02f);
        Assert.Equal(100, Timeee_1way.near_missPoints);
        Assert.Equal(0, Timeee_1way.score_flag);
        // Two more passes a frame apart raise the combo label to 2x and the points to 300.
        Pass();
        Engine.Step(0.02f);
        Pass();
        Engine.Step(0.02f);
        Engine.Step(0.02f);
        Assert.Equal(" 2x", miss.combo_text.text);
        Assert.Equal(300, Timeee_1way.near_missPoints);
        // After 2.5 seconds with no pass, the combo panel is hidden again.
        Engine.Run(2.5f);
        Assert.False(miss.combo.activeSelf);

        // Near misses a second apart are no combo.
        Pass();
        Engine.Run(1f);
        Pass();
        Engine.Step(0.02f);
        Assert.False(miss.combo.activeSelf);
        Assert.Equal(300, Timeee_1way.near_missPoints);

        // At speed 90 the pass is too slow. It hides both popup objects, including TextObj, which
        // was built active.
        RCCUIDashboardDisplay.speed_bike = 90;
        miss.gameObject.SendMessage("OnTriggerEnter", Obj("car", "Traffic").AddComponent<Collider>());
        Assert.False(miss.TextObj.activeSelf || miss.TextObj2.activeSelf);
    }
}
