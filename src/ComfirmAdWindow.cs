/*
 * Modal dialog that asks for an ad before entering a stage. Confirm asks the Android KdTool class
 * through getBlack. A result of 0 shows a native toast and leaves the window open. Any other
 * result counts as a finished video: the window closes and the stage is entered as a free try. The
 * close button only dismisses the window.
 */
using UnityEngine;
using FairyGUI;
using UI.Common;

public class ComfirmAdWindow : WindowExtend
{
    #region Define
    UIConfirmAdWindow _frame;
    string _ubbContent;
    #endregion

    #region constructor
    ComfirmAdWindow()
    {
        this.modal = true;
    }

    public ComfirmAdWindow(string ubbContent): this()
    {
    	this._ubbContent = ubbContent;
    }
    #endregion constructor

    protected override void OnInit()
    {
        base.OnInit();

		InitView();
        InitControl();
    }

	void InitView()
	{
        _frame = this.contentPane as UIConfirmAdWindow;

        _frame.txtContent.text = this._ubbContent;
    }

    void InitControl()
    {
        _frame.btnColse.onClick.Add(OnBtnCloseClick);
        _frame.btnComfirm.onClick.Add(OnBtnConfirmClick);
    }


    void OnBtnCloseClick()
    {
        WindowManager.Close(this.windowId);
    }

    void OnBtnConfirmClick()
    {
        Debug.Log("====>ConfirmAdWindow.OnBtnConfirmClick===");
        // The bare catch sends any exception from the Java bridge down the same path as a finished
        // video, so confirm then enters the stage.
        try
        {
            AndroidJavaClass cls = new AndroidJavaClass("com.kdivs.KdTool");
            if (cls.CallStatic<int>("getBlack") == 0)
            {
                cls.CallStatic("toast", "广告暂未开启");
            }
            else
            {
                ZjzTryplay("zjztryplay");
            }
        }
        catch
        {
            ZjzTryplay("zjztryplay");
        }
    }

    void OnVideoCmp(bool rwd)
    {
        if (rwd)
        {
            WindowManager.Close(this.windowId);
            LobbyUtility.EnterStage(null, true);
        }
    }
    /// <summary>
    /// Only the exact string zjztryplay leads to the reward; any other string does nothing.
    /// </summary>
    public void ZjzTryplay(string re)
    {
        if (re.Equals("zjztryplay"))
        {
            OnVideoCmp(true);
        }
    }
}
