/*
 * Ends the shuffle clip: it stops the Animator, re-enables every thimble collider and shows the
 * key's renderer again.
 */
using UnityEngine;

public class Level039Table : MonoBehaviour {

	public Level039Key keyController;

	public void CompleteAnimation()
    {
        GetComponent<Animator>().enabled = false;
        for (int i = 0; i < keyController.thimbles.Length; i++)
        {
            keyController.thimbles[i].GetComponent<Collider2D>().enabled = true;
        }
        keyController.key.GetComponent<Renderer>().enabled = true;
    }
}
