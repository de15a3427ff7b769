using System;
using UnityEngine;

namespace EVTETOR{
	public class GamePlayManager : MonoBehaviour {
		public static GamePlayManager instance;
		public PlayerControl playerSelected;
		public TextAsset moreGameJson;//MoreGameJsonDTO
		void Awake(){
			instance = this;
		}
		public void StartGame(){
			UI_GamePlay.instance.panelStartTutorial.ShowPanel ();
			if (EventManager.OnStartGame != null) {
				EventManager.OnStartGame ();
			}
		}
		public void RunGame(){
			Utils.isRunGame = true;
			playerSelected.Run ();
			playerSelected.CheckShowFootball ();
			if (EventManager.OnRunGame != null) {
				EventManager.OnRunGame ();
			}
		}
		/// <summary>
		/// Ends the run: the score is the balls' points plus the distance, kept as the best when it beats it.
		/// </summary>
		public void LoseGame(){
			Utils.isRunGame = false;
			int score = Utils.MyScore + Utils.ScoreDistance;
			DataGame dataGame = SingletonParent<DataGame>.instance;
			if (score > dataGame.MyHighScore) {
				dataGame.MyHighScore = score;
			}
			dataGame.UpdateListHighScoreByMySelf (score);
			UI_GamePlay.instance.ShowGameOver (score);
			SingletonParent<GameServiceController>.instance.ReportScore (score);
			SingletonParent<GameServiceController>.instance.GetRanking ();
			if (EventManager.OnGameOver != null) {
				EventManager.OnGameOver ();
			}
		}
		public void PauseGame(){
			Utils.isPauseGame = true;
			Utils.isRunGame = false;
			SingletonParent<SoundControl>.instance.PauseAllMusic ();
			UI_GamePlay.instance.panelPause.SetActive (true);
			if (EventManager.OnPauseGame != null) {
				EventManager.OnPauseGame ();
			}
		}
		public void ResumeGame(){
			Utils.isPauseGame = false;
			Utils.isRunGame = true;
			if (SingletonParent<DataGame>.instance.MusicFX == 1) {
				SingletonParent<SoundControl>.instance.UnPauseAllMusic ();
			}
			UI_GamePlay.instance.panelPause.SetActive (false);
			if (EventManager.OnResumeGame != null) {
				EventManager.OnResumeGame ();
			}
		}
		public void CheckInternetConnection(Action<bool> callback){
			callback (Application.internetReachability != NetworkReachability.NotReachable);
		}
		public void GotoMoreGame(){
			MoreGameJsonDTO moreGame = JsonUtility.FromJson<MoreGameJsonDTO> (moreGameJson.text);
#if UNITY_IOS
			Application.OpenURL (moreGame.PlatformIos);
#else
			Application.OpenURL (moreGame.PlatformAndroid);
#endif
		}
	}
}
