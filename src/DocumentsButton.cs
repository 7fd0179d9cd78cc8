/*
 * Opens the documents view. A click, gated by the maxTime cooldown and by the camera and verdict
 * locks, disables the accept button, turns the camera, rerolls the document dates and shows the
 * car's announced mass. Update counts the cooldown down on the docs-timer text.
 */
using UnityEngine;

public class DocumentsButton : MonoBehaviour
{
    void Start()
    {
        // firstCar lets the very first car's documents be opened before any cooldown has run.
        firstCar = gameController.firstCar;
        gameController.rotationIsOff = false;
    }
    void Execution()
    {
        GameObject.Find("Buildings").GetComponent<gameController>().abilitiesUsed ++;
        FindObjectOfType<AcceptButton>().AButton(false);
        FindObjectOfType<CameraRotater>().Rotation(0, 1);
        // Apart from the first open in scene 3, RandomDates rerolls only while a verdict flag is
        // set, and it clears those flags, so reopening for the same car keeps its dates.
        FindObjectOfType<CheckingDocuments>().RandomDates();
        if (AnnounceAnimation.level != 1)
            //mass objektas yra tik 2 ir 3 lygiuose
        {
            GameObject.Find("mass").GetComponent<TextMesh>().text = GameObject.Find("Buildings").GetComponent<gameController>().currentCar.gameObject.GetComponent<AnnounceAnimation>().Mass().ToString();
		}
	}
	void OnMouseDown()
	{
		if (isCoolDown || firstCar)
		{
			// Both verdict locks must be lifted, so the documents stay shut for 5.3 seconds after
			// an accept or reject click.
			if (!gameController.rotationIsOff && !PauseMenu.gameIsPaused && AcceptButton.RejectIsOn && RejectButton.AcceptIsOn)
			{
				if (firstCar)
				{
					firstCar = false;
				}
				isCoolDown = false;
				timeLeft = maxTime;
				Execution();
			}
		}
	}
	void Update()
    {
		Debug.Log(isCoolDown.ToString() + " isCoolDown " + firstCar.ToString() + " firstCar " + (!gameController.rotationIsOff).ToString() + " !gameController.rotationIsOff ");
		Debug.Log(AcceptButton.RejectIsOn.ToString() + " AcceptButton.RejectIsOn " + RejectButton.AcceptIsOn.ToString() + " RejectButton.AcceptIsOn ");
		if (timeLeft > 0) //as long as time left on 'cooldown' is not 0
		{
			GameObject.Find("docs-timer").GetComponent<TextMesh>().text = Mathf.Round(timeLeft).ToString();
		}
		else
		{
			GameObject.Find("docs-timer").GetComponent<TextMesh>().text = "";
		}

		if (timeLeft > 0)//decrements from maxTime set in OnMouseDown()
		{
			timeLeft -= Time.deltaTime; 
		}
		else
		{
			// timeLeft starts at 0, so the cooldown already counts as over after the first frame.
			isCoolDown = true;
		}
	}
	[SerializeField] float maxTime = 10f;
	float timeLeft;
	bool isCoolDown;
	bool firstCar = gameController.firstCar;
}
