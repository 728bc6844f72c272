// Job 25: daily data (DailyDataModel), rolled over each day; a new model's Init is the next start.
using System;
using UnityEngine;
using Xunit;

public class Job25Tests
{
    // the day record a past start saved, `daysAgo` days back
    static void SaveDay(int daysAgo, int streak, int total)
    {
        int day = DateTime.Now.AddDays(-daysAgo).DayOfYear;
        PlayerPrefs.SetString(PrefsDef.DAILY_DATA, "{\"dayOfYear\":" + day + ",\"dailyVideo\":1,\"consecutiveDay\":" + streak
            + ",\"totalDay\":" + total + ",\"isShowedScoreAuto\":true,\"dailyPassLevelNum\":2}");
    }

    static DailyDataModel StartGame(Action<object> onLogin = null)
    {
        DailyDataModel m = new DailyDataModel();
        if (onLogin != null)
        {
            m.AddListener(DailyEvent.DAILY_LOGIN, onLogin);
        }
        m.Init();
        return m;
    }

    [Fact]
    public void Job25_NextDayRollsOverStreakTotalVideosAndClears()
    {
        int best = PlayerPrefs.GetInt(PrefsDef.CONSECUTIVE_DAY, 0);
        SaveDay(1, best + 3, 5);
        object login = null;
        DailyDataModel m = StartGame(o => login = o);
        Assert.Equal(6, m.loginDays);
        Assert.Equal(5, m.dailyVideoCount);
        Assert.Equal(0, m.GetDailyPassLevelNum());
        Assert.False(m.IsShowedScoreAuto());
        Assert.Equal(best + 4, login);
        Assert.Equal(best + 4, PlayerPrefs.GetInt(PrefsDef.CONSECUTIVE_DAY, 0));
    }

    [Fact]
    public void Job25_SameDayKeepsTheDayAndAGapBreaksTheStreak()
    {
        // a restart the same day keeps what was used, and the day's counts are saved as they change
        SaveDay(1, 1, 1);
        DailyDataModel m = StartGame();
        for (int i = 0; i < 6; i++)
        {
            m.WatchedDailyVideo();
        }
        m.SetDailyPassLevelNum();
        object login = "none";
        m = StartGame(o => login = o);
        Assert.Equal(0, m.dailyVideoCount);
        Assert.Equal(1, m.GetDailyPassLevelNum());
        Assert.Equal(2, m.loginDays);
        Assert.Equal("none", login);

        // two days away: a streak starts again, the best streak is kept
        int best = PlayerPrefs.GetInt(PrefsDef.CONSECUTIVE_DAY, 0);
        SaveDay(2, best + 3, 9);
        m = StartGame(o => login = o);
        Assert.Equal(10, m.loginDays);
        Assert.Contains("\"consecutiveDay\":1,", PlayerPrefs.GetString(PrefsDef.DAILY_DATA));
        Assert.Null(login);
        Assert.Equal(best, PlayerPrefs.GetInt(PrefsDef.CONSECUTIVE_DAY, 0));
    }
}
