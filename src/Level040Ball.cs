/*
 * Runs a throwing game. While IsMove is true the ball follows the pointer. Releasing it starts the
 * power bar pulsing, and the next press freezes the bar and reads its y scale times 7 as launch
 * speed. Update then follows a projectile path at a fixed 70° angle, turning forward distance into
 * local z and shrinking the ball as it goes. Hitting a target that is still up stops the throw.
 * The level completes once every target is down; otherwise, or when the ball leaves the arena, the
 * ball fades back to its start.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using DG.Tweening;

public class Level040Ball : MonoBehaviour,IEventSystemHandler,IDragHandler,IPointerDownHandler,IPointerUpHandler {

    private Vector3 startPos;
    private bool isShot;

    public Level040Power powerController;
    public Level040Target[] targets;
    public Transform powerWrapper;
    public LocationController controller;

    //Начальная скорость
    private float power;
    //Время полёта
    private float time;
    //Угол броска
    private float angle;
    //Высота
    private float deltaY;
    //Дистания по оси X
    private float posX;

    private float height;
    //Масштаб мяча при удалении
    private Vector3 positionScale;

    public TutorialStar starBall;

    private float g = 9.81f;

    /// <summary>
    /// True while the ball can be dragged; false from release until ResetBall has faded the ball
    /// back in.
    /// </summary>
    public bool IsMove
    {
        get;
        private set;
    }

    void Start() {
        starBall.StartShow();
        startPos = transform.localPosition;
        IsMove = true;
        angle = 70f*Mathf.Deg2Rad;
        positionScale = new Vector3(1, 1, 1);
    }

    public void OnPointerDown(PointerEventData eventData) {
        // A press launches only after release; killing the bar's tweens freezes its scale, so a
        // bar at 0.5 gives a speed of 3.5.
        if (!IsMove)
        {
            starBall.Complete();
            GetComponent<Collider2D>().enabled = false;
            DOTween.Kill(powerController.transform);
            power = powerController.transform.localScale.y * 7;
            // The launch y is kept so that the rise at 245 is added to it rather than to the
            // moving position.
            height = transform.localPosition.y;
            time = 0;
            posX = 0;
            deltaY = 0;
            Throw(power);
        }
        AudioManager.Instance.PlaySound("Tap");
    }

    public void OnPointerUp(PointerEventData eventData)
    {
        // Release acts once per reset; later releases do nothing until ResetBall sets IsMove
        // again.
        if (IsMove) {
            IsMove = false;
            powerController.MovePowerLine();
            AudioManager.Instance.PlaySound("Tap");
        }
    }

    public void OnDrag(PointerEventData eventData) {
        if (IsMove)
        {
            Vector3 mousePosition = Camera.main.ScreenToWorldPoint(Input.mousePosition);
            // z -2.9 is the same start depth that the flight adds posX to.
            transform.position = new Vector3(mousePosition.x, mousePosition.y + 0.3f, -2.9f);
        }
    }

    void Update() {

        if (isShot) {
            //Используем стенд time для расчета положения (в реальном времени) только, если мы начали попытку броска
            //Складываем количество времени в секундах, которе прошло с прошлого кадра
            time += Time.deltaTime;
            // Example with power 7 at t 0.5: rise = 3.5·sin70° − 9.81·0.25/2 ≈ 3.29 − 1.23 = 2.06,
            // and posX = 3.5·cos70° ≈ 1.20.
            deltaY = power * time*Mathf.Sin(angle) - g * Mathf.Pow(time, 2) / 2;
            posX = power * time*Mathf.Cos(angle);
            if (posX <= 0.9f) {
                // The scale shrinks linearly with distance and stops at 1 − 0.9/1.2 = 0.25 once
                // posX passes 0.9.
                positionScale.x = positionScale.y = (1 - posX/1.2f);
            }

            Vector3 position = transform.localPosition;
            position.y = height + deltaY;
            position.z = -2.9f + posX;
            transform.localPosition = position;

            for (int i = 0; i < targets.Length; i++)
            {
                // A hit needs both the 3D distance, which includes depth, within 0.4 and the flat
                // distance within 0.2, and the target must still be up.
                if (Vector3.Distance(targets[i].transform.position, transform.position) <= 0.4f && Vector2.Distance(targets[i].transform.position, transform.position) <= 0.2f && !targets[i].IsCrash)
                {
                    targets[i].HitTarget();
                    transform.position = targets[i].transform.position;
                    isShot = false;
                    CheckTargets();
                }
            }

            // The floor rises with depth: at local z 0 it is -1, and at z 2 it is -0.6.
            float minY = -1 + (transform.localPosition.z / 5);

            //Если мяч улетел за область арены, то расчет броска останавливается, а сам мяч перемещается на стартовую позицию
            if (transform.localPosition.y < minY||posX >= 2.8f)
            {
                isShot = false;
                AudioManager.Instance.PlaySound("Blow");
                ResetBall();
            }
            transform.localScale = positionScale;
        }

    }

    private void Throw(float power) {
        //Попытка броска
        isShot = true;

    }

    private void CheckTargets()
    {
        // The first target still up resets the ball; the win runs only when the loop reaches the
        // last index with every target down.
        for (int i = 0; i < targets.Length; i++)
        {
            if (!targets[i].IsCrash)
            {
                ResetBall();
                break;
            }
            else if (i == targets.Length - 1)
            {
                powerWrapper.DOLocalMoveX(3, 0.5f);
                GetComponent<SpriteRenderer>().DOFade(0, 0.5f).OnComplete(() =>
                {
                    gameObject.SetActive(false);
                    controller.CompleteLevel();
                });
            }
        }
    }

    private void ResetBall()
    {
        // Both tweens wait one second. The bar then shrinks to 0 while the ball fades out, jumps
        // back to its start, regains full scale and fades in, and only then can it be dragged
        // again.
        powerController.transform.DOScaleY(0, 0.3f).SetDelay(1);
        GetComponent<SpriteRenderer>().DOFade(0, 0.3f).SetDelay(1).OnComplete(()=> {
            
            transform.localPosition = startPos;
            transform.localScale = positionScale = Vector3.one;
			GetComponent<SpriteRenderer>().DOFade(1, 0.5f).SetDelay(0.5f).OnComplete(() => {
                IsMove = true;
                GetComponent<Collider2D>().enabled = true;
            });
        });
    }

}
