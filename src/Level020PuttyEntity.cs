/*
 * Sets up the putty knife's tutorial: its star completes on pickup, and selecting it shows a scrub
 * hint over 0.5 s across scrubElement, from 0.3 left and 0.2 below to 0.3 right and 0.2 above.
 */
using UnityEngine;

public class Level020PuttyEntity : MonoBehaviour {
  public Transform scrubElement;
  public Entity puttyKnife;
  public TutorialStar starKnife;
  private void Start () {
    starKnife.StartShow();
    puttyKnife.onPickup += () => { starKnife.Complete(); };
    puttyKnife.onSelect += () => {
      new EngineEvent();
    };
    // The hint positions are read when the knife is selected, not here in Start, so they follow
    // scrubElement if it moves.
    puttyKnife.onSelect.AddAction(() => TutorialController.Instance.Scrub(new Vector3(scrubElement.position.x - 0.3f,
      scrubElement.position.y - 0.2f, scrubElement.position.z),
      new Vector3(scrubElement.position.x + 0.3f,
      scrubElement.position.y + 0.2f, scrubElement.position.z), 0.5f));
  }
}
