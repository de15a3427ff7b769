using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace EVTETOR{
	public class UI_GamePlay : MonoBehaviour {
		public static UI_GamePlay instance;
		public PanelPopup panelPopup;
		public PanelShop panelShop;
		public PanelConfigYesNo panelYesNo;
		public PanelStartTutorial panelStartTutorial;
		public GameObject panelPause;
		public Text txtScore;
		public Text txtGold;
		//Game over board, GameoverObjectScale sits on it
		public GameObject panelGameOver;
		public Text txtScoreGameOver;
		public Text txtBestScore;
		public Text txtMyRanking;
		public Text txtRankingGlobal;
		public LeaderBoardGroup[] lstLeaderBoardGroup;
		void Awake(){
			instance = this;
		}
		void Start(){
			UpdateScore ();
			UpdateGold ();
		}
		public void UpdateScore(){
			txtScore.text = (Utils.MyScore + Utils.ScoreDistance).ToString ();
		}
		public void UpdateGold(){
			txtGold.text = SingletonParent<DataGame>.instance.MyGold.ToString ();
		}
		public void UpdateRankingLeaderboardGlobal(int ranking){
			txtRankingGlobal.text = ranking.ToString ();
		}
		public void ShowGameOver(int score){
			DataGame dataGame = SingletonParent<DataGame>.instance;
			panelGameOver.SetActive (true);
			txtScoreGameOver.text = score.ToString ();
			txtBestScore.text = dataGame.MyHighScore.ToString ();
			List<DataHighScoreDTO> lstHighScore = dataGame.GetListHighScore;
			for (int i = 0; i < lstLeaderBoardGroup.Length && i < lstHighScore.Count; i++) {
				DataHighScoreDTO dto = lstHighScore [i];
				lstLeaderBoardGroup [i].SetValue (dto.KeyData, dto.Rank, dto.NamePeople, dto.Value);
			}
			// getMyRaking is zero-based.
			txtMyRanking.text = (dataGame.getMyRaking () + 1).ToString ();
		}
	}
}
