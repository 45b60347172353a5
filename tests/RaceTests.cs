/*
 * Exercises the time-trial race: the start script, the Timee HUD timer and counters, checkpoint
 * spawning and refills, near-miss scoring, crashes, and the time-out flow with its rewarded video
 * and results. It also covers pause and the health bar. Hud and the builders below wire each
 * script before it activates. Engine.Step and Engine.Run advance frames and time so timings can be
 * pinned to a frame. Most shared state is static on Timee, Checkpoint, AccelerometerInput and
 * HealthScript, so tests set the values they rely on and read results back from those statics.
 */
using admob;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class RaceTests : EngineTest
{
    /// <summary>
    /// Builds a Traffic-tagged collider, the tag the near-miss and crash tests pass in. The wall in
    /// the ignored-hit test has none and is ignored.
    /// </summary>
    static Collider Traffic() => Obj("traffic car", "Traffic").AddComponent<Collider>();

    [Fact]
    public void RaceStartsOnTiltSteeringAndCountsTimeCashAndDistance()
    {
        GameObject bike = Obj("Bike");
        Animation clips = bike.AddComponent<Animation>();
        GameObject player = Obj("Player", "Player");
        RCCCarControllerV2 controller = player.AddComponent<RCCCarControllerV2>();
        Starting_game race = Script<Starting_game>(s =>
        {
            s.car = player;
            s.RCC = Obj("RCC");
            s.Bike = bike;
        });
        Timee timee = Hud();
        // After one second the start script has switched the controller to tilt steering without
        // the wheel, hidden RCC, started the race clip and set both accelerometer flags. The HUD
        // shows 29 seconds and cash 1.
        Engine.Run(1f);
        Assert.True(controller.useAccelerometerForSteer);
        Assert.False(controller.steeringWheelControl);
        Assert.False(race.RCC.activeSelf);
        Assert.True(clips.IsPlaying("race"));
        Assert.True(AccelerometerInput.flag && AccelerometerInput.flaging);
        Assert.Equal("29", timee.text.text);
        Assert.Equal("1", timee.cash12.text);
        // Four more seconds give 25 seconds left, cash 5 and distance 1, so the timer and cash
        // move one unit per second.
        Engine.Run(4f);
        Assert.Equal("25", timee.text.text);
        Assert.Equal("5", timee.cash12.text);
        Assert.Equal("1", timee.distance.text);
    }

    [Fact]
    public void ScoreFlagSetsHowCashAndDistanceCount()
    {
        Hud();
        Engine.Step(0.02f);
        // Zeroing the counters isolates one second at score_flag 1, which adds about 15 cash and 2
        // distance.
        Timee.cash_award = 0;
        Timee.total_distance = 0;
        Timee.score_flag = 1;
        Engine.Run(1f);
        Assert.InRange(Timee.cash_award, 14.9f, 15.1f);
        Assert.InRange(Timee.total_distance, 1.99f, 2.01f);

        // score_flag 2 adds a one-off bonus in a single frame, from about 15 to about 115.3, and
        // then resets the flag to 0.
        Timee.score_flag = 2;
        Engine.Step(0.02f);
        Assert.InRange(Timee.cash_award, 115.2f, 115.4f);
        Assert.Equal(0, Timee.score_flag);

        // With score_flag 10, the value a crash sets, a full second changes neither cash nor
        // distance.
        Timee.score_flag = 10;
        float cash = Timee.cash_award, distance = Timee.total_distance;
        Engine.Run(1f);
        Assert.Equal(cash, Timee.cash_award);
        Assert.Equal(distance, Timee.total_distance);
    }

    [Fact]
    public void CheckpointSpawnsTrafficAheadAndPassingOneRefillsTheTime()
    {
        GameObject player = Obj("Player", "Player");
        // Moving the player past z 400 spawns one clone of the traffic car. For a player at 401
        // the clone lands 100 ahead at z 501, with x 18.13.
        Script<Checkpoint>(c => c.car = new[] { Obj("Traffic car", "Traffic") });
        Timee timee = Hud();
        Engine.Step(0.02f);
        player.transform.position = new Vector3(20, 0, 401);
        Engine.Step(0.02f);
        Assert.Equal(1, Checkpoint.check_counter);
        GameObject spawned = GameObject.Find("Traffic car(Clone)");
        Assert.Equal(501f, spawned.transform.position.z);
        Assert.Equal(18.13f, spawned.transform.position.x);

        // With check_counter 5 the gate refills timeLeft to 25. The next frame shows the
        // checkpoint popup with its animation and adds about 100 cash, and the popup hides after
        // about a second.
        NextCheckpoint gate = Script<NextCheckpoint>();
        Timee.timeLeft = 3;
        Timee.cash_award = 0;
        Checkpoint.check_counter = 5;
        gate.gameObject.SendMessage("OnTriggerEnter", player.AddComponent<Collider>());
        Assert.Equal(25f, Timee.timeLeft);
        Engine.Step(0.02f);
        Assert.True(timee.TextObj.activeSelf);
        Assert.True(timee.TextObj.GetComponent<Animator>().IsPlaying("New Animation 2"));
        Assert.InRange(Timee.cash_award, 100f, 101f);
        Engine.Run(1.02f);
        Assert.False(timee.TextObj.activeSelf);

        // With check_counter 2 the same gate refills 30 seconds instead of 25.
        Checkpoint.check_counter = 2;
        gate.gameObject.SendMessage("OnTriggerEnter", player.GetComponent<Collider>());
        Assert.Equal(30f, Timee.timeLeft);
    }

    [Fact]
    public void CheckpointGapsGrowWithTheSpawnCount()
    {
        GameObject player = Obj("Player", "Player");
        Script<Checkpoint>(c => c.car = new[] { Obj("Traffic car", "Traffic") });
        Engine.Step(0.02f);
        // Moves the player, steps one frame, then checks how many spawns the checkpoint has
        // counted.
        void DriveTo(float z, int spawns)
        {
            player.transform.position = new Vector3(20, 0, z);
            Engine.Step(0.02f);
            Assert.Equal(spawns, Checkpoint.check_counter);
        }
        // Up to 3 spawns cars come 700 apart, 4 to 6 900, 7 to 12 1100, and 710 after.
        DriveTo(400, 0);
        // 401 crosses the first threshold. The next one is 700 on, so 1101 spawns nothing and 1102
        // spawns.
        DriveTo(401, 1);
        DriveTo(1101, 1);
        DriveTo(1102, 2);
        // Setting check_counter directly jumps to a later band without driving through the spawns
        // in between. Each following pair pins the last position that spawns nothing and the first
        // that does.
        Checkpoint.check_counter = 4;
        DriveTo(1902, 4);
        DriveTo(1903, 5);
        Checkpoint.check_counter = 7;
        DriveTo(3303, 7);
        DriveTo(3304, 8);
        Checkpoint.check_counter = 13;
        DriveTo(4104, 13);
        DriveTo(4105, 14);
    }

    [Fact]
    public void FastNearMissShowsThePopupAndScoresSlowPassHidesIt()
    {
        // With flag_1endless cleared, the near miss counts toward the race counters on Timee.
        Player1endlesshit.flag_1endless = false;
        Hud();
        NearRightMiss near = NearMiss();
        Engine.Step(0.02f);
        Timee.total_distance = 100;
        // At speed 101 and distance 100 the pass shows " +50.40" and adds 100 near-miss points. It
        // also shows the popup with isRestarting set and its animation playing, and pays about 100
        // cash on the next frame.
        RCCUIDashboardDisplay.speed_bike = 101;
        near.gameObject.SendMessage("OnTriggerEnter", Traffic());
        Assert.Equal(" +50.40", near.text.text);
        Assert.Equal(100, Timee.near_missPoints);
        Animator popup = near.TextObj2.GetComponent<Animator>();
        Assert.True(near.TextObj2.activeSelf && popup.GetBool("isRestarting") && popup.IsPlaying("New Animation 13"));
        Engine.Step(0.02f);
        Assert.InRange(Timee.cash_award, 100f, 101f);

        // NearLeftMiss, built with no wiring, still sets cash_flag on a traffic pass.
        NearLeftMiss left = Script<NearLeftMiss>();
        left.gameObject.SendMessage("OnTriggerEnter", Traffic());
        Assert.True(Timee.cash_flag);

        // 101 qualified but 100 does not. This pass hides both popups and adds no points.
        RCCUIDashboardDisplay.speed_bike = 100;
        near.gameObject.SendMessage("OnTriggerEnter", Traffic());
        Assert.False(near.TextObj.activeSelf || near.TextObj2.activeSelf);
        Assert.Equal(100, Timee.near_missPoints);
    }

    [Fact]
    public void NearMissLabelFollowsTheDistance()
    {
        Player1endlesshit.flag_1endless = false;
        NearRightMiss near = NearMiss();
        RCCUIDashboardDisplay.speed_bike = 120;
        // At speed 120 the label changes only at these distances: below 50 gives " +15.46", 50
        // through 299 gives " +50.40", and 300 gives " +100".
        float[] distances = { 49, 50, 51, 299, 300 };
        string[] labels = { " +15.46", " +50.40", " +50.40", " +50.40", " +100" };
        for (int i = 0; i < distances.Length; i++)
        {
            Timee.total_distance = distances[i];
            near.gameObject.SendMessage("OnTriggerEnter", Traffic());
            Assert.Equal(labels[i], near.text2.text);
        }
    }

    /// <summary>
    /// Builds a player with all that the crash test checks: controller, UI input at 1, StopCar, a
    /// hidden bike with animations, the play cameras and Game shown, and the accident camera
    /// hidden.
    /// </summary>
    static PlayerCarHit CrashablePlayer() => Script<PlayerCarHit>(p =>
    {
        p.gameObject.tag = "Player";
        p.gameObject.AddComponent<RCCCarControllerV2>();
        p.gameObject.AddComponent<RCCUIController>().input = 1;
        p.gameObject.AddComponent<StopCar>();
        p.Bike = Obj("Bike", active: false);
        p.Bike.AddComponent<Animation>();
        p.bikeinside = Obj("bikeinside");
        p.DashboardCamera = Obj("DashboardCamera");
        p.Topcamera = Obj("Topcamera");
        p.AccidentCamera = Obj("AccidentCamera", active: false);
        p.Game = Obj("Game");
    });

    [Fact]
    public void FastTrafficHitRunsTheCrashAndPlayResumesThreeSecondsLater()
    {
        Player1endlesshit.flag_1endless = false;
        PlayerCarHit hit = CrashablePlayer();
        RCCCarControllerV2 controller = hit.GetComponent<RCCCarControllerV2>();
        RCCUIController ui = hit.GetComponent<RCCUIController>();
        Engine.Step(0.02f);
        // The flag is set on so the crash can be seen clearing it.
        AccelerometerInput.flag = true;
        RCCUIDashboardDisplay.speed_bike = 101;
        // A traffic hit at speed 101 shows the accident camera and the bike with its survive clip,
        // and hides the play cameras and Game. It also turns off tilt and the controller and sets
        // score_flag 10, and UI input is 0 by the next frame.
        hit.gameObject.SendMessage("OnCollisionEnter", new Collision(Traffic().gameObject));
        Assert.True(hit.AccidentCamera.activeSelf && hit.Bike.activeSelf);
        Assert.False(hit.Topcamera.activeSelf || hit.bikeinside.activeSelf || hit.DashboardCamera.activeSelf || hit.Game.activeSelf);
        Assert.True(hit.Bike.GetComponent<Animation>().IsPlaying("survive"));
        Assert.False(AccelerometerInput.flag || controller.enabled);
        Assert.Equal(10, Timee.score_flag);
        Engine.Step(0.02f);
        Assert.Equal(0f, ui.input);

        // Play resumes after 3 seconds, not at 2.9. Game, tilt and the controller come back,
        // score_flag returns to 0, brake and handbrake are fully on, and UI input is 0.4.
        Engine.Run(2.9f);
        Assert.False(hit.Game.activeSelf);
        Engine.Run(0.2f);
        Assert.True(hit.Game.activeSelf && AccelerometerInput.flag && controller.enabled);
        Assert.Equal(0, Timee.score_flag);
        Assert.Equal(1f, controller.brakeInput);
        Assert.Equal(1f, controller.handbrakeInput);
        Assert.Equal(0.4f, ui.input);
    }

    [Fact]
    public void SlowOrNonTrafficHitsAreIgnored()
    {
        Player1endlesshit.flag_1endless = false;
        PlayerCarHit hit = CrashablePlayer();
        Engine.Step(0.02f);
        // Neither a traffic hit at speed 100 nor a wall hit at 150 starts the crash sequence.
        RCCUIDashboardDisplay.speed_bike = 100;
        hit.gameObject.SendMessage("OnCollisionEnter", new Collision(Traffic().gameObject));
        RCCUIDashboardDisplay.speed_bike = 150;
        hit.gameObject.SendMessage("OnCollisionEnter", new Collision(Obj("wall")));
        Assert.False(hit.AccidentCamera.activeSelf);
        Assert.True(hit.Game.activeSelf);
    }

    [Fact]
    public void TimeOutOpensTheVideoPanelAndNoThanksShowsTheResults()
    {
        Timee timee = Hud();
        Engine.Step(0.02f);
        // Time running out within one frame freezes time, turns tilt off, hides InGame, and opens
        // the video panel with the banner.
        AccelerometerInput.flag = true;
        Timee.timeLeft = 0.01f;
        Engine.Step(0.02f);
        Assert.Equal(0f, Time.timeScale);
        Assert.False(AccelerometerInput.flag || timee.InGame.activeSelf);
        Assert.True(timee.videoAd.activeSelf);
        Assert.Contains("defaultBanner", Admob.Instance().banners);

        // Declining the video removes the banner. The next frame shows the high-score panel, saves
        // 40 as TimeTrialPoint and shows it as final cash.
        Timee.cash_award = 40;
        timee.no_adds_watch();
        Assert.DoesNotContain("defaultBanner", Admob.Instance().banners);
        Engine.Step(0.02f);
        Assert.False(timee.videoAd.activeSelf);
        Assert.True(timee.HighestScore.activeSelf);
        Assert.Equal(40f, PlayerPrefs.GetFloat("TimeTrialPoint"));
        Assert.Equal("40", timee.finalcash12.text);
        // Yes opens the rating panel, and cancelling that leads to the game-over panel.
        timee.hieghest_Yes();
        Assert.True(timee.rateUs.activeSelf);
        timee.feedback_cancel();
        Assert.False(timee.rateUs.activeSelf);
        Assert.True(timee.GameOver.activeSelf);

        // cash_update adds to the running cash, so 40 + 60 = 100.
        timee.cash_update(60);
        Assert.Equal(100f, Timee.cash_award);
        // playagain picks the scene by Sc: 1 reloads city_day and 2 loads endless1.
        PlayerPrefs.SetInt("Sc", 1);
        timee.playagain();
        Assert.Equal("city_day", SceneManager.GetActiveScene().name);
        PlayerPrefs.SetInt("Sc", 2);
        timee.playagain();
        Assert.Equal("endless1", SceneManager.GetActiveScene().name);
        timee.mainmenu();
        Assert.Equal("Loading", SceneManager.GetActiveScene().name);
    }

    // A race whose time has run out, with the video panel open.
    static Timee TimedOut()
    {
        Timee timee = Hud();
        Engine.Step(0.02f);
        // A negative timeLeft ends the race on the next frame.
        Timee.timeLeft = -1;
        Engine.Step(0.02f);
        return timee;
    }

    [Fact]
    public void ResultsDoubleTheDistanceAndOnlyABetterCashIsAHighScore()
    {
        // The saved 1000 beats the 999 cash, so no high-score panel shows, GameOver opens and the
        // saved value stays 1000.
        PlayerPrefs.SetFloat("TimeTrialPoint", 1000);
        Timee timee = TimedOut();
        Timee.total_distance = 12.3f;
        Timee.near_missPoints = 30;
        Timee.cash_award = 999;
        timee.no_adds_watch();
        Engine.Step(0.02f);
        // Distance 12.3 shows as "12 km" and, doubled and rounded, 24.6 as "25". Final points 55
        // equal 25 + 30 near-miss points.
        Assert.Equal("12 km", timee.finaldistance.text);
        Assert.Equal("25", timee.finaldistance2.text);
        Assert.Equal("55", timee.finalpoint.text);
        Assert.Equal("30", timee.NearMissText2.text);
        Assert.False(timee.HighestScore.activeSelf);
        Assert.True(timee.GameOver.activeSelf);
        Assert.Equal(1000f, PlayerPrefs.GetFloat("TimeTrialPoint"));
    }

    [Fact]
    public void RewardedVideoContinuesOnlyWhenFinished()
    {
        Timee timee = TimedOut();
        // A finished video in a ready zone refills 30 seconds, unfreezes time, restores tilt and
        // InGame and hides the video panel. One second later the timer shows 29.
        Advertisement.readyZones.Add("rewardedVideoZone");
        Advertisement.result = ShowResult.Finished;
        timee.RwardedVideoButton();
        Assert.Equal(30f, Timee.timeLeft);
        Assert.Equal(1f, Time.timeScale);
        Assert.True(timee.InGame.activeSelf && AccelerometerInput.flag);
        Assert.False(timee.videoAd.activeSelf);
        Engine.Run(1f);
        Assert.Equal("29", timee.text.text);

        Timee.timeLeft = -1;
        Engine.Step(0.02f);
        // Setting setnovideoadd to 2 after a time-out also resumes the race with the timer back at
        // 30.
        Timee.setnovideoadd = 2;
        Engine.Step(0.02f);
        Assert.True(timee.InGame.activeSelf && AccelerometerInput.flag);
        Engine.Run(1f);
        Assert.Equal("29", timee.text.text);

        // A skipped video goes to the high-score panel instead, and No then moves to game over.
        Advertisement.result = ShowResult.Skipped;
        timee.RwardedVideoButton();
        Assert.True(timee.HighestScore.activeSelf);
        timee.hieghest_NO();
        Assert.True(timee.GameOver.activeSelf);
        Assert.False(timee.HighestScore.activeSelf);

        // With no ready zone the button goes straight to game over.
        Advertisement.readyZones.Clear();
        timee.GameOver.SetActive(false);
        timee.RwardedVideoButton();
        Assert.True(timee.GameOver.activeSelf);
    }

    [Fact]
    public void PauseFreezesTheRaceAndResumeUndoesIt()
    {
        Timee timee = Hud();
        Engine.Step(0.02f);
        AccelerometerInput.flag = true;
        // pause freezes time, turns off tilt, hides InGame, shows the pause panel and shows one
        // StartApp ad. resume restores time, tilt and InGame and hides ResumeGame.
        timee.pause();
        Assert.Equal(0f, Time.timeScale);
        Assert.False(AccelerometerInput.flag || timee.InGame.activeSelf);
        Assert.True(timee.PausePanel.activeSelf);
        Assert.Equal(1, StartApp.StartAppWrapper.adsShown);
        timee.resume();
        Assert.Equal(1f, Time.timeScale);
        Assert.True(AccelerometerInput.flag && timee.InGame.activeSelf);
        Assert.False(timee.ResumeGame.activeSelf);

        // While active, Pause freezes time each frame. Once it is disabled, a time scale set back
        // to 1 stays at 1.
        Pause panel = Script<Pause>();
        Engine.Step(0.02f);
        Assert.Equal(0f, Time.timeScale);
        panel.gameObject.SetActive(false);
        Time.timeScale = 1;
        Engine.Step(0.02f);
        Assert.Equal(1f, Time.timeScale);
    }

    /// <summary>
    /// Puts HealthScript on an object with the Image it fills, and hands the Image back to the
    /// test.
    /// </summary>
    static Image Health() => Script<HealthScript>(h => h.gameObject.AddComponent<Image>()).GetComponent<Image>();

    [Fact]
    public void HealthStartsLowRisesByIncreaseAndDrainsByDecrease()
    {
        Image bar = Health();
        // The first frame sets fill to 0.2. increase then adds 0.3 in one frame, and decrease
        // takes 0.001 in the next.
        Engine.Step(0.02f);
        Assert.Equal(0.2f, bar.fillAmount);
        HealthScript.health_flag_increase = true;
        Engine.Step(0.02f);
        Assert.Equal(0.5f, bar.fillAmount, 5);
        HealthScript.health_flag_decrease = true;
        Engine.Step(0.02f);
        Assert.Equal(0.499f, bar.fillAmount, 5);
    }

    [Fact]
    public void HealthStopsAtFullAndStatusFallsAtZero()
    {
        // Increase from 0.8 stops at 1. Decrease at 0 stays at 0, clears health_status and resets
        // the decrease flag.
        Image bar = Health();
        Engine.Step(0.02f);
        bar.fillAmount = 0.8f;
        HealthScript.health_flag_increase = true;
        Engine.Step(0.02f);
        Assert.Equal(1f, bar.fillAmount);
        bar.fillAmount = 0;
        HealthScript.health_flag_decrease = true;
        Engine.Step(0.02f);
        Assert.Equal(0f, bar.fillAmount);
        Assert.False(HealthScript.health_status);
        Assert.False(HealthScript.health_flag_decrease);
    }
}
