/*
 * Per-scene handler for run events received through Message. Listeners are added in Awake and
 * removed in OnDestroy, where the static transforms are also cleared. Picked-up lightning, flower
 * and reward objects are hidden and kept in a list, so a restart can reactivate them, and each
 * pickup spawns an effect. Reaching the end saves the stage result unless it is a free try, then
 * opens the settle window after one second.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class SceneObjManager : MonoBehaviour
{
	List<GameObject> _lstObjForReset = new List<GameObject> ();
	public static Transform startPos;
	public static Transform endPos;
	public static Transform runnerPos;
	//测试用
	public static bool debugUnlockCube;

	void Awake ()
	{
		InitControl ();
		SoundTool.inst.PlayBGM ("SOUND/brazil");
		StageTemplet templet = SettleModel.Inst.stageTemplet;
		if (templet != null) {
			GameAnalytics.inst.SendGameStartEvent (templet.worldType, templet.stageId);
		}
	}
	void OnDestroy(){
		ReleaseControl ();
		startPos = null;
		endPos = null;
		runnerPos = null;
		SoundTool.inst.StopBGM ();
	}


	void InitControl ()
	{
		Message.AddListener (MsgType.HIT_LIGHTNING, OnHitLightning);
		Message.AddListener (MsgType.HIT_HUABAN, OnHitHuaban);
		Message.AddListener (MsgType.RESTART_RUN, OnRestartRun);
		Message.AddListener (MsgType.HIT_REWARD_ITEM, OnHitRewardItem);
		Message.AddListener (MsgType.HIT_END, OnHitEnd);
		Message.AddListener (MsgType.HIT_MOVIE, OnHitMovie);
		Message.AddListener (MsgType.DESTORY_ITEM, DestroyItem);
		Message.AddListener (MsgType.HIT_RELIVE_POS, OnHitRelivePos);
		Message.AddListener (MsgType.UPDATE_SOCCER_NUM, OnUpdateSoccerNum);
	}

	void ReleaseControl ()
	{
		Message.RemoveListener (MsgType.HIT_LIGHTNING, OnHitLightning);
		Message.RemoveListener (MsgType.HIT_HUABAN, OnHitHuaban);
		Message.RemoveListener (MsgType.RESTART_RUN, OnRestartRun);
		Message.RemoveListener (MsgType.HIT_END, OnHitEnd);
		Message.RemoveListener (MsgType.HIT_REWARD_ITEM, OnHitRewardItem);
		Message.RemoveListener (MsgType.HIT_MOVIE, OnHitMovie);
		Message.RemoveListener (MsgType.DESTORY_ITEM, DestroyItem);
		Message.RemoveListener (MsgType.HIT_RELIVE_POS, OnHitRelivePos);
		Message.RemoveListener (MsgType.UPDATE_SOCCER_NUM, OnUpdateSoccerNum);
	}


	void OnUpdateSoccerNum (object obj)
	{
		// FindGameObjectsWithTag returns only active objects, so items already picked up and
		// hidden are not counted.
		GameObject[] objs = GameObject.FindGameObjectsWithTag (TagDefine.REWARD_ITEM);
		SettleModel.Inst.stageTemplet.sphereNum = objs.Length;
	}

	void DestroyItem (object obj)
	{
		GameObject[] objs = GameObject.FindGameObjectsWithTag (TagDefine.REWARD_ITEM);
		// Each reward item is destroyed if its type appears in the list from StageAchieveManager.
		List<RewardItemType> types = StageAchieveManager.inst.DestoryItemTypes ();
		foreach (GameObject go in objs) {
			for (int i = 0; i < types.Count; i++) {
				if (go.GetComponent<RewardItem> ().itemType == (types [i])) {
					Destroy (go);
				}
			}
		}
		objs = GameObject.FindGameObjectsWithTag (TagDefine.LOCK_CUBE);

		// Lock cubes open when the test flag is set or achievements 1 and 2 are complete; every
		// object tagged as a lock cube is expected to carry LockCube.
		if (debugUnlockCube || (StageAchieveManager.inst.IsAchieveComplete (1) && StageAchieveManager.inst.IsAchieveComplete (2))) {
			for (int i = 0; i < objs.Length; i++) {
				LockCube lockCube = objs [i].GetComponent<LockCube> ();
				lockCube.Unlock ();
			}
		}
	}

	void OnHitLightning (object obj)
	{
		GameObject go = obj as GameObject;
		// Hidden rather than destroyed so that OnRestartRun can bring it back.
		go.SetActive (false);
		_lstObjForReset.Add (go);
		ShowLightFx (go.transform.position);
	}

	void ShowLightFx (Vector3 position)
	{
		// The lightning effect is placed 1.5 units along x from the hit point.
		position.x += 1.5f;
		GameObject effect = Instantiate (AssetModel.inst.lightFxAsset);
		effect.transform.position = position;
	}

	void OnHitHuaban (object obj)
	{
		GameObject go = obj as GameObject;
		go.SetActive (false);
		_lstObjForReset.Add (go);
		ShowHuabanFx (go.transform.position);
	}

	void ShowHuabanFx (Vector3 position)
	{
		GameObject effect = Instantiate (AssetModel.inst.huabanFx);
		effect.transform.position = position;
		// The flower pickup also plays the lightning effect, shifted in the same way.
		ShowLightFx (position);
	}

	void OnHitRewardItem (object obj)
	{
		GameObject go = obj as GameObject;
		_lstObjForReset.Add (go);
		go.SetActive (false);
		RewardItem r = go.GetComponent<RewardItem> ();
		switch (r.itemType) {
		case RewardItemType.SPHERE:
			ShowHitSoccerFX (go.transform.position);
			break;
		case RewardItemType.GUOQI:
			ShowHitFlagFx (go.transform.position);
			break;
		default:
			break;
		}


	}

	void ShowHitSoccerFX (Vector3 position)
	{
		GameObject effect = Instantiate (AssetModel.inst.hitSoccerFx);
		effect.transform.position = position;
	}


	void ShowHitFlagFx (Vector3 position)
	{
		GameObject effect = Instantiate (AssetModel.inst.flagPickFx);
		effect.transform.position = position;
	}


	void OnRestartRun (object obj)
	{
		foreach (GameObject go in _lstObjForReset) {
			// The null check skips entries for objects that have been destroyed since they were
			// hidden.
			if (go != null) {
				go.SetActive (true);
			}

		}
		_lstObjForReset.Clear ();
	}

	void OnHitEnd (object obj)
	{
		if (!SettleModel.Inst.isTryFree) {
			Message.Send (MsgType.COMPLETE_STAGE);
			LobbyModel.inst.NextStage ();
			SettleModel model = SettleModel.Inst;
			model.SetFinishTime (model.timer);
			StageAchieveManager achieveMgr = StageAchieveManager.inst;
			achieveMgr.CalSettleReward ();
			StageTemplet templet = model.stageTemplet;
			// Checked before UpdateRecord, because that call adds the record and would make every
			// pass look like a repeat.
			bool isFirstPass = StageModel.inst.GetRecord (templet.worldType, templet.stageId) == null;
			if (templet.worldType == WorldType.GUIDE) {
				// Guide stages store all three achievements as complete whatever was actually
				// done.
				StageModel.inst.UpdateRecord (templet.worldType, templet.stageId, model.timer, true, true, true);
			} else {
				StageModel.inst.UpdateRecord (templet.worldType, templet.stageId, model.timer, achieveMgr.IsAchieveComplete (0), achieveMgr.IsAchieveComplete (1), achieveMgr.IsAchieveComplete (2));
			}

			uint evaluateStar = SettleTool.GetEvaluationStar (model.stageTemplet, model.timer);
			// The timer is truncated for analytics, so 12.8 s is sent as 12.
			GameAnalytics.inst.SendGameEndEvent (templet.worldType, templet.stageId, (long)model.timer, isFirstPass ? 1 : 0, model.reliveCount, evaluateStar);
		}


		// Runs for free tries as well; only the saving and analytics above are skipped.
		StartCoroutine (DelayEnterScene ());
	}

	IEnumerator DelayEnterScene ()
	{
		// WaitForSeconds counts scaled time, so a changed timeScale changes this delay.
		yield return new WaitForSeconds (1);
		WindowManager.CloseAllWindow ();
		WindowManager.Open (WindowId.SETTLE_MENU);
	}

	void OnHitMovie (object obj)
	{
		MovieData movieData = obj as MovieData;
		ShowLightFx (movieData.pos);
	}

	void OnHitRelivePos (object obj)
	{
		SettleModel model = SettleModel.Inst;
		model.reliveStruct = obj as ReliveStruct;
		// The current run time is stored with the relive point.
		model.reliveStartTime = model.timer;
	}


}
