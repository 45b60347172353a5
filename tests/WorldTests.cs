/*
 * Checks the endless-road generators, traffic cars, the camera gate and small scene helpers. Cycle
 * builds one inactive segment template per position. It names the generator after its
 * environment's root segment and places it at z 1000. It then fires player triggers and checks
 * where each spawned clone lands, including the wrap back to the first segment. The remaining
 * tests drive traffic movement and removal, the gate's view swap and self-removal, the coin pick,
 * and batching and detaching under a parent.
 */
using UnityEngine;
using Xunit;

public class WorldTests : EngineTest
{
    // Drives a road generator through one cycle from its root segment and back to the start.
    static void Cycle<T>(string root, float[] offsets, float wrap) where T : MonoBehaviour, new()
    {
        // Reset is needed because one test runs several cycles. OnlyOnce is static and is set true
        // so the check after the first step proves the generator cleared it.
        Engine.Reset();
        GameController.OnlyOnce = true;
        // The way0 root template plus one template per offset; Waygenerator's five offsets give
        // six ways.
        GameObject[] ways = new GameObject[offsets.Length + 1];
        for (int i = 0; i < ways.Length; i++)
            ways[i] = Obj("way" + i, active: false);
        T generator = Script<T>(g =>
        {
            g.gameObject.name = root;
            g.transform.position = new Vector3(0, 0, 1000);
            typeof(T).GetField("Ways").SetValue(g, ways);
        });
        Engine.Step(0.02f);
        Assert.False(GameController.OnlyOnce);
        Collider player = Obj("Player", "Player").AddComponent<Collider>();
        // Pass i should clone way(i mod count). For Waygenerator, pass 1 gives way1 at z 1125, and
        // pass 6 wraps to way0 at 1000 + 120 = 1120.
        for (int i = 1; i <= offsets.Length + 1; i++)
        {
            generator.gameObject.SendMessage("OnTriggerEnter", player);
            GameObject spawned = GameObject.Find("way" + i % (offsets.Length + 1) + "(Clone)");
            Assert.Equal(1000 + (i > offsets.Length ? wrap : offsets[i - 1]), spawned.transform.position.z);
            // Removing each clone lets the final Find for way1(Clone) see only the clone from the
            // next pass.
            Object.Destroy(spawned);
        }
        Assert.True(ways[0].activeSelf);
        // One more pass after the wrap spawns way1 again, so the cycle restarts.
        generator.gameObject.SendMessage("OnTriggerEnter", player);
        Assert.NotNull(GameObject.Find("way1(Clone)"));
    }

    [Fact]
    public void RootSegmentSeedsTheRoadAndEachPassSpawnsTheNextSegment()
    {
        // Only this road uses a first offset (125) that differs from the rest (185) and from its
        // wrap (120).
        Cycle<Waygenerator>("P1", new float[] { 125, 185, 185, 185, 185 }, 120);
    }

    [Fact]
    public void EveryEnvironmentsRoadWrapsToItsFirstSegment()
    {
        // The beach road spawns behind its generator, at negative offsets.
        Cycle<beach_waygenerator>("B1", new float[] { -120, -120, -120, -120, -120, -120, -120, -120, -120, -120 }, -120);
        Cycle<jungle_waygenerator>("J1", new float[] { 600, 600, 600, 600 }, 600);
        Cycle<night_waygenerator>("CITY_1_night", new float[] { 300, 300, 300, 300, 300, 300, 300, 300, 300, 300 }, 300);
        Cycle<snow_waygenrator>("sn1", new float[] { 600, 600, 600 }, 600);
    }

    [Fact]
    public void TrafficMovesAndSpinsAndIsRemovedByTheDestroyerAndCheckpoints()
    {
        Trafficcarforward car = Script<Trafficcarforward>(c => c.gameObject.AddComponent<TrafficTyre>());
        Engine.Run(1f);
        // After 1 s the car sits at z 2, to three decimals, and its rotation is no longer
        // identity.
        Assert.Equal(2f, car.transform.position.z, 3);
        Assert.NotEqual(Quaternion.identity, car.transform.rotation);

        GameObject body = Obj("Traffic body", "Traffic");
        body.transform.parent = car.transform;
        // The collider sits on a child tagged Traffic, yet the parent car is gone too.
        Script<DestroyTraffic>().gameObject.SendMessage("OnTriggerEnter", body.AddComponent<Collider>());
        Assert.Null(GameObject.Find("Trafficcarforward"));
        Assert.Null(GameObject.Find("Traffic body"));

        GameObject segment = Obj("segment");
        GameController.OnlyOnce = false;
        GameController gate = Script<GameController>(g =>
        {
            g.transform.parent = segment.transform;
            g.CarCam = new[] { Obj("CarCam", active: false) };
            g.car_inside = new[] { Obj("car_inside", active: false) };
            g.Carbody = new[] { Obj("Carbody") };
            g.LeftrareMirror = Obj("LeftrareMirror", active: false);
            g.RccCarCam = Obj("RccCarCam");
        });
        // The flag is already true right after Script returns, before any step.
        Assert.True(GameController.OnlyOnce);
        Engine.Step(0.02f);
        // After one step the inside views and mirror are on, while the car body and RCC camera are
        // off.
        Assert.True(gate.CarCam[0].activeSelf && gate.car_inside[0].activeSelf && gate.LeftrareMirror.activeSelf);
        Assert.False(gate.Carbody[0].activeSelf || gate.RccCarCam.activeSelf);
        // A Player trigger removes the gate together with its parent segment.
        gate.gameObject.SendMessage("OnTriggerEnter", Obj("Player", "Player").AddComponent<Collider>());
        Assert.Null(GameObject.Find("segment"));
        Assert.Null(GameObject.Find("GameController"));
    }

    [Fact]
    public void OneOfFourCoinsShows()
    {
        adcoins_lo coins = Script<adcoins_lo>(c => c.coins = new[] { Obj("c0", active: false), Obj("c1", active: false), Obj("c2", active: false), Obj("c3", active: false) });
        Engine.Step(0.02f);
        // From four inactive coins, one step leaves exactly one active.
        Assert.Single(coins.coins, c => c.activeSelf);
    }

    [Fact]
    public void SceneHelpersBatchDetachAndReadTheGrandparent()
    {
        GameObject grandparent = Obj("C4");
        GameObject parent = Obj("parent");
        parent.transform.parent = grandparent.transform;
        MeshCombiner batch = Script<MeshCombiner>(m => m.transform.parent = parent.transform);
        GameObject child = Obj("child");
        child.transform.parent = batch.transform;
        Script<carDestroy20>(c => c.transform.parent = parent.transform);
        NullParent loose = Script<NullParent>(n => n.transform.parent = parent.transform);
        Engine.Step(0.02f);
        // Static marking covers the batch and its child but not the parent above it. NullParent
        // detaches itself, while the batch keeps its parent.
        Assert.True(batch.gameObject.isStatic && child.isStatic);
        Assert.False(parent.isStatic);
        Assert.Null(loose.transform.parent);
        Assert.Same(parent.transform, batch.transform.parent);
    }
}
