using UnityEngine;

/// <summary>
/// Base of the game's managers: one live component per type, read through Instance or instance.
/// Awake registers it; a subclass with its own private Awake (LevelManager) is found on first read.
/// </summary>
public class SingletonMonoBehaviour<T> : MonoBehaviour where T : MonoBehaviour
{
    private static T current;

    /// <summary>
    /// The live component, or null while none is loaded (callers poll until it appears).
    /// </summary>
    public static T Instance
    {
        get
        {
            // A destroyed component compares equal to null, so a reloaded scene registers again.
            if (current == null)
            {
                current = FindObjectOfType<T>();
            }
            return current;
        }
    }

    public static T instance
    {
        get { return Instance; }
    }

    protected virtual void Awake()
    {
        // The newest one wins: a scene loaded again replaces the copy being unloaded.
        current = this as T;
    }
}
