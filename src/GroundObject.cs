/*
 * Scrolls a ground segment backward each frame; once it passes the minimum point it jumps to the
 * maximum point and raises the shared speed.
 */
using UnityEngine;
using EVTETOR;

public class GroundObject : MonoBehaviour {
	void Update () {
		if(!GroundControl.instance.isRun || !Utils.isRunGame) return;
		transform.Translate (Vector3.back * Time.deltaTime * GroundControl.instance.speedMove);
		if (transform.position.z <= GroundControl.instance.posMinPool.position.z) {
			transform.position = GroundControl.instance.posMaxPool.position;
			GroundControl.instance.speedMove += GroundControl.instance.diffrentSpeedMove;
		}
	}

}
