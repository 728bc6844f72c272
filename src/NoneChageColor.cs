/*
 * Goal of finishing without a colour change, whose completion depends on its unlock state.
 */
using UnityEngine;

public class NoneChageColor : StageAchieve {
    private string _targetDescription = GameText.TARGET_03;
    public NoneChageColor(AchieveState achieveState)
    {
        state = achieveState;
    }

    public override string GetDescription()
    {
        return _targetDescription;
    }

    /// <summary>
    /// LOCK always fails, and NOT_GET returns the stored flag without looking at progress; only in
    /// GET is it recomputed, so one change (progress 1) makes it false.
    /// </summary>
    public override bool IsComplete()
    {
        if (state == AchieveState.LOCK)
        {
            return false;
        }

        if (state == AchieveState.NOT_GET)
        {
            return _isComplete;
        }

        _isComplete = _progress == 0;
        return _isComplete;
    }

    public override AchieveType GetAchieveType()
    {
        return AchieveType.NONE_CHANGE_COLOR;
    }
}
