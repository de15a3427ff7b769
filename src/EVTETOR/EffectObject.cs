using UnityEngine;

namespace EVTETOR
{
    /// <summary>
    /// Pooled effect: getAction reports activeSelf, so a hidden effect counts as free for reuse.
    /// </summary>
    public class EffectObject : MonoBehaviour
    {
        public EffectCategory effectCategory;
        public int countAction; // one more each play, so a hide timer can tell its play is over
        public void ActionEffect(Vector3 _pos)
        {
            countAction++;
            this.gameObject.transform.SetParent(EffectController.instance.gameObject.transform);
            this.gameObject.transform.position = _pos;
            this.gameObject.SetActive(true);
        }
        public bool getAction()
        {
            return this.gameObject.activeSelf;
        }
        public void Hide()
        {
            this.gameObject.SetActive(false);
        }
    }
}
