/*
 * Shared settings for the ground segments: a run flag, the recycle endpoints, and a scroll speed
 * that each recycle raises by the increment.
 */
using UnityEngine;
using EVTETOR;

public class GroundControl : MonoBehaviour {
	public static GroundControl instance;
	public GroundObject[] lstGroundObject;
	public bool isRun = true;
	public Transform posMinPool;
	public Transform posMaxPool;
	public float diffrentSpeedMove = 0.1f;
	public float speedMove = 10f;
	void Awake(){
		instance = this;
	}
}
