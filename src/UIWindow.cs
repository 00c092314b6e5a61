using UnityEngine;
using DG.Tweening;

[RequireComponent(typeof(CanvasGroup))]
public class UIWindow : UIWidget {
    public bool visible { get; private set; }

    private CanvasGroup canvasGroup;
    /// <summary>
    /// Cached lazily because Initialize can run before Awake would have cached it.
    /// </summary>
    private CanvasGroup GetCanvas() {
        if (canvasGroup == null) {
            canvasGroup = GetComponent<CanvasGroup>();
        }

        return canvasGroup;
    }

    public override void Hide() {
        // visible stays true until the 0.5 s fade finishes; a Show during the fade kills it, so
        // this callback does not run then.
        GetCanvas().DOFade(0f, 0.5f).OnComplete(() => {
            gameObject.SetActive(false);
            visible = false;
        });
    }

    public override void Show() {
        gameObject.SetActive(true);
        visible = true;

        GetCanvas().DOKill();
        GetCanvas().DOFade(1f, 0.5f);
    }

    public override void Initialize() {
        transform.position = Vector3.zero;
        transform.localScale = Vector3.one;
        // Starting at zero alpha lets Show fade in from transparent.
        GetCanvas().alpha = 0f;
        gameObject.SetActive(false);
    }

    public override void OnWidgetEnable() {

    }

    public void Close() {
        UIManager.Instance.CloseWindow();
    }
}
