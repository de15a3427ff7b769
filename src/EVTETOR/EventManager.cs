/*
 * Static delegate fields act as global game-state events; any code may add handlers or invoke
 * them, and invoking one with no handlers throws.
 */
using UnityEngine;

namespace EVTETOR{
	public class EventManager {
		public delegate void _OnPauseGame();
		public static _OnPauseGame OnPauseGame;

		public delegate void _OnResumeGame();
		public static _OnResumeGame OnResumeGame;

		public delegate void _OnGameOver();
		public static _OnGameOver OnGameOver;

		public delegate void _OnStartGame();
		public static _OnStartGame OnStartGame;

		public delegate void _OnRunGame();
		public static _OnRunGame OnRunGame;
	}
}
