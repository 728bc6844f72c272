/*
 * Collection goal that compares the added-up count with the required number, shows progress as
 * "count/required" and reports itself as COLLECT_ITEM.
 */
using UnityEngine;

public class CollectGuoQi : StageAchieve
{
    private int _itemRequire;
    private string _targetDes = GameText.TARGET_01;
    public AchieveType targetType = AchieveType.COLLECT_ITEM;
    private RewardItemType _itemType = RewardItemType.GUOQI;

    public CollectGuoQi(int requireNum)
    {
        _itemRequire = requireNum;
    }

    public override string GetDescription()
    {
        return _targetDes;
    }

    public override string GetTargetProgress()
    {
        return string.Format("{0}/{1}", _progress, _itemRequire);
    }

    public override bool IsComplete()
    {
        // Completion is cached once reached, so it stays true; e.g. with 14 required, progress 14
        // sets it and later calls return true at once.
        if (_isComplete)
        {
            return _isComplete;
        }
        _isComplete = _progress >= _itemRequire;
        return _isComplete;
    }

    public override AchieveType GetAchieveType()
    {
        return AchieveType.COLLECT_ITEM;
    }
}
