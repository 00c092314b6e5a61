/*
 * Holds the player's health, attack button and lane buttons for the fight with Level048Enemy.
 * Click sends button 0 to Attack, which damages the enemy and then locks itself for about 5.3 s.
 * Buttons 1 to 3 go to ArrowBtn, which writes lanes 0 to 2 into enemy.activeId for the enemy's
 * ToCompleteHit to judge. The enemy calls Hit on a strike that lands and calls HidePlayerUI when
 * it dies.
 */
using DG.Tweening;
using UnityEngine;

public class Level048Player : MonoBehaviour
{
    public float Health;
    public float damage;
    public Transform healthWrapper;
    public SpriteRenderer attackBtn;
    public SpriteRenderer leftBtn;
    public SpriteRenderer centerBtn;
    public SpriteRenderer rightBtn;
    public SpriteRenderer healthLine;
    public SpriteRenderer damageSprite;
    public Level048Enemy enemy;
    public TutorialStar[] stars;

    public bool IsAttack { get; private set; }

    // Start is called before the first frame update
    void Start()
    {
        for (int i = 0; i < stars.Length; i++)
        {
            stars[i].StartShow();
        }
    }

    public void Click(int idBtn, SpriteRenderer sprite)
    {
        switch (idBtn)
        {
            case 0:
                Attack(sprite);
                break;
            case 1:
                ArrowBtn(0, sprite);
                break;
            case 2:
                ArrowBtn(1, sprite);
                break;
            case 3:
                ArrowBtn(2, sprite);
                break;
        }
    }

    public void Hit(float damage)
    {
        damageSprite.DOFade(1, 0.2f).OnComplete(() =>
        {
            damageSprite.DOFade(0, 0.2f).SetDelay(0.3f);
        });
        
        // Below 0.1 health, a hit refills both bars to 1 instead of lowering them further. For
        // example, 0.15 minus 0.1 leaves 0.05, and the next hit restarts the duel at full health
        // for both sides.
        if (Health >= 0.1f)
        {
            Health -= damage;
            healthLine.transform.DOScaleY(Health, 0.2f);
        }
        else
        {
            enemy.Health = 1f;
            Health = 1f;
            enemy.healthLine.transform.DOScaleX(enemy.Health, 0.2f);
            healthLine.transform.DOScaleY(Health, 0.2f);
        }
    }

    private void Attack(SpriteRenderer sprite)
    {
        if (IsAttack || enemy.Health <= 0)
            return;

        IsAttack = true;
        AudioManager.Instance.PlaySound("Blow");
        sprite.DOColor(Color.grey, 0.3f);
        enemy.Hit(damage);
        // The grey fade runs for 0.3 s and this white fade waits 5 s first, so IsAttack clears and
        // the next attack is allowed about 5.3 s after the press.
        sprite.DOColor(Color.white, 0.3f).SetDelay(5).OnComplete(() => { IsAttack = false;});
    }

    private void ArrowBtn(int lane, SpriteRenderer sprite)
    {
        AudioManager.Instance.PlaySound("Tap");
        sprite.DOColor(Color.grey, 0.3f);
        enemy.activeId = lane;
        sprite.DOColor(Color.white, 0.3f).SetDelay(0.5f);
    }

    public void HidePlayerUI()
    {
        for (int i = 0; i < stars.Length; i++)
        {
            stars[i].Complete();
        }
        healthWrapper.DOLocalMoveX(2.6f, 0.5f);
        attackBtn.transform.DOLocalMoveX(-3, 0.5f);
        leftBtn.transform.DOLocalMoveY(-3, 0.5f);
        centerBtn.transform.DOLocalMoveY(-3, 0.5f);
        rightBtn.transform.DOLocalMoveY(-3, 0.5f);
    }
}
