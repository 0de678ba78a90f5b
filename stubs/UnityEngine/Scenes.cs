// Stand-in for Unity's scene manager: a scene load starts from an empty scene (no scene content is written).

namespace UnityEngine.SceneManagement;

public struct Scene
{
    public string name { get; internal set; }
}

public static class SceneManager
{
    /// <summary>Loads at once: every root object not kept with DontDestroyOnLoad is destroyed.</summary>
    public static void LoadScene(string sceneName) => Engine.LoadScene(sceneName);
    public static Scene GetActiveScene() => new Scene { name = Engine.SceneName };
}
