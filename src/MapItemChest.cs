/*
 * Chest map item, adding nothing to MapItemObstacle beyond an empty constructor.
 */
using UnityEngine;
using EVTETOR;

public class MapItemChest : MapItemObstacle {
	public MapItemChest(){
	}
}
