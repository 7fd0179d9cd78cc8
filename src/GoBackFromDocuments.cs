/*
 * Unless the game is paused, turns the camera back from the documents view and re-enables both
 * verdict buttons.
 */
using System.Numerics;
using UnityEngine;

public class GoBackFromDocuments : MonoBehaviour
{
    private void OnMouseDown()
    {
        if (!PauseMenu.gameIsPaused)
        {
            FindObjectOfType<CameraRotater>().Rotation(1, 1);
            FindObjectOfType<AcceptButton>().AButton(true);
            FindObjectOfType<RejectButton>().RButton(true);

        }
    }
}
