/*
 * Spawns obstacles and items on the ground while it runs. Update accumulates time and, each time
 * the current interval passes, shortens the interval and calls CreateItem. CreateItem picks a
 * weighted random category and a random lane x, then reuses an idle pooled item of that category
 * or clones the first matching prefab into the pool.
 */
using UnityEngine;
using System.Collections.Generic;
using EVTETOR;
using System;

public class MapItemControl : MonoBehaviour {
	public static MapItemControl instance;
	public  MapItemParent[] lstMapItemObject;
	public List<MapItemParent> lstMapItemPool = new List<MapItemParent>();
	public float[] lstXPosItem;
	public float timeCurrentCreateItem = 0f;
	public float differentItem = 0.1f;
	public float timeMaxCreateItem = 2;


	void Awake(){
		instance = this;
	}
	void Update () {
		if(!GroundControl.instance.isRun || !Utils.isRunGame) return;
		timeCurrentCreateItem += Time.deltaTime;
		if (timeCurrentCreateItem >= timeMaxCreateItem) {
			timeMaxCreateItem -= differentItem;
			// With the defaults, the first spawn comes after 2 s, the next after 1.9 s, then 1.8
			// s, reaching the 0.5 s floor after 15 spawns.
			timeMaxCreateItem = Mathf.Clamp (timeMaxCreateItem, 0.5f, 2f);
			// Resetting to zero drops any time beyond the interval instead of carrying it over.
			timeCurrentCreateItem = 0;
			CreateItem ();
		}
	}
	public void CreateItem(){
		//getMapItemCategory -> get random MapItemCategory - Trả về loại bản đồ theo tần suất
		//lstXPosItem[UnityEngine.Random.Range(0,lstXPosItem.Length)] -> Vị trị trên trục x position
		//GroundControl.instance.posMaxPool.position.z - 10f - Độ sau của bản đồ Ground
		MapItemCategory _mapItemCategory = getMapItemCategory ();
		// z is 10 units short of the far recycle point, so items appear ahead of the player.
		Vector3 posCreate = new Vector3  
			(lstXPosItem[UnityEngine.Random.Range(0,lstXPosItem.Length)],
				0,
				GroundControl.instance.posMaxPool.position.z - 10f);
		for (int i = 0; i < lstMapItemPool.Count; i++) {
			MapItemParent mapItemParent = lstMapItemPool [i];
			if (mapItemParent.getAction () == false && mapItemParent.mapItemCategory == _mapItemCategory) {
				mapItemParent.CreateItem (posCreate);
				return;
			}
		}
		// If no prefab has the chosen category, nothing is spawned.
		for (int i = 0; i < lstMapItemObject.Length; i++) {
			MapItemParent mapItemParent = lstMapItemObject [i];
			if (mapItemParent.mapItemCategory == _mapItemCategory) {
				MapItemParent newItem = Instantiate (mapItemParent, posCreate, Quaternion.identity);
				newItem.transform.SetParent (transform);
				newItem.transform.localScale = Vector3.one;
				newItem.CreateItem (posCreate);
				lstMapItemPool.Add (newItem);
				break;
			}
		}
	}
	MapItemCategory getMapItemCategory(){
		// The integer Range excludes 14, giving 14 outcomes: Barrel 2, Wall 1, Chest 2, KhungThanh
		// 3 and QuaBong 6 in 14.
		int t = UnityEngine.Random.Range(0,14);
		if (t >= 0 && t <= 1) {
			return MapItemCategory.ObstacleBarrel;
		}else if(t == 2){
			return MapItemCategory.ObstacleWall;
		}else if(t >= 3 && t <= 4){
			return MapItemCategory.ItemChest;
		}else if(t >= 5 && t <= 7){
			return MapItemCategory.ItemKhungThanh;
		}else if(t >= 8 && t <= 13){
			return MapItemCategory.ItemQuaBong;
		}
		return MapItemCategory.ObstacleBarrel;
	}
}
