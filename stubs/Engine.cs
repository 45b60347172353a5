// Stand-in for Unity's player loop: the host (a test or the example) steps it, as the engine
// would each frame, and resets it between scenes.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<(MonoBehaviour owner, string method, float due)> invokes = new List<(MonoBehaviour, string, float)>();
        private static readonly List<(MonoBehaviour owner, IEnumerator routine, float due, int frame)> coroutines = new List<(MonoBehaviour, IEnumerator, float, int)>();
        // Scaled time since the reset (Time.time): Invoke and WaitForSeconds count on it.
        internal static float clock;
        private static int frame;

        // Calls a message by its exact name, public or private, with or without its argument.
        internal static void Call(object target, string name, object arg = null)
        {
            for (System.Type t = target.GetType(); t != null; t = t.BaseType)
            {
                foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (m.Name != name)
                        continue;
                    ParameterInfo[] p = m.GetParameters();
                    if (p.Length == 0)
                        m.Invoke(target, null);
                    else if (p.Length == 1 && (arg == null || p[0].ParameterType.IsInstanceOfType(arg)))
                        m.Invoke(target, new[] { arg });
                    else
                        continue;
                    return;
                }
            }
        }

        public static void Step(float seconds)
        {
            frame++;
            Time.deltaTime = seconds * Time.timeScale;
            clock += Time.deltaTime;
            foreach (MonoBehaviour b in Live().Where(b => !b.started))
            {
                b.started = true;
                Call(b, "Start");
            }
            // FixedUpdate runs once per step here and is skipped while Time.timeScale is 0. Unity
            // instead runs it zero or more times per frame on a fixed timestep.
            if (Time.timeScale != 0)
                foreach (MonoBehaviour b in Live().Where(b => b.started))
                    Call(b, "FixedUpdate");
            foreach (MonoBehaviour b in Live().Where(b => b.started))
                Call(b, "Update");
            // OnGUI runs once per step here. Unity calls it once for each GUI event, with at least
            // a layout pass and a repaint pass per frame.
            foreach (MonoBehaviour b in Live().Where(b => b.started))
                Call(b, "OnGUI");
            foreach (var due in invokes.Where(i => i.due <= clock).ToList())
            {
                invokes.Remove(due);
                if (!due.owner.gameObject.destroyed)
                    Call(due.owner, due.method);
            }
            foreach (var c in coroutines.Where(c => c.due <= clock && c.frame < frame).ToList())
            {
                coroutines.Remove(c);
                if (!c.owner.gameObject.destroyed)
                    Resume(c.owner, c.routine);
            }
            Input.downs.Clear();
            Input.ups.Clear();
        }

        // Clears the scene and what the host and the stand-ins hold, as a fresh start would.
        public static void Reset()
        {
            objects.Clear();
            invokes.Clear();
            coroutines.Clear();
            clock = 0;
            Time.timeScale = 1;
            Time.deltaTime = 0;
            Input.acceleration = Vector3.zero;
            Input.mouseHeld = false;
            PlayerPrefs.DeleteAll();
            Application.quitRequested = false;
            Application.openedURL = null;
            SceneManagement.SceneManager.loaded = null;
            AndroidJavaObject.created.Clear();
            Advertisements.Advertisement.Reset();
            admob.Admob.Instance().Reset();
            Heyzap.HZVideoAd.available = false;
            Heyzap.HZInterstitialAd.available = false;
            StartApp.StartAppWrapper.adsLoaded = 0;
            StartApp.StartAppWrapper.adsShown = 0;
            RCCUIDashboardDisplay.speed_bike = 0;
        }

        public static void Run(float seconds, float step = 0.02f)
        {
            for (float t = 0; t < seconds - step / 2; t += step)
                Step(step);
        }

        // Runs a coroutine to its next yield: WaitForSeconds waits in scaled time, anything else a frame.
        internal static void Resume(MonoBehaviour owner, IEnumerator routine)
        {
            if (routine.MoveNext())
                coroutines.Add((owner, routine, routine.Current is WaitForSeconds w ? clock + w.seconds : clock, frame));
        }

        private static List<MonoBehaviour> Live() =>
            objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<MonoBehaviour>())
                .Where(b => b.enabled).ToList();
    }
}
