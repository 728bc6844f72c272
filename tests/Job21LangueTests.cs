// Job 21, its language part: settings -> language window -> a language; texts reload, the choice is
// kept and the lobby starts again; a text a language file lacks comes back unchanged.
using System;
using UnityEngine;
using Xunit;

public class Job21LangueTests
{
    static readonly string[] CODES = { "en_US", "zh_CN", "pt", "ru", "es" };

    // the lobby with level select, as a returning player sees it
    static void OpenLobby()
    {
        if (StageModel.inst.GetRecord(WorldType.GUIDE, 1) == null)
        {
            StageModel.inst.UpdateRecord(WorldType.GUIDE, 1, 99f, true, true, true);
        }
        LobbyUtility.OpenLobby();
        HostCommands.Wait(2f);
        WindowManager.Close(WindowId.SEVEN_REWARD);
        HostCommands.Wait(1f);
    }

    // back to the language the test found, with the lobby's windows in it
    static void Restore(string code)
    {
        if (LangueModel.inst.langueCode != code)
        {
            LangueModel.inst.ChangeLangue(code);
            LangueModel.inst.Init();
            OpenLobby();
        }
    }

    [Fact]
    public void Job21_ChoosingALanguageReloadsTheTextsKeepsTheChoiceAndRestartsTheLobby()
    {
        string found = LangueModel.inst.langueCode;
        string code = found == "ru" ? "pt" : "ru";
        string stage7 = code == "ru" ? "7-Вверх ногами" : "7-De Cabeça para Baixo";
        try
        {
            OpenLobby();
            Assert.Equal(string.Empty, HostCommands.Execute("click btnSetting"));
            Assert.Equal(string.Empty, HostCommands.Execute("click btnLangue"));
            string screen = HostCommands.Execute("ui");
            Assert.Contains("[LangueWindow]", screen);
            Assert.Contains("\"русский язык\"", screen);

            // closing without a choice returns to the settings
            HostCommands.Execute("click btnClose");
            screen = HostCommands.Execute("ui");
            Assert.Contains("[SettingWindow]", screen);
            Assert.DoesNotContain("[LangueWindow]", screen);

            HostCommands.Execute("click btnLangue");
            Assert.Equal(string.Empty, HostCommands.Execute("click lstLangue/" + Array.IndexOf(CODES, code)));
            Assert.Equal(stage7, GameText.STAGE_7);
            Assert.Equal(code, LangueModel.inst.langueCode);
            Assert.Equal(code, PlayerPrefs.GetString(LangueModel.PREFS_KEY_LANGUE));

            // the lobby starts again: level select back, in the new language; settings and list gone
            screen = HostCommands.Execute("ui");
            Assert.Contains("[SelectLevelWindow]", screen);
            Assert.Contains("\"" + stage7 + "\"", screen);
            Assert.DoesNotContain("[SettingWindow]", screen);
            Assert.DoesNotContain("[LangueWindow]", screen);
        }
        finally
        {
            Restore(found);
        }
        Assert.Equal(found, LangueModel.inst.langueCode);
    }

    [Fact]
    public void Job21_ATextTheLanguageFileLacksComesBackUnchanged()
    {
        string found = LangueModel.inst.langueCode;
        try
        {
            // zh_CN's file has no entries: the Chinese originals come back as they are
            LangueModel.inst.ChangeLangue("zh_CN");
            LangueModel.inst.Init();
            Assert.Equal("1-开始", GameText.STAGE_1);
            Assert.Equal("no such text {0}", LangueModel.inst.Translation("no such text {0}"));

            LangueModel.inst.ChangeLangue("es");
            LangueModel.inst.Init();
            Assert.Equal("1-Inicio", GameText.STAGE_1);
            Assert.Equal("no such text {0}", LangueModel.inst.Translation("no such text {0}"));
        }
        finally
        {
            Restore(found);
        }
    }
}
