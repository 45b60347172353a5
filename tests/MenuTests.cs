/*
 * Checks the menu flow: the splash in Loading, mode choice in testscript, the environment loader,
 * carSelection's cash, unlock and car-pick panels, ad-scene routing, sharing, the back key and the
 * end buttons. Scene loads are read back through the active scene name, and saved choices through
 * PlayerPrefs. Banners, opened URLs, quit requests and Android calls are read from the records the
 * test engine keeps, such as Admob's banner list and Application.openedURL.
 */
using admob;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class MenuTests : EngineTest
{
    /// <summary>
    /// This is the name of the last scene loaded, and it is null when nothing has loaded since the
    /// reset or after LoadScene(null).
    /// </summary>
    static string Loaded => SceneManager.GetActiveScene().name;

    [Fact]
    public void LoadingShowsTheMenuAfterTheSplashAndPlayOpensTheModes()
    {
        Loading menu = Script<Loading>(m =>
        {
            m.loading = Obj("loading");
            m.play_panel = Obj("play_panel", active: false);
            m.mode_panel = Obj("mode_panel", active: false);
        });
        // The splash stays up at 5.9 seconds and is gone by 6.1, when the play panel and the
        // default banner appear.
        Engine.Run(5.9f);
        Assert.True(menu.loading.activeSelf);
        Engine.Run(0.2f);
        Assert.False(menu.loading.activeSelf);
        Assert.True(menu.play_panel.activeSelf);
        Assert.Contains("defaultBanner", Admob.Instance().banners);

        // play removes the banner again and swaps the play panel for the mode panel.
        menu.play();
        Assert.DoesNotContain("defaultBanner", Admob.Instance().banners);
        Assert.True(menu.mode_panel.activeSelf);
        Assert.False(menu.play_panel.activeSelf);
        // Only a fragment of each opened URL is checked: "developer" for more games and "details"
        // for the rating page.
        menu.moregames();
        Assert.Contains("developer", Application.openedURL);
        menu.rateus();
        Assert.Contains("details", Application.openedURL);
        menu.exit_app();
        Assert.True(Application.quitRequested);
    }

    [Fact]
    public void ModeChoiceSavesTheModeAndLoadsTheAdSceneFiveSecondsLater()
    {
        testscript modes = Script<testscript>(m =>
        {
            m.Panel = Obj("Panel");
            m.Panel2 = Obj("Panel2");
            m.Panel3 = Obj("Panel3", active: false);
        });
        // One frame lets the script start before the button handler is called.
        Engine.Step(0.02f);
        // timetrail saves mode 1 under Sc, shows the banner and leaves only Panel3 visible. Its
        // scene load is delayed, so nothing has loaded at 4.9 seconds and adonly has loaded by
        // 5.1.
        modes.timetrail();
        Assert.Contains("defaultBanner", Admob.Instance().banners);
        Assert.False(modes.Panel.activeSelf);
        Assert.False(modes.Panel2.activeSelf);
        Assert.True(modes.Panel3.activeSelf);
        Assert.Equal(1, PlayerPrefs.GetInt("Sc"));
        Engine.Run(4.9f);
        Assert.Null(Loaded);
        Engine.Run(0.2f);
        Assert.Equal("adonly", Loaded);

        // Onewayendless overwrites the saved mode with 2.
        modes.Onewayendless();
        Assert.Equal(2, PlayerPrefs.GetInt("Sc"));
    }

    [Fact]
    public void RacecarLoadsTheEnvironmentSavedUnderSc()
    {
        // With no Sc saved, racecar loads nothing. Sc 1 to 3 then pick from scenes in order, for
        // example Sc 2 reads scenes[1] and loads jungle.
        testscript modes = Script<testscript>(m => { });
        modes.racecar();
        Assert.Null(Loaded);
        string[] scenes = { "city_day", "jungle", "snow" };
        for (int sc = 1; sc <= 3; sc++)
        {
            PlayerPrefs.SetInt("Sc", sc);
            modes.racecar();
            Assert.Equal(scenes[sc - 1], Loaded);
        }
    }

    /// <summary>
    /// Wires every public field declared on carSelection by reflection, each named after its field.
    /// GameObject fields get a hidden object and any other field gets a Text label. Only the play
    /// panel is then shown.
    /// </summary>
    static carSelection Selection() => Script<carSelection>(c =>
    {
        foreach (var f in typeof(carSelection).GetFields(System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.DeclaredOnly))
            f.SetValue(c, f.FieldType == typeof(GameObject) ? Obj(f.Name, active: false) : Label(f.Name));
        c.play_panel.SetActive(true);
    });

    [Fact]
    public void CarSelectionShowsCashUnlocksAnEnvironmentAndLoadsTheChosenCar()
    {
        // With 12500 cash saved, the first frame fills three labels, two of them with different
        // spacing after "Your Score:".
        PlayerPrefs.SetInt("PlayerTotalCash", 12500);
        carSelection menu = Selection();
        Engine.Step(0.02f);
        Assert.Equal("12500", menu.finalcash12.text);
        Assert.Equal(" Your Score: 12500", menu.cash2.text);
        Assert.Equal(" Your Score:12500", menu.lessscene3.text);

        menu.play_game();
        Assert.True(menu.scene_play.activeSelf);
        menu.scene2_play();
        Assert.True(menu.scene2_purchase.activeSelf);
        // Unlocking environment 2 takes 10000 here, bringing 12500 down to 2500. It also saves Sc
        // 2 and opens the car selection.
        menu.scene2_unlock();
        Assert.Equal(2500, PlayerPrefs.GetInt("PlayerTotalCash"));
        Assert.Equal(2, PlayerPrefs.GetInt("Sc"));
        Assert.True(menu.car_selection.activeSelf);
        // Car 1 needs no unlock and loads the ad scene straight away.
        menu.car1_select();
        Assert.Equal("adonly", Loaded);
    }

    [Fact]
    public void LockedItemsNeedTheirPriceAndShortCashShowsTheShortagePanel()
    {
        carSelection menu = Selection();
        Engine.Step(0.02f);

        // 19999 is one short of the 20000 the environment 3 unlock takes. So the shortage panel
        // shows, Scene3Unlock stays 0, and the back button returns to the scene panel.
        PlayerPrefs.SetInt("PlayerTotalCash", 19999);
        menu.scene3_play();
        Assert.True(menu.scene3_purchase.activeSelf);
        menu.scene3_unlock();
        Assert.True(menu.less_cash_scene3.activeSelf);
        Assert.Equal(0, PlayerPrefs.GetInt("Scene3Unlock"));
        menu.scene_back_btn();
        Assert.False(menu.less_cash_scene3.activeSelf);
        Assert.True(menu.scene_play.activeSelf);

        PlayerPrefs.SetInt("PlayerTotalCash", 20000);
        // With exactly 20000 the unlock goes through and spends all of it.
        menu.scene3_unlock();
        Assert.Equal(0, PlayerPrefs.GetInt("PlayerTotalCash"));
        menu.car_selection.SetActive(false);
        // Once environment 3 is unlocked, scene3_play saves Sc 3 and opens car selection directly
        // rather than the purchase panel.
        menu.scene3_play();
        Assert.Equal(3, PlayerPrefs.GetInt("Sc"));
        Assert.True(menu.car_selection.activeSelf);

        // 49999 is not enough for car 3. Car 2 costs 10000 and loads the ad scene on unlock,
        // bringing 49999 down to 39999.
        PlayerPrefs.SetInt("PlayerTotalCash", 49999);
        menu.car3_select();
        Assert.True(menu.car3_unlock.activeSelf);
        menu.car3_unlock_request();
        Assert.True(menu.less_cash.activeSelf);
        menu.less_cash_ok();
        Assert.False(menu.less_cash.activeSelf);
        Assert.True(menu.car_selection.activeSelf);
        menu.car2_select();
        Assert.True(menu.car2_unlock.activeSelf);
        Assert.Null(Loaded);
        menu.car2_unlock_request();
        Assert.Equal(39999, PlayerPrefs.GetInt("PlayerTotalCash"));
        Assert.Equal("adonly", Loaded);
        // Clearing the loaded scene shows that a second car2_select loads the ad scene without
        // another unlock request.
        SceneManager.LoadScene(null);
        menu.car2_select();
        Assert.Equal("adonly", Loaded);

        menu.car_select_exit();
        Assert.False(menu.car_selection.activeSelf);
        menu.back_main();
        Assert.False(menu.scene_play.activeSelf);
        Assert.True(menu.play_panel.activeSelf);
        menu.exit_game();
        Assert.True(Application.quitRequested);
    }

    [Theory]
    [InlineData(1, 0, "TutorialCity_Day")]
    [InlineData(1, 1, "city_day")]
    [InlineData(2, 0, "endless1")]
    public void AdSceneRoutesBySavedModeAndTutorial(int sc, int tutorial, string scene)
    {
        // Each case saves a mode and a tutorial flag. The ad scene removes any banner, has loaded
        // nothing by 1.06 seconds, and loads within the next 0.1. Mode 1 goes to the tutorial
        // while Tutorial is 0 and to city_day once it is 1, and mode 2 goes to endless1.
        PlayerPrefs.SetInt("Sc", sc);
        PlayerPrefs.SetInt("Tutorial", tutorial);
        Admob.Instance().banners.Add("defaultBanner");
        Script<loadingadsScript>();
        Engine.Run(1.06f);
        Assert.Empty(Admob.Instance().banners);
        Assert.Null(Loaded);
        Engine.Run(0.1f);
        Assert.Equal(scene, Loaded);
    }

    [Fact]
    public void ShareSendsThePlainTextIntentThroughTheCurrentActivity()
    {
        // shareText removes the "Play" native banner and makes a single startActivity call on the
        // current activity with an Intent. The Intent's first four calls carry, in order, the send
        // action, the plain-text type, the subject and the text holding the store link.
        Script<Share>().shareText();
        Assert.Contains("Play", Admob.Instance().nativeBannersRemoved);
        AndroidJavaObject activity = AndroidJavaObject.created.Find(o => o.className == "currentActivity");
        var start = Assert.Single(activity.calls);
        Assert.Equal("startActivity", start.method);
        var intent = (AndroidJavaObject)start.args[0];
        Assert.Equal("android.content.Intent", intent.className);
        Assert.Equal(new object[] { "ACTION_SEND" }, intent.calls[0].args);
        Assert.Equal(new object[] { "text/plain" }, intent.calls[1].args);
        Assert.Equal(new object[] { "EXTRA_SUBJECT", "Highway Car Driving in Traffic" }, intent.calls[2].args);
        Assert.Equal("EXTRA_TEXT", intent.calls[3].args[0]);
        Assert.Contains("play.google.com", (string)intent.calls[3].args[1]);
    }

    [Fact]
    public void BackKeyLoadsAStartAppAdAndQuitsOnEscape()
    {
        // The first frame loads one StartApp ad and does not quit. Releasing Escape then requests
        // quit on the next frame.
        Script<StartAppBackPlugin>();
        Engine.Step(0.02f);
        Assert.Equal(1, StartApp.StartAppWrapper.adsLoaded);
        Assert.False(Application.quitRequested);
        Input.ReleaseKey(KeyCode.Escape);
        Engine.Step(0.02f);
        Assert.True(Application.quitRequested);
    }

    [Fact]
    public void EndButtonsLoadTheRaceOrTheMenu()
    {
        // With no Sc saved, plays loads city_day and menus loads the Loading scene.
        EndButtonControl buttons = Script<EndButtonControl>();
        buttons.plays();
        Assert.Equal("city_day", Loaded);
        buttons.menus();
        Assert.Equal("Loading", Loaded);
    }
}
