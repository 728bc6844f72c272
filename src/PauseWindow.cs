/*
 * Builds the in-game pause menu from the current stage in SettleModel and its saved StageRecord.
 * It fills in best time, stage name, rating and the live state of the three achievements. Then it
 * wires continue, restart and home buttons. Escape is handled through the Message bus, so Dispose
 * must remove that listener.
 */
using UI.Lobby;

public class PauseWindow : WindowExtend
{
	/// <summary>
	/// The values match the page indices of the menu's cState controller.
	/// </summary>
	private enum StateControl : int
	{
		NORMAL = 0,
		GUIDE  = 1
	}

	private UIPauseMenu _framePauseMenu = null;
	private SettleModel _settleModel = SettleModel.Inst;

	public PauseWindow()
	{
		fitType = FitScreen.FullScreen;
	}

	protected override void OnInit()
	{
		base.OnInit();
		InitView();
		InitControl();
	}

	public override void Dispose()
	{
		ReleaseControl();
		base.Dispose();
	}
	
	void InitView()
	{
		_framePauseMenu = contentPane as UIPauseMenu;

		float bestTime = _settleModel.GetCurrentBestTime();
		// N3 gives three decimals with culture-dependent group separators, so 12.3456 shows as
		// "12.346".
		_framePauseMenu.txtBestTime.text = string.Format("{0:N3}", bestTime);

		StageTemplet stageTemplet = _settleModel.stageTemplet;
		StateControl state = stageTemplet.worldType == WorldType.GUIDE ? StateControl.GUIDE : StateControl.NORMAL;
		_framePauseMenu.cState.SetSelectedIndex((int)state);

		StageRecord stageRecord = StageModel.inst.GetRecord(stageTemplet.worldType, stageTemplet.stageId);
		// No record means this stage has never been settled. The rating is hidden, and on stage id
		// 1 the Home button is hidden too, so the player can only continue or restart.
		if(stageRecord == null)
		{
			_framePauseMenu.comRating.visible = false;

			// 战斗完成，未结算
			if(stageTemplet.stageId == 1)
			{
				// 强制执行首关领取新手礼包逻辑，数据为空
				_framePauseMenu.btnHome.visible = false;
			}
		}
		else
		{
			// 战斗完成，结算主星星打分组件
			_framePauseMenu.comRating.SetRating(stageTemplet, stageRecord.bestTime, false);
		}
		_framePauseMenu.txtStageName.text = stageTemplet.title;

		// InitAchieve reads the same record again and expects _framePauseMenu to be set already,
		// so it must stay after the assignment above.
		InitAchieve();
	}

	// 暂停界面，3次成就数据实时展示
	void InitAchieve()
	{
		StageTemplet stageTemplet = _settleModel.stageTemplet;

		// 教学关卡，不存储，也不做相应逻辑
		if(stageTemplet.worldType == WorldType.GUIDE)
		{
			return;
		}

		StageRecord stageRecord = StageModel.inst.GetRecord(stageTemplet.worldType, stageTemplet.stageId);
		if(stageRecord == null)
		{
			SetAchieveState(_framePauseMenu.comAchive1, AchieveState.NOT_GET);
			SetAchieveState(_framePauseMenu.comAchive2, AchieveState.NOT_GET);
			SetAchieveState(_framePauseMenu.comAchive3, AchieveState.LOCK);
		}
		else
		{
			// The third achievement defaults to LOCK. It becomes NOT_GET once the first two are
			// complete, and GET when it is complete itself. For example, achieve1 true, achieve2
			// false and achieve3 false gives GET, NOT_GET, LOCK.
			AchieveState state3 = AchieveState.LOCK;
			if(stageRecord.achieve3Complete)
			{
				state3 = AchieveState.GET;
			}
			else if(stageRecord.achieve1Complete && stageRecord.achieve2Complete)
			{
				state3 = AchieveState.NOT_GET;
			}

			SetAchieveState(_framePauseMenu.comAchive1, stageRecord.achieve1Complete ? AchieveState.GET : AchieveState.NOT_GET);
			SetAchieveState(_framePauseMenu.comAchive2, stageRecord.achieve2Complete ? AchieveState.GET : AchieveState.NOT_GET);
			SetAchieveState(_framePauseMenu.comAchive3, state3);
		}

		StageAchieveManager achieveManager = StageAchieveManager.inst;
		StageAchieve achieve1 = achieveManager.GetAchieve(0);
		string achieveDes1 = achieve1.GetDescription();
		_framePauseMenu.txtAchieve1.text = achieveDes1;

		StageAchieve achieve2 = achieveManager.GetAchieve(1);
		string achieveDes2 = achieve2.GetDescription();
		// The target progress is appended in parentheses until the record shows achievement two
		// complete. This covers the no-record case. Achievement three's text is not set here.
		if(stageRecord == null || !stageRecord.achieve2Complete)
		{
			achieveDes2 += "(" + achieve2.GetTargetProgress() + ")";
		}
		_framePauseMenu.txtAchieve2.text = achieveDes2;
	}

	void SetAchieveState(UIAchieveCom comAchive, AchieveState achieveState)
	{
		// The AchieveState value is used directly as the controller index, so the enum order must
		// match the pages of UIAchieveCom.cState.
		int indexControl = (int)achieveState;
		comAchive.cState.SetSelectedIndex(indexControl);
	}
	

	void InitControl()
	{
		_framePauseMenu.btnContinue.onClick.Add(OnContinue);
		_framePauseMenu.btnRestart.onClick.Add(OnRestart);
		_framePauseMenu.btnHome.onClick.Add(OnBackHomePage);

		Message.AddListener(MsgType.ESCAPE_PRESSED, PressEscape);
	}
	
	void ReleaseControl()
	{
		Message.RemoveListener(MsgType.ESCAPE_PRESSED, PressEscape);
	}

	private void OnContinue()
	{
		WindowManager.Close(WindowId.PAUSE_MENU);
		Message.Send(MsgType.GAME_CONTINUE);
	}

	private void OnRestart()
	{
		LobbyUtility.RestartGame();
	}

	private void OnBackHomePage()
	{
		LobbyUtility.OpenLobby();
	}

	/// <summary>
	/// Escape behaves like the Home button even on stage 1, where Home is hidden.
	/// </summary>
	void PressEscape(object obj)
	{
		LobbyUtility.OpenLobby();
	}
}
