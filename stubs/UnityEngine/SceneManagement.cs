// Stands in for the Unity engine: scenes by build index, each built by the host's method.
namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name { get; }
        public int buildIndex { get; }

        internal Scene(string name, int buildIndex) { this.name = name; this.buildIndex = buildIndex; }

        public static bool operator ==(Scene a, Scene b) { return a.name == b.name && a.buildIndex == b.buildIndex; }
        public static bool operator !=(Scene a, Scene b) { return !(a == b); }
        public override bool Equals(object other) { return other is Scene s && this == s; }
        public override int GetHashCode() { return buildIndex; }
    }

    public static class SceneManager
    {
        public static Scene GetActiveScene() { return Engine.activeScene; }

        /// <summary>Equal to the active scene only when that is its name.</summary>
        public static Scene GetSceneByName(string name)
        {
            return Engine.activeScene.name == name ? Engine.activeScene : new Scene(name, -1);
        }

        /// <summary>Takes effect at the end of the frame.</summary>
        public static void LoadScene(int sceneBuildIndex)
        {
            Engine.pendingScene = sceneBuildIndex;
        }
    }
}
