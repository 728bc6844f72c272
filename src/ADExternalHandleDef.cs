/*
 * Delegate signatures the ad layer uses for callbacks, value queries, fetching the main camera,
 * reporting ad events and running work on the main thread.
 */
using System;
using UnityEngine;

public class ADExternalHandleDef
{
    public delegate void calleeInt2Void(int param);
    public delegate void calleeStr2Void(string param);
    public delegate void calleeBool2Void(bool param);
    public delegate void calleeBytes2Void(byte[] param);
    public delegate int calleeString2Int(string param);
    public delegate void calleeVoid2Void();
    public delegate bool calleeVoid2Bool();
    public delegate int calleeVoid2Int();
    public delegate Camera calleeFetchMainCamera();
    /// <summary>
    /// Only strEvent, source and unit are required; the rest default to empty strings, -1 or 0.
    /// </summary>
    public delegate void calleeCollectAD(string strEvent, string source, string unit, string reason = "", double loadSec = -1, long game = -1, long fcnt = 0, long ftotal = 0, string scene = "", string group = "");
    public delegate void calleeMainThread(Action action);
    public delegate void calleeFetchNative2Show(GameObject nativeAd);
}
