/*
 * Implements the start-menu panel. Play hides the panel and starts the game. The Facebook,
 * leaderboard, rating and more-games buttons first ask GamePlayManager for a connectivity result,
 * then either do their action or show a "connect internet" popup. The sound and music toggles flip
 * 0/1 flags stored in DataGame and redraw every toggle from those flags. Every button plays the
 * click effect through SoundControl.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

namespace EVTETOR
{
    public class PanelStartGame : MonoBehaviour, IPanelAnim
    {
        /// <summary>
        /// All toggles in this array mirror the same DataGame.SoundFX flag, and isOn is inverted: a
        /// checked toggle means sound is off.
        /// </summary>
        public Toggle[] toggleSound;
        /// <summary>
        /// Mirrors DataGame.MusicFX with the same inverted meaning as toggleSound.
        /// </summary>
        public Toggle[] toggleMusic;
        /// <summary>
        /// Syncs the toggle visuals to the stored flags once, when the panel first starts.
        /// </summary>
        private void Start()
        {
            LoadSoundMusic();
        }

        public void ShowPanel()
        {
            gameObject.SetActive(true);
        }

        public void HidePanel()
        {
            gameObject.SetActive(false);
        }

        public void EndAnim()
        {
        }
        public void ButtonPlay()
        {
            gameObject.SetActive(false);
            GamePlayManager.instance.StartGame();
            SingletonParent<SoundControl>.instance.PlaySoundFX(CATEGORYSOUND.FX_ButtonClick);
        }
        /// <summary>
        /// The click sound is played outside the callback, so it sounds whether or not the
        /// connection check succeeds.
        /// </summary>
        public void ButtonShareFacebook()
        {
            GamePlayManager.instance.CheckInternetConnection(delegate(bool callback)
            {
                if (callback)
                {
                    try
                    {
                        // Login is skipped when no FacebookControl instance exists, and any
                        // exception it throws is only logged, so the button never breaks the menu.
                        if (SingletonParent<FacebookControl>.instance != null)
                        {
                            SingletonParent<FacebookControl>.instance.CallFBLogin();
                        }
                    }
                    catch (Exception e)
                    {
                        Debug.Log(e);
                    }

                }
                else
                {
                    Debug.Log("please check connect internet");
                    UI_GamePlay.instance.panelPopup.ShowMyPanel("Please Connect Internet!");                    
                }
            });
            SingletonParent<SoundControl>.instance.PlaySoundFX(CATEGORYSOUND.FX_ButtonClick);
        }
        public void ButtonLeaderBoard()
        {
            GamePlayManager.instance.CheckInternetConnection(delegate(bool callback)
            {
                if (callback)
                {
                    SingletonParent<GameServiceController>.instance.ShowLeaderboardByID();
                }
                else
                {
                    Debug.Log("please check connect internet");
                    UI_GamePlay.instance.panelPopup.ShowMyPanel("Please Connect Internet!");                    
                }
            });
            SingletonParent<SoundControl>.instance.PlaySoundFX(CATEGORYSOUND.FX_ButtonClick);
        }
        public void ButtonRatingLike()
        {
            GamePlayManager.instance.CheckInternetConnection(delegate(bool callback)
            {
                if (callback)
                {
                    // Uses the Android market scheme with the app's own bundle identifier, so it
                    // opens this app's store page.
                    Application.OpenURL("market://details?id=" + Application.bundleIdentifier);
                }
                else
                {
                    Debug.Log("please check connect internet");
                    UI_GamePlay.instance.panelPopup.ShowMyPanel("Please Connect Internet!");                    
                }
            });
            SingletonParent<SoundControl>.instance.PlaySoundFX(CATEGORYSOUND.FX_ButtonClick);
        }
        public void ButtonMoreGame()
        {
            GamePlayManager.instance.CheckInternetConnection(delegate(bool callback)
            {
                if (callback)
                {
                    GamePlayManager.instance.GotoMoreGame();
                }
                else
                {
                    Debug.Log("please check connect internet");
                    UI_GamePlay.instance.panelPopup.ShowMyPanel("Please Connect Internet!");                    
                }
            });
            SingletonParent<SoundControl>.instance.PlaySoundFX(CATEGORYSOUND.FX_ButtonClick);
        }

        /// <summary>
        /// Only a stored value of exactly 1 counts as enabled; any other value shows as off.
        /// </summary>
        void LoadSoundMusic()
        {
            var soundFX = SingletonParent<DataGame>.instance.SoundFX == 1 ? true : false;
            var musicFX = SingletonParent<DataGame>.instance.MusicFX == 1 ? true : false;
            for (int i = 0; i < toggleSound.Length; i++)
            {
                // Inverted mapping: for example, SoundFX = 1 gives soundFX = true, so every sound
                // toggle gets isOn = false.
                toggleSound[i].isOn = (!soundFX);
            }
            for (int i = 0; i < toggleMusic.Length; i++)
            {
                toggleMusic[i].isOn = (!musicFX);
            }
        }
        public void ClickToggleSound()
        {
            // Toggles the flag: 1 becomes 0, and any other value becomes 1.
            SingletonParent<DataGame>.instance.SoundFX = SingletonParent<DataGame>.instance.SoundFX == 1 ? 0 : 1;
            // Redraws the toggles after the flip so every copy of the control shows the new state.
            LoadSoundMusic();
            SingletonParent<SoundControl>.instance.PlaySoundFX(CATEGORYSOUND.FX_ButtonClick);
        }
        public void ClickToggleMusic()
        {
            SingletonParent<DataGame>.instance.MusicFX = SingletonParent<DataGame>.instance.MusicFX == 1 ? 0 : 1;
            LoadSoundMusic();
            // While the game is paused, music playback is left untouched; only the stored flag
            // changes.
            if (!Utils.isPauseGame)
            {
                // MusicFX = 0 after the flip means music was just turned off, so all playing music
                // is paused.
                if (SingletonParent<DataGame>.instance.MusicFX == 0)
                {
                    SingletonParent<SoundControl>.instance.PauseAllMusic();
                }
                else
                {
                    SingletonParent<SoundControl>.instance.UnPauseAllMusic();
                }
            }
            SingletonParent<SoundControl>.instance.PlaySoundFX(CATEGORYSOUND.FX_ButtonClick);
        }

        public void ButtonShop()
        {
            UI_GamePlay.instance.panelShop.ShowPanel();
            SingletonParent<SoundControl>.instance.PlaySoundFX(CATEGORYSOUND.FX_ButtonClick);
        }
    }
}
