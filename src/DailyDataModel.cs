/*
 * Tracks daily player data saved as JSON under one PlayerPrefs key: consecutive and total login
 * days, remaining reward videos, a settlement auto-collect flag and a daily level-clear count.
 * Init must run before any other member, because _dailyData is null until then. When no record
 * exists, or the saved day of year is not today, Init rolls the record over to today, saves it and
 * reports the login. DailyLogin keeps a separate best streak in PlayerPrefs and sends that streak
 * only when it has grown.
 */
using UnityEngine;
using System;

/// <summary>
/// 登录、天天签到、领取7日奖励
/// 初始化每日数据 consecutiveDay 连续登录天数 
/// </summary>
public class DailyDataModel:ModelBase{
    private static readonly DailyDataModel _inst = new DailyDataModel();
    public static DailyDataModel inst{get {return _inst;}}

    public DailyDataModel(){}
    [Serializable]
    private class DailyData{
        public int dayOfYear;
        public int dailyVideo;
        public int consecutiveDay;
        public int totalDay;
        public bool isShowedScoreAuto;
        public int dailyPassLevelNum;
        
        public DailyData(){
            Init();    
        }
        internal void Init()
        {
            consecutiveDay++;
            dayOfYear = DateTime.Now.DayOfYear;

        }

        internal void Reset()
        {
            // Worked example of a year change: saved day 365, today day 1, gives 1 - 365 = -364;
            // in a previous year that was not a leap year, adding 365 gives a gap of 1.
            var dayGap = DateTime.Now.DayOfYear - dayOfYear;
            if(dayGap < 0){
                dayGap += DateTime.IsLeapYear(DateTime.Now.Year - 1) ? 366 : 365;
            }
            // A gap of two or more days starts the streak again at today, 1. A gap of 0 leaves it
            // unchanged.
            if(dayGap > 1){
                consecutiveDay = 1;
            }
            else if(dayGap ==1){ //相聚一天
                consecutiveDay++;
            }
            totalDay++;
            dayOfYear = DateTime.Now.DayOfYear;
            // Each new day restores 5 reward videos and clears the flag and the level-clear count.
            dailyVideo = 5;
            isShowedScoreAuto = false;
            dailyPassLevelNum = 0;
        }
    }

    private DailyData _dailyData;

    public void Init(){
        if (PlayerPrefs.HasKey("dailyData")){
            var dataStr = PlayerPrefs.GetString("dailyData");
            _dailyData = JsonUtility.FromJson<DailyData>(dataStr);
            // A restart on the same day keeps the loaded record as it is and sends no login event.
            if(_dailyData.dayOfYear != DateTime.Now.DayOfYear){
                _dailyData.Reset();
                SaveDailyData();
                DailyLogin();
            }
        }
        else{
            // A new record starts at consecutiveDay 1 because the constructor calls Init. The
            // following Reset sees a gap of 0, so it only sets totalDay to 1 and dailyVideo to 5.
            _dailyData = new DailyData();
            _dailyData.Reset();
            SaveDailyData();    
            DailyLogin();
        }
    }
    /// <summary>
    /// 登录天数（与天天签到奖励没有关系）
    /// </summary>
    public int loginDays{
        get{return _dailyData.totalDay;}
    }

    /// <summary>
    /// 更新未领取7日奖励的《最长连续登录天数》
    /// </summary>
    public void DailyLogin()
    {
        // The stored best only ever rises here. When it does not rise, the event carries null
        // instead of a count.
        if(_dailyData.consecutiveDay > PlayerPrefs.GetInt("consecutiveDay",0) ){
            PlayerPrefs.SetInt("consecutiveDay",_dailyData.consecutiveDay);
            SendEvent(DailyEvent.DAILY_LOGIN,_dailyData.consecutiveDay);
        }
        else{
            SendEvent(DailyEvent.DAILY_LOGIN,null);
        }
    }

    /// <summary>
    /// 获取每日看视频获取金币的剩余次数
    /// </summary>
    public int dailyVideoCount{
        get{return _dailyData.dailyVideo;}
    }

    /// <summary>
    /// 每日看视频剩余次数减1
    /// </summary>
    public void WatchedDailyVideo(){
        _dailyData.dailyVideo--;
        // Clamping at 0 keeps extra calls from going negative, but they still save and send the
        // update event.
        if(_dailyData.dailyVideo<0){
            _dailyData.dailyVideo = 0;
        }
        SaveDailyData();
        SendEvent(DailyEvent.DAILY_VIDEO_UPDATE,null);
    }

    /// <summary>
    /// 保存 “每日数据”
    /// </summary>
    private void SaveDailyData(){
        PlayerPrefs.SetString("dailyData",JsonUtility.ToJson(_dailyData));
    }

    /// <summary>
    /// 是否显示结算界面金币自动领取
    /// </summary>
    public bool IsShowedScoreAuto(){
        return _dailyData.isShowedScoreAuto;
    }

    /// <summary>
    /// 设置结算界面金币自动领取
    /// </summary>
    public void ShowedScoreAuto(){
        // The flag is not saved here; it reaches PlayerPrefs only with a later SaveDailyData call.
        _dailyData.isShowedScoreAuto = true;
    }

    /// <summary>
    /// 获取当日通关次数
    /// </summary>
    public int GetDailyPassLevelNum(){
        return _dailyData.dailyPassLevelNum;
    }

    /// <summary>
    /// 设置当日通关次数
    /// </summary>
    public void SetDailyPassLevelNum(){
        // Adds one clear to today's count and saves it.
        _dailyData.dailyPassLevelNum++;
        SaveDailyData();
    }
}
