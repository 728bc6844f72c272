/*
 * Starts an async load of the current stage's scene on Awake and opens the game frame window when
 * it completes.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class LoadSceneManager : MonoBehaviour {
    void Awake() {
        SceneManagerExtend.inst.LoadSceneByAsync(SettleModel.Inst.stageTemplet.sceneFileName, OnLoadSceneComplete);
    }

    void OnLoadSceneComplete(object param) {
        WindowManager.Open(WindowId.GAME_FRAME);
    }
}
