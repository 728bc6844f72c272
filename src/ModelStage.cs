/*
 * Singleton store of per-stage pass records and reward records, loaded once from PlayerPrefs JSON
 * in the private constructor through Serialization wrappers. Every UpdateRecord merges the new
 * result into the stored one, recounts achievement points and saves. A recount also appends stage
 * ids whose nonzero point threshold was crossed to _unlockStage. IsUnlocked combines the point
 * check with a check that the stage before it in StageTempletData has a record.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 所有stage的记录总集
/// </summary>
public sealed class StageModel : ModelBase
{
	static readonly StageModel _inst;

	static StageModel ()
	{
		_inst = new StageModel ();
	}

	StageModel ()
	{
		InitRecord ();
	}

	public static StageModel inst {
		get { return _inst; }
	}



	Serialization<StageRecord> _serRecord;
	List<StageRecord> _lstRecord = new List<StageRecord> ();
	Serialization<StageRewardRecord> _serRewardRecord;
	List<StageRewardRecord> _lstRewardRecord = new List<StageRewardRecord> ();

	void InitRecord ()
	{

		// Saves later serialize this wrapper, not the list field directly.
		_serRecord = new Serialization<StageRecord> (_lstRecord);
		if (PlayerPrefs.HasKey ("record")) {
			JsonUtility.FromJsonOverwrite (PlayerPrefs.GetString ("record"),_serRecord);
			_lstRecord = _serRecord.ToList ();
		}
		_serRewardRecord = new Serialization<StageRewardRecord> (_lstRewardRecord);
		if (PlayerPrefs.HasKey ("rewardRecord")) {
			JsonUtility.FromJsonOverwrite (PlayerPrefs.GetString ("rewardRecord"), _serRewardRecord);
			_lstRewardRecord = _serRewardRecord.ToList ();
		}
		// At this first call the old point total is 0, so every nonzero threshold at or below the
		// loaded total is added to _unlockStage.
		UpdateAchievePoint ();
	}

	uint _achievePoint;

	/// <summary>
	/// 当前已获得的成就点数
	/// </summary>
	/// <value>The achieve point.</value>
	public uint achievePoint {
		get { return _achievePoint; }
	}

	/// <summary>
	/// Counts up to three completed achievements per record, skipping guide stages. With records
	/// holding 2 and 3 completed achievements the total is 5.
	/// </summary>
	void UpdateAchievePoint ()
	{
		uint achieveCount = 0;
		uint oldAchievePoint = this._achievePoint;
		foreach (StageRecord record in _lstRecord) {
			if (record.worldType == WorldType.GUIDE) {
				continue;
			}
			if (record.achieve1Complete) {
				achieveCount++;
			}
			if (record.achieve2Complete) {
				achieveCount++;
			}
			if (record.achieve3Complete) {
				achieveCount++;
			}
		}
		_achievePoint = achieveCount;
		// The event is sent before _unlockStage is extended, so listeners see the list as it was
		// before this recount.
		SendEvent (StageEvent.ACHIEVE_POINT_UPDATE);
		List<StageTemplet> lstStageTemplet = StageTempletData.lstData;
		if (lstStageTemplet != null) {

			for (int i = 0; i < lstStageTemplet.Count; i++) {
				StageTemplet t = lstStageTemplet [i];
				// Only thresholds crossed by this recount count. Going from 4 to 6 points adds a
				// stage needing 5 or 6, but not one needing 4 or one needing 0.
				if (t.needAchievePoint > oldAchievePoint && _achievePoint >= t.needAchievePoint  && t.needAchievePoint!=0) {
					_unlockStage.Add (t.stageId);
				}
			}
		}
	}

	/// <summary>
	/// A first pass stores the values as given. Later passes only lower bestTime and only set
	/// achievement flags to true, so a best of 30 becomes 28 after a 28 and stays 30 after a 35.
	/// Points are recounted before the save.
	/// </summary>
	public void UpdateRecord (uint worldType, uint stageId, float passTime, bool achieve1Complete, bool achieve2Complete, bool achieve3Complete)
	{
		StageRecord record = GetRecord (worldType, stageId);
		if (record == null) {
			record = new StageRecord () {
				worldType = worldType,
				stageId = stageId,
				bestTime = passTime,
				achieve1Complete = achieve1Complete,
				achieve2Complete = achieve2Complete,
				achieve3Complete = achieve3Complete,
			};
			_lstRecord.Add (record);
		} else {
			if (passTime < record.bestTime) {
				record.bestTime = passTime;
			}
			if (achieve1Complete) {
				record.achieve1Complete = true;
			}
			if (achieve2Complete) {
				record.achieve2Complete = true;
			}
			if (achieve3Complete) {
				record.achieve3Complete = true;
			}
		}
		UpdateAchievePoint ();
		PlayerPrefs.SetString ("record", JsonUtility.ToJson (_serRecord));
	}

	/// <summary>
	/// Linear search; returns null when the stage has never been passed.
	/// </summary>
	public StageRecord GetRecord (uint worldType, uint stageId)
	{
		foreach (StageRecord record in _lstRecord) {
			if (record.worldType == worldType && record.stageId == stageId) {
				return record;
			}
		}
		return null;
	}

	/// <summary>
	/// Each flag only goes from false to true and never back. GetRewardRecord creates the record if
	/// it is missing, so it is never null here.
	/// </summary>
	public void UpdateRewardRecord (uint worldType, uint stageId, bool ratingA, bool ratingS, bool ratingSS, bool ratingSSS, bool achieve1, bool achieve2, bool achieve3)
	{
		StageRewardRecord record = GetRewardRecord (worldType, stageId);
		if (!record.ratingA) {
			record.ratingA = ratingA;
		}
		if (!record.ratingS) {
			record.ratingS = ratingS;
		}
		if (!record.ratingSS) {
			record.ratingSS = ratingSS;
		}
		if (!record.ratingSSS) {
			record.ratingSSS = ratingSSS;
		}
		if (!record.achieve1) {
			record.achieve1 = achieve1;
		}
		if (!record.achieve2) {
			record.achieve2 = achieve2;
		}
		if (!record.achieve3) {
			record.achieve3 = achieve3;
		}
		PlayerPrefs.SetString ("rewardRecord", JsonUtility.ToJson (_serRewardRecord));
	}

	/// <summary>
	/// A missing record is created with every flag false and added to the list. It is written to
	/// PlayerPrefs on the next UpdateRewardRecord.
	/// </summary>
	public StageRewardRecord GetRewardRecord (uint worldType, uint stageId)
	{
		foreach (StageRewardRecord record in _lstRewardRecord) {
			if (record.worldType == worldType && record.stageId == stageId) {
				return record;
			}
		}
		StageRewardRecord newRecord = new StageRewardRecord () {
			worldType = worldType,
			stageId = stageId,
			ratingA = false,
			ratingS = false,
			ratingSS = false,
			ratingSSS = false,
			achieve1 = false,
			achieve2 = false,
			achieve3 = false,
		};
		_lstRewardRecord.Add (newRecord);
		return newRecord;
	}

	//新手
	public int GetGuideRecord (int stageId)
	{
		// Returns 0 until SaveGuideRecord has stored 1 under the guideStage{id} key.
		return PlayerPrefs.GetInt (string.Format ("guideStage{0}", stageId), 0);
	}



	public void SaveGuideRecord (int stageId)
	{
		PlayerPrefs.SetInt (string.Format ("guideStage{0}", stageId), 1);
	}


	public bool IsUnlocked (uint worldType, uint stageId)
	{
		if (!IsAchievementEnough (worldType, stageId)) {
			return false;
		}
		// Both the point threshold and the previous-stage pass must hold.
		return HasPassLastStage (worldType, stageId);
	}

	//成就点数是否足够解锁
	public bool IsAchievementEnough (uint worldType, uint stageId)
	{
		StageTemplet templet = StageTempletData.GetTemplet (worldType, stageId);
		return achievePoint >= templet.needAchievePoint;
	}

	//上一关卡是否通关
	public bool HasPassLastStage (uint worldType, uint stageId)
	{
		// The position comes from the stage id alone. Index 0, the first templet, is always open.
		int index = StageTempletData.GetStageIndexByStageId (stageId);
		if (index == 0) {
			return true;
		}

		StageTemplet lastStage = StageTempletData.lstData [index-1];
		// Any stored record for the previous templet counts as a pass, whatever its achievements.
		return GetRecord (lastStage.worldType, lastStage.stageId) != null;
	}

	/// <summary>
	/// Collects newly unlocked stage ids across recounts; nothing here removes entries.
	/// </summary>
	public List<uint> _unlockStage = new List<uint>();
}

/// <summary>
/// Marked Serializable so JsonUtility can write it into PlayerPrefs through the Serialization
/// wrapper.
/// </summary>
[Serializable]
public class StageRecord
{
	public uint worldType;
	public uint stageId;
	public float bestTime;
	public bool achieve1Complete;
	public bool achieve2Complete;
	public bool achieve3Complete;
}

[Serializable]
public class StageRewardRecord
{
	public uint worldType;
	public uint stageId;
	public bool ratingA;
	public bool ratingS;
	public bool ratingSS;
	public bool ratingSSS;
	public bool achieve1;
	public bool achieve2;
	public bool achieve3;
}
