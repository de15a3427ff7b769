/*
 * Fires footballs from the selected player, reusing an idle pooled ball before creating a new one.
 * Each shot waits half a second, updates the player's ball display, lowers the ball count,
 * refreshes the UI and plays the flight sound, then flicks a ball from the player's ball position.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using EVTETOR;

public class FootBallControl : MonoBehaviour {

	public static FootBallControl instance;
	public FootBallObject footballobj;
	public Vector3 directFlick;//huong vector bong di chuyen
	public int NumBall = 0;
	private List<FootBallObject> lstFootballObj = new List<FootBallObject> ();
	private void Awake(){
		instance = this;
	}
	public void ShootFlick(){
		StartCoroutine (watingFlick ());
	}
	//Only Shoot When has 0.5s after animation -> if animation lose the effect will be instable
	IEnumerator watingFlick(){
		yield return new WaitForSeconds (0.5f);
		GamePlayManager.instance.playerSelected.CheckShowFootball ();
		NumBall -= 1;
		UIGame.instance.SetNumFootball ();
		SingletonParent<SoundControl>.instance.PlaySoundFX (CATEGORYSOUND.FX_FlyBall);
		for (int i = 0; i < lstFootballObj.Count; i++) {
			FootBallObject fbo = lstFootballObj [i];
			// The first idle ball is reused, and yield break ends the coroutine so no new ball is
			// made.
			if (fbo.getAction () == false) {
				fbo.Flick (GamePlayManager.instance.playerSelected.posFootBall.position);
				yield break;
			}
		}
		// New balls are parented here at unit scale and added to the pool for reuse.
		FootBallObject newBall = Instantiate (footballobj, GamePlayManager.instance.playerSelected.posFootBall.position ,Quaternion.identity);
		newBall.transform.SetParent (transform);
		newBall.transform.localScale = Vector3.one;
		newBall.Flick (GamePlayManager.instance.playerSelected.posFootBall.position);
		lstFootballObj.Add (newBall);
	}
	void Update () {
	
	}
}
