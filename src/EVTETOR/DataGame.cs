/*
 * Keeps game settings, high scores and products as one JSON string in PlayerPrefs. Awake writes
 * the inspector-set initial data only when no saved string exists, then parses the saved string
 * into the working copy that every accessor reads. Setters and the update, select and purchase
 * methods edit that copy in place and write changes back by serialising the whole copy again.
 * Awake must therefore run before any property or method is used.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace EVTETOR{
	//#KeyPlayerprefs Data DataGame
	[Serializable]
	public class DataGlobalDTO{
		public string Key = "Global";
		public string Value = "0";
	}
	[Serializable]
	public class DataHighScoreDTO{
		public string KeyData = "HighScore";
		public float Value;
		public string NamePeople = string.Empty;
		public int Rank;
	}
	[Serializable]
	public class DataJson{
		public DataGlobalDTO[] DataGlobal;
		public List<DataHighScoreDTO> DataHighScore;
		public List<DataProductDTO> DataProduct;
	}
	public class DataGame : SingletonParent<DataGame> {
		/// <summary>
		/// The entire DataJson is stored under this one key.
		/// </summary>
		public const string KeyData = "Keydata"; //key for playerprefs
		/// <summary>
		/// Serialised only on first launch; the order of its DataGlobal array fixes the slot
		/// indices the properties below read.
		/// </summary>
		public DataJson lstDataInit;
		/// <summary>
		/// Null until Awake parses it, so any accessor called earlier throws a
		/// NullReferenceException.
		/// </summary>
		private DataJson lstDataGame;
		private void SaveDataJson(){
			// Rewrites the whole serialised copy, so every single change costs a full save.
			PlayerPrefs.SetString (KeyData, JsonUtility.ToJson (lstDataGame));
		}
		//Data Global
		public float SoundFX{
			set{ 
				// Stored as text in DataGlobal slot 0; the getter parses it back, so the slot must
				// hold numeric text.
				lstDataGame.DataGlobal [0].Value = value.ToString();
				SaveDataJson ();
			}
			get{ 
				return float.Parse(lstDataGame.DataGlobal [0].Value);
			}
		}
		public float MusicFX{
			set{ 
				lstDataGame.DataGlobal [1].Value = value.ToString();
				SaveDataJson ();
			}
			get{ 
				return float.Parse(lstDataGame.DataGlobal [1].Value);
			}
		}
		public int MyHighScore{
			set{ 
				lstDataGame.DataGlobal [2].Value = value.ToString();
				SaveDataJson ();
			}
			get{ 
				return int.Parse(lstDataGame.DataGlobal [2].Value);
			}
		}
		public int MyGold{
			set{ 
				// Slot 4, so DataGlobal needs at least five entries for this property to work.
				lstDataGame.DataGlobal [4].Value = value.ToString();
				SaveDataJson ();
			}
			get{ 
				return int.Parse(lstDataGame.DataGlobal [4].Value);
			}
		}
		//Data High Score List
		public List<DataHighScoreDTO> GetListHighScore{
			get{ 
				// Re-sorts and re-ranks on every read and returns the live list, so caller edits
				// reach the save on the next write.
				SoftListHighScore ();
				return lstDataGame.DataHighScore;
			}
		}
		/// <summary>
		/// Finds the player's own entry by the key "HighScore10" and raises it only on a better
		/// score: with 120 stored, 95 leaves it and 150 replaces and saves it. Sorting runs either
		/// way, but new ranks are only saved by a later write.
		/// </summary>
		public void UpdateListHighScoreByMySelf(float valueScore){
			for (int i = 0; i < lstDataGame.DataHighScore.Count; i++) {
				if (lstDataGame.DataHighScore [i].KeyData == "HighScore10") {
					if (valueScore > lstDataGame.DataHighScore [i].Value) {
						lstDataGame.DataHighScore [i].Value = valueScore;
						SaveDataJson ();
					}
					break;
				}
			}
			SoftListHighScore ();
		}
		/// <summary>
		/// Returns the entry's list index, which equals Rank minus one only after a sort; 0 if no
		/// entry has the key.
		/// </summary>
		public int getMyRaking(){
			for (int i = 0; i < lstDataGame.DataHighScore.Count; i++) {
				if (lstDataGame.DataHighScore [i].KeyData == "HighScore10") {
					return i;
				}
			}
			return 0;
		}
		public void UpdateNameMySelf(string nameMySelf){
			for (int i = 0; i < lstDataGame.DataHighScore.Count; i++) {
				if (lstDataGame.DataHighScore [i].KeyData == "HighScore10") {
					lstDataGame.DataHighScore [i].NamePeople = nameMySelf;
					SaveDataJson ();
					break;
				}
			}
		}
		/// <summary>
		/// Sorts by Value descending, then numbers ranks from 1: values 50, 80, 20 become 80, 50,
		/// 20 with ranks 1, 2, 3. Equal scores may swap order between sorts.
		/// </summary>
		private void SoftListHighScore(){
			lstDataGame.DataHighScore.Sort (delegate (DataHighScoreDTO a1, DataHighScoreDTO a2) {
				return a2.Value.CompareTo (a1.Value);
			});
			for (int i = 0; i < lstDataGame.DataHighScore.Count; i++) {
				lstDataGame.DataHighScore [i].Rank = i + 1;
			}
		}
		//Data Product
		public List<DataProductDTO> getListProduct(){
			return lstDataGame.DataProduct;
		}
		/// <summary>
		/// Linear search by ProductID; returns null when no product matches.
		/// </summary>
		public DataProductDTO getProduct(int id){
			for (int i = 0; i < getListProduct ().Count; i++) {
				if (lstDataGame.DataProduct [i].ProductID == id) {
					return lstDataGame.DataProduct [i];
				}
			}
			return null;
		}
		/// <summary>
		/// Sets the flag on each matching product and clears it on all others; an unknown id leaves
		/// none selected.
		/// </summary>
		public void SetSelectProduct(int id){
			for (int i = 0; i < getListProduct ().Count; i++) {
				if (lstDataGame.DataProduct [i].ProductID == id) {
					lstDataGame.DataProduct [i].isSelectByInfo = true;
				}else{
					lstDataGame.DataProduct [i].isSelectByInfo = false;
				}
			}
			SaveDataJson ();
		}
		/// <summary>
		/// Returns the first flagged product, or null if none is flagged.
		/// </summary>
		public DataProductDTO getProductSelect(){
			for (int i = 0; i < getListProduct ().Count; i++) {
				if (lstDataGame.DataProduct [i].isSelectByInfo == true) {
					return lstDataGame.DataProduct [i];
				}
			}
			return null;
		}
		/// <summary>
		/// Marks only the first product with this id as purchased; the save happens even when
		/// nothing matched.
		/// </summary>
		public void PurchaseProduct(int id){
			for (int i = 0; i < getListProduct ().Count; i++) {
				if (lstDataGame.DataProduct [i].ProductID == id) {
					lstDataGame.DataProduct [i].isPurchase = true;
					break;
				}
			}
			SaveDataJson ();
		}

		public DataJson getDataJson(){
			// Returns the live object, so changes to it affect what is saved.
			return lstDataGame;
		}
		//Awake to Init data when start game in first time
		public override void Awake ()
		{
			base.Awake ();
			// True only when nothing is saved yet, such as on a first launch.
			if (!PlayerPrefs.HasKey (KeyData)) {
				PlayerPrefs.SetString (KeyData, JsonUtility.ToJson (lstDataInit));
			}
			lstDataGame = JsonUtility.FromJson<DataJson> (PlayerPrefs.GetString (KeyData));
		}
	}
}
