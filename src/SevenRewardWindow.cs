using FairyGUI;
using UnityEngine;
using GameData;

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
