/*
 * Shows the win menu once the shared score reaches 50, freezing time and audio, blocking Esc
 * pausing and playing the win sound once. Otherwise it keeps the menu hidden and pausing allowed.
 * LoadFirstLevel restarts from build index 1.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class WinMenu : MonoBehaviour
{
    public GameObject winMenuUI;

    bool played;

    // Update is called once per frame
    void Update()
    {
        if (gameController.score >= 50f)
        {
            WinScreenOn();
        }
        else
        {
            PauseMenu.pauseBtt = true;
            winMenuUI.SetActive(false);
        }
    }
    void WinScreenOn()
	{
        if (!played)
        {
            // gameController.Start set win-source to ignore the listener pause, so it plays
            // despite the freeze.
            GameObject.Find("win-source").GetComponent<AudioSource>().Play();
            played = true;
        }
        PauseMenu.pauseBtt = false;
        winMenuUI.SetActive(true);
        AudioListener.pause = true;
        Time.timeScale = 0f;
    }
    public void LoadFirstLevel()
	{
        Time.timeScale = 1f;
        AudioListener.pause = true;
        SceneManager.LoadScene(1);
        PauseMenu.pauseBtt = true;
    }
    public void QuitGame()
	{
        Application.Quit();
	}
}
