using UnityEngine;

/// <summary>
/// Gives T one live instance: the T that woke last, or else one made on first use, on a new
/// GameObject named after T.
/// </summary>
public class MonoBehaviorSingleton<T> : MonoBehaviour where T : MonoBehaviour, new()
{
    private static T _instance;

    public static T Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new GameObject(typeof(T).Name).AddComponent<T>();
            }
            return _instance;
        }
    }

    /// <summary>
    /// Overrides must call base.Awake so the instance is registered.
    /// </summary>
    protected virtual void Awake()
    {
        _instance = this as T;
    }
}
