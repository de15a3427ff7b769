/*
 * Base class for MonoBehaviour singletons, one per type, kept across scene loads. instance finds
 * an existing object if accessed before Awake has run. Awake registers the first copy and destroys
 * the GameObject of any later duplicate.
 */
using UnityEngine;

public class SingletonParent<T> : MonoBehaviour where T : MonoBehaviour
{
    private static T _instance;

    public static T instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = FindObjectOfType<T>();
                if (_instance != null)
                {
                    DontDestroyOnLoad(_instance.gameObject);
                }
            }
            return _instance;
        }
    }
    public virtual void Awake()
    {
        if (_instance == null)
        {
            _instance = this as T;
            DontDestroyOnLoad(this);
        }
        else if (this != _instance)
        {
            Destroy(this.gameObject);
        }
    }
}
