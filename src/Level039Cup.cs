/*
 * Represents one cup: Start pins its local y to 1 and saves that as the start position for
 * ToStartPos, and each click hands this cup to the key controller.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class Level039Cup : MonoBehaviour, IPointerClickHandler
{
    public Level039Key keyController;
    private Vector3 startPos;

    private void Start()
    {
        transform.localPosition = new Vector3(transform.localPosition.x, 1, transform.localPosition.z);
        startPos = transform.localPosition;
    }

    public void ToStartPos()
    {
        transform.localPosition = startPos;
    }

    public void OnPointerClick(PointerEventData eventData)
    {
        keyController.ClickCup(this);
    }
}
