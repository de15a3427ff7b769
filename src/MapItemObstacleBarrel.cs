/*
 * Barrel obstacle, adding nothing to MapItemObstacle beyond an empty constructor.
 */
using UnityEngine;
using EVTETOR;

public class MapItemObstacleBarrel : MapItemObstacle {
	public MapItemObstacleBarrel(){
	}
}
