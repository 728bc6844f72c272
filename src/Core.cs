/*
 * Persistent coroutine host, made on first use and kept across scene loads.
 */
using UnityEngine;

public class Core : MonoBehaviour
{
    private static Core _inst;

    public static Core inst
    {
        get
        {
            if (_inst == null)
            {
                GameObject go = new GameObject("Core");
                DontDestroyOnLoad(go);
                _inst = go.AddComponent<Core>();
            }
            return _inst;
        }
    }
}
