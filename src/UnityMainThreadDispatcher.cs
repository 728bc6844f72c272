/*
 * Hands work from any thread to Unity's main thread. Enqueue adds a closure to a static queue
 * under a lock, and Update drains the queue every frame, starting each item as a coroutine. The
 * first instance to wake becomes the shared one and survives scene loads; Instance throws until
 * one exists.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class UnityMainThreadDispatcher : MonoBehaviour
{
    private static readonly Queue<Action> _executionQueue = new Queue<Action>();
    private static UnityMainThreadDispatcher _instance = null;

    void Awake()
    {
        if (_instance == null)
        {
            _instance = this;
            DontDestroyOnLoad(this.gameObject);
        }
    }


    public void Update()
    {
        // The lock is held while items run, so Enqueue calls from other threads wait until the
        // drain ends.
        lock (_executionQueue)
        {
            while (_executionQueue.Count > 0)
            {
                _executionQueue.Dequeue().Invoke();
            }
        }
    }


    public void Enqueue(IEnumerator action)
    {
        lock (_executionQueue)
        {
            _executionQueue.Enqueue(() =>
            {
                StartCoroutine(action);
            });
        }
    }

    public void Enqueue(Action action)
    {
        Enqueue(ActionWrapper(action));
    }

    /// <summary>
    /// a() runs as soon as StartCoroutine is called inside Update; the yield only ends the
    /// coroutine a frame later.
    /// </summary>
    IEnumerator ActionWrapper(Action a)
    {
        a();
        yield return null;
    }

    public static bool Exists()
    {
        return _instance != null;
    }

    public static UnityMainThreadDispatcher Instance()
    {
        if (!Exists())
        {
            throw new Exception("UnityMainThreadDispatcher could not find the UnityMainThreadDispatcher object. Please ensure you have added the MainThreadExecutor Prefab to your scene.");
        }
        return _instance;
    }
}
