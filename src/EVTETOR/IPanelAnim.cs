namespace EVTETOR{
	/// <summary>
	/// A panel that shows and hides itself; EndAnim runs when its closing animation ends.
	/// </summary>
	public interface IPanelAnim {
		void ShowPanel();
		void HidePanel();
		void EndAnim();
	}
}
