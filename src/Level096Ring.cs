/*
 * Turns the ring by a fixed step and asks the button to re-check alignment when the turn ends.
 */
using DG.Tweening;
using UnityEngine;

public class Level096Ring : MonoBehaviour
{
    public Level096Button buttonController;

    public void RotateRing(int angle)
    {
        // Finishing the running tween first applies its target and fires its CheckRings, so the
        // next step starts from a settled angle.
        transform.DOKill(true);
        transform.DOLocalRotate(new Vector3(0, 0, (int)transform.eulerAngles.z + angle), 0.3f).OnComplete(delegate
        {
            buttonController.CheckRings();
        });
    }
}
