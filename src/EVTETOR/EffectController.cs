using UnityEngine;
using System.Collections;
using System.Collections.Generic;

namespace EVTETOR{
	/// <summary>
	/// Pools effects by category. Instances in lstWasCreate are reused when idle and never
	/// destroyed.
	/// </summary>
	public class EffectController : MonoBehaviour {
		//This script is used to control effects that are reused many times; after the given time the effect is hidden
		public static EffectController instance;
		public List<EffectObject> lstEffect = new List<EffectObject> ();
		private List<EffectObject> lstWasCreate = new List<EffectObject> ();
		void Awake(){
			instance = this;
		}
		//***Class EffectCategory - List all Effect In Game
		//***Pos - Position Of Effect
		//***Time -time is Alive
		public void PlayEffect(EffectCategory _effectCategory, Vector3 _pos, float time = 1f){
			for (int i = 0; i < lstEffect.Count; i++) {
				if (lstEffect [i].effectCategory == _effectCategory) {
					bool wasFound = false;
					for (int j = 0; j < lstWasCreate.Count; j++) {
						EffectObject obj = lstWasCreate [j];
						// An idle instance of the same category is reused before a new one is
						// instantiated.
						if (obj.effectCategory == _effectCategory && obj.getAction() == false) {
							obj.ActionEffect (_pos);
							wasFound = true;
							if (time != 0f) {
								StartCoroutine (watingHideEffect (obj,time));
							}
							break;
						}
					}
					if (wasFound == false) {
						EffectObject effectObj = Instantiate (lstEffect [i], _pos, lstEffect [i].transform.rotation);
						effectObj.ActionEffect (_pos);
						if (time != 0f) {
							StartCoroutine (watingHideEffect (effectObj,time));
						}
						lstWasCreate.Add (effectObj);
					}
					break;
				}
			}
		}

		//***Class EffectCategory - List all Effect In Game
		public void HideEffectOne(EffectCategory _effectCategory){
			for (int j = 0; j < lstWasCreate.Count; j++) {
				EffectObject obj = lstWasCreate [j];
				if (obj.effectCategory == _effectCategory && obj.getAction () == true) {
					lstWasCreate [j].Hide ();
					break;
				}
			}
		}
		//***Class EffectCategory - List all Effect In Game
		public void HideEffectAll(EffectCategory _effectCategory){
			for (int j = 0; j < lstWasCreate.Count; j++) {
				if (lstWasCreate[j].effectCategory == _effectCategory) {
					lstWasCreate [j].Hide ();
				}
			}
		}
		//waiting effect in time -> Hide Effect, unless it was played again meanwhile
		IEnumerator watingHideEffect(EffectObject obj,float time){
			int countAction = obj.countAction;
			yield return new WaitForSeconds(time);
			if (obj.countAction == countAction) {
				obj.Hide ();
			}
		}
	}
}
