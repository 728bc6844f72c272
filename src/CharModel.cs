/*
 * Holds the player's persistent character state (gold, relive count, selected character, unlocked
 * characters and the sevenReward counter and last day), loaded from PlayerPrefs once in the
 * private constructor and written back on each change. Changes to gold, relives and the selected
 * character are announced through SendEvent so listeners can refresh. Unlocked-character and
 * sevenReward changes are only saved. Gold and relive additions reject negative amounts, oversized
 * amounts and additions to an already high total before anything is saved.
 */
using System.Collections.Generic;
using System;
using UnityEngine;

public sealed class CharModel : ModelBase
{
    /// <summary>
    /// Built once with the type, so the first use of inst already has the PlayerPrefs values
    /// loaded.
    /// </summary>
    private static readonly CharModel _inst = new CharModel();
    
    /// <summary>
    /// Unlocked character ids with no duplicates; id 1 is always the first entry.
    /// </summary>
    private List<int> _lstPlayerId = new List<int>();

    public int sevenRewardCnt = 0;
    public int sevenRewardLastDay = 0;

    private CharModel()
    {
        InitData();
    }

    public static CharModel inst
    {
        get { return _inst; }
    }
    
    private void InitData()
    {
        gold = PlayerPrefs.GetInt("gold", 0);
        playerId = PlayerPrefs.GetInt("playerId", 1);

        reliveCount = PlayerPrefs.GetInt("reliveCount", 3);

        sevenRewardCnt = PlayerPrefs.GetInt("sevenRewardCnt", 1);
        sevenRewardLastDay = PlayerPrefs.GetInt("sevenRewardLastDay", 0);

        string strAchieveId = PlayerPrefs.GetString("achievePlayerId", string.Empty);
        InitPlayerId(strAchieveId);
    }

    #region 金币
    // 当前金币
    public int gold { get; private set; }

    // 增加金币
    public void AddGold(int num)
    {
        if (num < 0)
        {
            UnityEngine.Debug.LogError("error add num:" + num);
            return;
        }

        //增加金币大于等于10w，无效
        //限定值防止bug增加金币
        if (num >=100000)
        {
            return;
        }

        //当前金币大于100w，无效
        if (gold > 1000000)
        {
            return;
        }

        gold += num;
        if (gold < 0)
        {
            gold = 0;
        }
        GoldChangeHandle();
    }

    // 使用金币
    public void UseGold(int useNum)
    {
        // Clamps at zero rather than rejecting: with gold 30 and useNum 50 the balance becomes 0,
        // and the analytics event below still reports 50.
        int remaining = gold - useNum;
        if (remaining < 0)
        {
            remaining = 0;
        }
        gold = remaining;
        GoldChangeHandle();

        GameAnalytics.inst.SendUseGoldEvent(UseGoldType.UGT_BUY_CHAR, useNum);
    }

    // 金币变动处理
    private void GoldChangeHandle()
    {
        PlayerPrefs.SetInt("gold", gold);
        SendEvent(CharEvent.GOLD_UPDATE);
    }
    #endregion

    #region 生命数量
    // 当前复活次数
    public int reliveCount { get; private set; }

    // 增加复活次数
    public void AddReliveCount(int num)
    {
        if (num < 0)
        {
            UnityEngine.Debug.LogError("error add relive num:" + num);
            return;
        }
        //增加复活次数大于等于999，无效
        //限定值防止bug增加复活次数
        if (num >= 999)
        {
            return;
        }

        //当前复活次数大于99999，无效
        if (reliveCount > 99999)
        {
            return;
        }
        reliveCount += num;
        if (reliveCount < 0)
        {
            reliveCount = 0;
        }
        ReliveChangeHandle();
    }

    // 使用复活次数
    public void UseRelive()
    {
        // Spending a relive also raises the per-stage counter in SettleModel and logs a props
        // relive for the current stage, so SettleModel's stage template must already be set.
        int remaining = reliveCount - 1;
        if (remaining < 0)
        {
            remaining = 0;
        }
        reliveCount = remaining;
        ReliveChangeHandle();

        SettleModel.Inst.reliveCount++;

        GameAnalytics.inst.SendGameReliveEvent(SettleModel.Inst.stageTemplet.worldType, SettleModel.Inst.stageTemplet.stageId, ReliveType.USE_PROPS);


    }

    // 复活次数变动处理
    private void ReliveChangeHandle()
    {
        PlayerPrefs.SetInt("reliveCount", reliveCount);
        SendEvent(CharEvent.RELIVE_UPDATE);
    }
    #endregion

    #region Player
    // 当前主角的Id
    public int playerId { get; private set; }

    // 当前主角发生变化
    public void ChangePlayer(int id)
    {
        // Selecting the current character again neither saves nor sends PLAYER_CHANGED.
        if (playerId == id)
        {
            return;
        }
        
        playerId = id;
        PlayerPrefs.SetInt("playerId", id);
        SendEvent(CharEvent.PLAYER_CHANGED, id);
    }

    // 初始化Player Id
    private void InitPlayerId(string strAchieveId)
    {
        _lstPlayerId.Add(1);  // 第一个永远拥有
        // The saved form is ids joined by '|': "1|3|5" gives [1,3,5]. An empty string splits into
        // one empty slice, which leaves only [1]. A non-numeric slice makes int.Parse throw.
        string[] strSlices = strAchieveId.Split('|');
        foreach (string slice in strSlices)
        {
            if (string.IsNullOrEmpty(slice))
            {
                continue;
            }

            int id = int.Parse(slice);
            if (!_lstPlayerId.Contains(id))
            {
                _lstPlayerId.Add(id);
            }
        }
    }

    // 列表中的要求全部达到
    public bool HasAchievePlayer(List<int> lstPlayerId)
    {
        // An empty list counts as all achieved and returns true.
        foreach (var it in lstPlayerId)
        {
            if (!HasAchievePlayer(it))
            {
                return false;
            }
        }
        return true;
    }

    // 目标角色是否在角色列表中，是否达到
    public bool HasAchievePlayer(int playerId)
    {
        return _lstPlayerId.Contains(playerId);
    }
    
    /// <summary>
    /// Saves only when a new id is added; the saved string always starts with 1 because
    /// InitPlayerId puts it first.
    /// </summary>
    public void AddPlayer(int playerId)
    {
        if (_lstPlayerId.Contains(playerId))
        {
            return;
        }
        _lstPlayerId.Add(playerId);

        SavePlayerId();
    }

    private void SavePlayerId()
    {
        List<string> lstStrAchievedId = _lstPlayerId.ConvertAll(i => i.ToString());
        string strSave = string.Join("|", lstStrAchievedId.ToArray());
        PlayerPrefs.SetString("achievePlayerId", strSave);
    }
    #endregion
    
    public void UpdateSevenRewardState()
    {
        // Stores the day of the year (1 to 366), not a full date. The count goes up by one on each
        // call, with no limit.
        sevenRewardLastDay = DateTime.Now.DayOfYear;
        sevenRewardCnt += 1;
        PlayerPrefs.SetInt("sevenRewardLastDay", sevenRewardLastDay);
        PlayerPrefs.SetInt("sevenRewardCnt", sevenRewardCnt);
    }
}
