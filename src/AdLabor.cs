/*
 * Static calls that show or preload ads by scene name through the ad trader. Each show requests a
 * new ad for the same scene once the shown one finishes, so one is ready for the next request;
 * video shows then pass the reward flag to the caller.
 */
using System;
using UnityEngine;

/**
 * 广告实际调用 Slave
 */
public class AdLabor
{
    public AdLabor()
    {
       
    }

    public static void ShowInterAd(String sceneName ,bool insertBreakUI= true)
    {
        // 使用场景请求
       ADTrader.inst.Show(sceneName, () => { 
            ADTrader.inst.Load(sceneName);
        });
    }

    /**
     *  scene_video_login
        AdSceneName.SCN_VIDEO_COMMON,AdSceneName.SCN_VIDEO_LOGIN ,AdSceneName.SCN_VIDEO_SHOP_CLOSE, AdSceneName.SCN_VIDEO_SETTLE
     */
    public static void ShowVideoAd(String sceneName , ADExternalHandleDef.calleeBool2Void calleeVideoClose)
    {
        // Load runs before the caller's callback, so the next video is already requested even if
        // calleeVideoClose throws.
        ADTrader.inst.Show(sceneName, (Boolean isReward) => { 
            ADTrader.inst.Load(sceneName);
            calleeVideoClose(isReward);
        });
    }
    
    /**
     * 闭环控制
     */
    public static void GameStartCheck(GameName name) {

        AdAgent.inst.lastJoinGame = name;
        // 游戏进入拉取激励视频
        ADTrader.inst.Load(AdSceneName.SCN_VIDEO_COMMON);
    }
    

    public static void OnAppStartCheck() {
        ADTrader.inst.Load(AdSceneName.SCN_VIDEO_COMMON);
        ADTrader.inst.Load(AdSceneName.SCN_INSERT_SETTLE);
    }
    
    /**
     * hook up to fetch video avaibale state
     */
    public static void OnVideoStateChange(bool avaiable)
    {
    }
}
