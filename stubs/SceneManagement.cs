// Stand-in for Unity's SceneManager: it loads the scenes registered with StandIn.Host, by name or
// build index, at the end of the frame.
using System;
using StandIn;

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name;
    }

    public static class SceneManager
    {
        public static void LoadScene(string sceneName) => LoadScene(Host.scenes.FindIndex(s => s.name == sceneName), sceneName);

        public static void LoadScene(int sceneBuildIndex) => LoadScene(sceneBuildIndex, "#" + sceneBuildIndex);

        static void LoadScene(int index, string asked)
        {
            if (index < 0 || index >= Host.scenes.Count)
            {
                Console.Error.WriteLine($"Scene '{asked}' couldn't be loaded because it has not been added to the build settings");
                return;
            }
            Host.pendingScene = index;
        }

        public static Scene GetActiveScene() => new Scene { name = Host.activeScene };
    }
}
