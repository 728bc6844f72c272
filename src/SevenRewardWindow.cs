/*
 * Full-screen window with no behaviour of its own beyond the base window's init and dispose.
 */
using FairyGUI;
using UnityEngine;

public class SevenRewardWindow : WindowExtend
{
    public SevenRewardWindow()
    {
    }

    protected override void OnInit()
    {
        fitType = FitScreen.FullScreen;
        base.OnInit();
    }

    public override void Dispose()
    {
        base.Dispose();
    }
}
