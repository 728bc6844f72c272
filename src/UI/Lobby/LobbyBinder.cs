/*
 * Maps every Lobby package URL listed here to its wrapper class, so FairyGUI builds instances of
 * those classes instead of plain components or buttons. `BindAll` must run before any of these
 * items are created, either directly through a `CreateInstance` method or as a child of another
 * component. Otherwise the casts in `CreateInstance` and in the parents' `ConstructFromXML`
 * methods, such as the `UIAchieveCom` children of `UICardCom`, throw `InvalidCastException`.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace UI.Lobby
{
    /// <summary>
    /// Holds no state; the constructor is empty and all work is in the static `BindAll`.
    /// </summary>
    public class LobbyBinder
    {
        public LobbyBinder()
        {
        }
        /// <summary>
        /// Each call only records a URL-to-type mapping, so the order of the calls does not matter.
        /// What matters is that all of them finish before creation begins.
        /// </summary>
        public static void BindAll()
        {
            // Every pair takes `URL` from the same class it registers, so a class always maps from
            // its own constant.
            UIObjectFactory.SetPackageItemExtension(UIShopReliveRender.URL, typeof(UIShopReliveRender));
            UIObjectFactory.SetPackageItemExtension(UIRewardAnimationCom.URL, typeof(UIRewardAnimationCom));
            UIObjectFactory.SetPackageItemExtension(UIShopGoldFrame.URL, typeof(UIShopGoldFrame));
            UIObjectFactory.SetPackageItemExtension(UIBtnShopGoldNoAd.URL, typeof(UIBtnShopGoldNoAd));
            UIObjectFactory.SetPackageItemExtension(UIBtnShopGoldViewAd.URL, typeof(UIBtnShopGoldViewAd));
            UIObjectFactory.SetPackageItemExtension(UIStageCardRender.URL, typeof(UIStageCardRender));
            // Registered alongside the component types it contains, such as `UIAchieveCom` and
            // `UILockAnimationCom`, so its child casts resolve during construction.
            UIObjectFactory.SetPackageItemExtension(UICardCom.URL, typeof(UICardCom));
            UIObjectFactory.SetPackageItemExtension(UIShopRunnerFrame.URL, typeof(UIShopRunnerFrame));
            UIObjectFactory.SetPackageItemExtension(UIShopRunnerRender.URL, typeof(UIShopRunnerRender));
            UIObjectFactory.SetPackageItemExtension(UIPreloadFrame.URL, typeof(UIPreloadFrame));
            UIObjectFactory.SetPackageItemExtension(UISelectLevel.URL, typeof(UISelectLevel));
            UIObjectFactory.SetPackageItemExtension(UIPauseMenu.URL, typeof(UIPauseMenu));
            UIObjectFactory.SetPackageItemExtension(UIGameTarget.URL, typeof(UIGameTarget));
            UIObjectFactory.SetPackageItemExtension(UIStarFrame.URL, typeof(UIStarFrame));
            UIObjectFactory.SetPackageItemExtension(UIStar.URL, typeof(UIStar));
            UIObjectFactory.SetPackageItemExtension(UISettleMenu.URL, typeof(UISettleMenu));
            UIObjectFactory.SetPackageItemExtension(UIBtnGo.URL, typeof(UIBtnGo));
            UIObjectFactory.SetPackageItemExtension(UIAchieveCom.URL, typeof(UIAchieveCom));
            UIObjectFactory.SetPackageItemExtension(UIJinbiAnimationCom.URL, typeof(UIJinbiAnimationCom));
            UIObjectFactory.SetPackageItemExtension(UIRatingCom.URL, typeof(UIRatingCom));
            UIObjectFactory.SetPackageItemExtension(UILockAnimationCom.URL, typeof(UILockAnimationCom));
            UIObjectFactory.SetPackageItemExtension(UILobby.URL, typeof(UILobby));
            UIObjectFactory.SetPackageItemExtension(UISpecialReward.URL, typeof(UISpecialReward));
            UIObjectFactory.SetPackageItemExtension(UIIosShopADFrame.URL, typeof(UIIosShopADFrame));
            UIObjectFactory.SetPackageItemExtension(UIShopFrame.URL, typeof(UIShopFrame));
            UIObjectFactory.SetPackageItemExtension(UIShopGoodsRender.URL, typeof(UIShopGoodsRender));
            UIObjectFactory.SetPackageItemExtension(UISevenReward.URL, typeof(UISevenReward));
            UIObjectFactory.SetPackageItemExtension(UIBtnSevenReward.URL, typeof(UIBtnSevenReward));
            UIObjectFactory.SetPackageItemExtension(UILoadingTip.URL, typeof(UILoadingTip));
            UIObjectFactory.SetPackageItemExtension(UIShopReliveFrame.URL, typeof(UIShopReliveFrame));
            UIObjectFactory.SetPackageItemExtension(UIShopGoldRender.URL, typeof(UIShopGoldRender));
            UIObjectFactory.SetPackageItemExtension(UIShopRunnerCom.URL, typeof(UIShopRunnerCom));
            UIObjectFactory.SetPackageItemExtension(UILevelTargetList.URL, typeof(UILevelTargetList));
            UIObjectFactory.SetPackageItemExtension(UIRateUsFrame.URL, typeof(UIRateUsFrame));
            UIObjectFactory.SetPackageItemExtension(UIWindowBgImg.URL, typeof(UIWindowBgImg));
            UIObjectFactory.SetPackageItemExtension(UIRateUsStar.URL, typeof(UIRateUsStar));
            UIObjectFactory.SetPackageItemExtension(UILevelListHolder.URL, typeof(UILevelListHolder));
        }
    }
}
