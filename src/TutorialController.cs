/*
 * Steps through three tutorial pages. Next and Previous move by one page, and Clicked swaps the
 * active page and shows only the buttons that apply there.
 */
using UnityEngine;

public class TutorialController : MonoBehaviour
{
    public GameObject[] pages = new GameObject[3];
    public GameObject backButton;
    public GameObject previousButton;
    public GameObject nextButton;

    int currentPage;

	public void Start()
	{
        currentPage = 0;

        pages[0].SetActive(true);
        pages[1].SetActive(false);
        pages[2].SetActive(false);

        backButton.SetActive(false);
        previousButton.SetActive(false);
        nextButton.SetActive(true);
    }

	public void Next()
	{
        Clicked(1);
    }

	public void Previous()
	{
       Clicked(-1);
	}

	private void Clicked(int add)
	{
        pages[currentPage].SetActive(false);

		// currentPage stays within 0–2 only because Previous is hidden on page 0 and Next is
		// hidden on page 2.
		currentPage += add;
        
        pages[currentPage].SetActive(true);

		if (currentPage == 0)
		{
			previousButton.SetActive(false);
			backButton.SetActive(false);
			nextButton.SetActive(true);
		}
		else if (currentPage == 1)
		{
			previousButton.SetActive(true);
			backButton.SetActive(false);
			nextButton.SetActive(true);
		}
		else if (currentPage == 2)
		{
			// The back button appears only on the last page.
			previousButton.SetActive(true);
			backButton.SetActive(true);
			nextButton.SetActive(false);
		}
	}
}
