// Stand-in for the Unity engine's scene manager (UnityEngine.SceneManagement): a load takes place at
// the end of the frame (Engine.Frame).
namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public int buildIndex;
        public string name;
    }

    public static class SceneManager
    {
        public static void LoadScene(int sceneBuildIndex) => Engine.pending = sceneBuildIndex;

        public static Scene GetActiveScene() => new Scene { buildIndex = Engine.active, name = Engine.scenes[Engine.active].name };
    }
}
