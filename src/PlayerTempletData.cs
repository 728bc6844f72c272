/*
 * Builds the fixed runner table and looks runners up by id. Init must run before GetTemplet, which
 * walks the list and returns null for an unknown id.
 */
using UnityEngine;
using System.Collections.Generic;

public class PlayerTempletData
{
    public static List<PlayerTemplet> lstData { get; private set; }

    public static void Init()
    {
        // Clearing empties the old list for any code still holding it; a fresh list then replaces
        // it.
        if (lstData != null)
        {
            lstData.Clear();
        }

        List<PlayerTemplet> lstTemp = new List<PlayerTemplet>();
        // Ids run from 1 to 5; only runner 3 has jumpAdd (2.0), only runner 4 has landSpeedUp
        // (0.1) and only runner 5 has autoColorCount (1).
        lstTemp.Add(new PlayerTemplet(1, GameText.RUNNER_1_NAME, "player_jichu", WorldType.NONE, 0.0f, 0.0f, 0, "smoke", GameText.RUNNER_1_DETAIL));
        lstTemp.Add(new PlayerTemplet(2, GameText.RUNNER_2_NAME, "player", WorldType.BRAZIL, 0.0f, 0.0f, 0, "smoke", GameText.RUNNER_2_DETAIL));
        lstTemp.Add(new PlayerTemplet(3, GameText.RUNNER_3_NAME, "player_yingwu", WorldType.NONE, 2.0f, 0.0f, 0, "smoke_yingwu", GameText.RUNNER_3_DETAIL));
        lstTemp.Add(new PlayerTemplet(4, GameText.RUNNER_4_NAME, "player_chaoren", WorldType.NONE, 0.0f, 0.1f, 0, "smoke", GameText.RUNNER_4_DETAIL));
        lstTemp.Add(new PlayerTemplet(5, GameText.RUNNER_5_NAME, "player_nvwu", WorldType.NONE, 0.0f, 0.0f, 1, "smoke_nvwu", GameText.RUNNER_5_DETAIL));
        lstData = lstTemp;
    }

    public static PlayerTemplet GetTemplet(int id)
    {
        foreach (PlayerTemplet item in lstData)
        {
            if (item.id == id)
                return item;
        }
        return null;
    }
}
