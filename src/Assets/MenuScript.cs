/*
 * Button handlers that load scenes by build index: 0 main menu, 1 begin, 2 win, 3 lose, 4
 * instructions, 5 credits, 6 start. Index 2 and index 3 are the same scenes the items and the
 * timer load through SceneTool.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class MenuScript : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        // Caps rendering at 60 frames per second for the session.
        Application.targetFrameRate = 60;
    }

    public void MainMenu()
    {
        SceneManager.LoadScene(0);
        Debug.Log("Open main menu");
    }

    public void StartGame()
    {
        SceneManager.LoadScene(6);
        Debug.Log("Start the game");
    }

    public void Win()
    {
        SceneManager.LoadScene(2);
        Debug.Log("Game won");
    }

    public void GameOver()
    {
        SceneManager.LoadScene(3);
        Debug.Log("Game lost");
    }

    public void Instructions()
    {
        SceneManager.LoadScene(4);
        Debug.Log("Load Instructions");
    }

    public void Credits()
    {
        SceneManager.LoadScene(5);
        Debug.Log("Load Credits");
    }

    public void QuitGame()
    {
        // Application.Quit is ignored when running inside the editor, so only the log line shows
        // there.
        Application.Quit();
        Debug.Log("Quit Game");
    }

    public void Begin()
    {
        SceneManager.LoadScene(1);
        Debug.Log("Begin Game");
    }
}
