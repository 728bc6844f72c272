/*
 * Base goal holding a progress counter, a completion flag and an unlock state; subclasses override
 * the description, progress text and completion rule, while the manager feeds progress in and
 * reads state back.
 */
using UnityEngine;
using System;

public class StageAchieve : IDisposable
{
    protected int _progress;
    protected bool _isComplete;
    protected AchieveState state = AchieveState.NOT_GET;

    public StageAchieve() { }

    public virtual void UpdateProgress(int progress)
    {
        // Progress is added, not set, and has no upper bound.
        _progress += progress;
    }

    public virtual string GetTargetProgress()
    {
        return string.Empty;
    }

    public virtual string GetDescription()
    {
        return string.Empty;
    }

    /// <summary>
    /// Passing false clears the flag but leaves the state as it was, so a goal that is GET stays
    /// GET.
    /// </summary>
    public virtual void SetCompleteState(bool state)
    {
        _isComplete = state;
        if (_isComplete)
        {
            this.state = AchieveState.GET;
        }
    }

    public virtual bool IsComplete()
    {
        return _isComplete;
    }

    public virtual AchieveType GetAchieveType()
    {
        return AchieveType.DEF;
    }

    public virtual int GetProgressValue()
    {
        return _progress;
    }

    public virtual AchieveState GetAchieveState()
    {
        return state;
    }

    public void Dispose()
    {
    }
}
