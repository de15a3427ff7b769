using UnityEngine;

namespace EVTETOR{
	/// <summary>
	/// The iOS Game Center side of GameServiceController. Nothing calls it on Android.
	/// </summary>
	public class GameCenter : MonoBehaviour {
	}
}
