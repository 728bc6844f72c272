/*
 * Singleton recording the world type and stage index of the last game. NextStage asks
 * StageTempletData for the index after lastStageIndex and keeps the current index when the call
 * returns -1.
 */
using UnityEngine;

public sealed class LobbyModel : ModelBase
{
    static readonly LobbyModel _inst = new LobbyModel();

    /// <summary>
    /// 上一次游戏的世界类型
    /// </summary>
    public int lastWorldType;

    /// <summary>
    /// 上一次游戏的关卡ID例如11代表第一世界的第一关
    /// </summary>
    public int lastStageIndex = 0;

    private LobbyModel()
    {

    }

    public static LobbyModel inst
    {
        get { return _inst; }
    }

    /// <summary>
    /// 购买下一关
    /// </summary>
    public void NextStage()
    {               
        int retCode = StageTempletData.HasNextStage(lastStageIndex);
        if(retCode != -1)
        {
            lastStageIndex = retCode;
        }
    }
}
