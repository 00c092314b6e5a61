/*
 * A grid slot that remembers which tile it held at start, so Restart can restore both the mapping
 * and the tile's position, and that tells whether its current tile is the expected one.
 */
using UnityEngine;

public class Level099Cell : MonoBehaviour {
    public Level099Part validPart;
    public Level099Part currentPart;
    Level099Part startPart;
    void Start()
    {
        startPart = currentPart;
    }

    public void Restart()
    {
        currentPart = startPart;
        if(currentPart != null)
        {
            currentPart.RestartPart();
        }
    }

    public bool IsValidPart()
    {
        // currentPart must not be null here; CheckItems tests that before calling.
        if (currentPart.Equals(validPart))
        {
            return true;
        }
        return false;
    }
}
