/*
 * Ball-collection goal built with the stage's required count and reported as COLLECT_ITEM, so the
 * manager adds one to it for every reward item hit.
 */
using UnityEngine;
using DG.Tweening;
using DG.Tweening.Core;

public class CollectSoccer : StageAchieve
{
    private int _itemRequire;
    private string _targetDes = GameText.TARGET_02;

    public CollectSoccer(int requireNum)
    {
        _itemRequire = requireNum;
    }

    public override string GetTargetProgress()
    {
        return string.Format("{0}/{1}", _progress, _itemRequire);
    }

    public override string GetDescription()
    {
        return _targetDes;
    }

    public override bool IsComplete()
    {
        if (_isComplete)
        {
            return _isComplete;
        }
        // Progress may pass the requirement, e.g. 15/14, and still counts as complete; a
        // requirement of 0 is complete from the start.
        _isComplete = _progress >= _itemRequire;
        return _isComplete;
    }

    public override AchieveType GetAchieveType()
    {
        return AchieveType.COLLECT_ITEM;
    }
}
