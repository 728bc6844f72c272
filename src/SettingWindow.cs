/*
 * Modal settings dialog. The sound button mirrors SoundTool's mute state: a click only flips mute,
 * and the button is redrawn when MUTE_UPDATE arrives. The language button is labelled with the
 * current language; clicking it opens the language window and closes this one.
 */
using UnityEngine;
using FairyGUI;
using UI.Common;

public class SettingWindow : WindowExtend
{
    #region Define
    UISettingFrame _uiPanel;
    #endregion

    public SettingWindow()
    {
        this.modal = true;
    }

    public override void Dispose()
    {
        // Removes the MUTE_UPDATE listener before base disposal so the shared SoundTool stops
        // calling into this window.
        ReleaseControl();

        _uiPanel = null;

        base.Dispose();    	
    }

    protected override void OnInit()
    {
        base.OnInit();

        _uiPanel = this.contentPane as UISettingFrame;

        InitView();
        InitControl();
    }

    void InitView()
    {
        _uiPanel.btnLangue.title = LangueDef.GetLangueName(LangueModel.inst.langueCode);

        RefreshSound();
    }

    void InitControl()
    {
    	_uiPanel.btnBack.onClick.Add(OnCloseClick);
        _uiPanel.btnSound.onClick.Add(OnSoundClick);
        _uiPanel.btnLangue.onClick.Add(OnLangueClick);

        SoundTool.inst.AddListener(SoundEvent.MUTE_UPDATE, OnMuteUpdate);
    }

    void ReleaseControl()
    {
        SoundTool.inst.RemoveListener(SoundEvent.MUTE_UPDATE, OnMuteUpdate);
    }

    void OnCloseClick(EventContext context)
    {
        Close();
    }

    void OnSoundClick(EventContext context)
    {
        SoundTool.inst.SwitchMute();
    }

    void OnLangueClick(EventContext context)
    {
        WindowManager.Open(WindowId.LANGUE);

        Close();
    }

    void OnMuteUpdate(object obj)
    {
        RefreshSound();
    }

    void RefreshSound()
    {
        // Selected means sound is on, so a muted state shows the button unselected.
        _uiPanel.btnSound.selected = !SoundTool.inst.IsMute();
    }
}
