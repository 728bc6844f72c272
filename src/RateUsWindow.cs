/*
 * A modal "rate us" dialog with five stars. Hovering or clicking a star sets _selectedIndex and
 * re-renders the list. The first choice reveals the Rate button and stops the finger guide. Rate
 * and Send Mail both close the dialog through the same fade-out as Close, then open the store page
 * or a feedback mail.
 */
using UI.Lobby;
using UnityEngine;
using FairyGUI;
using FairyGUI.Utils;

public class RateUsWindow : WindowExtend
{
	private const int MAX_STAR = 5;

	private UIRateUsFrame _uiPanel = null;
	/// <summary>
	/// -1 means no star chosen yet. This also makes UpdateStarView show the Rate button only on the
	/// first choice.
	/// </summary>
	private int _selectedIndex = -1;   // 星星当前选中的最大值
	private long _gameName = -1;

	public RateUsWindow()
	{
		useModal = true;
		closeWhenClickModal = false;
	}
	
	public override void Dispose()
	{
		_uiPanel = null;
		base.Dispose();
	}

	protected override void OnInit()
	{
		base.OnInit();
		_uiPanel = contentPane as UIRateUsFrame;
		InitView();
		InitControl();
	}
	
	protected override void OnShown()
	{
		base.OnShown();
		OnFadeIn();
	}

	void InitView()
	{
		_uiPanel.btnRate.visible = false;
		_uiPanel.lstStar.itemRenderer = OnStarRender;
		_uiPanel.lstStar.numItems = MAX_STAR;
	}

	void OnStarRender(int index, GObject item)
	{
		UIRateUsStar star = item as UIRateUsStar;
		// Stars up to and including the selected index are lit, so a selected index of 2 lights
		// stars 0, 1 and 2.
		star.ctrlSelected.selectedIndex = index <= _selectedIndex ? 1 : 0;

		// Items are re-rendered every time numItems is reset. Clearing first keeps each star to a
		// single rollover handler.
		star.onRollOver.Clear();
		star.onRollOver.Add(() => { UpdateStarView(index); });
	}

	void InitControl()
	{
		_uiPanel.btnClose.onClick.Add(OnCloseBtnClick);
		_uiPanel.btnRate.onClick.Add(OnRateClick);
		_uiPanel.btnSendMail.onClick.Add(OnSendMailClick);
		_uiPanel.lstStar.onClickItem.Add(OnStarClick);
	}

	//渐变显示完毕之后可以播放APP评分引导动画
	void OnFadeIn()
	{
		// In FairyGUI's Transition.Play, -1 times loops the guide animation until UpdateStarView
		// stops it.
		_uiPanel.tGuide.Play(-1, 0, null);
	}

	void OnCloseBtnClick(EventContext context = null)
	{
		// Only a real button click, which has a non-null context, made while ctrlState is on page
		// 0 records a refusal. Rate and Send Mail call this with no context, so they skip it.
		if (context != null && _uiPanel.ctrlState.selectedIndex == 0)
		{
			CheckEvaluate.RefuseRateUs();
		}

		StandScaleFadeOut();
	}

	protected override void OnStandFadeOut(object param)
	{
		Close();
	}

	void OnSendMailClick(EventContext context)
	{
		OnCloseBtnClick();
		EmailTool.SendEmailCross("feedback@mail.example", EmailTool.EmailSubject(), EmailTool.EmailBody(GameText.COMMON_15));
	}

	void OnRateClick(EventContext context)
	{
		OnCloseBtnClick();
		CheckEvaluate.RateUs();
		AppTool.OpenScorePage();
	}

	void OnStarClick(EventContext context)
	{
		UIRateUsStar star = context.data as UIRateUsStar;
		UpdateStarView(_uiPanel.lstStar.GetChildIndex(star));
	}

	void UpdateStarView(int index)
	{
		_uiPanel.tGuide.Stop();
		_uiPanel.imgFinger.visible = false;
		if (_selectedIndex == -1)
		{
			_uiPanel.tFadeIn.Play();
			_uiPanel.btnRate.visible = true;
		}
		_selectedIndex = index;
		// Resetting numItems to the same count re-runs OnStarRender for every star, so the lit
		// range follows the new index.
		_uiPanel.lstStar.numItems = MAX_STAR;
	}

	/// <summary>
	/// Opens the store's details page for this app, built from Application.identifier through the
	/// market URL scheme.
	/// </summary>
	public static void OpenScorePage()
	{
		// 可以直接跳转打开应用商城的当前游戏评论页面，用市场自己的语言打开该链接，如果该设备上没有安装应用市场则弹出一个选择打开应用市场的列表
		Application.OpenURL("market://details?id=" + Application.identifier);
	}
}
