/*
 * Finish-the-stage goal with no counter; it becomes complete only when the manager sets its state
 * on the stage-complete message.
 */
using UnityEngine;

public class CompleteStage : StageAchieve
{
    private string _description = GameText.TARGET_04;
    public CompleteStage()
    {
    }

    public override string GetDescription()
    {
        return _description;
    }

    public override AchieveType GetAchieveType()
    {
        return AchieveType.COMPLETE_STAGE;
    }
}
