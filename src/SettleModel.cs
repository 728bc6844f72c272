/*
 * Keeps the current stage's settlement data in a lazily created shared instance: the stage
 * template, run timer, relive point and start time, per-stage relive count, finish time, coin
 * reward and reward records. Reset clears only the timer and relive tracking. Release also drops
 * the relive point.
 */
using DG;


public class SettleModel
{
    private static SettleModel _inst = null;

    public static SettleModel Inst
    {
        get
        {
            if (_inst == null)
            {
                _inst = new SettleModel();
            }
            return _inst;
        }
    }
    
    private float _finishTime = 0;      // 当前通关记录
    private int _coinReward = 0;        // 当前获得的金币
    public bool isTryFree = false;      // 是否是亲自试玩

    private StageRewardRecord _rewardRecordBackUp = null;       // 用于动画
    private StageRewardRecord _rewardRecord = null;       // 用于动画
    
    private StageTemplet _stageTemplate;        // 当前关卡模板
    public StageTemplet stageTemplet { get { return _stageTemplate; } }

    /// <summary>
    /// Elapsed run seconds; GameUIWindow advances and resets this value.
    /// </summary>
    public float timer = 0;
    public ReliveStruct reliveStruct;           // 复活点
    public float reliveStartTime = 0;           // 复活开始时间. 如果为0, 则为未发生复活

    public uint reliveCount = uint.MaxValue;              // 当前关卡复活次数

    public SettleModel()
    {

    }

    public void Reset()
    {
        timer = 0;
        reliveStartTime = 0;
        reliveCount = uint.MaxValue;             // 表示没有进入关卡
    }

    public void Release()
    {
        Reset();
        reliveStruct = null;
    }

    public void SetFinishTime(float time)
    {
        _finishTime = time;
    }

    public void SetCurrentLevel(StageTemplet stageTemplet)
    {
        _stageTemplate = stageTemplet;
    }

    //获得当前记录
    public float GetFinishTime()
    {
        return _finishTime;
    }

    // 当前关卡最佳时间
    public float GetCurrentBestTime()
    {
        // A stage with no saved record gives 0 as its best time.
        StageRecord record = StageModel.inst.GetRecord(_stageTemplate.worldType, _stageTemplate.stageId);
        if(record == null) { return 0; }

        return record.bestTime;
    }

    //获取关卡名
    public string GetCurrentLevelName()
    {
        //获取指定关卡的名称
        return _stageTemplate.title;
    }

    //获取关卡id
    public uint GetLevelID()
    {
        // Returns 0 when no stage has been set.
        if (_stageTemplate == null) { return 0; }

        return _stageTemplate.stageId;
    }

    // 设置当前金币数
    public void SetCoinReward(int coinNum)
    {
        _coinReward = coinNum;
    }

    // 获取当前金币数
    public int GetCoinReward()
    {
        return _coinReward;
    }

    // 初始化rewardRecord
    public void InitRewardRecord()
    {
        // Needs SetCurrentLevel first. The backup is a new object holding the record's field
        // values as of this call, kept apart from _rewardRecord.
        _rewardRecord = StageModel.inst.GetRewardRecord(stageTemplet.worldType, stageTemplet.stageId);
        _rewardRecordBackUp = new StageRewardRecord
        {
            worldType = stageTemplet.worldType,
            stageId = stageTemplet.stageId,
            ratingA = _rewardRecord.ratingA,
            ratingS = _rewardRecord.ratingS,
            ratingSS = _rewardRecord.ratingSS,
            ratingSSS = _rewardRecord.ratingSSS,
            achieve1 = _rewardRecord.achieve1,
            achieve2 = _rewardRecord.achieve2,
            achieve3 = _rewardRecord.achieve3,
        };
    }

    // 获取RewardRecord的备份
    public StageRewardRecord GetRewardRecordBackUp()
    {
        return _rewardRecordBackUp;
    }

    // 获取RewardRecord
    public StageRewardRecord GetRewardRecord()
    {
        return _rewardRecord;
    }
}
