// Stand-in for Unity's UI (namespaces UnityEngine.UI and UnityEngine.SceneManagement): the text and
// image the scripts set, and scene loading, which the host in example/ carries out.
namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text;
    }

    public class Image : Behaviour
    {
        public Sprite sprite;
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        /// <summary>
        /// The scene that LoadScene asked for, until the host loads it after the current command.
        /// </summary>
        public static string requested;

        public static void LoadScene(string sceneName)
        {
            requested = sceneName;
        }
    }
}
