/*
 * Tracks two purchase flags, whether any purchase was made and whether ads are removed, stores
 * them in PlayerPrefs and announces changes through Message. Init loads the flags and builds the
 * consumable and non-consumable product id lists. OnIapPurchaseEvent maps a purchased id to its
 * effect, unlocking characters on CharModel or setting the no-ad flag, then marks that a purchase
 * happened and broadcasts IAP_BUY_SUCCESS. IAPProduceId holds the store product ids.
 */
using System.Collections.Generic;
using UnityEngine;
using FairyGUI;

public class IAPCenter
{
    /// <summary>
    /// Created once by the static constructor, so inst is never null; the runtime runs the static
    /// constructor only once, so no locking is needed.
    /// </summary>
    private static readonly IAPCenter _inst;

    static IAPCenter() {
        _inst = new IAPCenter();
    }
    private CharModel _charModel;
    private IAPCenter() {
        _charModel = CharModel.inst;
    }

    public static IAPCenter inst
    {
        get { return _inst; }
    }

    public bool hasIAP { get; private set; }

    public bool isNoAd { get; private set; }

    public void Init() {
        // Reads the flag straight into the property and bypasses SetHasIAP, so no IAP_UPDATE
        // message is sent at start-up.
        hasIAP = PlayerPrefs.GetInt(PrefsDef.HAS_IAP, 0) == 1;
        PlayerPrefs.SetInt(PrefsDef.IS_NO_AD, 1);
        SetIsNoAd(PlayerPrefs.GetInt(PrefsDef.IS_NO_AD, 0) == 1, isInit: false);

        InitUnityPurchase();
    }

    public void InitUnityPurchase() {
        List<string> consumables = new List<string>();
        List<string> nonConsumables = new List<string>();
        consumables.AddRange(new string[] {
            IAPProduceId.RELIVE_20,
            IAPProduceId.RELIVE_50,
            IAPProduceId.GOLD_1000,
            IAPProduceId.GOLD_5000,
            IAPProduceId.GOLD_10000,
        });
        nonConsumables.AddRange(new string[] {
            IAPProduceId.REMOVE_AD,
            IAPProduceId.CHARACTER_PACKAGE,
            IAPProduceId.CHARACTER_MACAW,
            IAPProduceId.CHARACTER_LITTLE_WITCH,
        });
    }

    /// <summary>
    /// REMOVE_AD, GOLD_5000 and GOLD_10000 set the no-ad flag. CHARACTER_PACKAGE unlocks players 3,
    /// 4 and 5, and the single-character products unlock 3 or 5. Ids with no branch, such as
    /// RELIVE_20 or GOLD_1000, and a null id still go on to the common steps below.
    /// </summary>
    void OnIapPurchaseEvent(object obj) {
        string productId = obj as string;
        if (productId != null) {
            if (productId == IAPProduceId.REMOVE_AD
                || productId == IAPProduceId.GOLD_5000
                || productId == IAPProduceId.GOLD_10000) {
                SetIsNoAd(true);
            } else if (productId == IAPProduceId.CHARACTER_PACKAGE) {
                CharModel.inst.AddPlayer(3);
                CharModel.inst.AddPlayer(4);
                CharModel.inst.AddPlayer(5);
            } else if (productId == IAPProduceId.CHARACTER_MACAW) {
                CharModel.inst.AddPlayer(3);
            } else if (productId == IAPProduceId.CHARACTER_LITTLE_WITCH) {
                CharModel.inst.AddPlayer(5);
            }
        }
        // Runs for every purchase, so the first one stores HAS_IAP; IAP_BUY_SUCCESS is sent even
        // when productId is null.
        SetHasIAP(true);

        Message.Send(MsgType.IAP_BUY_SUCCESS, productId);
    }

    void OnIapPurchaseFailedEvent(object obj) {
    }

    void SetHasIAP(bool value) {
        // Returns early when the value is unchanged, so IAP_UPDATE fires only on a real change.
        // Only true is written to PlayerPrefs.
        if (hasIAP == value) {
            return;
        }
        hasIAP = value;
        if (hasIAP) {
            PlayerPrefs.SetInt(PrefsDef.HAS_IAP, 1);
        }
        Message.Send(MsgType.IAP_UPDATE, null);
    }

    /// <summary>
    /// With isInit true, this updates the property and sends NO_AD_UPDATE without writing
    /// PlayerPrefs. isNoAd starts false, so passing false at start-up sends no message.
    /// </summary>
    void SetIsNoAd(bool value, bool isInit = false) {
        if (isNoAd == value) {
            return;
        }
        isNoAd = value;
        if (!isInit) {
            PlayerPrefs.SetInt(PrefsDef.IS_NO_AD, value ? 1 : 0);
        }
        Message.Send(MsgType.NO_AD_UPDATE, null);
    }

    public void DoIapPurchase(string productId) {
    }

    public void Restore() {
    }
}

public class IAPProduceId
{
    public const string RELIVE_20 = "best.more.colorrun.heartx20";
    public const string RELIVE_50 = "best.more.colorrun.heartx50";
    public const string GOLD_1000 = "best.more.colorrun.gold1000";
    /// <summary>
    /// These two gold ids also remove ads, which is why OnIapPurchaseEvent checks them alongside
    /// REMOVE_AD.
    /// </summary>
    public const string GOLD_5000 = "best.more.colorrun.gold5000removead";
    public const string GOLD_10000 = "best.more.colorrun.gold10000removead";
    public const string REMOVE_AD = "best.more.colorrun.removead";
    public const string CHARACTER_PACKAGE = "best.more.colorrun.characterpackage";
    public const string CHARACTER_MACAW = "best.more.colorrun.charactermacaw";
    public const string CHARACTER_LITTLE_WITCH = "best.more.colorrun.characterlittlewitch";
}
