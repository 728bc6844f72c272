/*
 * Keeps one persistent MonoBehaviour that loads scenes asynchronously and then runs a callback.
 * Awake registers the first instance, destroys any later copy, and uses DontDestroyOnLoad so the
 * object survives scene changes. LoadSceneByAsync starts a coroutine that waits on the
 * AsyncOperation.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using System.Collections;

public class SceneManagerExtend : MonoBehaviour
{
    static SceneManagerExtend _inst;

    AsyncOperation async;

    public static SceneManagerExtend inst
    {
        get
        {
            return _inst;
        }
    }

    void Awake()
    {
        if (_inst == null)
        {
            _inst = this;
        }
        else if (_inst != this)
        {
            Destroy(gameObject);
        }
        
        DontDestroyOnLoad(gameObject);//保证在切换场景是不被销毁
    }

    void Start()
    {
        if (_inst == null)
        {
            _inst = this;
        }
        DontDestroyOnLoad(this);
    }

    public void LoadSceneByAsync(string sceneName, LoadSceneCallBack callBack = null)
    {
        StartCoroutine(LoadSceneAsync(sceneName, callBack));
    }

    IEnumerator LoadSceneAsync(string sceneName, LoadSceneCallBack callBack = null)
    {
        async = SceneManager.LoadSceneAsync(sceneName);
        // Yielding the AsyncOperation resumes the coroutine only after the scene has loaded; the
        // callback always receives null.
        yield return async;
        if (callBack != null)
            callBack(null);
    }
}
