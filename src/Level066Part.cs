/*
 * Tells whether a puzzle part is solved. It is true only when the part lies within 0.1 of validPos
 * in world space and its z rotation is within 5° of zero, for example 2° or 357°.
 */
using UnityEngine;

public class Level066Part : MonoBehaviour
{
    public Vector2 validPos;

    public bool IsValidPos()
    {
        if (Vector2.Distance(transform.position, validPos) < 0.1f)
        {
            if (transform.eulerAngles.z < 5 || transform.eulerAngles.z > 355)
            {
                return true;
            }
        }
        return false;
    }
}
