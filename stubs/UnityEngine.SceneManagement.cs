// A plain stand-in for the Unity engine's scene manager: ends the scene and has the host build the next.
namespace UnityEngine.SceneManagement;

public static class SceneManager
{
    public static System.Action<int> build;

    public static void LoadScene(int sceneBuildIndex)
    {
        // Loads at once, unlike Unity, which loads the scene in the next frame.
        Engine.Clear();
        build(sceneBuildIndex);
    }
}
