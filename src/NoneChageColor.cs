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
    /// LOCK always fails; otherwise it is worked out from the run, so one change (progress 1)
    /// makes it false.
    /// </summary>
    public override bool IsComplete()
    {
        if (state == AchieveState.LOCK)
        {
            return false;
        }

        _isComplete = _progress == 0;
        return _isComplete;
    }

    public override AchieveType GetAchieveType()
    {
        return AchieveType.NONE_CHANGE_COLOR;
    }
}
