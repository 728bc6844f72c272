// Job 21: settings: the sound switch (kept in PlayerPrefs; muted, nothing plays), back; the language
// window: a language reloads the texts, is kept and restarts the lobby; closing it returns to settings.
using System;
using System.Linq;
using System.Reflection;
using FairyGUI;
using UI.Common;
using UnityEngine;
using Xunit;

public class Job21Tests
{
    static readonly string[] CODES = { "en_US", "zh_CN", "pt", "ru", "es" };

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

        Play.Do("click btnSetting");
        UISettingFrame view = Play.Shown<UISettingFrame>();
        Assert.True(view.btnSound.selected);
        Play.Do("click btnSound");
        Assert.False(view.btnSound.selected);
        Assert.Equal(1, PlayerPrefs.GetInt(PrefsDef.MUTE, -1));

        SoundTool.inst.PlayBGM("SOUND/brazil");
        SoundTool.inst.PlaySoundEffect(AssetModel.inst.acJumpStart);
        Assert.All(sources, s => Assert.False(s.isPlaying));

        Play.Do("click btnSound");
        Assert.True(view.btnSound.selected);
        Assert.Equal(0, PlayerPrefs.GetInt(PrefsDef.MUTE, -1));
        SoundTool.inst.PlaySoundEffect(AssetModel.inst.acJumpStart);
        Assert.All(sources, s => Assert.True(s.isPlaying));
        SoundTool.inst.StopBGM();

        Play.Do("click btnBack");
        Assert.Null(Play.Shown<UISettingFrame>());
    }

    // muted, neither the runner's skating nor the UI's coin sound is heard; sound on again, both are
    [Fact]
    public void Job21_SoundOff_NeitherTheRunnerNorTheUIIsHeard()
    {
        Play.Lobby();
        Play.Do("click btnSetting");
        if (!SoundTool.inst.IsMute())
        {
            Play.Do("click btnSound");
        }
        Play.FreshStage();
        Play.Do("hit HuaBan");
        Game.PlayRewardAni(RewardAni.STATE_COIN, null);
        Play.Wait(1f);
        AudioSource skating = Play.Field<AudioSource>(Play.Runner, "_skatingSource");
        AudioSource ui = Play.Field<AudioSource>(Stage.inst, "_audio");
        Assert.True(skating.isPlaying);
        Assert.Null(skating.heard);
        Assert.Null(ui.heard);

        SoundTool.inst.SwitchMute();   // the settings' sound button
        Game.PlayRewardAni(RewardAni.STATE_COIN, null);
        Play.Wait(1f);
        Assert.Equal("Skating", skating.heard.name);
        Assert.Equal("ui_getcoin", ui.heard.name);
    }

    [Fact]
    public void Job21_ChoosingALanguageReloadsTheTextsKeepsTheChoiceAndRestartsTheLobby()
    {
        string found = LangueModel.inst.langueCode;
        string code = found == "ru" ? "pt" : "ru";
        string stage7 = code == "ru" ? "7-Вверх ногами" : "7-De Cabeça para Baixo";
        try
        {
            Play.Lobby();
            Play.Do("click btnSetting", "click btnLangue");
            string screen = HostCommands.Execute("ui");
            Assert.Contains("[LangueWindow]", screen);
            Assert.Contains("\"русский язык\"", screen);

            // closing without a choice returns to the settings
            Play.Do("click btnClose");
            screen = HostCommands.Execute("ui");
            Assert.Contains("[SettingWindow]", screen);
            Assert.DoesNotContain("[LangueWindow]", screen);

            Play.Do("click btnLangue", "click lstLangue/" + Array.IndexOf(CODES, code));
            Assert.Equal(stage7, GameText.STAGE_7);
            Assert.Equal(code, LangueModel.inst.langueCode);
            Assert.Equal(code, PlayerPrefs.GetString(LangueModel.PREFS_KEY_LANGUE));
            // a text the language file lacks comes back unchanged
            Assert.Equal("no such text {0}", LangueModel.inst.Translation("no such text {0}"));

            // the lobby starts again: level select back, in the new language; settings and list gone
            screen = HostCommands.Execute("ui");
            Assert.Contains("[SelectLevelWindow]", screen);
            Assert.Contains("\"" + stage7 + "\"", screen);
            Assert.DoesNotContain("[SettingWindow]", screen);
            Assert.DoesNotContain("[LangueWindow]", screen);

            // the views' own texts follow: the shop in the new language, then in English again
            Play.Do("click btnShop");
            Assert.Contains(code == "ru" ? "\"Бесплатное золото\"" : "\"Ouro grátis\"", HostCommands.Execute("ui"));
            Play.Do("click btnBack", "click btnSetting", "click btnLangue", "click lstLangue/0", "click btnShop");
            Assert.Contains("\"Free gold\"", HostCommands.Execute("ui"));
            Play.Do("click btnBack");
        }
        finally
        {
            // back to the language the test found, with the lobby's windows in it
            if (LangueModel.inst.langueCode != found)
            {
                LangueModel.inst.ChangeLangue(found);
                LangueModel.inst.Init();
                Play.Lobby();
            }
        }
    }
}
