/*
 * Builds the stage table, then the runner table, before any lookups.
 */
using UnityEngine;

public static class TempletTool
{
    public static void InitTemplet()
    {
        StageTempletData.Init();
        PlayerTempletData.Init();
    }
}
