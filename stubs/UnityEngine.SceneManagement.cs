// Stand-in for Unity's scene manager (UnityEngine.SceneManagement): scenes are built by the setup
// that the program hands in, not loaded from files. It is not Unity.
namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public int buildIndex;
    }

    public static class SceneManager
    {
        static int active = -1, pending = -1;

        /// <summary>Creates the objects of the scene with the given build index.</summary>
        public static System.Action<int> sceneSetup;

        public static Scene GetActiveScene() => new Scene { buildIndex = active };

        // As in Unity, the scene is loaded in the next frame.
        public static void LoadScene(int sceneBuildIndex) => pending = sceneBuildIndex;

        internal static void Apply()
        {
            if (pending < 0) return;
            Engine.objects.Clear();
            active = pending;
            pending = -1;
            sceneSetup(active);
        }
    }
}
