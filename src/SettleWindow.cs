/*
 * Builds the end-of-stage result screen. It shows the finish and best times, the rating, the
 * achievement stars and coin rewards, plays two fireworks effects, and wires the continue,
 * restart, double-coin and free-try buttons. OnInit runs InitView before InitControl. InitView
 * fills the record before the achievements because InitAchieve queues the rating transition that
 * InitRecord creates. Star transitions collected in _achieveAnimList play one after another
 * through ControlAnimPlay, and coin transitions collected in _coinAnimList then play together.
 * Comparing the stage record with SettleModel's backup reward record decides which achievements
 * count as newly earned and animate.
 */
using FairyGUI;
using System.Collections.Generic;
using UnityEngine;
using UI.Lobby;
public class SettleWindow : WindowExtend
{
    /// <summary>
    /// Values are cast to indices of the menu's cState controller, so their order must match that
    /// controller's pages; this window only ever selects NORMAL or GUIDE.
    /// </summary>
    private enum StateControl
    {
        NORMAL,
        GUIDE,
        NO_AD,
        TRY_FREE
    }
    private UI.Lobby.UISettleMenu _frmSettleMenu;
    /// <summary>
    /// Transition returned by SetRating; it joins the achievement chain and is cleared to null when
    /// the chain finishes.
    /// </summary>
    private Transition ratingTransition;
    private StageRewardRecord _rewardRecord;
    private SettleModel _settleModel = SettleModel.Inst;
    /// <summary>
    /// Star transitions played strictly in order, each one starting the next from its completion
    /// callback.
    /// </summary>
    private List<Transition> _achieveAnimList = new List<Transition>();
    /// <summary>
    /// Coin transitions held back until every transition in _achieveAnimList has finished.
    /// </summary>
    private List<Transition> _coinAnimList = new List<Transition>();
    /// <summary>
    /// -1 means no chain is running; ControlAnimPlay increments before use, so its first call plays
    /// index 0.
    /// </summary>
    private int _achieveAnimCnt = -1;

    public SettleWindow()
    {
        fitType = FitScreen.FullScreen;
    }

    protected override void OnInit()
    {
        base.OnInit();
        InitView();
        InitControl();
        DailyDataModel.inst.SetDailyPassLevelNum(); // 过关数
    }

    private void InitView()
    {
        _frmSettleMenu = contentPane as UI.Lobby.UISettleMenu;
        InitRecord();
        InitAchieve();
        _frmSettleMenu.btnWatchDouble.enabled = true;
        if (_frmSettleMenu.btnWatchDouble.enabled)
        {
            // Plays the menu's first transition with a repeat count of -1, which loops it, with no
            // delay.
            _frmSettleMenu.GetTransitionAt(0).Play(-1, 0f, null);
        }
        StateControl state = StateControl.NORMAL;
        // Guide stages switch the controller to the GUIDE page; every other world type stays on
        // NORMAL.
        if (_settleModel.stageTemplet.worldType == WorldType.GUIDE)
        {
            state = StateControl.GUIDE;
        }
        _frmSettleMenu.cState.SetSelectedIndex((int)state);
        ShowYanhuaFx();
    }

    private void InitRecord()
    {
        float finishTime = _settleModel.GetFinishTime();
        float bestTime = _settleModel.GetCurrentBestTime();
        _frmSettleMenu.levelName.text = _settleModel.GetCurrentLevelName();
        // Three decimals, so a finish time of 12.3456 is shown as 12.346.
        _frmSettleMenu.txtFinishTime.text = string.Format("{0:N3}", finishTime);
        _frmSettleMenu.txtBestTime.text = string.Format(GameText.FINISH_01, bestTime);
        // The tip appears only when this run is strictly faster than the best time; an equal time
        // does not show it.
        _frmSettleMenu.txtBestRecordTip.visible = finishTime < bestTime;
        // Sets the rating display for this time and returns the transition kept for the
        // achievement chain.
        ratingTransition = _frmSettleMenu.comRating.SetRating(_settleModel.stageTemplet, finishTime, true);
        _frmSettleMenu.txtNextRecord.text = GetNextRecordDesc(finishTime);
    }

    /// <summary>
    /// Lower times are better, so the checks run from the tightest threshold outward and return the
    /// next target to beat. With 3S=20, 2S=25 and S=30, a time of 22 shows 20, a time of 35 shows
    /// 30, and a time of 20 or less shows nothing.
    /// </summary>
    private string GetNextRecordDesc(float finishTime)
    {
        StageTemplet temp = _settleModel.stageTemplet;
        if (finishTime <= temp.rating3STime)
            return string.Empty;
        if (finishTime <= temp.rating2STime)
            return string.Format(GameText.FINISH_02, temp.rating3STime);
        if (finishTime <= temp.ratingSTime)
            return string.Format(GameText.FINISH_02, temp.rating2STime);
        return string.Format(GameText.FINISH_02, temp.ratingSTime);
    }

    private void InitAchieve()
    {
        StageTemplet temp = _settleModel.stageTemplet;
        StageRecord record = StageModel.inst.GetRecord(temp.worldType, temp.stageId);
        StageRewardRecord backup = SettleModel.Inst.GetRewardRecordBackUp();
        // Returns before any star state is set or any animation is queued.
        if (temp.worldType == WorldType.GUIDE)   // 新手关无任何奖励
        {
            return;
        }
        //record.achieve1Complete/backup.achieve1显示动画
        SetAchieveState(_frmSettleMenu.comAchive1, AchieveState.NOT_GET);
        SetAchieveState(_frmSettleMenu.comAchive2, AchieveState.NOT_GET);
        SetAchieveState(_frmSettleMenu.comAchive3, AchieveState.LOCK);
        if (record == null)     // a free try of a stage not passed yet: no record
        {
            return;
        }

        // Newly earned means complete in the current record but not in the backup; only those get
        // a star animation and a coin label.
        if (record.achieve1Complete && !backup.achieve1)
        {
            FirstGetAchieveAnima(_frmSettleMenu.comAchive1);
            _frmSettleMenu.achieve1Coin.txtCoin.text = GameDefine.achieve1_Coins.ToString();
            _coinAnimList.Add(_frmSettleMenu.achieve1Coin.GetTransition("jinbi"));
        }
        if (record.achieve2Complete && !backup.achieve2)
        {
            FirstGetAchieveAnima(_frmSettleMenu.comAchive2);
            _frmSettleMenu.achieve2Coin.txtCoin.text = GameDefine.achieve2_Coins.ToString();
            _coinAnimList.Add(_frmSettleMenu.achieve2Coin.GetTransition("jinbi"));
        }
        // The third achievement is judged from the manager's state, not from the backup flag.
        if (StageAchieveManager.inst.GetAchieveStateByIndex(2) == AchieveState.NOT_GET
            && record.achieve3Complete)
        {
            FirstGetAchieveAnima(_frmSettleMenu.comAchive3);
            _frmSettleMenu.achieve3Coin.txtCoin.text = GameDefine.achieve3_Coins.ToString();
            _coinAnimList.Add(_frmSettleMenu.achieve3Coin.GetTransition("jinbi"));
        }
        // The third star plays its unlock animation once the first two are complete and the
        // manager still reports it LOCK.
        if (record.achieve1Complete && record.achieve2Complete
                && StageAchieveManager.inst.GetAchieveStateByIndex(2) == AchieveState.LOCK)
        {
            UnlockAchieveAnima(_frmSettleMenu.comAchive3);
        }
        // The rating transition is queued after all star transitions, so it plays last in the
        // chain.
        _achieveAnimList.Add(ratingTransition);
        // Rating coins are computed against the backup record; a result of zero adds no coin label
        // or coin animation.
        int rewardCoins = StageAchieveManager.inst.CalRatingReward(SettleModel.Inst.GetFinishTime(), temp, backup);
        if (rewardCoins != 0)
        {
            _frmSettleMenu.ratingCoin.txtCoin.text = rewardCoins.ToString();
            _coinAnimList.Add(_frmSettleMenu.ratingCoin.GetTransition("jinbi"));
        }

        if (_achieveAnimList.Count != 0)
        {
            // Starts the chain; the star states set below are applied right away, without waiting
            // for the transitions.
            ControlAnimPlay();
        }

        // 赋值之前获取成就状态
        AchieveState achieveState = AchieveState.LOCK;
        // A third achievement already held in the backup wins. Otherwise a NOT_GET state from the
        // manager is used, and any other case stays LOCK.
        if (backup.achieve3)   // 因为>=这样获得，所以优先判断
        {
            achieveState = AchieveState.GET;
        }
        else if (StageAchieveManager.inst.GetAchieveStateByIndex(2) == AchieveState.NOT_GET)
        {
            achieveState = AchieveState.NOT_GET;
        }
        // Stars 1 and 2 are only overwritten when the backup already had them; otherwise they keep
        // the state set earlier in this method.
        if (backup.achieve1)    // 两种情况，之前获得 和 > 始获得
        {
            SetAchieveState(_frmSettleMenu.comAchive1, record.achieve1Complete ? AchieveState.GET : AchieveState.NOT_GET);
        }
        if (backup.achieve2)
        {
            SetAchieveState(_frmSettleMenu.comAchive2, record.achieve2Complete ? AchieveState.GET : AchieveState.NOT_GET);
        }
        SetAchieveState(_frmSettleMenu.comAchive3, achieveState);
        StageAchieveManager achiveMgr = StageAchieveManager.inst;
        StageAchieve stageAchieve = achiveMgr.GetAchieve(0);
        string achieveDes = stageAchieve.GetDescription();
        // An unfinished achievement gets its target progress appended in parentheses after the
        // description.
        if (!record.achieve1Complete)
        {
            achieveDes += "(" + stageAchieve.GetTargetProgress() + ")";
        }
        _frmSettleMenu.txtAchieve1.text = achieveDes;
        StageAchieve stageAchieve2 = achiveMgr.GetAchieve(1);
        string achieveDes2 = stageAchieve2.GetDescription();
        if (!record.achieve2Complete)
        {
            achieveDes2 += "(" + stageAchieve2.GetTargetProgress() + ")";
        }
        _frmSettleMenu.txtAchieve2.text = achieveDes2;
    }

    /// <summary>
    /// Maps the enum straight onto the component's cState page index.
    /// </summary>
    private void SetAchieveState(UIAchieveCom comAchive, AchieveState achieveState)
    {
        comAchive.cState.SetSelectedIndex((int)achieveState);
    }

    /// <summary>
    /// Puts the star on its LOCK page first, so that the queued star_jiesuo transition starts from
    /// that page.
    /// </summary>
    private void UnlockAchieveAnima(GComponent comAchieve)
    {
        ((UIAchieveCom)comAchieve).cState.SetSelectedIndex((int)AchieveState.LOCK);
        Transition tran = comAchieve.GetTransition("star_jiesuo");
        _achieveAnimList.Add(tran);
    }

    /// <summary>
    /// Puts the star on its NOT_GET page first, so that the queued star_huode transition starts
    /// from that page.
    /// </summary>
    private void FirstGetAchieveAnima(GComponent comAchieve)
    {
        ((UIAchieveCom)comAchieve).cState.SetSelectedIndex((int)AchieveState.NOT_GET);
        Transition tran = comAchieve.GetTransition("star_huode");
        _achieveAnimList.Add(tran);
    }

    /// <summary>
    /// Each call advances the counter and plays that transition with itself as the completion
    /// callback. With three queued transitions, the calls play indices 0, 1 and 2, and the fourth
    /// call finds the counter equal to Count and ends the chain.
    /// </summary>
    private void ControlAnimPlay()
    {
        _achieveAnimCnt += 1;
        if (_achieveAnimCnt == _achieveAnimList.Count)
        {
            // Resetting to -1 and clearing the list lets a later chain start again from index 0.
            _achieveAnimCnt = -1;
            _achieveAnimList.Clear();
            ratingTransition = null;
            // 动画播放完成
            for (int i = 0; i < _coinAnimList.Count; i++)
            {
                _coinAnimList[i].Play();
            }
            // The coin sound plays once per finished chain, however many coin transitions there
            // are.
            Stage.inst.PlayOneShotSound(AssetModel.inst.acGetCoin);
            _coinAnimList.Clear();
            return;
        }
        _achieveAnimList[_achieveAnimCnt].Play(ControlAnimPlay);
    }

    /// <summary>
    /// The two effect prefabs are cached on AssetModel. The first show loads each one
    /// asynchronously and adds it in the load callback, while later shows add it at once; the red
    /// and yellow effects are handled independently.
    /// </summary>
    private void ShowYanhuaFx()
    {
        AssetModel assetModel = AssetModel.inst;
        if (assetModel.uiYanhuaR == null)
        {
            AssetManager.LoadResource<GameObject>("Fx/UI_yanhua_R", (GameObject asset) =>
            {
                assetModel.uiYanhuaR = asset;
                AddYanhuaR();
            });
        }
        else
        {
            AddYanhuaR();
        }
        if (assetModel.uiYanhuaY == null)
        {
            AssetManager.LoadResource<GameObject>("Fx/UI_yanhua_Y", (GameObject asset) =>
            {
                assetModel.uiYanhuaY = asset;
                AddYanhuaY();
            });
        }
        else
        {
            AddYanhuaY();
        }
    }

    private void AddYanhuaR()
    {
        // Each call makes a new instance of the cached prefab and puts it into the holder through
        // a GoWrapper.
        GameObject go = GameObject.Instantiate(AssetModel.inst.uiYanhuaR);
        _frmSettleMenu.holderYanhuaR.SetNativeObject(new GoWrapper(go));
    }

    private void AddYanhuaY()
    {
        GameObject go = GameObject.Instantiate(AssetModel.inst.uiYanhuaY);
        _frmSettleMenu.holderYanhuaY.SetNativeObject(new GoWrapper(go));
    }

    private void InitControl()
    {
        _frmSettleMenu.btnContinue.onClick.Add(OnContinueClick);
        _frmSettleMenu.btnRestart.onClick.Add(OnRestartClick);
        _frmSettleMenu.btnWatchDouble.onClick.Add(OnWatchDoubleClick);
        _frmSettleMenu.btnWatchTryFree.onClick.Add(OnWatchTryFreeClick);
    }

    private void OnContinueClick()
    {
        Debug.Log("====>SettleWindow.OnContinueClick");
        LobbyUtility.OpenLobby();
    }

    private void OnRestartClick()
    {
        Debug.Log("====>SettleWindow.OnRestartClick");
        LobbyUtility.RestartGame();
    }

    /// <summary>
    /// Asks the Android Java class's static getBlack. A result of 0 shows a toast and grants
    /// nothing, any other value grants the double reward, and any exception from the Java calls
    /// also grants it.
    /// </summary>
    private void OnWatchDoubleClick(EventContext context)
    {
        Debug.Log("====>SettleWindow.OnWatchDoubleCLick");
        try
        {
            if (new AndroidJavaClass("com.kdivs.KdTool").CallStatic<int>("getBlack") == 0)
            {
                new AndroidJavaClass("com.kdivs.KdTool").CallStatic("toast", new object[] { "广告暂未开启" });
            }
            else
            {
                EvlalioClickDOuble("zjzdouble");
            }
          ;
        }
        catch
        {
            EvlalioClickDOuble("zjzdouble");
        }
    }

    private void OnVideoCmpDouble(bool result)
    {
        if (result)
        {
            // The stage's coin reward is added to gold once more and shown on the doubleCoin
            // label.
            int reward = SettleModel.Inst.GetCoinReward();
            _frmSettleMenu.doubleCoin.txtCoin.text = reward.ToString();
            CharModel.inst.AddGold(reward);
            // Plays the coin transition once after a one-second delay.
            _frmSettleMenu.doubleCoin.GetTransition("jinbi").Play(1, 1f, null);
            // Disabling the button stops the double reward from being claimed again on this
            // screen.
            _frmSettleMenu.btnWatchDouble.enabled = false;
        }
    }

    private void OnWatchTryFreeClick(EventContext context)
    {
        Debug.Log("====>SettleWindow.OnWatchTryFreeClick");
        // Calls the completion handler directly with true.
        OnVideoCmpTryFree(true);
    }

    private void OnVideoCmpTryFree(bool result)
    {
        if (result)
        {
            // The flag is set before RestartGame, so the restarted stage can read it.
            SettleModel.Inst.isTryFree = true;
            LobbyUtility.RestartGame();
        }
    }

    //=====================================================
    public void EvlalioClickDOuble(string re)
    {
        // Only the exact key zjzdouble grants the reward; any other string does nothing.
        if (re.Equals("zjzdouble"))
        {
            OnVideoCmpDouble(true);
        }
    }
}
