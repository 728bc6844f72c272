/*
 * Keeps one AdAgent alive across scene loads, loads the native ad panel prefab when it first
 * wakes, and stores the last game entered, which FetchLastGameName returns as the enum's int
 * value. DeployAd passes the cached remote ad config JSON to the ad trader, or the built-in
 * default when the cache is empty.
 */
using UnityEngine;

public class AdAgent : MonoBehaviour
{
    private static AdAgent _inst;

    public static AdAgent inst { get { return _inst; } }

    public GameName lastJoinGame = GameName.Scene_Invalid;

    #region status

    private bool _isStart = false;
    private bool _hasInit = false;
    
    #endregion
    
    void Awake()
    {
        // The first instance to wake becomes the shared one; a later copy destroys its whole
        // GameObject and returns before being made persistent.
        if (_inst == null)
            _inst = this;
        else if (_inst != this)
        {
            Destroy(this.gameObject);
            return;
        }

        DontDestroyOnLoad(this.gameObject);

        FBNativePreloader.InitAdPanel();
    }
    
   
    void Update()
    {
      
    }

    public void InitAd() {
    }

   
    private void DeployAd() {
        string localCacheCfg = RmtCfg.inst.AdCfgJsonStr;
        if (string.IsNullOrEmpty(localCacheCfg)) {
            localCacheCfg = RmtCfgDef.AdCfgDefault;
        }
        ADTrader.inst.Deploy(localCacheCfg);
    }

    public void AppStart() {
    }
    
    /**
     * 广告源 上报信息
     * 
     * @params 
     * 
     * event : load / show / click/ close / fail /  init / check
     * source : custom / max /
     * unit :  001 /  
     * reason : failed reason
     * 
     * 
     */
    private void CollectAdData(string strEvent, string source, string unit, string reason = "", double loadSec = -1, long game = -1, long fcnt= 0 , long ftotal = 0) {
        
        Debug.Log("CollectAdData e: [" + strEvent + "] source : [" + source + "] uint:[" + unit +"] r: [" + reason +"] + loadSec : ["+ loadSec +"] game : [" + game + "]");
    }

   
    private void OnAdCheckTicker() {
    }

    private int FetchLastGameName() {
        // Stays Scene_Invalid until AdLabor.GameStartCheck sets it.
        return (int)lastJoinGame;
    }
}
