// Stand-in for the Android plug-ins' singleton base: one component on its own object, created on
// first use and kept across level loads.
using UnityEngine;

public abstract class SA_Singleton<T> : MonoBehaviour where T : MonoBehaviour
{
    static T single;

    public static T Instance
    {
        get
        {
            if (single == null)
            {
                var holder = new GameObject(typeof(T).Name);
                DontDestroyOnLoad(holder);
                single = holder.AddComponent<T>();
            }
            return single;
        }
    }

    public static T instance => Instance;
}
