/*
 * Launches a pooled ball from a given point with the shared flick force and hides it after 1.5
 * seconds. Its hits on objects tagged MapItem become score, floating text, an effect and a sound.
 * A hit on an ordinary item hides the ball and knocks the item up through FlyUp. A hit on an
 * ItemQuaBong item hides that item and calls AddNumBall on the selected player. Every such hit
 * then refreshes the score display.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using EVTETOR;


public class FootBallObject : MonoBehaviour
{
    public Rigidbody myRigibody;

    public void Flick(Vector3 pos)
    {
        this.transform.position = pos;
        this.gameObject.SetActive(true);
        // Velocities are zeroed before AddForce so a reused ball carries no leftover motion from
        // its last flight.
        myRigibody.velocity = Vector3.zero;
        myRigibody.angularVelocity = Vector3.zero;
        myRigibody.AddForce(FootBallControl.instance.directFlick);
        // Deactivating a GameObject stops its coroutines, so a ball hidden early by a hit gets a
        // fresh 1.5 second timer when flicked again.
        StartCoroutine(watingHide());
    }
    public bool getAction()
    {
        return this.gameObject.activeSelf;
    }
    IEnumerator watingHide()
    {
        yield return new WaitForSeconds(1.5f);
        Hide();
    }
    private void OnCollisionEnter(Collision coll)
    {
        if (coll.gameObject.CompareTag("MapItem"))
        {
            MapItemParent mapItem = coll.gameObject.GetComponent<MapItemParent>();
            // Only non-ball items stop the ball; after collecting an ItemQuaBong the ball keeps
            // flying and can still hit more items.
            if (mapItem.mapItemCategory != MapItemCategory.ItemQuaBong)
            {
                Hide();
                mapItem.FlyUp();
            }
            else
            {
                MapItemQuaBong mapItemQuaBong = coll.gameObject.GetComponent<MapItemQuaBong>();
                mapItemQuaBong.Hide();
                GamePlayManager.instance.playerSelected.AddNumBall();
            }
            // ItemKhungThanh adds 10 and the other listed categories add 5; any other category
            // adds nothing and shows no text, though the score display still refreshes.
            switch (mapItem.mapItemCategory)
            {
                case MapItemCategory.ItemChest:
                    {
                        Utils.MyScore += 5;
                        UIGame.instance.ActionTextEffect("CHEST +" + 5,Color.yellow);
                        // Hit effects sit at the first contact point, while the ball pickup uses
                        // the item's own position.
                        EffectController.instance.PlayEffect(EffectCategory.ColliderChest, coll.contacts[0].point);
                        SoundControl.instance.PlaySoundFX(CATEGORYSOUND.FX_ColliderChest);
                        break;
                    }
                case MapItemCategory.ItemKhungThanh:
                    {
                        Utils.MyScore += 10;
                        UIGame.instance.ActionTextEffect("GOAL +" + 10, Color.green);
                        EffectController.instance.PlayEffect(EffectCategory.ColliderObstacle, coll.contacts[0].point);
                        SoundControl.instance.PlaySoundFX(CATEGORYSOUND.FX_ColliderGoal);
                        break;
                    }
                case MapItemCategory.ItemQuaBong:
                    {
                        Utils.MyScore += 5;
                        UIGame.instance.ActionTextEffect("FOOTBALL +" + 5, Color.white);
                        EffectController.instance.PlayEffect(EffectCategory.CollectBall, coll.transform.position);
                        SoundControl.instance.PlaySoundFX(CATEGORYSOUND.FX_CollectBall);
                        break;
                    }
                case MapItemCategory.ObstacleBarrel:
                    {
                        Utils.MyScore += 5;
                        UIGame.instance.ActionTextEffect("BARREL +" + 5, Color.magenta);
                        EffectController.instance.PlayEffect(EffectCategory.ColliderObstacle, coll.contacts[0].point);
                        SoundControl.instance.PlaySoundFX(CATEGORYSOUND.FX_ColliderBarrel);
                        break;
                    }
                case MapItemCategory.ObstacleWall:
                    {
                        Utils.MyScore += 5;
                        UIGame.instance.ActionTextEffect("WALL +" +5, Color.cyan);
                        EffectController.instance.PlayEffect(EffectCategory.ColliderObstacle, coll.contacts[0].point);
                        SoundControl.instance.PlaySoundFX(CATEGORYSOUND.FX_ColliderWall);
                        break;
                    }
                default:
                    break;
            }
            UI_GamePlay.instance.UpdateScore(); 

        }
    }
    void Hide()
    {
        this.gameObject.SetActive(false);
    }

}
