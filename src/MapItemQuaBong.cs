/*
 * MapItemParent subclass whose Hide override only calls the base Hide.
 */
using UnityEngine;
using EVTETOR;

public class MapItemQuaBong : MapItemParent {
	public MapItemQuaBong(){
	}
	public override void Hide(){//Override Function
		base.Hide ();
	}
}
