/*
 * Animates a puzzle field between a small tilted spot in the scene and a full-size view, and
 * finishes the level once every part is valid. ShowField grows the field and only enables the
 * parts' colliders and hint stars after the scale tween ends. CheckParts, called from outside,
 * triggers HideField when all parts pass. HideField shrinks the field back, shows the completed
 * mini field and calls CompleteLevel.
 */
using DG.Tweening;
using UnityEngine;

public class Level095PartController : MonoBehaviour
{
    public Level095Part[] parts;
    public GameObject miniField;
    public GameObject miniFieldComplete;
    public LocationController controller;
    Vector3 startPos;

    void Start()
    {
        // Saved once so HideField can send the field back to the spot it started from.
        startPos = transform.localPosition;
    }

    public void ShowField()
    {
        AudioManager.Instance.PlaySound("DragPaper");
        miniField.GetComponent<Collider2D>().enabled = false;
        gameObject.SetActive(true);
        transform.DOLocalMove(new Vector3(0, 1, -0.05f), 0.5f);
        transform.DORotate(new Vector3(0, 0, 0), 0.5f);
        transform.DOScale(1f, 0.5f).OnComplete(delegate
        {
            for (int i = 0; i < parts.Length; i++)
            {
                parts[i].star.StartShow();
                parts[i].GetComponent<Collider2D>().enabled = true;
            }
        });
    }

    public void HideField()
    {
        AudioManager.Instance.PlaySound("DragPaper");
        miniField.SetActive(false);
        transform.DOLocalMove(startPos, 0.5f);
        transform.DORotate(new Vector3(0, 0, 15f), 0.5f);
        transform.DOScale(0.17f, 0.5f).OnComplete(delegate
        {
            miniFieldComplete.SetActive(true);
            gameObject.SetActive(false);
            controller.CompleteLevel();
        });
    }

    public void CheckParts()
    {
        for (int i = 0; i < parts.Length; i++)
        {
            if (parts[i].IsValid == false)
            {
                break;
            }
            // Reached only if no earlier part broke the loop, so every part is valid; an empty
            // array never hides the field.
            if (i == parts.Length - 1)
            {
                HideField();
            }
        }
    }
}
