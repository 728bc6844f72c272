/// <summary>
/// Keeps the player's rating state as an int in PlayerPrefs and drives the rate-us prompt from it.
/// CheckPassLevel opens the prompt only while the state is NEVER_EVALUATE and at least 3 levels
/// have been passed today. RefuseRateUs stores the refusal time in UTC seconds. CheckRetaUsState
/// resets the state once 259200 seconds have passed: a refusal at 1000 resets only after the clock
/// passes 260200. RateUs ends all prompting.
/// </summary>
public static class CheckEvaluate
{
    public static EvaluateState evaluateState
    {
        get
        {
            return (EvaluateState)UnityEngine.PlayerPrefs.GetInt("EVALUATE_STATE", 0);
        }
    }
    public static void SetEvaluateState(EvaluateState state)
    {
        UnityEngine.PlayerPrefs.SetInt("EVALUATE_STATE", (int)state);
    }
    public static void CheckPassLevel()
    {
        if (evaluateState == EvaluateState.NEVER_EVALUATE && DailyDataModel.inst.GetDailyPassLevelNum() >= RmtDef.DAILY_PASS_LEVEL_SHOW_EVALUATE)
        {
            WindowManager.Open(WindowId.RATE_US);
        }
    }
   
    public static void CheckRetaUsState()
    {
        if (evaluateState == EvaluateState.REFUSE_EVALUATE)
        {
            uint lastTime = uint.Parse(UnityEngine.PlayerPrefs.GetString("REFUSE_EVALUATE_TIME"));
            uint nextTime = lastTime + 259200u;
            if (nextTime < TimeTool.GetUtcSecond())
            {
                SetEvaluateState(EvaluateState.NEVER_EVALUATE);
            }
        }
    }

    public static void RefuseRateUs()
    {
        uint tick = TimeTool.GetUtcSecond();
        UnityEngine.PlayerPrefs.SetString("REFUSE_EVALUATE_TIME", tick.ToString());
        SetEvaluateState(EvaluateState.REFUSE_EVALUATE);
    }

    public static void RateUs()
    {
        SetEvaluateState(EvaluateState.ALREADY_EVALUATE);
    }
}
