/*
 * Yes/no confirmation panel. ShowPanelAction stores a callback, sets the message, activates the
 * object and opens it by setting the Animator's "state" bool. Either button clears that bool. The
 * object stays active until EndAnim deactivates it.
 */
using UnityEngine;
using UnityEngine.UI;

namespace EVTETOR
{
    public class PanelConfigYesNo : MonoBehaviour, IPanelAnim
    {
        public Animator myAnim;
        public Text txtMsg;
        private System.Action myAction;
        public void ShowPanelAction(string msg, System.Action action)
        {
            myAction = action;
            txtMsg.text = msg;
            gameObject.SetActive(true);
            myAnim.SetBool("state", true);
            SingletonParent<SoundControl>.instance.PlaySoundFX(CATEGORYSOUND.FX_ShowPanel);
        }
        public void ShowPanel()
        {

        }

        public void HidePanel()
        {
            myAnim.SetBool("state", false);
        }

        public void EndAnim()
        {
            gameObject.SetActive(false);
        }

        public void ButtonNo()
        {
            HidePanel();
            SingletonParent<SoundControl>.instance.PlaySoundFX(CATEGORYSOUND.FX_ButtonClick);
        }

        public void ButtonYes()
        {
            // myAction is called directly, so ShowPanelAction must have run first; only the
            // callback from the latest call is kept.
            myAction();
            HidePanel();
            SingletonParent<SoundControl>.instance.PlaySoundFX(CATEGORYSOUND.FX_ButtonClick);
        }
    }
}
