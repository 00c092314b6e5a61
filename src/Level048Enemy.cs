/*
 * Runs the enemy side of a one-on-one fight: a repeating attack loop, its health bar and its
 * death. Start schedules HitToPlayer, which picks one of six attacks and plays its wind-up and
 * strike fades. At the strike it calls ToCompleteHit, which compares attackId with activeId, a
 * value the player's lane buttons overwrite during the wind-up. ToCompleteHit then either plays a
 * block sound or damages the player, and schedules the next round a second later. The player's
 * attack lowers Health through Hit, and Update ends the fight once Health falls to 0.05 or below,
 * stopping the loop through IsDead.
 */
using System;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class Level048Enemy : MonoBehaviour
{
    public float Health;
    public float damage;
    public Transform enemyWrapper;
    public GameObject damageSprite;
    public SpriteRenderer healthLine;
    public SpriteRenderer stand;
    public SpriteRenderer leftPreAttack;
    public SpriteRenderer leftAttack;
    public SpriteRenderer leftScar;
    public SpriteRenderer rightPreAttack;
    public SpriteRenderer rightAttack;
    public SpriteRenderer rightScar;
    public SpriteRenderer topPreAttack;
    public SpriteRenderer topAttack;
    public SpriteRenderer topScar1;
    public SpriteRenderer topScar2;
    public Level048Player player;
    public SpriteRenderer[] zombieParts;
    public LocationController controller;
    
    /// <summary>
    /// attackId is the attack chosen for the current round. activeId starts equal to it and is
    /// overwritten with lane 0, 1 or 2 by Level048Player.ArrowBtn, so ToCompleteHit reads whichever
    /// lane was pressed last before the strike.
    /// </summary>
    public int attackId { get; private set; }
    public int activeId { get; set; }
    /// <summary>
    /// Set once in Update. HitToPlayer and ToCompleteHit check it, so the loop stops even though
    /// tween callbacks already queued still fire.
    /// </summary>
    public bool IsDead { get; private set; }

    // Start is called before the first frame update
    void Start()
    {
        // The first attack starts two seconds after the scene begins; later rounds are scheduled
        // by ToCompleteHit.
        Invoke("HitToPlayer", 2f);
    }

    public void Hit(float damage)
    {
        // Damage is ignored once Health is no longer positive.
        if (Health > 0)
        {
            Health -= damage;
            // The bar's X scale is set to Health itself, so Health 1 draws a scale of 1; a hit of
            // 0.25 from 1 shrinks it to 0.75 over 0.2 s.
            healthLine.transform.DOScaleX(Health, 0.2f);
        }
    }

    private void HitToPlayer()
    {
        if (IsDead)
            return;
        
        // Integer Random.Range excludes the upper bound, so attackId is 0 to 5. Cases 0 to 2 wind
        // up and strike in one lane, while 3 to 5 wind up on one side and strike in another.
        attackId = UnityEngine.Random.Range(0, 6);
        // For attacks 3 to 5 this starting value is not a lane the buttons can set, so a round
        // with no button press always lands.
        activeId = attackId;
        
        switch (attackId)
        {
            case 0:
                stand.DOFade(0, 0.3f);
                enemyWrapper.DOLocalMoveX(-0.5f, 0.3f);
                // Pre-attack fades in over 0.3 s and holds for 1.3 s, then the attack fades in
                // over 0.3 s. ToCompleteHit runs as that fade completes, about 1.9 s after the
                // round starts, and that is when the lane is judged; the 0.7 s delayed fade-outs
                // play afterwards.
                leftPreAttack.DOFade(1, 0.3f).OnComplete(() =>
                {
                    leftPreAttack.DOFade(0, 0.3f).SetDelay(1.3f);
                    leftAttack.DOFade(1, 0.3f).SetDelay(1.3f).OnComplete(() =>
                    {
                        leftAttack.DOFade(0, 0.3f).SetDelay(0.7f);
                        leftScar.DOFade(0, 0.3f).SetDelay(0.7f);
                        ToCompleteHit();
                    });
                    leftScar.DOFade(1, 0.3f).SetDelay(1.3f);
                });
                break;
            case 1:
                stand.DOFade(0, 0.3f);
                topPreAttack.DOFade(1, 0.3f).OnComplete(() =>
                {
                    topPreAttack.DOFade(0, 0.3f).SetDelay(1.3f);
                    topAttack.DOFade(1, 0.3f).SetDelay(1.3f).OnComplete(() =>
                    {
                        topAttack.DOFade(0, 0.3f).SetDelay(0.7f);
                        topScar1.DOFade(0, 0.3f).SetDelay(0.7f);
                        topScar2.DOFade(0, 0.3f).SetDelay(0.7f);
                        ToCompleteHit();
                    });
                    topScar1.DOFade(1, 0.3f).SetDelay(1.3f);
                    topScar2.DOFade(1, 0.3f).SetDelay(1.3f);
                });
                break;
            case 2:
                stand.DOFade(0, 0.3f);
                enemyWrapper.DOLocalMoveX(0.5f, 0.3f);
                rightPreAttack.DOFade(1, 0.3f).OnComplete(() =>
                {
                    rightPreAttack.DOFade(0, 0.3f).SetDelay(1.3f);
                    rightAttack.DOFade(1, 0.3f).SetDelay(1.3f).OnComplete(() =>
                    {
                        rightAttack.DOFade(0, 0.3f).SetDelay(0.7f);
                        rightScar.DOFade(0, 0.3f).SetDelay(0.7f);
                        ToCompleteHit();
                    });
                    rightScar.DOFade(1, 0.3f).SetDelay(1.3f);
                });
                break;
            case 3:
                stand.DOFade(0, 0.3f);
                enemyWrapper.DOLocalMoveX(-0.5f, 0.3f);
                // The left wind-up shows for 1 s, then switches to a top wind-up, and the strike
                // lands at roughly 0.3 + 1.3 + 1.3 = 2.9 s.
                leftPreAttack.DOFade(1, 0.3f).OnComplete(() =>
                {
                    leftPreAttack.DOFade(0, 0.3f).SetDelay(1f);
                    enemyWrapper.DOLocalMoveX(0, 0.3f).SetDelay(1f);
                    topPreAttack.DOFade(1, 0.3f).SetDelay(1f).OnComplete(() =>
                    {
                        topAttack.DOFade(1, 0.3f).SetDelay(1f);
                        topPreAttack.DOFade(0, 0.3f).SetDelay(1f).OnComplete(() =>
                        {
                            topAttack.DOFade(0, 0.3f).SetDelay(0.7f);
                            topScar1.DOFade(0, 0.3f).SetDelay(0.7f);
                            topScar2.DOFade(0, 0.3f).SetDelay(0.7f);
                            ToCompleteHit();
                        });
                        topScar1.DOFade(1, 0.3f).SetDelay(1f);
                        topScar2.DOFade(1, 0.3f).SetDelay(1f);
                    });
                });
                break;
            case 4:
                stand.DOFade(0, 0.3f);
                enemyWrapper.DOLocalMoveX(0.5f, 0.3f);
                rightPreAttack.DOFade(1, 0.3f).OnComplete(() =>
                {
                    rightPreAttack.DOFade(0, 0.3f).SetDelay(1f);
                    enemyWrapper.DOLocalMoveX(0, 0.3f).SetDelay(1f);
                    topPreAttack.DOFade(1, 0.3f).SetDelay(1f).OnComplete(() =>
                    {
                        topAttack.DOFade(1, 0.3f).SetDelay(1f);
                        topPreAttack.DOFade(0, 0.3f).SetDelay(1f).OnComplete(() =>
                        {
                            topAttack.DOFade(0, 0.3f).SetDelay(0.7f);
                            topScar1.DOFade(0, 0.3f).SetDelay(0.7f);
                            topScar2.DOFade(0, 0.3f).SetDelay(0.7f);
                            ToCompleteHit();
                        });
                        topScar1.DOFade(1, 0.3f).SetDelay(1f);
                        topScar2.DOFade(1, 0.3f).SetDelay(1f);
                    });
                });
                break;
            case 5:
                stand.DOFade(0, 0.3f);
                enemyWrapper.DOLocalMoveX(0.5f, 0.3f);
                // The right wind-up shows first, then the strike comes from the left.
                rightPreAttack.DOFade(1, 0.3f).OnComplete(() =>
                {
                    rightPreAttack.DOFade(0, 0.3f).SetDelay(1f);
                    enemyWrapper.DOLocalMoveX(-0.5f, 0.3f).SetDelay(1f);
                    leftPreAttack.DOFade(1, 0.3f).SetDelay(1f).OnComplete(() =>
                    {
                        leftAttack.DOFade(1, 0.3f).SetDelay(1f);
                        leftPreAttack.DOFade(0, 0.3f).SetDelay(1f).OnComplete(() =>
                        {
                            leftAttack.DOFade(0, 0.3f).SetDelay(0.7f);
                            leftScar.DOFade(0, 0.3f).SetDelay(0.7f);
                            ToCompleteHit();
                        });
                        leftScar.DOFade(1, 0.3f).SetDelay(1f);
                    });
                });
                break;
        }
    }
    
    private void ToCompleteHit()
    {
        if (IsDead)
            return;
        
        // The stand sprite returns after 0.8 s and the wrapper recentres after 0.5 s, while the
        // strike sprites fade out after their own 0.7 s delay.
        stand.DOFade(1, 0.3f).SetDelay(0.8f);
        enemyWrapper.DOLocalMoveX(0, 0.3f).SetDelay(0.5f);

        // For attacks 0 to 2, any lane other than the attacked one avoids damage. For attacks 3, 4
        // and 5, only lanes 2, 0 and 1 respectively do. Example: attackId 3 with activeId still 3,
        // or set to 0, falls through to the Blood branch and player.Hit(damage).
        if (attackId == 0 && activeId != 0)
            AudioManager.Instance.PlaySound("AxeHit");
        else if (attackId == 1 && activeId != 1)
            AudioManager.Instance.PlaySound("AxeHit");
        else if(attackId == 2 && activeId != 2)
            AudioManager.Instance.PlaySound("AxeHit");
        else if (attackId == 3 && activeId == 2)
            AudioManager.Instance.PlaySound("AxeHit");
        else if (attackId == 4 && activeId == 0)
            AudioManager.Instance.PlaySound("AxeHit");
        else if (attackId == 5 && activeId == 1)
            AudioManager.Instance.PlaySound("AxeHit");
        else
        {
            AudioManager.Instance.PlaySound("Blood");
            player.Hit(damage);
        }

        // The next round begins one second after this strike is judged.
        Invoke("HitToPlayer", 1f);
    }

    // Update is called once per frame
    void Update()
    {
        // Disabling the component right away makes this block run only once.
        if (Health <= 0.05f)
        {
            enabled = false;
            IsDead = true;
            // Kills tweens that target this transform and the player component before the enemy is
            // hidden and the level completes.
            transform.DOKill();
            player.DOKill();
            damageSprite.SetActive(false);
            player.HidePlayerUI();
            HideEnemy();
            controller.CompleteLevel();
        }
    }

    private void HideEnemy()
    {
        // Each part that is still visible fades out over 0.5 s. The object is deactivated here
        // only if the last part is already fully transparent when the loop reaches it.
        for (int i = 0; i < zombieParts.Length; i++)
        {
            if (zombieParts[i].color.a != 0)
                zombieParts[i].DOFade(0, 0.5f);
            else if(i == zombieParts.Length - 1)
                gameObject.SetActive(false);
        }
    }
}
