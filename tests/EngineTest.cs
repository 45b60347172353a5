using System;
using UnityEngine;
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
}
