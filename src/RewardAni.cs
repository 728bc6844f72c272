/*
 * Plays a one-shot reward animation, either revive or coins, in a modal window, then closes. The
 * state passed to the constructor picks the controller page and the transition when the window is
 * shown. A "soundTag" hook in the transition plays the matching sound. When the transition ends,
 * onPlayComplete is fired before Close, so listeners run while the window still exists.
 */
using FairyGUI;
using FairyGUI.Utils;

using UI.Lobby;
using UnityEngine;

public class RewardAni : WindowExtend
{
	public const int STATE_RELIVE = 0;
	public const int STATE_COIN = 1;

	private UIRewardAnimationCom _uiAni = null;
	
	public EventListener onPlayComplete;

	private int _state = -1;
	
	public RewardAni(int state)
	{
		this.modal = true;
		_state = state;
		this.onPlayComplete = new EventListener(this, "onPlayComplete");
	}

	public override void Dispose()
	{
		this.onPlayComplete = null;
		_uiAni = null;
		base.Dispose();
	}

	protected override void OnInit()
	{
		base.OnInit();
		_uiAni = contentPane as UIRewardAnimationCom;
	}

	protected override void OnShown()
	{
		base.OnShown();

		// The STATE_ constants double as controller indices. The Play methods then also select the
		// page by name.
		_uiAni.ctrlState.selectedIndex = _state;
		switch(_state)
		{
			case STATE_RELIVE:
				PlayReliveAnimation();
				break;
			case STATE_COIN:
				PlayCoinAnimation();
				break;
		}
	}

	public void PlayCoinAnimation()
	{
		_uiAni.ctrlState.SetSelectedPage("coin");
		// The "soundTag" label inside the transition calls this hook at that point in the
		// animation.
		_uiAni.huoqu_jinbi.SetHook("soundTag", GetCoinSound);
		_uiAni.huoqu_jinbi.Play(OnAnimaComplete);
	}

	public void PlayReliveAnimation()
	{
		_uiAni.ctrlState.SetSelectedPage("relive");
		_uiAni.huoqu_relive.SetHook("soundTag", GetReliveSound);
		_uiAni.huoqu_relive.Play(OnAnimaComplete);
	}

	void OnAnimaComplete()
	{
		onPlayComplete.Call();
		Close();
	}

	void GetCoinSound()
	{
		// If the coin clip is not cached yet, a load is requested and the clip is played right
		// after. Whether it is set by then depends on how AssetManager completes the load.
		if(AssetModel.inst.acGetCoin == null)
		{
			AssetManager.LoadResource<AudioClip>("SOUND/ui_getcoin", (AudioClip audioClip) =>
			{
				AssetModel.inst.acGetCoin = audioClip;
			}, true);
		}

		Stage.inst.PlayOneShotSound(AssetModel.inst.acGetCoin);
	}

	void GetReliveSound()
	{
		// Nothing here loads the revive clip, so it plays only if other code has already cached
		// it.
		if(AssetModel.inst.acGetRelive != null)
		{
			Stage.inst.PlayOneShotSound(AssetModel.inst.acGetRelive);
		}
	}
}
