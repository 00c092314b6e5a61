/*
 * A clickable fragment flies onto the position of its target sprite, fades that sprite in, and
 * then asks the fragment controller to check progress. The controller counts a fragment as placed
 * once this component is disabled.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.EventSystems;

public class Level045Fragment : MonoBehaviour, IPointerClickHandler
{
    public SpriteRenderer fragment;
    public Level045FragmentController fragmentController;
    public TutorialStar star;

    private void Start()
    {
        star.StartShow();
    }

    public void OnPointerClick(PointerEventData eventData)
    {
        star.Complete();

        GetComponent<Collider2D>().enabled = false;
        AudioManager.Instance.PlaySound("Leaves");
        // The check runs when the move ends. By then the disable at the end of this method has
        // already run, so this fragment already counts as placed.
        transform.DOMove(fragment.transform.position, 0.5f).OnComplete(() => {
            fragment.DOFade(1, 0.3f);
            fragmentController.CheckFragments();
            });
        GetComponent<SpriteRenderer>().DOFade(0, 0.35f).SetDelay(0.1f);
        this.enabled = false;
    }
}
