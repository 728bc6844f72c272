/*
 * Facts about the device the game runs on.
 */
using System;
using UnityEngine;

public static class PlatformTool
{
    /// <summary>
    /// A screen longer than 2:1 has a notch (bangs) at its top.
    /// </summary>
    public static bool hasBangs
    {
        get { return Math.Max(Screen.width, Screen.height) > 2 * Math.Min(Screen.width, Screen.height); }
    }
}
