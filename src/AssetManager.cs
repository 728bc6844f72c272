/*
 * Loads a resource of type T by its Resources path and hands it to a callback, either at once or
 * through a coroutine started on Core.inst. After a logged warning, the callback gets null when
 * nothing is found. The second overload also passes back the path, so that one callback can serve
 * several loads.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 异步Resources加载资源工具类
/// </summary>
public static class AssetManager {
    public static void LoadResource<T>(string url,Action<T> callback ,bool isAysnc = true) where T : UnityEngine.Object {
        if (!isAysnc) {
            T obj = Resources.Load<T>(url);
            if (obj == null) {
                Debug.LogWarning("Failed to load resource   " + url);
            }
            callback(obj);
        }
        else {
            // Returns at once; the callback runs on a later frame once the request is done, so
            // Core.inst must exist and stay active until then.
            Core.inst.StartCoroutine(LoadAsyncResource<T>(url,callback));
        }
    }
    public static void LoadResource<T>(string url, Action<T,string> callback, bool isAysnc = true) where T : UnityEngine.Object {
        if (!isAysnc) {
            T obj = Resources.Load<T>(url);
            if (obj == null) {
                Debug.LogWarning("Failed to load resource   " + url);
            }
            // Passes the path back with the object, even when loading failed.
            callback(obj, url);
        }
        else {
            Core.inst.StartCoroutine(LoadAsyncResource<T>(url, callback));
        }
    }
    static IEnumerator LoadAsyncResource<T>(string url,Action<T> callback) where T :UnityEngine.Object {
        ResourceRequest resourceRequest = Resources.LoadAsync<T>(url);
        while (true) {
            // The asset is read once the request is done.
            T targetObject = resourceRequest.isDone ? resourceRequest.asset as T : null;
            //检查资源是否是ASSET 
            if (resourceRequest.isDone && targetObject == null) {
                Debug.LogWarning("Failed to load resource " + url);
                callback(targetObject);
                yield break;
            }
            if (resourceRequest.isDone) {
                callback(targetObject);
                yield break;
            }
            // Waits one frame before checking the request again.
            yield return null;
        }
    }
    static IEnumerator LoadAsyncResource<T>(string url, Action<T, string> callback) where T : UnityEngine.Object {
        ResourceRequest resourceRequest = Resources.LoadAsync<T>(url);
        while (true){
            // The asset is read once the request is done.
            T targetObject = resourceRequest.isDone ? resourceRequest.asset as T : null;
            //检查资源是否是ASSET 
            if (resourceRequest.isDone&&targetObject ==null) {
                Debug.LogWarning("Failed to load resource " + url);
                callback(targetObject, url);
                yield break;
            }
            if (resourceRequest.isDone) {
                callback(targetObject, url);
                yield break;
            }
            // Polls once per frame, as in the single-argument version.
            yield return null;
        }
        
    }
}
