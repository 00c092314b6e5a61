using UnityEngine;
using DG.Tweening;

public class Level042ShakePhone : MonoBehaviour {

    private bool active;
    public SpriteRenderer rightCover;
    public delegate void OnShakedHandler();
    public event OnShakedHandler onShakeComplete;

    //Высчитываем шаги шейка
    private float shakeDetectionThreshold = 1.3f;

    //Обновление интервала памяти акселерометра
    //проверяем как часто мы должны выполнять интерполяцию и переносить значения на LPF
    private static float accelerometerUpdateInterval = 1.0f / 60.0f;

    //LPF должен усреднить значения
    //энергия оставшаяся от длительности в секундах
    private static float lowPassKernelWidthInSeconds = 1.0f;

    //По движению мы проверяем остались ли силы или нет
    private float lowPassFilterFactor = accelerometerUpdateInterval / lowPassKernelWidthInSeconds;
    private Vector3 lowPassValue = Vector3.zero;
    private Vector3 acceleration;
    private Vector3 deltaAcceleration;

    public TutorialStar starButton;

    // Use this for initialization
    void Start() {
        // Squared once so it can be compared with sqrMagnitude without a square root.
        shakeDetectionThreshold *= shakeDetectionThreshold;
        lowPassValue = Input.acceleration;
        onShakeComplete += () =>
        {
            starButton.StartShow();
            CancelInvoke("ShowTutorial");
            TutorialController.Instance.Reset();
            rightCover.DOFade(1, 0.5f).OnComplete(() =>
            {
                AudioManager.Instance.PlaySound("Blow");
                GetComponent<Collider2D>().enabled = true;
            });
            enabled = false;
        };
        Activate();
        // Shake hint appears after 180 seconds unless a shake cancels it first.
        Invoke("ShowTutorial", 180);
    }

    private void ShowTutorial()
    {
        TutorialController.Instance.Shake();
    }

    public void Activate() {
        active = true;
    }

    void Update() {
        if (active)
        {
            acceleration = Input.acceleration;
            //Чистим исходное кливание с помщью LPF
            lowPassValue = Vector3.Lerp(lowPassValue, acceleration, lowPassFilterFactor);
            //Получаем значения вычитая истинные показания
            deltaAcceleration = acceleration - lowPassValue;

            // Fires as soon as the shake jump reaches the threshold; the handler disables this
            // script so it runs once.
            if (deltaAcceleration.sqrMagnitude >= shakeDetectionThreshold)
            {
                onShakeComplete();
            }
        }
    }
}
