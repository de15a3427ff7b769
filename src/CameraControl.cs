/*
 * Each frame while the game runs, eases this camera toward the right-hand anchor and pins its
 * rotation to a fixed Euler value.
 */
using UnityEngine;
using EVTETOR;

public class CameraControl : MonoBehaviour {

	public static CameraControl instance;
	public Vector3 rotate;
	public Transform posCamLeft;
	public Transform posCamRight;
	public float speedMove = 10;
	void Awake(){
		instance = this;
	}
	void Update () {
		if(!Utils.isRunGame) return;
		transform.position = Vector3.Lerp (transform.position, posCamRight.position, Time.deltaTime * speedMove);
		transform.eulerAngles = rotate;
	}

}
