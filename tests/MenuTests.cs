using admob;
using UnityEngine;
using Xunit;

public class MenuTests : EngineTest
{
    [Fact]
    public void LoadingShowsTheMenuAfterTheSplashAndPlayOpensTheModes()
    {
        Loading menu = Script<Loading>(m =>
        {
            m.loading = Obj("loading");
            m.play_panel = Obj("play_panel", active: false);
            m.mode_panel = Obj("mode_panel", active: false);
        });
        Engine.Run(5.9f);
        Assert.True(menu.loading.activeSelf);
        Engine.Run(0.2f);
        Assert.False(menu.loading.activeSelf);
        Assert.True(menu.play_panel.activeSelf);
        Assert.Contains("defaultBanner", Admob.Instance().banners);

        menu.play();
        Assert.DoesNotContain("defaultBanner", Admob.Instance().banners);
        Assert.True(menu.mode_panel.activeSelf);
        Assert.False(menu.play_panel.activeSelf);
        menu.moregames();
        Assert.Contains("developer", Application.openedURL);
        menu.rateus();
        Assert.Contains("details", Application.openedURL);
        menu.exit_app();
        Assert.True(Application.quitRequested);
    }
}
