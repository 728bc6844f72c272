/*
 * Loads the UI package named by fileName through UITool when FairyGUI asks for the window's
 * source, then sets loaded and calls back so the window can finish initialising.
 */
using System;
using FairyGUI;


public class WindowResource : IUISource
{
    /// <summary>
    /// UI资源包名
    /// </summary>
    public string fileName { get; set; }

    /// <summary>
    /// win绑定类型
    /// </summary>
    public Type binderType { get; set; }

    public bool loaded{get;private set;}
    

    public WindowResource()
    {

    }

    public void Load(UILoadCallback callback)
    {
        UITool.LoadUIPackage(fileName,()=>
        {
            loaded = true;
            callback();
        }, true, string.Empty);
    }
}
