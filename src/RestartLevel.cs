/*
 * Checks the shared score every frame. At 0 or below, it shows the restart menu, freezes time and
 * audio, blocks Esc pausing and plays the lose sound once; otherwise it hides the menu.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class RestartLevel : MonoBehaviour
{

    public GameObject restartMenuUI;
    bool played = false;

    // Update is called once per frame
    void Update()
    {
        if (gameController.score <= 0)
        {
            Restart();
        }
        else
        {
            Resume();
        }
    }

    void Restart()
    {
        restartMenuUI.SetActive(true);
        PauseMenu.pauseBtt = false;
        Time.timeScale = 0f;
        if (!played)
        {
            GameObject.Find("lose-source").GetComponent<AudioSource>().Play();
            played = true;
        }
        AudioListener.pause = true;
    }

    void Resume()
    {
        PauseMenu.pauseBtt = true;
        restartMenuUI.SetActive(false);
    }
    public void LoadFirstLevel()
    {
        Time.timeScale = 1f;
        AudioListener.pause = false;
        PauseMenu.pauseBtt = true;
        // gameController resets the score itself to 10 when the level loads.
        gameController.level = 1;
        SceneManager.LoadScene(1);
    }

    public void QuitGame()
    {
        Application.Quit();
    }
}
