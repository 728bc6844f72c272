/*
 * Supplies the fixed reference dpi of 160 used as the screen-adaptation baseline.
 */
using UnityEngine;
/// <summary>
/// 屏幕适配工具
/// 基准dpi:160
/// </summary>
public class ScreenAdaptUtil 
{
    public static int StandDpi
    {
        get
        {
            return 160;
        }
    }

}
