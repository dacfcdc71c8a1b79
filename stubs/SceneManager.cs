// Part of the stand-in for the Unity engine (see UnityEngine.cs).
namespace UnityEngine.SceneManagement;

public static class SceneManager
{
    // Called with the name of each scene loaded: the host builds it.
    public static System.Action<string> sceneLoaded;

    // Single mode: the objects of the current scene are gone before the named one is built.
    public static void LoadScene(string sceneName)
    {
        GameObject.live.Clear();
        sceneLoaded?.Invoke(sceneName);
    }
}
