/*
 * Boots the game once per process: the first GameInit to wake becomes a persistent singleton. It
 * sets the screen and frame rate, initialises the model singletons and templet data, and starts
 * callback-based loads that fill AssetModel.inst with effect prefabs, audio clips and the selected
 * player prefab. It then hands the mixers to SoundTool, installs the UBB parser that reads the
 * [color] markup in GameText strings, and registers windows. Third-party setup waits until Start
 * and is re-activated when the app resumes, and each frame a press of Escape becomes an
 * ESCAPE_PRESSED message. GamePath supplies resource path prefixes, and GameText wraps its display
 * strings in a translation lookup.
 */
using UnityEngine;
using UnityEngine.Audio;

public class GameInit : MonoBehaviour
{
    /// <summary>
    /// The surviving instance, set by the first Awake; any later GameInit that wakes while it is
    /// set destroys itself.
    /// </summary>
    static GameInit _inst;

    /// <summary>
    /// These mixer groups are assigned in the inspector and copied onto SoundTool at the end of
    /// Awake; if one is left unassigned, SoundTool receives null for it.
    /// </summary>
    public AudioMixerGroup musicMixer;
    public AudioMixerGroup sfxMixer;

    /// <summary>
    /// When non-empty, this name replaces the templet lookup in InitPlayerAsset, which then loads
    /// Prefabs/Player/ plus this name instead.
    /// </summary>
    public string debugPlayerName;
    public int debugPlayerId;
    public bool debugUnlockCube;
    // Use this for initialization
    void Awake()
    {
        // The first instance claims _inst. A later copy destroys its own GameObject and returns
        // before any setup, so the models, assets, parser and windows below are initialised only
        // once.
        if (_inst == null)
        {
            _inst = this;
        }
        else if (_inst != this)
        {
            Destroy(gameObject);
            return;
        }
        // Keeps this object alive across scene loads. That keeps _inst pointing at a live object
        // and lets Update and the pause callback keep running in every scene.
        DontDestroyOnLoad(gameObject);
        // Requests a fullscreen 1136 by 640 resolution and a target of 45 frames per second; both
        // settings apply to the whole process, not to one scene.
        Screen.SetResolution(1136, 640, true);
        Application.targetFrameRate = 45;

        StageModel stageModel = StageModel.inst;
        // These calls run before InitPlayerAsset, which reads CharModel.inst.playerId and looks up
        // PlayerTempletData; keep new setup steps in front of the asset loads if those loads
        // depend on them.
        StageAchieveManager.inst.Init();
        DailyDataModel.inst.Init();
        LangueModel.inst.Init();
        TempletTool.InitTemplet();
        CheckEvaluate.CheckRetaUsState();

        // Each loader only registers a callback that stores its asset on AssetModel.inst. Awake
        // does not wait on the callbacks, so each field is set only once its own callback has run.
        InitFxAsset();
        InitSoundAsset();
        InitPlayerAsset();

        // Copies the inspector mixer groups onto the SoundTool singleton, which holds its own
        // references from here on.
        SoundTool soundTool = SoundTool.inst;
        soundTool.musicMixer = musicMixer;
        soundTool.sfxMixer = sfxMixer;
        // Replaces FairyGUI's global UBB parser, so tags such as [color=#ffa200]...[/color] in the
        // GameText RUNNER detail strings are parsed by MyUBBParser.
        FairyGUI.Utils.UBBParser.inst = new MyUBBParser();
        WinTool.RegisteWindows();

        InitDebugger();
    }

    /// <summary>
    /// ThirdInit setup runs in Start rather than Awake, so it comes after the Awake calls of
    /// objects in the first scene, including the model Init calls above.
    /// </summary>
    void Start() {
        ThirdInit.inst.Init();
    }

    /// <summary>
    /// Unity passes false when the app returns from a pause, which triggers ThirdInit's
    /// reactivation; a pause itself (true) does nothing here.
    /// </summary>
    void OnApplicationPause(bool pause) {
        if (pause != true) {
            ThirdInit.inst.OnActive();
        }
    }

    void InitFxAsset() {
        // These paths are written as literals with the same "Fx/" prefix that GamePath.FX_PATH
        // holds. Each callback fills exactly one AssetModel field.
        AssetManager.LoadResource<GameObject>("Fx/light_fx", (asset) => {
            AssetModel.inst.lightFxAsset = asset;
        });
        AssetManager.LoadResource<GameObject>("Fx/luodi_block", (asset) => {
            AssetModel.inst.luodiFxAsset = asset;
        });
        AssetManager.LoadResource<GameObject>("Fx/luodi_smoke", (asset) => {
            AssetModel.inst.luodiSmokeFxAsset = asset;
        });
        AssetManager.LoadResource<GameObject>("Fx/dead_block", (asset) => {
            AssetModel.inst.deadFxAsset = asset;
        });
        AssetManager.LoadResource<GameObject>("Fx/change_fx", (asset) => {
            AssetModel.inst.changeFxAsset = asset;
        });
        AssetManager.LoadResource<GameObject>("Fx/huaban_over", (asset) => {
            AssetModel.inst.huabanLandFx = asset;
        });
        AssetManager.LoadResource<GameObject>("Fx/huaban_star", (asset) => {
            AssetModel.inst.huabanFx = asset;
        });
        AssetManager.LoadResource<GameObject>("Fx/Sphere_pickup1", (asset) => {
            AssetModel.inst.hitSoccerFx = asset;
        });
        AssetManager.LoadResource<GameObject>("Fx/reborn_dun", (asset) => {
            AssetModel.inst.autoColorFx = asset;
        });
        AssetManager.LoadResource<GameObject>("Fx/Scene_door_FX", (asset) => {
            AssetModel.inst.colorGateFx = asset;
        });
        AssetManager.LoadResource<GameObject>("Fx/Guoqi_pickup1", (asset) => {
            AssetModel.inst.flagPickFx = asset;
        });
    }

    void InitSoundAsset() {
        // Each clip path is GamePath.SOUND plus a file name, so "Step0" loads "SOUND/Step0".
        // Several fields are named for their use, not the file: Woosh0 fills acSwitchColor0 and
        // Skating fills acHuabanRun.
        AssetManager.LoadResource<AudioClip>(GamePath.SOUND + "JumpStart", (asset) => {
            AssetModel.inst.acJumpStart = asset;
        });
        AssetManager.LoadResource<AudioClip>(GamePath.SOUND + "JumpFromNowhere", (asset) => {
            AssetModel.inst.acJumpTumble = asset;
        });
        AssetManager.LoadResource<AudioClip>(GamePath.SOUND + "BoltPickup", (asset) => {
            AssetModel.inst.acLighting = asset;
        });
        AssetManager.LoadResource<AudioClip>(GamePath.SOUND + "SkatePickup", (asset) => {
            AssetModel.inst.acHuaban = asset;
        });
        AssetManager.LoadResource<AudioClip>(GamePath.SOUND + "Death", (asset) => {
            AssetModel.inst.acDeath = asset;
        });
        AssetManager.LoadResource<AudioClip>(GamePath.SOUND + "FinishHit", (asset) => {
            AssetModel.inst.acEnd = asset;
        });
        AssetManager.LoadResource<AudioClip>(GamePath.SOUND + "Step0", (asset) => {
            AssetModel.inst.acStep0 = asset;
        });
        AssetManager.LoadResource<AudioClip>(GamePath.SOUND + "Step1", (asset) => {
            AssetModel.inst.acStep1 = asset;
        });
        AssetManager.LoadResource<AudioClip>(GamePath.SOUND + "Step2", (asset) => {
            AssetModel.inst.acStep2 = asset;
        });
        AssetManager.LoadResource<AudioClip>(GamePath.SOUND + "Step3", (asset) => {
            AssetModel.inst.acStep3 = asset;
        });
        AssetManager.LoadResource<AudioClip>(GamePath.SOUND + "Woosh0", (asset) => {
            AssetModel.inst.acSwitchColor0 = asset;
        });
        AssetManager.LoadResource<AudioClip>(GamePath.SOUND + "Woosh1", (asset) => {
            AssetModel.inst.acSwitchColor1 = asset;
        });
        AssetManager.LoadResource<AudioClip>(GamePath.SOUND + "LateColorSwitch0", (asset) => {
            AssetModel.inst.acLandSpeedUp = asset;
        });
        AssetManager.LoadResource<AudioClip>(GamePath.SOUND + "CoinPickup0", (asset) => {
            AssetModel.inst.acPickItem0 = asset;
        });
        AssetManager.LoadResource<AudioClip>(GamePath.SOUND + "CoinPickup1", (asset) => {
            AssetModel.inst.acPickItem1 = asset;
        });
        AssetManager.LoadResource<AudioClip>(GamePath.SOUND + "CoinPickup2", (asset) => {
            AssetModel.inst.acPickItem2 = asset;
        });
        AssetManager.LoadResource<AudioClip>(GamePath.SOUND + "Landing0", (asset) => {
            AssetModel.inst.acLanding0 = asset;
        });
        AssetManager.LoadResource<AudioClip>(GamePath.SOUND + "Landing1", (asset) => {
            AssetModel.inst.acLanding1 = asset;
        });
        AssetManager.LoadResource<AudioClip>(GamePath.SOUND + "Skating", (asset) => {
            AssetModel.inst.acHuabanRun = asset;
        });
        AssetManager.LoadResource<AudioClip>(GamePath.SOUND + "Flying", (asset) => {
            AssetModel.inst.acOnAir = asset;
        });
    }

    void InitPlayerAsset()
    {
        // playerId is read before the debug check, so the prefab is cached under the stored player
        // id even when debugPlayerName picks a different file.
        int playerId = CharModel.inst.playerId;
        string fileName;
        // With debugPlayerName "Runner" the path becomes "Prefabs/Player/Runner". With it empty or
        // null, the templet for playerId supplies prefabName.
        if (!string.IsNullOrEmpty(debugPlayerName))
        {
            fileName = debugPlayerName;
        }
        else
        {
            PlayerTemplet player = PlayerTempletData.GetTemplet(playerId);
            // An unknown id logs an error and returns, so no player prefab is cached for it.
            if (player == null)
            {
                Debug.LogError("unknow player templet id:" + playerId);
                return;
            }
            fileName = player.prefabName;
        }
        
        // The loaded prefab goes through CachePlayerGO keyed by playerId, unlike the effect and
        // sound assets, which each go into a single field.
        AssetManager.LoadResource<GameObject>(GamePath.PLAYER_PREFAB + fileName, (asset) => {
            AssetModel.inst.CachePlayerGO(playerId, asset);
        });
    }

    void InitDebugger()
    {
    }

    // Update is called once per frame
    void Update()
    {
        // GetKeyDown is true only on the frame the key goes down, so holding Escape sends one
        // message; on Android the back button also reports as Escape.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            Debug.Log("====>GameInit.Update===");
            // Broadcasting leaves each listener to decide what Escape means for it, instead of
            // GameInit acting on it directly.
            Message.Send(MsgType.ESCAPE_PRESSED);
        }
    }
}

/// <summary>
/// Each prefix ends with a slash, so a file name can be appended directly, as InitSoundAsset and
/// InitPlayerAsset do.
/// </summary>
public class GamePath
{
    public const string UI = "Ui/";
    public const string FX_PATH = "Fx/";
    public const string SOUND = "SOUND/";
    public const string PLAYER_PREFAB = "Prefabs/Player/";
    public const string LANGUE = "Langue/";

    public static string GetUiResUrl(string packageName, string resName) {
        return string.Format("ui://{0}/{1}", packageName, resName);
    }
}

/// <summary>
/// Each getter calls the translator on every read and caches nothing, so the returned text follows
/// whatever language LangueModel holds at that moment.
/// </summary>
public static class GameText
{
    /// <summary>
    /// The literal passed in is the key handed to LangueModel.Translation; editing a literal below
    /// changes what is looked up, not only what is shown.
    /// </summary>
    public static string _(string text)
    {
        return LangueModel.inst.Translation(text);
    }

    /// <summary>
    /// The four language names are each written in their own language.
    /// </summary>
    public static string LANGUE_0
    {
        get { return _("English"); }
    }

    public static string LANGUE_1
    {
        get { return _("简体中文"); }
    }

    public static string LANGUE_2
    {
        get { return _("Português"); }
    }

    public static string LANGUE_3
    {
        get { return _("русский язык"); }
    }

    public static string TIME_SECOND
    {
        get { return _("秒"); }
    }

    public static string COMMON_1
    {
        get { return _("当前取不到广告"); }
    }

    public static string COMMON_2
    {
        get { return _("需要先完成上一个关卡，观看视频可试玩关卡"); }
    }

    public static string TRY_FREE
    {
        get { return _("成就点数不足，观看视频可试玩关卡"); }
    }

    public static string LOADING_TIP_1
    {
        get { return _("你可以在空中跳跃2次"); }
    }

    public static string LOADING_TIP_2
    {
        get { return _("在落地的瞬间切换颜色，可以获得短暂加速"); }
    }

    public static string LOADING_TIP_3
    {
        get { return _("收集完全部足球后会解锁隐藏道具和赛道"); }
    }

    public static string GOT_IT
    {
        get { return _("知道了"); }
    }

    public static string DAY_1
    {
        get { return _("第一天"); }
    }

    public static string DAY_2
    {
        get { return _("第二天"); }
    }

    public static string DAY_3
    {
        get { return _("第三天"); }
    }

    public static string DAY_4
    {
        get { return _("第四天"); }
    }

    public static string DAY_5
    {
        get { return _("第五天"); }
    }

    public static string DAY_6
    {
        get { return _("第六天"); }
    }

    public static string DAY_7
    {
        get { return _("第七天"); }
    }

    public static string DAY_7_REWARD_NAME
    {
        get { return _("足球运动员"); }
    }

    public static string DAY_7_REWARD_DESC
    {
        get { return _("足球运动员角色特性描述"); }
    }

    public static string DAY_7_WINDOW_BUTTON {
        get { return _("获取"); }
    }

    public static string STAGE_GUIDE_1
    {
        get { return _("引导-基础"); }
    }

    public static string STAGE_GUIDE_2
    {
        get { return _("引导-头跳"); }
    }

    public static string STAGE_GUIDE_3
    {
        get { return _("引导-闸门"); }
    }

    public static string STAGE_1
    {
        get { return _("1-开始"); }
    }

    public static string STAGE_2
    {
        get { return _("2-加速"); }
    }

    public static string STAGE_3
    {
        get { return _("3-灵活跳跃"); }
    }

    public static string STAGE_4
    {
        get { return _("4-跳跃控制"); }
    }

    public static string STAGE_5
    {
        get { return _("5-跷跷板"); }
    }

    public static string STAGE_6
    {
        get { return _("6-找到正确路线"); }
    }

    public static string STAGE_7
    {
        get { return _("7-upside down"); }
    }

    public static string STAGE_8
    {
        get { return _("8-吹风机"); }
    }

    public static string STAGE_9
    {
        get { return _("9-极速"); }
    }

    public static string STAGE_10
    {
        get { return _("10-穿越"); }
    }

    public static string STAGE_11
    {
        get { return _("11-节奏大师"); }
    }

    public static string STAGE_12
    {
        get { return _("12-重新出发"); }
    }

    public static string STAGE_13
    {
        get { return _("13-及时变换"); }
    }

    public static string STAGE_14
    {
        get { return _("14-超级反应"); }
    }
    public static string STAGE_15
    {
        get { return _("15-大师"); }
    }

    public static string SHOP_TIPS_1
    {
        get { return _("连续登陆可获得此角色"); }
    }

    public static string SHOP_TIPS_2
    {
        // Callers fill {0} and {1} with string.Format after translation, so every translation has
        // to keep both placeholders.
        get { return _("是否消耗 {0}金币 购买 {1}？"); }
    }

    public static string SHOP_TIPS_3
    {
        get { return _("是否消耗 {0}金币 购买 {1}次 复活次数？"); }
    }

    public static string SHOP_TIPS_4
    {
        get { return _("金币不足，无法购买！"); }
    }

    public static string SHOP_TIPS_5
    {
        get { return _("今日剩余次数：{0}"); }
    }

    public static string FINISH_01
    {
        // {0:N3} formats a number with three decimals and group separators: 12.5 shows as 12.500,
        // and 1234.5678 as 1,234.568 in an English culture.
        get { return _("个人记录：{0:N3}"); }
    }

    public static string FINISH_02
    {
        get { return _("下一级评价：{0:N3}"); }
    }

    public static string TARGET_01
    {
        get { return _("收集全部国旗"); }
    }

    public static string TARGET_02
    {
        get { return _("收集全部足球"); }
    }

    public static string TARGET_03
    {
        get { return _("不换色通关"); }
    }

    public static string TARGET_04
    {
        get { return _("通过关卡"); }
    }

    public static string TARGET_05
    {
        get { return _("全成就达成！"); }
    }

    public static string TARGET_06
    {
        get { return _("S速度评价：{0:N3}"); }
    }

    public static string TARGET_07
    {
        get { return _("SS速度评价：{0:N3}"); }
    }

    public static string TARGET_08
    {
        get { return _("SSS速度评价：{0:N3}"); }
    }

    public static string RELIVE_ASK
    {
        // The percent sign is literal text after the placeholder, so a value of 30 shows as 30%
        // inside the sentence.
        get { return _("再玩{0}%即可"); }
    }

    public static string STAGE_RECORD {
        get { return _("最佳纪录：{0}"); }
    }

    public static string LOCK_DESC {
        get { return _("x{0}解锁该关卡"); }
    }

    public static string RUNNER_1_NAME {
        get { return _("电玩小子"); }
    }

    public static string RUNNER_1_DETAIL {
        get { return _("除了酷没有什么特别的"); }
    }

    public static string RUNNER_2_NAME {
        get { return _("足球巨星"); }
    }

    public static string RUNNER_2_DETAIL {
        // The [color=...] markup stays in the translated text and is parsed by the UBB parser
        // installed in GameInit.Awake, so translations must keep each opening and closing tag.
        get { return _("运动健将，在[color=#ffa200]巴西[/color]场景下[color=#ffa200]奔跑速度提高[/color]"); }
    }

    public static string RUNNER_3_NAME {
        get { return _("金刚鹦鹉"); }
    }

    public static string RUNNER_3_DETAIL {
        get { return _("社会性鸟类，[color=#ffa200]跳跃高度提高[/color]"); }
    }

    public static string RUNNER_4_NAME {
        get { return _("超能力者"); }
    }

    public static string RUNNER_4_DETAIL {
        get { return _("被闪电击中后获得了超能力，[color=#ffa200]提高落地前切色后的加速度[/color]"); }
    }

    public static string RUNNER_5_NAME {
        get { return _("魔法少女"); }
    }

    public static string RUNNER_5_DETAIL {
        get { return _("某茨学院优秀毕业生，开局获得[color=#ffa200]护盾（破碎后自动切换颜色）[/color],附赠独家奔跑特效"); }
    }

    public static string COMMON_15 {
        get { return _("---Please don't delete the important info below!---"); }
    }

    public static string SALE_RUNNER_2
    {
        get { return _("签到获得"); }
    }

    public static string SALE_RUNNER_3
    {
        get { return _("1.99$"); }
    }

    public static string SALE_RUNNER_3_IOS
    {
        get { return _("1888"); }
    }

    public static string SALE_RUNNER_4
    {
        get { return _("14888"); }
    }

    public static string SALE_RUNNER_5
    {
        get { return _("6.99$"); }
    }

    public static string SALE_RUNNER_5_IOS
    {
        get { return _("8888"); }
    }
}
