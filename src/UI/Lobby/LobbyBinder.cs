using FairyGUI;
using FairyGUI.Utils;

namespace UI.Lobby
{
    public class LobbyBinder
    {
        public LobbyBinder()
        {
        }
        public static void BindAll()
        {
            UIObjectFactory.SetPackageItemExtension("ui://6vx6hl8jcwxu46", typeof(UIShopReliveRender));
            UIObjectFactory.SetPackageItemExtension("ui://6vx6hl8je8cj49", typeof(UIRewardAnimationCom));
            UIObjectFactory.SetPackageItemExtension("ui://6vx6hl8jguj55b", typeof(UIShopGoldFrame));
            UIObjectFactory.SetPackageItemExtension("ui://6vx6hl8jguj55c", typeof(UIBtnShopGoldNoAd));
            UIObjectFactory.SetPackageItemExtension("ui://6vx6hl8jguj55d", typeof(UIBtnShopGoldViewAd));
            UIObjectFactory.SetPackageItemExtension("ui://6vx6hl8jhieh3h", typeof(UIStageCardRender));
            UIObjectFactory.SetPackageItemExtension("ui://6vx6hl8jhieh3i", typeof(UICardCom));
            UIObjectFactory.SetPackageItemExtension("ui://6vx6hl8jimcl3t", typeof(UIShopRunnerFrame));
            UIObjectFactory.SetPackageItemExtension("ui://6vx6hl8jimcl3w", typeof(UIShopRunnerRender));
            UIObjectFactory.SetPackageItemExtension("ui://6vx6hl8jiw7q21", typeof(UIPreloadFrame));
            UIObjectFactory.SetPackageItemExtension("ui://6vx6hl8jjlfgo", typeof(UISelectLevel));
            UIObjectFactory.SetPackageItemExtension("ui://6vx6hl8jjr415", typeof(UIPauseMenu));
            UIObjectFactory.SetPackageItemExtension("ui://6vx6hl8jjr41d", typeof(UIGameTarget));
            UIObjectFactory.SetPackageItemExtension("ui://6vx6hl8jjr41g", typeof(UIStarFrame));
            UIObjectFactory.SetPackageItemExtension("ui://6vx6hl8jjr41j", typeof(UIStar));
            UIObjectFactory.SetPackageItemExtension("ui://6vx6hl8jjr41k", typeof(UISettleMenu));
            UIObjectFactory.SetPackageItemExtension("ui://6vx6hl8jjs261k", typeof(UIBtnGo));
            UIObjectFactory.SetPackageItemExtension("ui://6vx6hl8jjs261n", typeof(UIAchieveCom));
            UIObjectFactory.SetPackageItemExtension("ui://6vx6hl8jjsjn39", typeof(UIJinbiAnimationCom));
            UIObjectFactory.SetPackageItemExtension("ui://6vx6hl8jke0v2v", typeof(UIRatingCom));
            UIObjectFactory.SetPackageItemExtension("ui://6vx6hl8jljmh4f", typeof(UILockAnimationCom));
            UIObjectFactory.SetPackageItemExtension("ui://6vx6hl8jltay0", typeof(UILobby));
            UIObjectFactory.SetPackageItemExtension("ui://6vx6hl8jlzuc4j", typeof(UISpecialReward));
            UIObjectFactory.SetPackageItemExtension("ui://6vx6hl8jn2m06k", typeof(UIIosShopADFrame));
            UIObjectFactory.SetPackageItemExtension("ui://6vx6hl8jne1x2p", typeof(UIShopFrame));
            UIObjectFactory.SetPackageItemExtension("ui://6vx6hl8jne1x2x", typeof(UIShopGoodsRender));
            UIObjectFactory.SetPackageItemExtension("ui://6vx6hl8jphk73j", typeof(UISevenReward));
            UIObjectFactory.SetPackageItemExtension("ui://6vx6hl8jphk73k", typeof(UIBtnSevenReward));
            UIObjectFactory.SetPackageItemExtension("ui://6vx6hl8jpxpj4l", typeof(UILoadingTip));
            UIObjectFactory.SetPackageItemExtension("ui://6vx6hl8jrr0e3q", typeof(UIShopReliveFrame));
            UIObjectFactory.SetPackageItemExtension("ui://6vx6hl8jrr0e3r", typeof(UIShopGoldRender));
            UIObjectFactory.SetPackageItemExtension("ui://6vx6hl8js3ea40", typeof(UIShopRunnerCom));
            UIObjectFactory.SetPackageItemExtension("ui://6vx6hl8jtbdou", typeof(UILevelTargetList));
            UIObjectFactory.SetPackageItemExtension("ui://6vx6hl8jx6zl60", typeof(UIRateUsFrame));
            UIObjectFactory.SetPackageItemExtension("ui://6vx6hl8jx6zl61", typeof(UIWindowBgImg));
            UIObjectFactory.SetPackageItemExtension("ui://6vx6hl8jx6zl68", typeof(UIRateUsStar));
            UIObjectFactory.SetPackageItemExtension("ui://6vx6hl8jxmv73u", typeof(UILevelListHolder));
        }
    }
}
