// Stand-in for Unity's UI and scene management modules (UnityEngine.UI,
// UnityEngine.SceneManagement): the UI components hold their state; scenes load
// through the Engine, which starts the scene that the host built under that name.
namespace UnityEngine.UI
{
    public class Image : Behaviour
    {
        float fill = 1f;

        public float fillAmount
        {
            get => fill;
            set => fill = value < 0f ? 0f : value > 1f ? 1f : value;
        }
    }

    public class Text : Behaviour
    {
        public string text = "";
        public int fontSize = 14;
    }

    public class Button : Behaviour
    {
        public bool interactable = true;
    }

    public class Slider : Behaviour
    {
        public float value;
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
        public static void LoadSceneAsync(string sceneName) => Engine.Load(sceneName);
        public static Scene GetActiveScene() => new Scene { name = Engine.activeScene };
    }
}
