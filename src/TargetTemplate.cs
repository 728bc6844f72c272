/*
 * Plain pair of a reward item type and a required count.
 */
using UnityEngine;

public class TargetTemplate
{
    public int _rewardItemType;
    public int _targetNum;

    public TargetTemplate(int rewardItemType, int targetNum)
    {
        this._rewardItemType = rewardItemType;
        this._targetNum = targetNum;
    }
}
