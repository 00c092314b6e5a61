using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// One pan of the scale; its signed weight is summed with the other pan's by the screen to tilt it.
/// </summary>
public class Level044Libra : MonoBehaviour
{
    public Level044Screen screen;
    public bool isLeft;
    public List<Level044Item> items = new List<Level044Item>();

    public void PushItem(Level044Item item)
    {
        // The loop adds the item only when it reaches the last index without a match, so an empty
        // list needs its own branch.
        if(items.Count > 0) // если в вещи есть какие-то вещи
        {
            for(int i = 0; i < items.Count; i++)
            {
                if (items[i] == item) //если в мешке есть данный предмет
                    break; // прервываем

                if (i == items.Count - 1) // если данного предмета нет
                    items.Add(item); // то добавляем данную вещь

            }
        }
        else // если в вещах ничего нет
        {
            items.Add(item); // то добавляем данную вещь
        }

        screen.GetWeight(); // высчитывай вес каждой стороны
    }

    /// <summary>
    /// Removing inside the forward loop skips the element after a match; duplicates are never
    /// added, so at most one match exists.
    /// </summary>
    public void PopItem(Level044Item item)
    {
        for (int i = 0; i < items.Count; i++)
        {
            if (items[i] == item) // если в мешке есть данный предмет
                items.Remove(items[i]); // удаляем
        }

        screen.GetWeight(); // высчитывай вес каждой стороны
    }

    /// <summary>
    /// Left pan counts negative, right positive. Left gets an extra -1, so an empty scale sums to
    /// -1, not 0. Example: left items 2 and 3 give -6, right items 5 give 5, total -1.
    /// </summary>
    public int GetWeight()
    {
        int weight = 0; //текущий вес

        for(int i = 0; i < items.Count; i++) // проходим по всем вещам
        {
            if(items[i] != null) // если есть какие-то вещи
            {
                if (isLeft) // и если это левая сторона весов
                    weight -= items[i].weight; // то вычитаем с веса
                else //если это правая сторона весов
                    weight += items[i].weight; // то суммируем с весом
            }
        }

        if (isLeft) //если это левая сторона весов
            return weight - 1; // то возвращаем вес с учетом своего
        else // если правая сторона весов
            return weight; // то просто возвращаем полученый вес
    }
}
