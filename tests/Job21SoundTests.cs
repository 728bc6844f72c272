// Job 21, sound part: the settings' sound switch; muted, nothing plays; the mute is kept in
// PlayerPrefs; back closes the settings.
using System.Linq;
using System.Reflection;
using UI.Common;
using UnityEngine;
using Xunit;

public class Job21SoundTests
{
    [Fact]
    public void Job21_SoundSwitch_MutedNothingPlays_KeptInPrefs()
    {
        Play.Lobby();
        if (SoundTool.inst.IsMute())
        {
            SoundTool.inst.SwitchMute();
        }
        AudioSource[] sources = typeof(SoundTool).GetFields(BindingFlags.NonPublic | BindingFlags.Instance)
            .Where(f => f.FieldType == typeof(AudioSource)).Select(f => (AudioSource)f.GetValue(SoundTool.inst)).ToArray();
        Assert.NotEmpty(sources);

        UiPlay.Click("btnSetting");
        UISettingFrame view = UiPlay.Pane<UISettingFrame>(WindowId.SETTING);
        Assert.True(view.btnSound.selected);
        UiPlay.Click("btnSound");
        Assert.False(view.btnSound.selected);
        Assert.Equal(1, PlayerPrefs.GetInt(PrefsDef.MUTE, -1));

        SoundTool.inst.PlayBGM("SOUND/brazil");
        SoundTool.inst.PlaySoundEffect(AssetModel.inst.acJumpStart);
        Assert.All(sources, s => Assert.False(s.isPlaying));

        UiPlay.Click("btnSound");
        Assert.True(view.btnSound.selected);
        Assert.Equal(0, PlayerPrefs.GetInt(PrefsDef.MUTE, -1));
        SoundTool.inst.PlaySoundEffect(AssetModel.inst.acJumpStart);
        Assert.All(sources, s => Assert.True(s.isPlaying));
        SoundTool.inst.StopBGM();

        UiPlay.Click("btnBack");
        Assert.Null(UiPlay.Pane<UISettingFrame>(WindowId.SETTING));
    }
}
