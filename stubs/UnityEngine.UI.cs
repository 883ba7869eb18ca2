// The stand-in's UI and scene loading, not Unity's.
namespace UnityEngine.UI
{
    public class Image { public Color color; public float fillAmount; }
    public class Text { public string text; }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static void LoadScene(int index)
        {
            Engine.scene.Clear();
            Engine.build(Engine.loaded = index);
        }
    }
}
