using System;
using UnityEngine;
using FairyGUI;

public class WindowInfo
{
    /// <summary>
    /// 窗口唯一ID
    /// </summary>
    public Enum windowId;
    /// <summary>
    /// 该窗口UI的资源包名
    /// </summary>
    public string packageName;

    /// <summary>
    /// win绑定类型
    /// </summary>
    public Type binderType;
    /// <summary>
    /// UI皮肤类型
    /// </summary>
    public Type skinType;
    /// <summary>
    /// 窗口类型
    /// </summary>
    public Type windowType;

    /// <summary>
    /// 是否允许多开
    /// </summary>
    public bool multiOpen;
}
