/*
 * Builds the ordered stage table and answers lookups on it. The list order is the play order:
 * HasNextStage simply steps to the next entry, so guide stages placed between worlds come up in
 * sequence. GetStageIndexByStageId gives the position that HasNextStage expects. Init must run
 * before any lookup.
 */
using UnityEngine;
using System.Collections.Generic;

public class StageTempletData
{
    public static List<StageTemplet> lstData { get; private set; }

    public static void Init()
    {
        // Same replace pattern as the runner table: the old list is emptied, then swapped for the
        // new one.
        if (lstData != null)
        {
            lstData.Clear();
        }

        List<StageTemplet> lstTemp = new List<StageTemplet>();
        // Guide stages use ids 1 to 3 and thresholds of 40/30/20 s; other stages use ids 21 and
        // up, so ids stay unique across worlds.
        lstTemp.Add(new StageTemplet(WorldType.GUIDE, 1, "guild-1", GameText.STAGE_GUIDE_1, "kap1", 3, 6, 40f, 30f, 20f, 0));
        lstTemp.Add(new StageTemplet(WorldType.BRAZIL, 21, "brazil-1", GameText.STAGE_1, "kap2", 3, 14, 27.493f, 23.566f, 19.638f, 0));
        // needAchievePoint never decreases down the list, e.g. 0, 1, 2, 4 in the first world.
        lstTemp.Add(new StageTemplet(WorldType.BRAZIL, 22, "brazil-2", GameText.STAGE_2, "kap2", 3, 15, 28.256f, 24.22f, 20.183f, 1));
        lstTemp.Add(new StageTemplet(WorldType.BRAZIL, 23, "brazil-3", GameText.STAGE_3, "kap2", 3, 21, 32.761f, 28.081f, 23.401f, 2));
        lstTemp.Add(new StageTemplet(WorldType.BRAZIL, 24, "brazil-4", GameText.STAGE_4, "kap1", 5, 19, 34.069f, 29.202f, 24.335f, 4));
        lstTemp.Add(new StageTemplet(WorldType.BRAZIL, 25, "brazil-5", GameText.STAGE_5, "kap1", 6, 16, 26.408f, 22.636f, 18.863f, 5));
        lstTemp.Add(new StageTemplet(WorldType.BRAZIL, 26, "brazil-6", GameText.STAGE_6, "kap1", 14, 13, 26.909f, 23.065f, 19.221f, 6));

        // This is index 7: brazil-6 sits at index 6, so HasNextStage(6) returns 7, this guide
        // stage.
        lstTemp.Add(new StageTemplet(WorldType.GUIDE, 2, "guild-2", GameText.STAGE_GUIDE_2, "kap2", 3, 6, 40f, 30f, 20f, 11));
        lstTemp.Add(new StageTemplet(WorldType.BRAZIL, 27, "brazil-7", GameText.STAGE_7, "kap3", 6, 9, 28.337f, 24.289f, 20.241f, 11));
        lstTemp.Add(new StageTemplet(WorldType.BRAZIL, 28, "brazil-8", GameText.STAGE_8, "kap3", 6, 11, 29.963f, 25.682f, 21.402f, 13));
        lstTemp.Add(new StageTemplet(WorldType.BRAZIL, 29, "brazil-9", GameText.STAGE_9, "kap3", 6, 13, 36.194f, 31.024f, 25.853f, 15));
        lstTemp.Add(new StageTemplet(WorldType.BRAZIL, 30, "brazil-10", GameText.STAGE_10, "kap3", 6, 13, 39.676f, 34.008f, 28.34f, 17));
        lstTemp.Add(new StageTemplet(WorldType.BRAZIL, 31, "brazil-11", GameText.STAGE_11, "kap3", 6, 13, 43.358f, 37.164f, 30.97f, 20));

        lstTemp.Add(new StageTemplet(WorldType.RUSSIA, 41, "russia-1", GameText.STAGE_12, "kap4", 5, 12, 30.709f, 26.322f, 21.935f, 26));

        lstTemp.Add(new StageTemplet(WorldType.GUIDE, 3, "guild-3", GameText.STAGE_GUIDE_3, "kap4", 5, 12, 40f, 30f, 20f, 32));
        lstTemp.Add(new StageTemplet(WorldType.RUSSIA, 42, "russia-2", GameText.STAGE_13, "kap4", 5, 12, 37.197f, 31.883f, 26.569f, 32));
        lstTemp.Add(new StageTemplet(WorldType.RUSSIA, 43, "russia-3", GameText.STAGE_14, "kap4", 5, 12, 28.371f, 24.318f, 20.265f, 39));
        lstTemp.Add(new StageTemplet(WorldType.RUSSIA, 44, "russia-4", GameText.STAGE_15, "kap5", 5, 12, 29.364f, 26.354f, 25.421f, 40));
        lstData = lstTemp;
    }

    /// <summary>
    /// Both world and stage id must match; returns null if no entry does.
    /// </summary>
    public static StageTemplet GetTemplet(uint worldType, uint stageId)
    {
        foreach (StageTemplet item in lstData)
        {
            if (item.worldType == worldType && item.stageId == stageId)
                return item;
        }
        return null;
    }

    /// <summary>
    /// Matches stageId alone and returns the list index, e.g. 26 gives 6; returns -1 if the id is
    /// absent.
    /// </summary>
    public static int GetStageIndexByStageId(uint stageId)
    {
        for (var i = 0; i < lstData.Count; i++)
        {
            if (stageId == lstData[i].stageId)
            {
                return i;
            }
        }
        return -1;
    }

    /// <summary>
    /// Returns the next index, or -1 past the end; with 18 entries, 17 (russia-4) gives -1.
    /// </summary>
    public static int HasNextStage(int currentStage)
    {
        if (currentStage + 1 >= lstData.Count)
        {
            return -1;
        }

        return currentStage + 1;
    }

    public static int HasNextWorld(int currentWorld)
    {
        return -1;
    }
}
