// Stand-in for the Unity engine, which is a host and is not rebuilt here: scenes are built by what the
// host registered for their names; no scene files are written.
namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        /// <summary>
        /// Carried out at the end of the current frame.
        /// </summary>
        public static void LoadScene(string sceneName)
        {
            Engine.requestedScene = sceneName;
        }
    }
}
