using UnityEngine;
using UnityEngine.UI;

namespace EVTETOR{
	/// <summary>
	/// A message with a close button.
	/// </summary>
	public class PanelPopup : MonoBehaviour, IPanelAnim {
		public Text txtMsg;
		public void ShowMyPanel(string msg){
			txtMsg.text = msg;
			ShowPanel ();
		}
		public void ShowPanel(){
			gameObject.SetActive (true);
			SingletonParent<SoundControl>.instance.PlaySoundFX (CATEGORYSOUND.FX_ShowPanel);
		}
		public void HidePanel(){
			gameObject.SetActive (false);
		}
		public void EndAnim(){
			HidePanel ();
		}
		public void ButtonClose(){
			HidePanel ();
			SingletonParent<SoundControl>.instance.PlaySoundFX (CATEGORYSOUND.FX_ButtonClick);
		}
	}
}
