namespace EVTETOR{
	/// <summary>
	/// The state of the current game, shared by every script.
	/// </summary>
	public class Utils {
		public static bool isRunGame;
		public static bool isPauseGame;
		public static int MyScore;//balls kicked into items and collected
		public static int ScoreDistance;//whole seconds run
	}
}
