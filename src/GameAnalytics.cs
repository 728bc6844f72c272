/*
 * Builds key/value payloads for analytics events: game start and end, gold gained and spent,
 * purchases, ad activity, revives and deaths. Enum arguments are stored as long. A purchase that
 * grants gold also builds a gold-gain payload through SendObtainGoldEvent. CollectAdData includes
 * only the optional fields that differ from their defaults, and it writes every argument to the
 * Unity log.
 */
using System.Collections.Generic;
using UnityEngine;

public class GameAnalytics
{
    private static readonly GameAnalytics _inst = new GameAnalytics();
    /// <summary>
    /// The explicit static constructor makes the singleton initialise when the type is first used,
    /// rather than at a time the runtime chooses.
    /// </summary>
    static GameAnalytics() { }
    private GameAnalytics() { }
    public static GameAnalytics inst { get { return _inst; } }

    //游戏开始
    public void SendGameStartEvent(long worldType, long gameStage)
    {
        Dictionary<string, object> parameters = new Dictionary<string, object>();
        parameters.Add("world", worldType);
        parameters.Add("stage", gameStage);
    }

    //游戏完成
    public void SendGameEndEvent(long worldType, long gameStage, long gameTime, long firstPass, long restartCnt, long gameStar)
    {
        Dictionary<string, object> parameters = new Dictionary<string, object>();
        parameters.Add("world", worldType);
        parameters.Add("stage", gameStage);
        parameters.Add("time", gameTime);
        parameters.Add("is_first", firstPass);
        parameters.Add("restart_count", restartCnt);
        parameters.Add("star", gameStar);
    }

    //金币获取发送事件
    public void SendObtainGoldEvent(ObtainType obtainType, long goldNum)
    {
        Dictionary<string, object> parameters = new Dictionary<string, object>();
        // The enum value is stored as a long, matching the numeric fields of the other events.
        parameters.Add("type", (long)obtainType);
        parameters.Add("num", goldNum);
    }

    //金币使用事件
    public void SendUseGoldEvent(UseGoldType useType, long goldNum)
    {
        Dictionary<string, object> parameters = new Dictionary<string, object>();
        parameters.Add("type", (long)useType);
        parameters.Add("num", goldNum);
    }

    //统计所有会员购买的次数和真实收入总战
    public void SendPurchaseEvent(string purchaseId, float purchaseNum, long goldNum = 0)
    {
        Dictionary<string, object> parameters = new Dictionary<string, object>();
        parameters.Add("id", purchaseId);
        // Unlike most values here, the purchase amount is stored as a float.
        parameters.Add("num", purchaseNum);
        //目前只有购买次数和购买收入

        //额外的计算和金币收益: 统计所有会员购买游戏内购的真实收入总数和获得的金币真实价值总额
        if (goldNum > 0)
        {
            // Zero or negative gold skips the extra event, so the purchase payload then holds only
            // id and amount.
            SendObtainGoldEvent(ObtainType.OT_PURCHASE, goldNum);
        }
    }

    public void CollectAdData(string strEvent, string source, string unit, string reason = "", double loadSec = -1, long game = -1,
    long fcnt = 0, long ftotal = 0, string scene = "", string group = "")
    {
        Dictionary<string, object> parameters = new Dictionary<string, object>();
        parameters.Add("source", source);
        parameters.Add("unit", unit);
        // Optional fields are left out when they match their defaults: an empty reason, loadSec or
        // game of -1, fcnt or ftotal of 0, and a null or empty scene or group. A null reason is
        // not string.Empty, so it is added as null. Example: loadSec 2.5 with the other defaults
        // gives source, unit and load_sec.
        if (reason != string.Empty)
        {
            parameters.Add("reason", reason);
        }
        // This is an exact comparison against -1, so any other value, such as -0.5, is included.
        if (loadSec != -1)
        {
            parameters.Add("load_sec", loadSec);
        }
        if (game != -1)
        {
            parameters.Add("game_name", game);
        }
        if (fcnt != 0)
        {
            parameters.Add("fcnt", fcnt);
        }
        if (ftotal != 0)
        {
            parameters.Add("ftotal", ftotal);
        }
        if (!string.IsNullOrEmpty(scene))
        {
            parameters.Add("scene", scene);
        }
        if (!string.IsNullOrEmpty(group))
        {
            parameters.Add("group", group);
        }

        // The log line shows all ten arguments, defaults included, whether or not they went into
        // the payload.
        Debug.Log(string.Format("CollectAdInfo e : [{0}] source : [{1}] unit : [{2}] r : [{3}] loadSec : [{4}] game : [{5}] fcnt : [{6}] ftotal : [{7}] scene : [{8}] group : [{9}]",
        new object[] { strEvent, source, unit, reason, loadSec, game, fcnt, ftotal, scene, group }));

    }

    //玩家复活
    public void SendGameReliveEvent(long worldType, long gameStage,ReliveType reliveType)
    {
        Dictionary<string, object> parameters = new Dictionary<string, object>();
        parameters.Add("world", worldType);
        parameters.Add("stage", gameStage);
        parameters.Add("type", (long)reliveType);
    }

    //发送死亡的事件
    public void SendDieEvent(uint worldType, uint stageId, float runPercent)
    {
        Dictionary<string, object> parameters = new Dictionary<string, object>();
        // The world and stage ids are stored as uint here, unlike the long values used by the
        // other events.
        parameters.Add("world", worldType);
        parameters.Add("stage", stageId);
        parameters.Add("percent", runPercent);
    }
}
