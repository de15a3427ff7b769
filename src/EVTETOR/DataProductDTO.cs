/*
 * Serializable product record kept in the saved list, with price, icon name, a value, and purchase
 * and selection flags.
 */
using System;
using UnityEngine;

namespace EVTETOR{
	[Serializable]
	public class DataProductDTO {
		public int ProductID;
		public string ProductName = "Product";
		public int Price;
		public string Desception = string.Empty;
		public string SpriteIconName;
		public bool isPurchase;
		public bool isSelectByInfo;
		public float valueProduct;//diem, giây, vàng cao hơn..
	}
}
