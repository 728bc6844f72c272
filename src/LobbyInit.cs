/*
 * Startup driver for the lobby scene. Start preloads two UI sounds and loads the Common, Lobby and
 * Chameleon UI packages, counting each completion. When all three are in, a player with no record
 * for guide stage 1 goes straight into the first stage, with both cameras replaced by blackCamara.
 * Everyone else gets level select, plus the seven-day reward when it is available. LB_RE_INIT
 * removes the packages, reloads the templates and repeats the load.
 */
using UnityEngine;
using FairyGUI;

public class LobbyInit : MonoBehaviour {

    /// <summary>
    /// 已加载的资源数量
    /// </summary>
    private int _loadedResCnt = 0;

    /// <summary>
    /// 最大资源数量
    /// </summary>
    const int _MAX_RES_CNT = 3;

    /// <summary>
    /// 黑色摄像机
    /// </summary>
    public GameObject blackCamara = null;

    void Awake()
    {
        // 监听重新初始化的事件
        Message.AddListener(MsgType.LB_RE_INIT, OnReInit);
    }

    void OnDestroy()
    {
        // Removing the listener stops a destroyed component from receiving later LB_RE_INIT
        // messages.
        Message.RemoveListener(MsgType.LB_RE_INIT, OnReInit);
    }

    /// <summary>
    /// 重新初始化
    /// </summary>
    /// <param name="obj"></param>
    void OnReInit(object obj)
    {
        TempletTool.InitTemplet();

        // The packages are removed before reloading so that they are added again after the
        // language change.
        UITool.RemovePackage(UIPackageName.COMMON);
        UITool.RemovePackage(UIPackageName.LOBBY);
        UITool.RemovePackage(UIPackageName.CHAMELEON);

        LoadUIPackage();
    }

    // Use this for initialization
    void Start ()
    {
        InitUiSound();

        LoadUIPackage();
	}

    void InitUiSound()
    {
        AssetManager.LoadResource<AudioClip>("SOUND/ui_getcoin", delegate (AudioClip audioClip)
        {
            AssetModel.inst.acGetCoin = audioClip;

        }, true);

        AssetManager.LoadResource<AudioClip>("SOUND/ui_getRelive", delegate (AudioClip audioClip)
        {
            AssetModel.inst.acGetRelive = audioClip;

        }, true);
    }

    /// <summary>
    /// 加载UI包
    /// </summary>
    private void LoadUIPackage()
    {
        // Reset first so that a re-init counts its three completions from zero; the number of load
        // calls below must equal _MAX_RES_CNT.
        _loadedResCnt = 0;
        UITool.LoadUIPackage(UIPackageName.COMMON, OnPackageLoaded);
        UITool.LoadUIPackage(UIPackageName.LOBBY, OnPackageLoaded);
        UITool.LoadUIPackage(UIPackageName.CHAMELEON, OnPackageLoaded);
    }

    /// <summary>
    /// 包加载完成事件
    /// </summary>
    private void OnPackageLoaded()
    {
        ++_loadedResCnt;
        // Only the third callback passes, whatever order the packages finish in.
        if (_loadedResCnt >= _MAX_RES_CNT)
        {
            // 如果是第一次进入游戏，就直接进行第一关的游戏
            if (StageModel.inst.GetRecord(WorldType.GUIDE, 1) == null)
            {
                LobbyUtility.EnterStage(StageTempletData.lstData[0]);
                // Camera.main and StageCamera.main must exist here; the black camera takes over
                // while the first stage loads.
                Camera.main.gameObject.SetActive(false);
                StageCamera.main.gameObject.SetActive(false);
                blackCamara.SetActive(true);
            }
            else
            {
                OpenLobby();
            }
        }
    }

    /// <summary>
    /// 打开大厅
    /// </summary>
    private void OpenLobby()
    {
        WindowManager.Open(WindowId.SELECT_LEVEL);

        if(SevenRewardTool.inst.IsSevenRewardAvailable()) {
            // 检查7天奖励
            if(StageModel.inst.GetRecord(WorldType.GUIDE, 1) != null) {
                WindowManager.Open(WindowId.SEVEN_REWARD);
            }
        }
    }
}
