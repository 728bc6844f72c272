/*
 * Registers every UI window once with WindowManager. For each package it first runs the package
 * binder's BindAll, then registers each window id with the package name, its generated skin class
 * and its window controller class. Three packages are handled: Chameleon for the in-game frame,
 * Common for dialogs and settings, and Lobby for menus and shops.
 */
using System;
using System.Collections.Generic;

public static class WinTool
{
    /// <summary>
    /// Describes one window; multiOpen defaults to false, and every window here keeps that default.
    /// </summary>
    private class Window
    {
        public WindowId windowId;
        public Type skinType;
        public Type windowType;
        public bool multiOpen;

        public Window(WindowId windowId, Type uiType, Type windowType, bool multiOpen = false)
        {
            this.windowId = windowId;
            skinType = uiType;
            this.windowType = windowType;
            this.multiOpen = multiOpen;
        }
    }

    private static bool isRegiste = false;
    /// <summary>
    /// Guarded by a static flag that is set before any binding, so repeated calls return at once
    /// and registration happens once per process.
    /// </summary>
    public static void RegisteWindows()
    {
        if (isRegiste)
        {
            return;
        }
        isRegiste = true;

        // 游戏界面
        InitWindowPackage(typeof(UI.Chameleon.ChameleonBinder), UIPackageName.CHAMELEON, new List<Window>
        {
            new Window(WindowId.GAME_FRAME, typeof(UI.Chameleon.UIGameUIFrame), typeof(GameUIWindow))
        });

        // Common
        InitWindowPackage(typeof(UI.Common.CommonBinder), UIPackageName.COMMON, new List<Window>()
        {
            new Window(WindowId.ASK, typeof(UI.Common.UIAskWindow), typeof(AskWindow)),
            new Window(WindowId.CONFIRM, typeof(UI.Common.UIConfirmWindow), typeof(ConfirmWindow)),
            new Window(WindowId.SETTING, typeof(UI.Common.UISettingFrame), typeof(SettingWindow)),
            new Window(WindowId.LANGUE, typeof(UI.Common.UILangueFrame), typeof(LangueWindow)),
            new Window(WindowId.COMFIRM_AD, typeof(UI.Common.UIConfirmAdWindow), typeof(ComfirmAdWindow))
        });

        // Lobby
        InitWindowPackage(typeof(UI.Lobby.LobbyBinder), UIPackageName.LOBBY, new List<Window>
        {
            new Window(WindowId.SELECT_LEVEL, typeof(UI.Lobby.UISelectLevel), typeof(SelectLevelWindow)),
            new Window(WindowId.PAUSE_MENU, typeof(UI.Lobby.UIPauseMenu), typeof(PauseWindow)),
            new Window(WindowId.SETTLE_MENU, typeof(UI.Lobby.UISettleMenu), typeof(SettleWindow)),
            new Window(WindowId.SHOP, typeof(UI.Lobby.UIShopFrame), typeof(ShopWindow)),
            new Window(WindowId.SHOP_GOLD, typeof(UI.Lobby.UIShopGoldFrame), typeof(ShopGoldWindow)),
            new Window(WindowId.SHOP_RELIVE, typeof(UI.Lobby.UIShopReliveFrame), typeof(ShopReliveWindow)),
            new Window(WindowId.SHOP_RUNNER, typeof(UI.Lobby.UIShopRunnerFrame), typeof(ShopRunnerWindow)),
            new Window(WindowId.SEVEN_REWARD, typeof(UI.Lobby.UISevenReward), typeof(SevenRewardWindow)),
            new Window(WindowId.SPECIAL_REWARD, typeof(UI.Lobby.UISpecialReward), typeof(SpecialRewardWindow)),
            new Window(WindowId.LOADING_TIP, typeof(UI.Lobby.UILoadingTip), typeof(LoadingTipWindow)),
            new Window(WindowId.REWARD_ANI, typeof(UI.Lobby.UIRewardAnimationCom), typeof(RewardAni)),
            new Window(WindowId.RATE_US, typeof(UI.Lobby.UIRateUsFrame), typeof(RateUsWindow)),
            new Window(WindowId.IOS_SHOP_GOLD, typeof(UI.Lobby.UIIosShopADFrame), typeof(IosShopADWindow))
        });
    }

    private static void InitWindowPackage(Type binderType, string packageName, List<Window> windowList)
    {
        // Invokes the binder's static BindAll by reflection, so every binder type needs a public
        // static parameterless BindAll, or GetMethod returns null and the call throws. Binding
        // comes before registration so that windows built later get their extension classes.
        binderType.GetMethod("BindAll").Invoke(null, null);
        foreach (Window w in windowList)
        {
            WindowManager.Register(w.windowId, packageName, binderType, w.skinType, w.windowType, w.multiOpen);
        }
    }
}
