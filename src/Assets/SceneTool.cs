/*
 * Thin static wrapper that loads a scene by build index.
 */
using UnityEngine.SceneManagement;

public static class SceneTool
{
    public static void SceneSwap(int num)
    {
        SceneManager.LoadScene(num);
    }
}
