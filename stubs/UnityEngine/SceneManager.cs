// A plain stand-in for the Unity engine's scene loading, not Unity: the host builds the scene of each build index.
using System;

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static Action<int> buildScene;

        /// <summary>
        /// Loads at once here; Unity loads in the next frame.
        /// </summary>
        public static void LoadScene(int sceneBuildIndex)
        {
            PlayerLoop.Clear();
            buildScene(sceneBuildIndex);
        }
    }
}
