/*
 * Mirrors AcceptButton for rejecting. One second after a click, ReleaseCar sets gameController's
 * verdict flags and plays the current car's reject animation. AcceptIsOn stays false for 5.3
 * seconds, which blocks AcceptButton, DocumentsButton and svarstykles until AccIsOn restores it.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class RejectButton : MonoBehaviour
{
	private bool isAvailable = true;
	public static bool AcceptIsOn = true;
	private bool darVienasKintamasisReikalingasTikDelToKadObdetixPridirboBugu = false;
	
    void Awake()
    {
		AcceptButton.RejectIsOn = true;
    }

    public void OnMouseDown()
    {
        // AcceptButton.RejectIsOn is false for 5.3 seconds after an accept click, so a reject
        // cannot follow it right away.
        if (isAvailable && !PauseMenu.gameIsPaused && AcceptButton.RejectIsOn)
        {
			// The reject sound plays once per lock window.
			if (!darVienasKintamasisReikalingasTikDelToKadObdetixPridirboBugu)
			{
				GameObject.Find("reject-source").GetComponent<AudioSource>().Play();
				darVienasKintamasisReikalingasTikDelToKadObdetixPridirboBugu = true;
			}
            StartCoroutine("ReleaseCar");
            AcceptIsOn = false;
            StartCoroutine("AccIsOn");
        }
    }

    IEnumerator ReleaseCar()
    {
        yield return new WaitForSeconds(1f);

        gameController.acceptOrRejectButtonIsClicked = true;
        gameController.rejectButton = true;
        GameObject.Find("Buildings").GetComponent<gameController>().currentCar.GetComponent<Animator>().Play("car-reject");

        if (gameController.firstCar)
		{
            gameController.firstCar = false;
        }
        yield return null;
    }

    IEnumerator AccIsOn()
    {
        yield return new WaitForSeconds(5.3f);

        AcceptIsOn = true;
        darVienasKintamasisReikalingasTikDelToKadObdetixPridirboBugu = false;
    }
    public void RButton(bool available)
    {
        isAvailable = available;
    }
}
