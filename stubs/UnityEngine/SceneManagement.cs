// Stands in for Unity's scene manager. Scenes are not files: loading one makes it active and the old scene's
// objects go; the host's part builds the new scene's objects in sceneLoaded, and then OnLevelWasLoaded is sent.
using System.Linq;

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name { get; internal set; }
    }

    public enum LoadSceneMode
    {
        Single,
        Additive
    }

    public static class SceneManager
    {
        private static Scene active;

        public static event System.Action<Scene, LoadSceneMode> sceneLoaded;

        public static Scene GetActiveScene() => active;

        public static void LoadScene(string sceneName)
        {
            foreach (var gameObject in GameObject.live.ToArray()) Object.Remove(gameObject);
            active = new Scene { name = sceneName };
            // As in Unity, the loaded scene's scripts first run on the next frame: a key that went down or up before the load is not down or up for them.
            Input.down.Clear();
            Input.up.Clear();
            sceneLoaded?.Invoke(active, LoadSceneMode.Single);
            foreach (var component in GameObject.live.SelectMany(g => g.components).ToList()) Host.Send(component, "OnLevelWasLoaded");
        }

        internal static void Reset()
        {
            sceneLoaded = null;
            LoadScene("");
        }
    }
}
