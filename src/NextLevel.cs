/*
 * Each frame, compares the shared score with the level's threshold: 20 in build index 1 and 30 in
 * build index 2. Once the threshold is reached, it shows the next-level menu, freezes time and
 * audio and blocks the Esc pause; otherwise it hides the menu. NewLevel loads the following build
 * index and undoes the freeze.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class NextLevel : MonoBehaviour
{

    public GameObject newLevelMenuUI;

	bool played;

    // Update is called once per frame
    void Update()
    {
        if (SceneManager.GetActiveScene().buildIndex == 1)
        {
            if (gameController.score >= 20f)
            {
                SetScreen();
            }
            else
            {
                Resume();
            }
        }
        else if (SceneManager.GetActiveScene().buildIndex == 2)
        {
            if (gameController.score >= 30f)
            {
                SetScreen();
            }
            else
            {
                Resume();
            }
        }
    }

    void Resume()
    {
        newLevelMenuUI.SetActive(false);
        PauseMenu.pauseBtt = true;
    }

    public void NewLevel()
    {
        SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex + 1);

        PauseMenu.pauseBtt = true;
        // timeScale and the listener pause survive scene loads, so they are restored here.
        Time.timeScale = 1f;
        AudioListener.pause = false;
    }

    void SetScreen()
    {
        if(!played)
		{
            GameObject.Find("win-source").GetComponent<AudioSource>().Play();
            played = true;
        }
        PauseMenu.pauseBtt = false;
        newLevelMenuUI.SetActive(true);
        Time.timeScale = 0f;
        AudioListener.pause = true;
    }
}
