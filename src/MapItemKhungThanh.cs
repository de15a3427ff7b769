/*
 * MapItemKhungThanh adds nothing to MapItemObstacle beyond an empty constructor.
 */
using UnityEngine;
using EVTETOR;

public class MapItemKhungThanh : MapItemObstacle {
	public MapItemKhungThanh(){
	}
}
