/*
 * Modal window listing the five supported language codes, with the current one preselected and
 * display names taken from LangueDef. Choosing a different language saves it and reinitializes
 * LangueModel. It then closes the level-select window, the settings window and itself. Finally it
 * sends LB_RE_INIT so that LobbyInit reloads templates and UI packages. Closing without a choice
 * reopens the settings window.
 */
using System;
using System.Collections.Generic;
using FairyGUI;
using UI.Common;
using UnityEngine;

public class LangueWindow : WindowExtend
{
    /// <summary>
    /// 语言代码
    /// en_US
    /// zh_CN
    /// pt
    /// ru
    /// es
    /// </summary>
    private List<string> _lstLangueCode;

    private LangueModel _langueModel;

    private UILangueFrame _uiPanel;
    
    public LangueWindow() {
        this.modal = true;

        _langueModel = LangueModel.inst;
    }


    public override void Dispose()
    {
        _langueModel = null;
        _uiPanel = null;

        base.Dispose();
    }

    protected override void OnInit()
    {
        base.OnInit();
        

        _uiPanel = this.contentPane as UILangueFrame;

        _lstLangueCode = new List<string>() {
            "en_US",
            "zh_CN",
            "pt",
            "ru",
            "es"
        };

        InitView();
    }


    private void InitView()
    {
        _uiPanel.lstLangue.itemRenderer = OnLangueRender;
        _uiPanel.lstLangue.numItems = _lstLangueCode.Count;
        // IndexOf returns -1 when the saved code is not in the list, which leaves no row selected.
        _uiPanel.lstLangue.selectedIndex = _lstLangueCode.IndexOf(_langueModel.langueCode);
        _uiPanel.lstLangue.onClickItem.Add(OnItemClick);
        _uiPanel.btnClose.onClick.Add(OnCloseClick);
    }

    private void OnItemClick(EventContext context)
    {
        UILangueRender itemRender = context.data as UILangueRender;
        // Rows are rendered by index from _lstLangueCode, so the renderer's child index maps back
        // to its code.
        int index = _uiPanel.lstLangue.GetChildIndex(itemRender);
        if(_lstLangueCode[index].Equals(_langueModel.langueCode))
        {
            return;
        }

        LangueModel.inst.ChangeLangue(_lstLangueCode[index]);
        // ChangeLangue only saves the code, and Init is what loads the new font and texts, so this
        // order is required.
        LangueModel.inst.Init();

        // 关闭其他界面
        WindowManager.Close(WindowId.SELECT_LEVEL);
        WindowManager.Close(WindowId.SETTING);

        // 关闭自己
        Close();

        // 重新初始化
        Message.Send(MsgType.LB_RE_INIT, null);
    }

    private void OnCloseClick(EventContext context)
    {
        // 重新打开设置界面
        WindowManager.Open(WindowId.SETTING);

        // 关闭自己
        Close();
    }

    private void OnLangueRender(int index, GObject item)
    {
        UILangueRender render = item as UILangueRender;

        render.txtLangue.text = LangueDef.GetLangueName(_lstLangueCode[index]);
    }
}
