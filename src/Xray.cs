/*
 * Shows hidden contraband in the current car. Turning on draws as many distinct slot indices in
 * the range 0–4 as AnnounceAnimation reports contraband, and activates those children under the
 * car's "Cubes" object. After 1.2 seconds it swaps the "default" model for "default1", but only if
 * the effect is still on. Turning off shows "default" again and hides "default1", and clearing
 * execution before the delay ends also cancels the pending swap.
 */
using UnityEngine;

/// <summary>
/// Класс для работы кнопки с рентгеном
/// </summary>
public class Xray : MonoBehaviour
{
    /// <summary>
    /// Проверка, выполняется ли включение или отключение эффекта
    /// </summary>
    private bool execution;
    /// <summary>
    /// Массив для записи индексов, случайным образом
    /// </summary>
    private int[] indices = new int[5];
    /// <summary>
    /// Количество ячеек с запрещенными вещами
    /// </summary>
    private int number;
    /// <summary>
    /// Индекс для индекса
    /// </summary>
    private int index;
    /// <summary>
    /// Машина, для которой записаны индексы
    /// </summary>
    private GameObject car;
    /// <summary>
    /// Метод, включения эффекта рентгена
    /// </summary>
    /// <param name="turnOn">Бул для проверки состояния эффекта</param>
    public void turningOnXray(bool turnOn)
    {
        execution = turnOn;
        GeneratingRandomIndexes();
        RandomCubes();
        Invoke("xRayIsOn", 1.2f);
    }
    /// <summary>
    /// Генерация индексов, в случайном порядке
    /// </summary>
    private void GeneratingRandomIndexes()
    {
        number = FindObjectOfType<AnnounceAnimation>().Contraband();
        // A later car draws its own slots; the same car keeps those already shown.
        if (car != FindObjectOfType<gameController>().currentCar)
        {
            car = FindObjectOfType<gameController>().currentCar;
            index = 0;
        }
        // Draws until index reaches number, and only five distinct values exist, so number must be
        // at most 5. Example: with number 2, draws of 3, 3 and 1 store 3, reject the repeat, store
        // 1, and stop with index 2.
        while ((number - 1) >= index)
        {
            bool unique = true;
            int randomValue = UnityEngine.Random.Range(0, 5);
            // Only the slots filled so far are compared, so a draw is kept just when no earlier
            // index holds it.
            for (int i = 0; i < index; i++)
            {
                if (randomValue == indices[i])
                {
                    unique = false;
                    break;
                }
            }

            if (unique)
            {
                indices[index] = randomValue;
                index++;
            }
        }
    }
    /// <summary>
    /// Устанавливает запрещенные вещи
    /// </summary>
    private void RandomCubes()
    {
        for (int i = 0; i < number; i++)
        {
            // Each chosen index picks a child of "Cubes" by its order, so the car needs at least
            // five children there.
            FindObjectOfType<gameController>().currentCar.transform.Find("Cubes").GetChild(indices[i]).gameObject.SetActive(true);
        }
    }
    /// <summary>
    /// Метод, отключения эффекта рентгена
    /// </summary>
    /// <param name="turnOff">Бул для проверки состояния эффекта</param>
    public void turningOffXray(bool turnOff)
    {
        execution = turnOff;
        FindObjectOfType<gameController>().currentCar.transform.Find("default").gameObject.SetActive(true);
        FindObjectOfType<gameController>().currentCar.transform.Find("default1").gameObject.SetActive(false);
    }
    /// <summary>
    /// Меняет отображаемые модели
    /// </summary>
    private void xRayIsOn()
    {
        if (execution)
        {
            FindObjectOfType<gameController>().currentCar.transform.Find("default").gameObject.SetActive(false);
            FindObjectOfType<gameController>().currentCar.transform.Find("default1").gameObject.SetActive(true);
        }
    }
}
