// Stand-in for Unity's scene manager, and for UnityEngine.UI, whose types the scripts don't use:
// no scene is written here, so a scene load is printed.
using System;

namespace UnityEngine.UI { }

namespace UnityEngine.SceneManagement {
    public static class SceneManager {
        public static void LoadScene(string sceneName) => Console.WriteLine($"LoadScene {sceneName}");
        public static void LoadScene(int sceneBuildIndex) => Console.WriteLine($"LoadScene {sceneBuildIndex}");
    }
}
