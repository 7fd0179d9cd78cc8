/*
 * Unless the game is paused, turns the camera back along the first target pair, calls
 * Xray.turningOffXray(false) and re-enables both verdict buttons.
 */
using UnityEngine;

public class GoBackFromXray : MonoBehaviour
{
    private void OnMouseDown()
    {
        if (!PauseMenu.gameIsPaused)
        {
            FindObjectOfType<CameraRotater>().Rotation(1, 0);
            FindObjectOfType<Xray>().turningOffXray(false);
            FindObjectOfType<RejectButton>().RButton(true);
            FindObjectOfType<AcceptButton>().AButton(true);
        }
    }
}
