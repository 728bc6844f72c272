/*
 * Loads each interface package at most once and releases packages later. Packages are keyed by
 * name, and each stored flag says whether RemoveAllPackage may release that package. A load queues
 * the caller's callback, adds the package synchronously, records it, then runs and drops the
 * queue. Later loads of the same name only run their callback.
 */
using System.Collections.Generic;
using FairyGUI;
using UnityEngine;

public static class UITool
{
    // 资源目录
    public static string UI_DIR = "UI/";

    // 已加载
    static Dictionary<string, bool> _dicLoadedPackage = new Dictionary<string, bool>();

    // 回调缓存
    static Dictionary<string, List<System.Action>> _dicLoadingCallBack = new Dictionary<string, List<System.Action>>();

    public static void LoadUIPackage(string packageName, bool needDisposeWhenRestart = true)
    {
        LoadUIPackage(packageName, null, needDisposeWhenRestart);
    }

    /// <summary>
    /// 加载UI包
    /// </summary>
    /// <param name="packageName">包名</param>
    /// <param name="onComplete">加载完成回调</param>
    /// <param name="needDisposeWhenRestart">重新开始时是否释放该包</param>
    /// <param name="dirOffset">路径偏移</param>
    public static void LoadUIPackage(string packageName, System.Action onComplete, bool needDisposeWhenRestart = true, string dirOffset = "")
    {
        // 已加载
        if (_dicLoadedPackage.ContainsKey(packageName))
        {
            // Packages are keyed by name only, so a later call with another dirOffset is treated
            // as loaded and adds no package.
            if (onComplete != null)
            {
                onComplete();
            }
            return;
        }

        List<System.Action> actions;

        // 正在缓存
        if (_dicLoadingCallBack.ContainsKey(packageName))
        {
            // Reached only if the same name is requested while AddPackage for it is still running.
            // A delegate already in the queue is not added twice.
            actions = _dicLoadingCallBack[packageName];
            if (!actions.Contains(onComplete))
            {
                actions.Add(onComplete);
            }
            return;
        }

        // The queue is created before AddPackage runs. The load path is UI_DIR + dirOffset + name,
        // so "Shop/" and "Main" give UI/Shop/Main.
        _dicLoadingCallBack[packageName] = new List<System.Action>() { onComplete };

        //经测试AddPackage是同步实现，所以不需要考虑此方法回来还没加载完成时，2次加载同一个资源的
        try
        {
            UIPackage.AddPackage(UI_DIR + dirOffset + packageName);
        }
        catch
        {
            // A failed load leaves no queue behind, so a later call loads the package again.
            _dicLoadingCallBack.Remove(packageName);
            throw;
        }

        // Recorded before the callbacks run, so a callback that loads the same name again returns
        // at once.
        _dicLoadedPackage.Add(packageName, needDisposeWhenRestart);

        // 执行回调
        foreach (System.Action action in _dicLoadingCallBack[packageName])
        {
            if (action != null)
            {
                action();
            }
        }

        _dicLoadingCallBack[packageName].Clear();
        _dicLoadingCallBack.Remove(packageName);
    }

    /// <summary>
    /// 移除需要切换时释放的包
    /// </summary>
    public static void RemoveAllPackage()
    {
        // Keys are gathered first because removing entries from the dictionary while enumerating
        // its Keys would throw.
        List<string> lstRemoveKeys = new List<string>();
        foreach (string k in _dicLoadedPackage.Keys)
        {
            if (!_dicLoadedPackage[k])
            {
                continue;
            }
            lstRemoveKeys.Add(k);
        }
        foreach (string lstKey in lstRemoveKeys)
        {
            RemovePackage(lstKey);
        }
    }
    /// <summary>
    /// 移除指定包
    /// </summary>
    /// <param name="packageName"></param>
    public static void RemovePackage(string packageName)
    {
        if (_dicLoadedPackage.ContainsKey(packageName))
        {
            // Unknown names are ignored.
            UIPackage.RemovePackage(packageName);
            _dicLoadedPackage.Remove(packageName);
        }
    }
}
