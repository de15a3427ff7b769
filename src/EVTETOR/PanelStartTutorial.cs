/*
 * Implements the tutorial start panel, whose button hides it and runs the game.
 */
using UnityEngine;

namespace EVTETOR
{
    public class PanelStartTutorial : MonoBehaviour, IPanelAnim
    {

        public void ButtonStartGame()
        {
            HidePanel();
            GamePlayManager.instance.RunGame();
            SingletonParent<SoundControl>.instance.PlaySoundFX(CATEGORYSOUND.FX_ButtonClick);
        }

        public void ShowPanel()
        {
            this.gameObject.SetActive(true);
        }

        public void HidePanel()
        {
            this.gameObject.SetActive(false);
        }
        /// <summary>
        /// Unlike the start panel, finishing the animation deactivates this panel.
        /// </summary>
        public void EndAnim()
        {
            gameObject.SetActive(false);
        }
    }
}
