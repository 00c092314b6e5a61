using UnityEngine;
using DG.Tweening;

/// <summary>
/// Tilts the display by the scale's net balance and completes the level once every item is on the
/// scale and the balance is zero.
/// </summary>
public class Level044Screen : MonoBehaviour
{
    public Level044Libra leftLibra, rightLibra;
    public Level044Item[] items;
    bool isComplete = false;
    public LocationController controller;

    public void GetWeight() // расчитывает баланс на весах
    {
        int weight = 0; // текущий баланс весов

        weight += leftLibra.GetWeight(); // суммируем вес левой стороны
        weight += rightLibra.GetWeight(); // суммируем вес правой стороны

        Screen(weight); // отображаем его на экране
    }

    /// <summary>
    /// Only -4 to 4 have their own angles; anything beyond is clamped to 110 or 250 degrees below.
    /// </summary>
    void Screen(int weight) // поворачивает экран в сторону перевеса
    {
        switch(weight) // в зависимости от перевеса
        {
            case -4: // определяем поворот экрана
                transform.DORotate(new Vector3(0, 0, 100), 0.3f);
                break;
            case -3: // определяем поворот экрана
                transform.DORotate(new Vector3(0, 0, 87), 0.3f);
                break;
            case -2: // определяем поворот экрана
                transform.DORotate(new Vector3(0, 0, 70), 0.3f);
                break;
            case -1: // определяем поворот экрана
                transform.DORotate(new Vector3(0, 0, 40), 0.3f);
                break;
            case 0: // определяем поворот экрана
                transform.DORotate(new Vector3(0, 0, 0), 0.3f);
                break;
            case 1: // определяем поворот экрана
                transform.DORotate(new Vector3(0, 0, 320), 0.3f);
                break;
            case 2: // определяем поворот экрана
                transform.DORotate(new Vector3(0, 0, 290), 0.3f);
                break;
            case 3: // определяем поворот экрана
                transform.DORotate(new Vector3(0, 0, 270), 0.3f);
                break;
            case 4: // определяем поворот экрана
                transform.DORotate(new Vector3(0, 0, 260), 0.3f);
                break;
        }

        if (weight < -4)
            transform.DORotate(new Vector3(0, 0, 110), 0.3f);
        else if (weight > 4)
            transform.DORotate(new Vector3(0, 0, 250), 0.3f);

        CheckWeight(weight);
    }
    /// <summary>
    /// Any item not on the scale stops the loop, so OpenDoor runs only when all items are in and
    /// the total is exactly 0.
    /// </summary>
    void CheckWeight(int weight)
    {
        if(!isComplete)
        {
            for(int i = 0; i < items.Length; i++)
            {
                if (!items[i].inScale)
                    break;

                if (i == items.Length - 1 && weight == 0)
                    OpenDoor();
            }
        }
    }

    /// <summary>
    /// Disabling item colliders stops further drags from changing the balance after completion.
    /// </summary>
    void OpenDoor()
    {
        isComplete = true;
        for (int i = 0; i < items.Length; i++)
            items[i].GetComponent<Collider2D>().enabled = false;

        controller.CompleteLevel();
        this.enabled = false;

    }
}
