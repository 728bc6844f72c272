/*
 * Registers window types by enum id and tracks each live instance by uuid. Windows that allow only
 * one copy also have their ids tracked in opening, opened and closing lists. Open either creates a
 * window by reflection, passing the caller's values to its constructor, or shows a hidden
 * single-instance window again. Close hides a window, and unless it is only hiding, removes it
 * from the instance table once the window reports it has closed. WindowExtend looks up its own
 * registration by type in its constructor, so a window type must be registered before it is
 * created.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using FairyGUI;


public static class WindowManager
{
    /// <summary>
    /// One entry per id; a second Register with the same id logs a warning and keeps the first
    /// info.
    /// </summary>
    private static Dictionary<Enum, WindowInfo> _dicWindowInfo = new Dictionary<Enum, WindowInfo>();

    /// <summary>
    /// 正在加载并准备打开(show)的周期内的窗口
    /// </summary>
    private static List<Enum> _lstOpeningWindow = new List<Enum>();
    /// <summary>
    /// 已经打开了的（包含onShown,和onhide之前）的
    /// </summary>
    private static List<Enum> _lstOpenedWindow = new List<Enum>();
    /// <summary>
    /// 关闭中的窗口
    /// </summary>
    private static List<Enum> _lstClosingWindow = new List<Enum>();

    /// <summary>
    /// 实例化的出来的界面
    /// </summary>
    private static Dictionary<string,WindowExtend> _dicInstancedWindow = new Dictionary<string,WindowExtend>();


    /// <summary>
    /// 注册窗口
    /// </summary>
    /// <param name="windowId">窗口id</param>
    /// <param name="packageName">该窗口UI的资源包名</param>
    /// <param name="binderType">通常为WindowBinder_xxx</param>
    /// <param name="uiType">通常为xxxWindow</param>
    /// <param name="windowType">通常为xxxWindow</param>
    /// <param name="multiOpen">是否允许被开启多次</param>
    public static void Register(Enum windowId,string packageName,Type binderType,Type uiType,Type windowType,bool multiOpen)
    {
        if(_dicWindowInfo.ContainsKey(windowId))
        {
            Debug.LogWarning("@WindowManager registered " + windowId);
            return;
        }    
        WindowInfo info = new WindowInfo()
        {
            windowId = windowId,
            packageName = packageName,
            binderType = binderType,
            skinType = uiType,
            windowType = windowType,
            multiOpen = multiOpen
        };
        _dicWindowInfo.Add(windowId,info);
    }
    /// <summary>
    /// 根据窗口id获取窗口信息
    /// </summary>
    /// <param name="windowId">窗口id</param>
	public static WindowInfo GetWindowInfo(Enum windowId)
	{
		if (_dicWindowInfo.ContainsKey (windowId)) 
		{
			return _dicWindowInfo [windowId];
		}
		Debug.LogWarning("@WindowManager unregister " + windowId);
		return null;
	}
    /// <summary>
    /// 根据窗口类型获取窗口信息
    /// </summary>
    /// <param name="windowType">窗口类型</param>
    public static WindowInfo GetWindowInfo(Type windowType)
    {
        // A linear scan for an exact type match, so a subclass of a registered window type gets
        // null here.
        foreach(var kvp in _dicWindowInfo)
        {
            if(kvp.Value.windowType.Equals(windowType))
            {
                return kvp.Value;
            }
        }
        return null;
    }

    /// <summary>
    /// (被打开的)窗口
    /// </summary>
    /// <param name="uuid">窗口实例的uuid</param>
    public static WindowExtend GetWindow(string uuid)
    {
        if(_dicInstancedWindow.ContainsKey(uuid))
        {
            return _dicInstancedWindow[uuid];
        }
        return null;
    }

    /// <summary>
    /// (被打开的)窗口-用在非多开的窗口
    /// </summary>
    /// <param name="windowId">窗口ID</param>
    public static WindowExtend GetWindow(Enum windowId)
    {
        // Returns the first match in Dictionary order, which is not defined; a multi-open id can
        // have several instances, so this fits only single-instance windows.
        foreach (var kvp in _dicInstancedWindow)
        {
            if (kvp.Value.windowId.Equals(windowId))
            {
                return kvp.Value;
            }
        }
        return null;
    }

    /// <summary>
    /// 获得已经(被打开的)指定ID的弹窗
    /// </summary>
    public static List<string> GetWindows(Enum windowId)
    {
        // Returns uuids in a new list, so callers such as Close(Enum) can close each one while the
        // instance table changes.
        List<string> lst = new List<string>();
        foreach(var kvp in _dicInstancedWindow)
        {
            if(kvp.Value.windowId.Equals(windowId))
            {
                lst.Add(kvp.Key);
            }
        }
        return lst;
    }

    /// <summary>
    /// 判断当舞台/屏幕里是否已经有弹窗显示
    /// 可用于弹窗限定队列显示的场合
    /// </summary>
    public static bool HasWindowInStage()
    {
        foreach (var window in _dicInstancedWindow.Values)
        {
            if (window.onStage)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// 窗口是否已经打开
    /// </summary>
    /// <param name="windowId">窗口ID</param>
    public static bool IsOpened(Enum windowId)
    {
        // These checks are for single-instance ids only: multi-open windows are never added to the
        // opening, opened or closing lists, so they always return false for them.
        return _lstOpenedWindow.Contains(windowId);
    }

    /// <summary>
    /// 窗口是否正在准备打开
    /// </summary>
    /// <param name="windowId">窗口ID</param>
    public static bool IsOpening(Enum windowId)
    {
        return _lstOpeningWindow.Contains(windowId);
    }

    /// <summary>
    /// 窗口是否正准备关闭
    /// </summary>
    /// <param name="windowId">窗口ID</param>
    public static bool IsClosing(Enum windowId)
    {
        return _lstClosingWindow.Contains(windowId);
    }

    /// <summary>
    /// 打开窗口
    /// </summary>
    /// <param name="windowId">窗口ID</param>
    /// <param name="values">窗口自定义参数</param>
	public static void Open (Enum windowId,Action onOpened = null, params object [] values)
    {
        WindowInfo windowInfo = GetWindowInfo(windowId);

		if (windowInfo == null)
        {
			return;
		}

        // An open or close still in progress blocks a new open. An instance that is opened but
        // hidden is reused instead of creating another.
        if(!windowInfo.multiOpen)
        {
            //判断弹窗已经打开了的情况
            if(IsOpening(windowId))//正在打开中...
            {
                Debug.LogWarning("@WindowManager can't open opening window " + windowId);
                return;
            }
            if(IsClosing(windowId))//正在关闭中...
            {
                Debug.LogWarning("@WindowManager can't open closing window " + windowId);
                return;
            }
            if(IsOpened(windowId))//已经打开
            {
                WindowExtend openedWindow = GetWindow(windowId);
                // isShowing is false after a close that only hid the window. The id is marked
                // opening again until onOpened fires when the show animation starts.
                if(openedWindow != null && !openedWindow.isShowing)
                {
                    // Clears all onOpened listeners when it runs, so it fires once; the id stays
                    // in the opened list the whole time.
                    openedWindow.onOpened.Add(() => {
                        openedWindow.onOpened.Clear();
                        _lstOpeningWindow.Remove(windowId);
                        if (onOpened != null)
                        {
                            onOpened();
                        }
                    });
                    _lstOpeningWindow.Add(windowId);
                    openedWindow.ReShow(values);
                }
                else
                {
                    Debug.LogWarning("@WindowManager window has added into stage " + windowId);
                }
                return;
            }
        }

        // The values go to the window type's constructor, so a matching constructor must exist or
        // Activator throws. The instance is tracked before Show.
        WindowExtend window = (WindowExtend)Activator.CreateInstance (windowInfo.windowType, values);

        _dicInstancedWindow.Add(window.uuid,window);

        // On the first open the id moves from opening to opened. This runs when the show animation
        // starts, not when it ends.
        window.onOpened.Add(() => {
            window.onOpened.Clear();
            if(!windowInfo.multiOpen)
            {
                _lstOpeningWindow.Remove(windowId);
                _lstOpenedWindow.Add(windowId);
            }
            if (onOpened != null)
            {
                onOpened();
            }
        });
        if(!windowInfo.multiOpen)
        {
            // Added before Show, so a second Open during loading or fade-in is rejected by the
            // IsOpening check.
            _lstOpeningWindow.Add(windowId);
        }
        window.Show();
    }

    public static void Open(Enum windowId, params object[] values)
    {
        Open(windowId, null, values);
    }

    /// <summary>
    /// 关闭(打开的)窗口
    /// </summary>
    /// <param name="uuid">窗口实例唯一ID</param>
    /// <param name="onlyHideWhenClose">关闭时是否只隐藏-不从舞台上移除</param>
    public static void Close(string uuid,bool onlyHideWhenClose = false)
    {
        // Unknown or already removed uuids are ignored, so a second Close after removal does
        // nothing.
        WindowExtend openedWindow = GetWindow(uuid);
        if (openedWindow == null)
        {
            return;
        }
        WindowInfo windowInfo = openedWindow.windowInfo;
        //非多开的弹窗才关心--> 是否已经打开/准备关闭的状态
        if(!windowInfo.multiOpen)
        {
            // The request is dropped, not queued: a single-instance window can't be closed before
            // onOpened fires, or closed again while its hide is pending.
            if(IsOpening(windowInfo.windowId))//正在打开,不允许关闭
            {
                Debug.LogWarning("@WindowManager can't close opening window " + windowInfo.windowId);
                return;
            }
            if(IsClosing(windowInfo.windowId))//正在关闭...
            {
                Debug.LogWarning("@WindowManager can't close closing window " + windowInfo.windowId);
                return;
            }
        }

        // Runs when OnHide raises onClosed, which can be after the fade-out. It clears the closing
        // mark, and on a full close it drops the instance so the next Open creates a new one.
        openedWindow.onClosed.Add(()=>
        {
            openedWindow.onClosed.Clear();
            if (!windowInfo.multiOpen)
            {
                _lstClosingWindow.Remove(windowInfo.windowId);
            }

            //彻底销毁的窗口
            if(!onlyHideWhenClose)
            {
                if(!windowInfo.multiOpen)
                {
                    _lstOpenedWindow.Remove(windowInfo.windowId);
                }
                _dicInstancedWindow.Remove(uuid);
            }
        });
        if(!windowInfo.multiOpen)
        {
            _lstClosingWindow.Add(windowInfo.windowId);
        }
        
        // Set before Hide because OnHide reads it to decide whether to remove and dispose the
        // window.
        openedWindow.onlyHideWhenClose = onlyHideWhenClose;
        openedWindow.Hide();
    }

    /// <summary>
    /// 通过ID关闭所有弹窗
    /// </summary>
    public static void Close(Enum windowId, bool onlyHideWhenClose = false)
    {
        List<string> uuids = GetWindows(windowId);
        foreach (var uuid in uuids)
        {
            Close(uuid,onlyHideWhenClose);
        }
    }

    /// <summary>
    /// 关闭所有的界面
    /// </summary>
    public static void CloseAllWindow()
    {
        // The keys are copied first because each Close can remove entries from the dictionary
        // during the loop.
        List<string> lst = new List<string>(_dicInstancedWindow.Keys);
        foreach(var uuid in lst)
        {
            Close(uuid);
        }
    }

    /// <summary>
    /// 关闭所有的窗口 除了xx窗口
    /// </summary>
    /// <param name="id">不关闭的窗口ID</param>
    public static void CloseAllWindowWithout(Enum id)
    {
        List<string> lst = new List<string>(_dicInstancedWindow.Keys);
        foreach(var uuid in lst)
        {
            WindowExtend window = _dicInstancedWindow[uuid];
            // Every instance with the kept id stays open, including all copies of a multi-open
            // window.
            if(!window.windowId.Equals(id))
            {
                Close(uuid);
            }
        }
    }
}
