/*
 * Keeps one shared instance that caches pre-created character GameObjects by player id and exposes
 * effect prefabs and audio clips as public fields. Nothing here loads or assigns those fields, so
 * they stay null until set from outside. CachePlayerGO has to run for an id before GetPlayerGO can
 * return anything for it.
 */
using System.Collections.Generic;
using FairyGUI;
using UnityEngine;

public class AssetModel : ModelBase {

    /// <summary>
    /// Created when the type initialises; the private constructor keeps inst the only instance.
    /// </summary>
    private static readonly AssetModel _inst = new AssetModel ();

    private AssetModel ()
    {

    }

    public static AssetModel inst {
        get {
            return _inst;
        }
    }

    /// <summary>
    /// 角色GO，预生成
    /// </summary>
    private Dictionary<int, GameObject> _dicPlayerGO = new Dictionary<int, GameObject> ();

    /// <summary>
    /// 流浪地球指示线GO
    /// </summary>
    public GameObject lightFxAsset;

    
    /// <summary>
    /// Plain public references with no loading or validation, so any of them may be null when read.
    /// </summary>
    public GameObject luodiFxAsset;
    public GameObject luodiSmokeFxAsset;
    public GameObject deadFxAsset;
    public GameObject changeFxAsset;
    public GameObject huabanLandFx;
    public GameObject huabanFx;
    public GameObject hitSoccerFx;
    public GameObject autoColorFx;
    public GameObject colorGateFx;
    public GameObject flagPickFx;
    public GameObject uiYanhuaR;
    public GameObject uiYanhuaY;
    public AudioClip acJumpStart;
    public AudioClip acJumpTumble;
    public AudioClip acLighting;
    public AudioClip acHuaban;
    public AudioClip acHuabanRun;
    public AudioClip acDeath;
    public AudioClip acEnd ;
    public AudioClip acLandSpeedUp;
    public AudioClip acOnAir;
    public AudioClip acStep0;
    public AudioClip acStep1;
    public AudioClip acStep2;
    public AudioClip acStep3;
    public AudioClip acSwitchColor0;
    public AudioClip acSwitchColor1;
    public AudioClip acPickItem0;
    public AudioClip acPickItem1;
    public AudioClip acPickItem2;
    public AudioClip acLanding0;
    public AudioClip acLanding1;
    public AudioClip acChangeChar;
    public AudioClip acStageSwitch;
    public AudioClip acGetCoin;
    public AudioClip acGetRelive;
    /// <summary>
    /// 预创建、缓存 单个角色的美术资源
    /// </summary>
    public void CachePlayerGO (int playerId, GameObject playerGO)
    {
        // The indexer replaces any earlier object for the same id instead of throwing, and a null
        // playerGO is stored as given.
        _dicPlayerGO [playerId] = playerGO;
    }

    /// <summary>
    /// 从缓存里获取美术资源
    /// </summary>
    public GameObject GetPlayerGO (int playerId)
    {
        // An id that was never cached gives null, the same result as an id cached with null.
        if (_dicPlayerGO.ContainsKey (playerId)) {
            return _dicPlayerGO [playerId];
        }
        return null;
    }
}
