/*
 * Holds the current stage's goals and turns game messages into their progress. OnStartRun rebuilds
 * the goals from the stage templet and the saved record. Message handlers then add progress by
 * goal type, and a revive point saves the counts into a ReliveStruct for RecoverTarget to add
 * back. At the end, CalSettleReward pays coins once per rating and goal.
 */
using UnityEngine;
using System.Collections.Generic;

public sealed class StageAchieveManager
{
    /// <summary>
    /// Only instance; the private constructor prevents any other.
    /// </summary>
    private static readonly StageAchieveManager _inst = new StageAchieveManager();
    private uint _currentLevelID;
    /// <summary>
    /// Position matters: 0 is the finish goal, 1 the ball goal and 2 the colour goal, and other
    /// methods address them by index.
    /// </summary>
    private List<StageAchieve> _stageAchieves = new List<StageAchieve>();
    //可用于destroy 的
    private List<RewardItemType> _collectedItems = new List<RewardItemType>();
    private SettleModel _settleModel = SettleModel.Inst;

    private StageAchieveManager() { }

    public static StageAchieveManager inst
    {
        get
        {
            return _inst;
        }
    }

    /// <summary>
    /// Registers the four handlers; they act on whatever goals OnStartRun last built.
    /// </summary>
    public void Init()
    {
        Message.AddListener(MsgType.HIT_REWARD_ITEM, OnHitRewardItem);
        Message.AddListener(MsgType.RUNNER_CHANGE_COLOR, OnRunnerChangeColor);
        Message.AddListener(MsgType.COMPLETE_STAGE, OnCompleteStage);
        Message.AddListener(MsgType.HIT_RELIVE_POS, OnHitRelivePoint);
    }

    /// <summary>
    /// Rebuilds all goals with zero progress, so calling it mid-run resets the counts.
    /// </summary>
    public void OnStartRun()
    {
        _currentLevelID = SettleModel.Inst.GetLevelID();
        InitLevelTarget();
    }

    private void InitLevelTarget()
    {
        foreach (StageAchieve achieve in _stageAchieves)
        {
            achieve.Dispose();
        }
        _stageAchieves.Clear();
        _collectedItems.Clear();
        StageTemplet lvParam = SettleModel.Inst.stageTemplet;
        // Without a templet the list stays empty and the handlers do nothing; in debug unlock mode
        // DESTORY_ITEM is still sent with an empty item list.
        if (lvParam == null)
        {
            Debug.LogWarning("don't have stage templet!");
            if (SceneObjManager.debugUnlockCube)
            {
                Message.Send(MsgType.DESTORY_ITEM, null);
            }
            return;
        }

        // Guide stages get no goals.
        if (lvParam.worldType == WorldType.GUIDE)
        {
            return;
        }

        Message.Send(MsgType.UPDATE_SOCCER_NUM, null);
        _stageAchieves.Add(new CompleteStage());
        _stageAchieves.Add(new CollectSoccer(lvParam.sphereNum));
        StageRecord record = StageModel.inst.GetRecord(lvParam.worldType, lvParam.stageId);
        List<bool> isComplete;
        if (record == null)
        {
            isComplete = new List<bool> { false, false, false };
        }
        else
        {
            // Saved flags match by position: achieve1Complete to the finish goal, achieve2Complete
            // to the ball goal and achieve3Complete to the colour goal.
            isComplete = new List<bool>
            {
                record.achieve1Complete,
                record.achieve2Complete,
                record.achieve3Complete
            };
        }

        for (int i = 0; i < _stageAchieves.Count; i++)
        {
            _stageAchieves[i].SetCompleteState(isComplete[i]);
        }

        if (lvParam.isNoChange)
        {
            // Progress is zero at run start, so these checks read the saved flags. The colour goal
            // is unlocked only if both earlier goals were earned in a past run; otherwise it is
            // added locked and cannot complete.
            if (IsAchieveComplete(0) && IsAchieveComplete(1))
            {
                _stageAchieves.Add(new NoneChageColor(AchieveState.NOT_GET));
                _stageAchieves[2].SetCompleteState(isComplete[2]);
            }
            else
            {
                _stageAchieves.Add(new NoneChageColor(AchieveState.LOCK));
            }
        }

        // An already earned ball goal marks SPHERE as collected; listeners of DESTORY_ITEM read it
        // through DestoryItemTypes.
        for (int i = 0; i < _stageAchieves.Count; i++)
        {
            if (_stageAchieves[i].GetAchieveType() == AchieveType.COLLECT_ITEM && _stageAchieves[i].IsComplete())
            {
                _collectedItems.Add(RewardItemType.SPHERE);
            }
        }
        if (_collectedItems.Count != 0)
        {
            Message.Send(MsgType.DESTORY_ITEM, null);
        }
    }

    public int GetLevelTargerCnt()
    {
        return _stageAchieves.Count;
    }

    /// <summary>
    /// The index must be below GetLevelTargerCnt, which is 0 on guide stages and 3 otherwise, or
    /// the list indexer throws.
    /// </summary>
    public StageAchieve GetAchieve(int index)
    {
        return _stageAchieves[index];
    }

    // A goal the stage does not have (the colour goal without isNoChange) is not complete and
    // its state is INVALID.
    public bool IsAchieveComplete(int index)
    {
        return index < _stageAchieves.Count && _stageAchieves[index].IsComplete();
    }

    public AchieveState GetAchieveStateByIndex(int index)
    {
        return index < _stageAchieves.Count ? _stageAchieves[index].GetAchieveState() : AchieveState.INVALID;
    }

    /// <summary>
    /// Returns the live list, which the next OnStartRun clears.
    /// </summary>
    public List<RewardItemType> DestoryItemTypes()
    {
        return _collectedItems;
    }

    /// <summary>
    /// obj must be a ReliveStruct; when isTryFree is set, nothing is saved.
    /// </summary>
    public void OnHitRelivePoint(object obj)
    {
        if (SettleModel.Inst.isTryFree)
        {
            return;
        }

        foreach (StageAchieve achieve in _stageAchieves)
        {
            if (achieve.GetAchieveType() == AchieveType.COLLECT_ITEM)
            {
                (obj as ReliveStruct).getRewards = achieve.GetProgressValue();
            }
            if (achieve.GetAchieveType() == AchieveType.NONE_CHANGE_COLOR)
            {
                (obj as ReliveStruct).changeColorTimes = achieve.GetProgressValue();
            }
        }
    }

    public void OnHitRewardItem(object obj)
    {
        foreach (StageAchieve achieve in _stageAchieves)
        {
            if (achieve.GetAchieveType() == AchieveType.COLLECT_ITEM)
            {
                achieve.UpdateProgress(1);
            }
        }
    }

    /// <summary>
    /// Any count above zero fails the colour goal once it is in GET state.
    /// </summary>
    public void OnRunnerChangeColor(object obj)
    {
        foreach (StageAchieve achieve in _stageAchieves)
        {
            if (achieve.GetAchieveType() == AchieveType.NONE_CHANGE_COLOR)
            {
                achieve.UpdateProgress(1);
            }
        }
    }

    public void OnCompleteStage(object obj)
    {
        foreach (StageAchieve achieve in _stageAchieves)
        {
            if (achieve.GetAchieveType() == AchieveType.COMPLETE_STAGE)
            {
                achieve.SetCompleteState(true);
            }
        }
    }

    /// <summary>
    /// Counts are added, not set: 5 saved balls on a freshly rebuilt goal give 5, but on a goal
    /// still holding progress they would count twice.
    /// </summary>
    public void RecoverTarget(ReliveStruct reliveStruct)
    {
        foreach (StageAchieve achieve in _stageAchieves)
        {
            if (achieve.GetAchieveType() == AchieveType.COLLECT_ITEM)
            {
                achieve.UpdateProgress(reliveStruct.getRewards);
            }
            if (achieve.GetAchieveType() == AchieveType.NONE_CHANGE_COLOR)
            {
                achieve.UpdateProgress(reliveStruct.changeColorTimes);
            }
        }
    }

    /// <summary>
    /// Guide stages return before the reward record is touched; the templet must not be null.
    /// </summary>
    public void CalSettleReward()
    {
        StageTemplet stage = _settleModel.stageTemplet;
        if (stage.worldType == WorldType.GUIDE)
        {
            return;
        }

        SettleModel.Inst.InitRewardRecord();
        StageRewardRecord rewardRecord = SettleModel.Inst.GetRewardRecord();
        float finishTime = _settleModel.GetFinishTime();
        int totalCoins = 0;
        if (!rewardRecord.ratingA)
        {
            rewardRecord.ratingA = true;
            totalCoins += GameDefine.ratingA_Coins;
        }

        // Each time must be strictly below its threshold, and each rating pays only once ever. For
        // example, brazil-1 finished in 22.0 s earns S (<27.493) and SS (<23.566) but not SSS
        // (<19.638). Rating A is paid on the first settlement, whatever the time.
        if (finishTime < stage.ratingSTime && !rewardRecord.ratingS)
        {
            rewardRecord.ratingS = true;
            totalCoins += GameDefine.ratingS_Coins;
        }
        if (finishTime < stage.rating2STime && !rewardRecord.ratingSS)
        {
            rewardRecord.ratingSS = true;
            totalCoins += GameDefine.ratingSS_Coins;
        }
        if (finishTime < stage.rating3STime && !rewardRecord.ratingSSS)
        {
            rewardRecord.ratingSSS = true;
            totalCoins += GameDefine.ratingSSS_Coins;
        }
        if (!rewardRecord.achieve1 && IsAchieveComplete(0))
        {
            rewardRecord.achieve1 = true;
            totalCoins += GameDefine.achieve1_Coins;
        }

        if (!rewardRecord.achieve2 && IsAchieveComplete(1))
        {
            rewardRecord.achieve2 = true;
            totalCoins += GameDefine.achieve2_Coins;
        }

        // Checked last so that goals paid just above count. It needs both earlier rewards
        // recorded, and the short circuit keeps index 2 unread otherwise.
        if (!rewardRecord.achieve3 && rewardRecord.achieve1 && rewardRecord.achieve2 && IsAchieveComplete(2))
        {
            rewardRecord.achieve3 = true;
            totalCoins += GameDefine.achieve3_Coins;
        }
        // Credits the gold, shows it in settlement and saves all seven flags.
        CharModel.inst.AddGold(totalCoins);
        SettleModel.Inst.SetCoinReward(totalCoins);
        StageModel.inst.UpdateRewardRecord(stage.worldType, stage.stageId, rewardRecord.ratingA, rewardRecord.ratingS, rewardRecord.ratingSS, rewardRecord.ratingSSS, rewardRecord.achieve1, rewardRecord.achieve2, rewardRecord.achieve3);
    }

    /// <summary>
    /// Same rating rules, but it only sets flags on the given record and returns the gold; nothing
    /// is credited or saved.
    /// </summary>
    public int CalRatingReward(float finishTime, StageTemplet stageTemplet, StageRewardRecord rewardRecord)
    {
        int gold = 0;
        if (!rewardRecord.ratingA)
        {
            rewardRecord.ratingA = true;
            gold += GameDefine.ratingA_Coins;
        }

        if (finishTime < stageTemplet.ratingSTime && !rewardRecord.ratingS)
        {
            rewardRecord.ratingS = true;
            gold += GameDefine.ratingS_Coins;
        }
        if (finishTime < stageTemplet.rating2STime && !rewardRecord.ratingSS)
        {
            rewardRecord.ratingSS = true;
            gold += GameDefine.ratingSS_Coins;
        }
        if (finishTime < stageTemplet.rating3STime && !rewardRecord.ratingSSS)
        {
            rewardRecord.ratingSSS = true;
            gold += GameDefine.ratingSSS_Coins;
        }
        return gold;
    }
}
