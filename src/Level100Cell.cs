/*
 * A grid slot holding its current part and the part it needs; IsValid compares the two, and
 * currentPart must not be null.
 */
using UnityEngine;

public class Level100Cell : MonoBehaviour {
    public Level100Part currentPart;
    public Level100Part validPart;
    public int Id;

    public bool IsValid()
    {
        if (currentPart.Equals(validPart))
        {
            return true;
        }
        else
        {
            return false;
        }
    }
}
