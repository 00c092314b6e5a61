/*
 * Calls the button's HideField once every bolt is complete; the loop reaches the last index only
 * if no bolt broke it.
 */
using UnityEngine;

public class Level098BoltsController : MonoBehaviour 
{
    public Level098Bolt[] bolts;
    public Level098Button btn;

    public void CheckBolts()
    {
        for (int i = 0; i < bolts.Length; i++)
        {
            if (bolts[i].IsComplete == false)
            {
                break;
            }
            if (i == bolts.Length - 1)
            {
                btn.HideField();
            }
        }
    }
}
