/*
 * Drives the runner. While Utils.isRunGame is set, Update turns touch swipes into lane jumps or a
 * ball flick, slides the player toward its lane's x from MapItemControl.lstXPosItem, spins the
 * carried ball and turns elapsed time into the distance score. Jumps and flicks set playerStatus
 * and the Animator's "state" integer, and a 0.8 s coroutine then returns the player to Run unless
 * it has died. Touching a map item either collects a ball or, for an obstacle without
 * isActionCheckDeath, kills the player; death stops the ground and reports the loss after 1 s.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using EVTETOR;

public class PlayerControl : MonoBehaviour
{
    public Animator myAnim;
    /// <summary>
    /// Lane index into MapItemControl.lstXPosItem; JumpLeft and JumpRight keep it between 0 and 4.
    /// </summary>
    public int indexLand = 2;
    public PlayerStatus playerStatus;
    /// <summary>
    /// Set when the lane changes and cleared once the player is within 0.1 of the target x.
    /// </summary>
    private bool ChangeLand;
    public float speedChangeLand = 5;

    // Swipe
    private Vector2 fingerStartPos = Vector2.zero;
    private float fingerStartTime = 0f;
    private bool isSwipe = false;
    /// <summary>
    /// A swipe must move more than 50 screen pixels in less than 0.5 s.
    /// </summary>
    private float minSwipeDist = 50;
    private float maxSwipeTime = 0.5f;
    public Transform posFootBall;
    public GameObject objFootball;
    /// <summary>
    /// Seconds spent while the game runs; its integer part is the distance score.
    /// </summary>
    private float scorecurrent;

    void Start()
    {

    }

    void Update()
    {
        if (!Utils.isRunGame)
            return;

        if (Input.touchCount > 0)
        {
            // Start time, start position and isSwipe are single fields shared by all touches, and
            // the latest Began sets them.
            foreach (Touch touch in Input.touches)
            {
                switch (touch.phase)
                {
                    case TouchPhase.Began:
                        isSwipe = true;
                        fingerStartTime = Time.time;
                        fingerStartPos = touch.position;
                        break;
                    case TouchPhase.Canceled:
                        isSwipe = false;
                        break;
                    case TouchPhase.Ended:
                        float gestureTime = Time.time - fingerStartTime;
                        float gestureDist = (touch.position - fingerStartPos).magnitude;
                        // For example, a 120-pixel drag in 0.3 s counts as a swipe, while a
                        // 40-pixel drag or one lasting 0.6 s does not.
                        if (isSwipe && gestureTime < maxSwipeTime && gestureDist > minSwipeDist)
                        {
                            Vector2 direction = touch.position - fingerStartPos;
                            Vector2 swipeType = Vector2.zero;

                            // The larger axis decides the direction; when x and y are equal, the
                            // swipe counts as vertical.
                            if (Mathf.Abs(direction.x) > Mathf.Abs(direction.y))
                            {
                                // horizontal swipe
                                swipeType = Vector2.right * Mathf.Sign(direction.x);
                            }
                            else
                            {
                                // vertical swipe
                                swipeType = Vector2.up * Mathf.Sign(direction.y);
                            }

                            if (swipeType.x != 0.0f)
                            {
                                if (swipeType.x > 0.0f)
                                {
                                    // go right
                                    JumpRight();
                                }
                                else
                                {
                                    // move left
                                    JumpLeft();
                                }
                            }

                            // Only an upward swipe acts, and it flicks the ball; a downward swipe
                            // does nothing.
                            if (swipeType.y != 0.0f)
                            {
                                if (swipeType.y > 0.0f)
                                {
                                    // move up
                                    Flick();
                                }
                            }
                        }
                        break;
                }
            }
        }

        // move activeland
        if (ChangeLand)
        {
            // Only x moves toward the lane; y and z stay as they are.
            Vector3 posNew = new Vector3(MapItemControl.instance.lstXPosItem[indexLand], transform.position.y, transform.position.z);
            transform.position = Vector3.MoveTowards(transform.position, posNew, Time.deltaTime * speedChangeLand);
            // The slide stops once x is within 0.1 of the lane, without snapping to it.
            if (Mathf.Abs(transform.position.x - posNew.x) <= .1f)
            {
                ChangeLand = false;
            }
        }

        // The carried ball turns at 100 degrees per second, but only while the ground is running.
        if (objFootball.activeSelf && GroundControl.instance.isRun)
        {
            objFootball.transform.Rotate(Vector3.forward * Time.deltaTime * 100);
        }

        scorecurrent += Time.deltaTime;
        Utils.ScoreDistance = (int)scorecurrent;
        if (Utils.ScoreDistance < 0)
        {
            Utils.ScoreDistance = 0;
        }
        UI_GamePlay.instance.UpdateScore();
    }

    private void OnTriggerEnter(Collider coll)
    {
        if (coll.CompareTag("MapItem"))
        {
            MapItemParent item = coll.gameObject.GetComponent<MapItemParent>();
            item.Hide();
            // Picking up a ball raises FootBallControl's count; any other map item is treated as
            // an obstacle.
            if (item.mapItemCategory == MapItemCategory.ItemQuaBong)
            {
                AddNumBall();
                EffectController.instance.PlayEffect(EffectCategory.CollectBall, coll.transform.position, 1f);
                SingletonParent<SoundControl>.instance.PlaySoundFX(CATEGORYSOUND.FX_CollectBall);
            }
            else
            {
                // An item flagged isActionCheckDeath is hidden on contact and does not kill the
                // player.
                if (!item.isActionCheckDeath)
                {
                    Dealth();// animation
                    EffectController.instance.PlayEffect(EffectCategory.Player_Die, transform.position, 1f);
                }
            }
        }
    }
    public void Idle()
    {
        playerStatus = PlayerStatus.Idle;        
    }

    public void JumpLeft()
    {
        // Jumps and flicks are accepted only from Run, so input during a jump, a flick, idle or
        // death is ignored.
        if (playerStatus == PlayerStatus.Run)
        {
            if (indexLand >= 1)
            {
                indexLand--;
                ChangeLand = true;
                playerStatus = PlayerStatus.Jump;
                StartCoroutine(watingToRun(.8f));
                ChangeAnim();

                JumpEffectAndSound();
            }
        }

    }
    public void JumpRight()
    {
        if (playerStatus == PlayerStatus.Run)
        {
            if (indexLand <= 3)
            {
                indexLand++;
                ChangeLand = true;
                playerStatus = PlayerStatus.Jump;
                StartCoroutine(watingToRun(.8f));
                ChangeAnim();

                JumpEffectAndSound();
            }
        }
    }
    public void Run()
    {
        playerStatus = PlayerStatus.Run;
        ChangeAnim();
    }
    public void Flick()
    {
        if (playerStatus == PlayerStatus.Run)
        {
            if (FootBallControl.instance.NumBall > 0)
            {
                playerStatus = PlayerStatus.Flick;
                StartCoroutine(watingToRun(.8f));
                ChangeAnim();
                FootBallControl.instance.ShootFlick();
                SingletonParent<SoundControl>.instance.PlaySoundFX(CATEGORYSOUND.FX_Flick);
            }
            else
            {
                UIGame.instance.ActionTextEffect("Zero Ball", Color.red);
            }
        }


    }
    public void Dealth()
    {
        // Clearing GroundControl.isRun also stops the ball spin in Update.
        GroundControl.instance.isRun = false;
        playerStatus = PlayerStatus.Dealth;
        ChangeAnim();

        SingletonParent<SoundControl>.instance.PlaySoundFX(CATEGORYSOUND.FX_Die);
        // thua game
        StartCoroutine(watinggameover());
    }
    void ChangeAnim()
    {
        // The Animator gets the numeric value of the PlayerStatus enum.
        myAnim.SetInteger("state", (int)playerStatus);
    }
    IEnumerator watingToRun(float timeWait)
    {
        yield return new WaitForSeconds(timeWait);
        // A death during the wait cancels the return to Run, so the death animation stays.
        if (playerStatus == PlayerStatus.Dealth)
        {
            yield break;
        }
        Run();
        CheckShowFootball();
    }
    /// <summary>
    /// The carried ball is shown only while running with at least one ball.
    /// </summary>
    public void CheckShowFootball()
    {
        if (playerStatus == PlayerStatus.Run)
        {
            if (FootBallControl.instance.NumBall > 0)
            {
                objFootball.SetActive(true);
            }
            else
            {
                objFootball.SetActive(false);
            }
        }
        else
        {
            objFootball.SetActive(false);
        }
    }
    public void AddNumBall()
    {
        FootBallControl.instance.NumBall++;
        UIGame.instance.SetNumFootball();
        CheckShowFootball();
    }
    IEnumerator watinggameover()
    {
        yield return new WaitForSeconds(1);
        GamePlayManager.instance.LoseGame();

    }

    private void JumpEffectAndSound()
    {
        EffectController.instance.PlayEffect(EffectCategory.Player_Jumps, transform.position, 1f);
        SingletonParent<SoundControl>.instance.PlaySoundFX(CATEGORYSOUND.FX_Jump);
    }
}
