/*
 * Drives the weighing scale. A click is allowed when the game is not paused, no verdict lock is
 * set and no weighing is running. It shows "----" and, after delay seconds, prints the current
 * car's real mass with contraband included.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class svarstykles : MonoBehaviour
{

    bool sveria = false;
    public int delay = 3;

    public void Start()
    {
        GameObject.Find("svarstykles").transform.Find("text").gameObject.GetComponent<TextMesh>().text = "0000";
    }

    public void OnMouseDown()
    {
        if (!PauseMenu.gameIsPaused && AcceptButton.RejectIsOn && RejectButton.AcceptIsOn)
        {
            if (!sveria)
            {
                AnnounceAnimation car = GameObject.Find("Buildings").GetComponent<gameController>().currentCar.GetComponent<AnnounceAnimation>();
                
                GameObject.Find("svarstykles").transform.Find("text").gameObject.GetComponent<TextMesh>().text = "----";
                // The mass is read at click time, so the value shown belongs to the car present
                // then, even if a new car arrives during the delay.
                StartCoroutine("ShowMass", car.RealMass());
                sveria = true;
            }
        }
    }

    IEnumerator ShowMass(int mass)
    {
        yield return new WaitForSeconds(delay);

        GameObject.Find("svarstykles").transform.Find("text").gameObject.GetComponent<TextMesh>().text = mass.ToString();
        sveria = false;

        yield return null;
    }
}
