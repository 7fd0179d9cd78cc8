/*
 * Gates the X-ray ability behind a cooldown. A click works when the cooldown has run out, or once
 * for the first car, and only while rotation is allowed, the game is not paused and both button
 * flags are set. It then restarts the timer, counts the use, turns the camera, starts the X-ray
 * and calls RButton(false). Update counts the timer down each frame and shows the rounded seconds
 * left outside level 1.
 */
using UnityEngine;

/// <summary>
/// Класс кнопки с рентгеном
/// </summary>
public class XrayButton : MonoBehaviour
{
    /// <summary>
    /// "Кулдаун" способности
    /// </summary>
    [SerializeField] private float maxTime = 30f;
    /// <summary>
    /// Сколько времени осталось до окончания "кулдауна"
    /// </summary>
    private float timeLeft;
    /// <summary>
    /// Идет ли "кулдаун"
    /// </summary>
    private bool isCoolDown;
    /// <summary>
    /// Бул для проверки первой машины
    /// </summary>
    private bool firstCar = gameController.firstCar;

    private void Start()
    {
        // The field initializer runs when the component is created, so reading the static flag
        // again here uses its value at scene start.
        firstCar = gameController.firstCar;
    }

    /// <summary>
    /// Выполение кнопки
    /// </summary>
    private void Execution()
    {
        GameObject.Find("Buildings").GetComponent<gameController>().abilitiesUsed++;
        FindObjectOfType<CameraRotater>().Rotation(0,0);
        FindObjectOfType<Xray>().turningOnXray(true);
        FindObjectOfType<RejectButton>().RButton(false);
    }
    /// <summary>
    /// Проверка, подошол ли клик по объекту
    /// </summary>
    private void OnMouseDown()
    {
        if (isCoolDown || firstCar)
        {
            if (!gameController.rotationIsOff && !PauseMenu.gameIsPaused)
            {
                if (AcceptButton.RejectIsOn && RejectButton.AcceptIsOn)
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
    }
    /// <summary>
    /// Обновление "кулдауна" способности
    /// </summary>
    void Update()
    {
        if (timeLeft > 0 && AnnounceAnimation.level != 1)
        {
            // Отображение таймера на способности
            GameObject.Find("x-ray-timer").GetComponent<TextMesh>().text = Mathf.Round(timeLeft).ToString();
        }
        else if (AnnounceAnimation.level != 1)
        {
            GameObject.Find("x-ray-timer").GetComponent<TextMesh>().text = "";
        }

        if (timeLeft > 0)
        {
            timeLeft -= Time.deltaTime;
        }
        else
        {
            // Reached once timeLeft is zero or below, which opens the click gate again.
            isCoolDown = true;
        }
    }
}
