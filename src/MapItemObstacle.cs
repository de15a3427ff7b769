/*
 * Intermediate subclass of MapItemParent that adds only an empty constructor.
 */
using UnityEngine;
using EVTETOR;

public class MapItemObstacle : MapItemParent {
	public MapItemObstacle(){
	}
}
