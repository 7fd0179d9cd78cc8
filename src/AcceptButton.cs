/*
 * Handles clicks on the accept button. One second later, ReleaseCar sets gameController's verdict
 * flags and plays the current car's accept animation. Meanwhile RejectIsOn stays false for 5.3
 * seconds, which blocks RejectButton, DocumentsButton and svarstykles until RejIsOn restores it.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class AcceptButton : MonoBehaviour
{
	private bool isAvailable = true;
	public static bool RejectIsOn = true;
	private bool darVienasKintamasisReikalingasTikDelToKadObdetixPridirboBugu = false;

    void Awake()
    {
		// Statics outlive scene loads, so the reject-side lock is reset when this button loads.
		RejectButton.AcceptIsOn = true;
    }

    void Update()
    {
		Debug.Log(isAvailable.ToString()+ " isAvailable "+ (!PauseMenu.gameIsPaused).ToString()+ " !PauseMenu.gameIsPaused "+RejectButton.AcceptIsOn.ToString()+ " RejectButton.AcceptIsOn");
    }
    void OnMouseDown()
    {
		if (isAvailable && !PauseMenu.gameIsPaused && RejectButton.AcceptIsOn)
		{
			// The accept sound plays once per lock window, because RejIsOn clears this flag 5.3
			// seconds later.
			if (!darVienasKintamasisReikalingasTikDelToKadObdetixPridirboBugu)
			{
				GameObject.Find("accept-source").GetComponent<AudioSource>().Play();
				darVienasKintamasisReikalingasTikDelToKadObdetixPridirboBugu = true;
			}
			StartCoroutine("ReleaseCar");
			RejectIsOn = false;
			StartCoroutine("RejIsOn");
		}
    }

    IEnumerator ReleaseCar()
	{
		yield return new WaitForSeconds(1f);

		gameController.acceptOrRejectButtonIsClicked = true;
		gameController.acceptButton = true;
		GameObject.Find("Buildings").GetComponent<gameController>().currentCar.GetComponent<Animator>().Play("car-accept");

		if (gameController.firstCar)
		{
			gameController.firstCar = false;
		}
		yield return null;
	}
	IEnumerator RejIsOn()
	{
		yield return new WaitForSeconds(5.3f);

		RejectIsOn = true;
		darVienasKintamasisReikalingasTikDelToKadObdetixPridirboBugu = false;
	}

	public void AButton(bool available)
	{
		isAvailable = available;
	}
}
