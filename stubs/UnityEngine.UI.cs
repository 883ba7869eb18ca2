// The rest of the stand-in for Unity, not Unity: its UI and scene loading.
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
            Engine.coroutines.Clear();
            Engine.build(Engine.loaded = index);
        }
    }
}
