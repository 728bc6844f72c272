/*
 * Static helpers that move between the lobby, a stage and a restart. Each loads a scene
 * asynchronously and then runs a callback that closes every window and opens the right one.
 * EnterStage records the stage in SettleModel and LobbyModel and sends LEVEL_ENTER. For stages 22,
 * 23 and 25 on their first visit, it opens the loading-tip window. Otherwise it loads the
 * SceneLoad scene.
 */
using UnityEngine;

public class LobbyUtility
{
    /// <summary>
    /// 进入游戏回调
    /// </summary>
    static LoadSceneCallBack _enterGameCallback = delegate (object obj) {
        WindowManager.CloseAllWindow();
    };

    /// <summary>
    /// 进入大厅回调
    /// </summary>
    static LoadSceneCallBack _enterLobbyCallback = delegate (object obj) {

        WindowManager.CloseAllWindow();
        WindowManager.Open(WindowId.SELECT_LEVEL);
    };

    /// <summary>
    /// 重新开始游戏
    /// </summary>
    static LoadSceneCallBack _restartCallback = delegate (object obj)
    {
        WindowManager.CloseAllWindow();
        WindowManager.Open(WindowId.GAME_FRAME);
    };

    /// <summary>
    /// 进入指定关卡
    /// </summary>
    /// <param name="stageTemplet">默认传空，保留一种特殊需求</param>
    /// <param name="isTryFree">是否试玩</param>
    public static void EnterStage(StageTemplet stageTemplet = null, bool isTryFree = false)
    {
        // With null, the stage SettleModel already holds is entered, so one must have been set
        // earlier.
        if(null != stageTemplet )
        {
            SettleModel.Inst.SetCurrentLevel(stageTemplet);
        }
        
        StageTemplet curStageTemplet = SettleModel.Inst.stageTemplet;

        LobbyModel.inst.lastWorldType = (int)curStageTemplet.worldType;
        LobbyModel.inst.lastStageIndex = StageTempletData.GetStageIndexByStageId(curStageTemplet.stageId);
        SettleModel.Inst.isTryFree = isTryFree;                
        Message.Send(MsgType.LEVEL_ENTER, curStageTemplet);

        // 如果是第六轨道关，就触发教程
        if(curStageTemplet.stageId == 23u
            || curStageTemplet.stageId == 22u
            || curStageTemplet.stageId == 25u) {
            // A zero record means the guide has not been shown for this stage; saving the record
            // first sends later entries straight to the scene load.
            if(StageModel.inst.GetGuideRecord((int)curStageTemplet.stageId) == 0) {
                StageModel.inst.SaveGuideRecord((int)curStageTemplet.stageId);
                WindowManager.Open(WindowId.LOADING_TIP);
            } else {
                SceneManagerExtend.inst.LoadSceneByAsync(SceneName.SCENE_LOAD, _enterGameCallback);
            }
        } else {
            SceneManagerExtend.inst.LoadSceneByAsync(SceneName.SCENE_LOAD, _enterGameCallback);
        }

    }

    /// <summary>
    /// 打开大厅
    /// </summary>
    public static void OpenLobby() {
        SceneManagerExtend.inst.LoadSceneByAsync(SceneName.LOBBY, _enterLobbyCallback);
    }

    /// <summary>
    /// 进度体系重新开始游戏
    /// </summary>
    public static void RestartGame() {
        // Reloads whatever scene is active, so a restart stays in the current scene instead of a
        // fixed one.
        SceneManagerExtend.inst.LoadSceneByAsync(UnityEngine.SceneManagement.SceneManager.GetActiveScene().name, _restartCallback);
    }
}
