/*
 * Shows a tip screen before a stage starts, and loads the next scene once the player dismisses it.
 * The stage being entered is read from SettleModel, and its stage id picks the tip image page and
 * the tip text. The "got it" button starts an async load of "SceneLoad", and when that load
 * finishes every window is closed, this one included.
 */
using FairyGUI;
using UI.Lobby;

public class LoadingTipWindow : WindowExtend
{
	UILoadingTip _loadingTip;
	public LoadingTipWindow()
	{
	}

	protected override void OnInit()
	{
		base.OnInit();
		InitView();
		InitControl();
	}
	
	void InitView()
	{
		StageTemplet stageTemplet = SettleModel.Inst.stageTemplet;

		_loadingTip = contentPane as UILoadingTip;

		// Only stage ids 23, 22 and 25 have a tip. Any other id leaves the image controller and
		// the description text as they are in the package, while the button title is still set
		// below.
		switch (stageTemplet.stageId)
		{
			case 23:
				_loadingTip.ctrlImg.SetSelectedPage("doubleJump");
				_loadingTip.txtDesc.text = GameText.LOADING_TIP_1;
				break;
			case 22:
				_loadingTip.ctrlImg.SetSelectedPage("speedUp");
				_loadingTip.txtDesc.text = GameText.LOADING_TIP_2;
				break;
			case 25:
				_loadingTip.ctrlImg.SetSelectedPage("unlock");
				_loadingTip.txtDesc.text = GameText.LOADING_TIP_3;
				break;
			default: break;
		}

		_loadingTip.btnGet.title = GameText.GOT_IT;
	}

	void InitControl()
	{
		_loadingTip.btnGet.onClick.Add(OnGotItClick);
	}

	void OnGotItClick()
	{
		// The window stays open during the async load. It is closed only in the completion
		// callback, through CloseAllWindow.
		SceneManagerExtend.inst.LoadSceneByAsync("SceneLoad", OnLoadSceneComplete);
	}

	void OnLoadSceneComplete(object param = null)
	{
		WindowManager.CloseAllWindow();
	}
}
