using UnityEngine;

namespace EVTETOR{
	public class SoundControl : SingletonParent<SoundControl> {
		public AudioSource musicSource;
		public AudioSource fxSource;
		public AudioClip[] lstSoundFX;//one clip for each CATEGORYSOUND, named after it
		void Start(){
			// The music starts paused when it is off, so UnPauseAllMusic can resume it later.
			musicSource.Play ();
			if (SingletonParent<DataGame>.instance.MusicFX != 1) {
				PauseAllMusic ();
			}
		}
		public void PlaySoundFX(CATEGORYSOUND category){
			if (SingletonParent<DataGame>.instance.SoundFX != 1) {
				return;
			}
			for (int i = 0; i < lstSoundFX.Length; i++) {
				if (lstSoundFX [i].name == category.ToString ()) {
					fxSource.PlayOneShot (lstSoundFX [i]);
					return;
				}
			}
		}
		public void PauseAllMusic(){
			musicSource.Pause ();
		}
		public void UnPauseAllMusic(){
			musicSource.UnPause ();
		}
	}
}
