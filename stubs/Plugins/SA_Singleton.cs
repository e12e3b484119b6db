// Stand-in for the Android ad plug-in's singleton base (not the plug-in itself).
using UnityEngine;

/// <summary>The first use of instance makes the object, kept across scene loads.</summary>
public abstract class SA_Singleton<T> : MonoBehaviour where T : MonoBehaviour, new()
{
    private static T current;

    public static T instance
    {
        get
        {
            if (current == null || current.gameObject.destroyed)
            {
                var holder = new GameObject(typeof(T).Name);
                DontDestroyOnLoad(holder);
                current = holder.AddComponent<T>();
            }
            return current;
        }
    }
}
