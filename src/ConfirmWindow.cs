/*
 * Modal one-button notice that shows text given by the caller; closing it reports nothing back.
 */
using UnityEngine;
using FairyGUI;
using UI.Common;

public class ConfirmWindow : WindowExtend
{
    #region Define
    UIConfirmWindow _confirmWidow;
    string _ubbContent;
    #endregion

    #region constructor
    ConfirmWindow()
    {
        this.modal = true;
    }

    public ConfirmWindow(string ubbContent): this()
    {
        this._ubbContent = ubbContent;
    }
    #endregion constructor

    protected override void OnInit()
    {
        base.OnInit();
        // The content pane must be a UIConfirmWindow, because the cast gives null otherwise and
        // the calls that follow would throw.
        _confirmWidow = this.contentPane as UIConfirmWindow;

        InitControl();

        _confirmWidow.txtContent.text = _ubbContent;
    }

    void InitControl()
    {
        _confirmWidow.btnClose.onClick.Add(OnCloseClick);
    }

    void OnCloseClick()
    {
        WindowManager.Close(this.windowId);
    }
}
