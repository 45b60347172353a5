using System;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts on an empty scene: the engine stand-in, PlayerPrefs and the SDK stand-ins reset.
public abstract class EngineTest
{
    protected EngineTest()
    {
        Engine.Reset();
    }

    // An object as a scene holds it: created inactive so its fields can be wired before Awake.
    protected static GameObject Obj(string name = "GameObject", string tag = "Untagged", bool active = true)
    {
        GameObject go = new GameObject(name) { tag = tag };
        go.SetActive(active);
        return go;
    }

    protected static T Script<T>(Action<T> wire = null) where T : MonoBehaviour, new()
    {
        GameObject go = new GameObject(typeof(T).Name);
        go.SetActive(false);
        T script = go.AddComponent<T>();
        wire?.Invoke(script);
        go.SetActive(true);
        return script;
    }

    protected static Text Label(string name = "Text") => Obj(name).AddComponent<Text>();

    // A hidden near-miss popup with the animator it plays.
    protected static GameObject Popup()
    {
        GameObject popup = Obj("popup", active: false);
        popup.AddComponent<Animator>();
        return popup;
    }

    protected static NearRightMiss NearMiss() => Script<NearRightMiss>(n =>
    {
        n.TextObj = Obj("popup1");
        n.text = Label();
        n.TextObj2 = Popup();
        n.text2 = Label();
    });

    // The race HUD with Timee and the labels and panels the scene gives it.
    protected static Timee Hud() => Script<Timee>(t =>
    {
        t.text = Label("time");
        t.cash12 = Label("cash");
        t.distance = Label("distance");
        t.finalcash12 = Label();
        t.finaldistance = Label();
        t.finaldistance2 = Label();
        t.finalpoint = Label();
        t.NearMissText = Label();
        t.NearMissText2 = Label();
        t.InGame = Obj("InGame");
        t.GameOver = Obj("GameOver", active: false);
        t.ResumeGame = Obj("ResumeGame");
        t.HighestScore = Obj("HighestScore", active: false);
        t.rateUs = Obj("rateUs", active: false);
        t.videoAd = Obj("videoAd", active: false);
        t.PausePanel = Obj("PausePanel");
        t.TextObj = Obj("checkpoint popup", active: false);
        t.TextObj.AddComponent<Animator>();
        t.text_checkpointamount = Label();
    });
}
