/*
 * Modal two-button dialog that shows text given by the caller. Each button raises its event first
 * and then closes the window through WindowManager, so handlers run while the window is still
 * open.
 */
using UnityEngine;
using FairyGUI;
using UI.Common;

public class AskWindow : WindowExtend
{
    private string _ubbContent;

    private UIAskWindow _uiPanel;

    public EventListener onConfirm;
    public EventListener onCancel;

    #region constructor
    /// <summary>
    /// Protected so subclasses can chain to it; the listeners must exist before OnInit wires up the
    /// buttons.
    /// </summary>
    protected AskWindow()
    {
        this.modal = true;

        onConfirm = new EventListener(this, "onConfirm");
        onCancel = new EventListener(this, "onCancel");
    }

    public AskWindow(string ubbContent) : this()
    {
        this._ubbContent = ubbContent;
    }
    #endregion constructor
    protected override void OnInit()
    {
        base.OnInit();
        _uiPanel = this.contentPane as UIAskWindow;

        InitView();        
    }

    void InitView()
    {
        _uiPanel.txtContent.text = _ubbContent;

        _uiPanel.btnCancel.onClick.Add(OnCloseClick);
        _uiPanel.btnConfirm.onClick.Add(OnConfirmClick);
    }

    void OnCloseClick(EventContext context)
    {
        onCancel.Call();
        CloseSelf();
    }

    protected void CloseSelf()
    {
        WindowManager.Close(this.windowId);
    }

    /// <summary>
    /// Virtual so a subclass can replace the confirm step; an override that skips base loses both
    /// the event and the close.
    /// </summary>
    protected virtual void OnConfirmClick(EventContext context)
    {
        onConfirm.Call();        
        CloseSelf();
    }
}
