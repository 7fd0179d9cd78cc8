/*
 * Toggles a pause menu with Esc while the static pauseBtt allows it; the win, lose and next-level
 * screens clear that flag. Pausing sets timeScale to 0 and pauses the audio listener. Resuming
 * undoes both and moves gameController.carEntryTime forward by the Time.time elapsed in between,
 * which delays the idle-car penalty by that amount.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class PauseMenu : MonoBehaviour
{
    public static bool gameIsPaused = false;
    public static bool pauseBtt = true;
    float totalPausedTime;
    public GameObject pauseMenuUI;

    void Awake()
    {
        // Statics outlive scene loads, so each scene starts unpaused.
        gameIsPaused = false;
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape) && pauseBtt)
        {
            if (gameIsPaused)
            {
                Resume();
            }
            else
            {
                Pause();
            }
        }
    }

    // Paspaudus ESC, rodomas pauzės meniu;
    public void Pause() {
        pauseMenuUI.SetActive(true);
        Time.timeScale = 0f;
        gameIsPaused = true;
        totalPausedTime = Time.time;
        AudioListener.pause = true;

        if (pauseBtt)
        {
            // gameController.Start set pause-source to ignore the listener pause, so it still
            // plays.
            GameObject.Find("pause-source").GetComponent<AudioSource>().Play();
        }
    }

    //Paspaudus ESC, ir galima judet per aplinkos objektus ir toliau.
    public void Resume() {
        Debug.Log("RESUME");
        pauseMenuUI.SetActive(false);
        Time.timeScale = 1f;
        gameIsPaused = false;
        totalPausedTime = Time.time - totalPausedTime;
        GameObject.Find("Buildings").GetComponent<gameController>().carEntryTime += totalPausedTime;
        AudioListener.pause = false;
    }

    public void LoadMenu() {
        Time.timeScale = 1f;
        AudioListener.pause = false;
        SceneManager.LoadScene(0);
    }

    public void QuitGame()
	{
        Application.Quit();
	}
}
