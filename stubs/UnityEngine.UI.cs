// Stand-in for Unity's UI, scene management and analytics modules (UnityEngine.UI,
// UnityEngine.SceneManagement, UnityEngine.Analytics): the UI components hold their state; scenes load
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

namespace UnityEngine.Analytics
{
    // Imported by Menus_Script_Handler, which takes nothing from it.
    public static class Analytics { }
}
