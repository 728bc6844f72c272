/*
 * The level-select screen, built on a FairyGUI virtual looping list of stage cards. On open, it
 * scrolls to the last unlocked stage, searching down from the last played one. Each frame it finds
 * the card nearest its target position by UpdateTPos distance and shows info only on that card. It
 * plays a stage's unlock animation once, and plays a switch sound when the focused stage changes.
 * The new apex index is written one frame later through a coroutine.
 */
using DG.Tweening;
using FairyGUI;
using System.Collections;
using System.Collections.Generic;
using UI.Lobby;
using UnityEngine;

public class SelectLevelWindow : WindowExtend
{
	private List<StageTemplet> _lstTemplet = null;
	/// <summary>
	/// This is a child index, not an item index. It is compared with the nearest child each frame,
	/// so work is skipped while the focus has not changed.
	/// </summary>
	private int _apexIndex4Set;// 用于设置正确索引值
	private int _currShowItemIndex;// 当前阶段列表显示的

	private UISelectLevel _framSelectLevel = null;
	private Coroutine _crtSetIndex = null;
	private AssetModel _assetModel = AssetModel.inst;

	public SelectLevelWindow()
	{
		fitType = FitScreen.FullScreen;
	}

	protected override void OnInit()
	{
		base.OnInit();
		InitModel();
		InitView();
		InitControl();
		
		CheckEvaluate.CheckPassLevel();
	}
	
	public override void Dispose()
	{
		ReleaseControl();
		base.Dispose();
	}

	void InitModel()
	{
		_lstTemplet = StageTempletData.lstData;

		if(_assetModel.acStageSwitch == null)
		{
			AssetManager.LoadResource<AudioClip>("SOUND/ui_stageswitch", (AudioClip audioClip) =>
			{
				_assetModel.acStageSwitch = audioClip;
			}, true);
		}
	}

	void InitView()
	{
		_framSelectLevel = contentPane as UISelectLevel;

		// 使用FairyGUI自身提供的循环列表方法，避免使用UIScrollView+GridLayoutGroup方案，排序会变化
		_framSelectLevel.levelListHolder.lstLevel.SetVirtualAndLoop();
		_framSelectLevel.levelListHolder.lstLevel.itemRenderer = OnLevelRender;
		_framSelectLevel.levelListHolder.lstLevel.numItems = _lstTemplet.Count;

		// 从上次打到的关卡开始查找，没有记录时从最后一关开始
		int stageIndex = LobbyModel.inst.lastStageIndex;
		// A zero index or world type counts as "no record". For example, with 30 stages the search
		// starts at 29 and walks down until IsUnlocked is true.
		if(stageIndex == 0 || LobbyModel.inst.lastWorldType == 0)
		{
			stageIndex = StageTempletData.lstData.Count - 1;
		}
		for(int i = stageIndex; i >= 0; i--)
		{
			StageTemplet template = StageTempletData.lstData[i];
			// 找到第一个解锁的关卡，将列表滚动到该位置
			if(StageModel.inst.IsUnlocked(template.worldType, template.stageId))
			{
				// The list scrolls to one item before the found stage, which puts the found stage
				// in the focused slot.
				_framSelectLevel.levelListHolder.lstLevel.ScrollToView(i - 1);
				break;
			}
		}

		_currShowItemIndex = _framSelectLevel.levelListHolder.lstLevel.ChildIndexToItemIndex(_framSelectLevel.levelListHolder.lstLevel.apexIndex);
	}

	void OnLevelRender(int index, GObject obj)
	{
		UIStageCardRender render = (UIStageCardRender)obj;
		if (render == null)
		{
			return;
		}
		render.InitLevelTemplate(_lstTemplet[index]);
	}

	protected override void OnUpdate()
	{
		base.OnUpdate();
		
		GObject[] arrObjs = _framSelectLevel.levelListHolder.lstLevel.GetChildren();
		int childCount = arrObjs.Length;
		float distance = float.MaxValue;
		int indexShow = -1;
		UIStageCardRender renderStatic = null;//待机状态的，实际的LevelRender

		//FairyGUI.List的特性，找到一个活动的最大的子元素的Index
		for (int i = 0; i < childCount; i++)
		{
			UIStageCardRender render = arrObjs[i] as UIStageCardRender;
			// UpdateTPos is called on every child each frame. The smallest value wins, and earlier
			// winners have their info hidden again once a closer card is found.
			float newDistance = render.UpdateTPos();
			if (newDistance < distance)
			{
				// 找到一个活动的最大的子元素的Index
				distance = newDistance;
				indexShow = i;

				//更改信息状态标识
				if(renderStatic != null)
				{
					renderStatic.SetInfoVisible(false);
				}
				render.SetInfoVisible(true);
				renderStatic = render;

				// 如果当前滚动到的这项刚解锁，播放解锁动画
				if(StageModel.inst._unlockStage.Contains(render._template.stageId))
				{
					render.PlayUnlockAnimation();
					StageModel.inst._unlockStage.Remove(render._template.stageId);
				}
			}
			else
			{
				render.SetInfoVisible(false);
			}
		}

		if (indexShow == -1)
		{
			return;
		}
		if (_apexIndex4Set == indexShow)
		{
			return;
		}

		_apexIndex4Set = indexShow;
		int itemIndex = _framSelectLevel.levelListHolder.lstLevel.ChildIndexToItemIndex(_apexIndex4Set);
		// 第一个焦点，开始&每次切关，播放声音
		if (_currShowItemIndex != itemIndex)
		{
			_currShowItemIndex = itemIndex;
			if(_assetModel.acStageSwitch != null)
			{
				Stage.inst.PlayOneShotSound(_assetModel.acStageSwitch, UIConfig.buttonSoundVolumeScale);
			}
		}

		// Any pending write is cancelled first, so only the latest index is applied.
		StopSetIndexCoroutine();
		_crtSetIndex = Core.inst.StartCoroutine(UpdateListApexIndex()); //掉帧率极其影响关卡列表的流畅度，所以将设置Apexindex分散到每一帧去
	}

	void StopSetIndexCoroutine()
	{
		if(_crtSetIndex != null)
		{
			Core.inst.StopCoroutine(_crtSetIndex);
		}
	}
	// 在下一帧设置正确的index，避免正在滚动的过程中设置，太耗费效率
	IEnumerator UpdateListApexIndex()
	{
		yield return null;
		_framSelectLevel.levelListHolder.lstLevel.apexIndex = _apexIndex4Set;
		_crtSetIndex = null;
	}
	
	void InitControl()
	{
		_framSelectLevel.btnSetting.onClick.Add(OnSettingClick);
		_framSelectLevel.btnShop.onClick.Add(OnShopClick);

		Message.AddListener(MsgType.LEVEL_ENTER, OnLevelEnter);
		Message.AddListener(MsgType.ESCAPE_PRESSED, OnEscapePressed);
	}

	void ReleaseControl()
	{
		StopSetIndexCoroutine();

		Message.RemoveListener(MsgType.LEVEL_ENTER, OnLevelEnter);
		Message.RemoveListener(MsgType.ESCAPE_PRESSED, OnEscapePressed);
	}

	//Settring按钮
	void OnSettingClick(EventContext context)
	{
		WindowManager.Open(WindowId.SETTING);
	}

	//Shop按钮
	void OnShopClick(EventContext context)
	{
		WindowManager.Open(WindowId.SHOP);
	}

	void OnLevelEnter(object obj)
	{
		// After a level is chosen, the whole screen stops taking input, so no second choice or
		// button press can happen during the transition.
		_framSelectLevel.touchable = false;
	}

	//右滑退出
	void OnEscapePressed(object obj)
	{
		Debug.Log("====>SelectLevelWindow.OnEscapePressed");
		// Escape calls a static "exit" method on an Android Java class, so this only works in an
		// Android build.
		AndroidJavaClass c_selrobex = new AndroidJavaClass("com.selrobex.ObdeRix");
		c_selrobex.CallStatic("exit");
	}
}
