// Stand-in for Unity's scene manager: a scene load starts from an empty scene (no scene content is written).

namespace UnityEngine.SceneManagement;

public static class SceneManager
{
    /// <summary>Loads at once: every root object not kept with DontDestroyOnLoad is destroyed.</summary>
    public static void LoadScene(string sceneName) => Engine.LoadScene();
}
