// Stand-in for Unity's UI package (UnityEngine.UI) and scene manager (UnityEngine.SceneManagement):
// labels, images and buttons hold their values; a scene load is only recorded.
namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text = "";
    }

    public class Image : Behaviour
    {
        private float fill = 1;
        public float fillAmount { get => fill; set => fill = value < 0 ? 0 : value > 1 ? 1 : value; }
    }

    public class Button : Behaviour
    {
        public bool interactable = true;
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name;
    }

    public static class SceneManager
    {
        internal static string loaded;
        public static void LoadScene(string sceneName) => loaded = sceneName;
        public static Scene GetActiveScene() => new Scene { name = loaded };
    }
}
