/*
 * Reports whether a grid cell currently holds the item assigned to it as correct.
 */
using System;
using DG.Tweening;
using UnityEngine;

public class Level049Cell : MonoBehaviour
{
    public Level049Item currentItem;
    public Level049Item validItem;

    public bool IsValid()
    {
        if (currentItem.Equals(validItem))
        {
            return true;
        }

        return false;
    }
}
