using UnityEngine;

namespace EVTETOR
{
    /// <summary>
    /// Pooled effect: getAction reports activeSelf, so a hidden effect counts as free for reuse.
    /// </summary>
    public class EffectObject : MonoBehaviour
    {
        public EffectCategory effectCategory;
        public void ActionEffect(Vector3 _pos)
        {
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
