/*
 * Builds the seven-day login reward panel. ConstructFromResource runs InitModel, which collects
 * the seven day buttons, then InitView, which labels them, sets icons and rewards, marks claimed
 * days and puts a chicken model in day 7's roleHolder, then InitControl. Pressing receive claims
 * through SevenRewardTool and closes the panel, and after the seventh claim it opens the special
 * reward window. Dispose releases the wrapper and destroys the model.
 */
using System;
using FairyGUI;
using FairyGUI.Utils;
using UnityEngine;
using System.Collections.Generic;
using UI.Lobby;

/// <summary>
/// UISevenReward class.
/// </summary>
namespace UI.Lobby
{
    public class UISevenReward : FairyGUI.GComponent
    {
        private GoWrapper _wrapper;
        private GameObject _playerGO;
        public UIRewardAnimationCom rewardAnima;
        public UIBtnSevenReward btnDay1;
        public UIBtnSevenReward btnDay2;
        public UIBtnSevenReward btnDay3;
        public UIBtnSevenReward btnDay4;
        public UIBtnSevenReward btnDay5;
        public UIBtnSevenReward btnDay6;
        public UIBtnSevenReward btnDay7;
        public FairyGUI.GButton btnReceive;
        public FairyGUI.GGroup infoGroup;
        public const string URL = "ui://6vx6hl8jphk73j";
        /// <summary>
        /// Holds the day buttons in order, with index 0 for day 1 and index 6 for day 7.
        /// </summary>
        private List<UIBtnSevenReward> _lstRewardBtn = new List<UIBtnSevenReward>();
        private float _playerGoScale = 45;
        

        public UISevenReward(): base()
        {

        }

        public override void ConstructFromResource()
        {
            base.ConstructFromResource();
            // InitModel must come first, because InitView indexes _lstRewardBtn, including index
            // 6.
            InitModel();
            InitView();
            InitControl();
        }

        public override void Dispose()
        {
            if(_wrapper != null)
            {
                _wrapper.Dispose();
                _wrapper = null;
            }
            if(_playerGO !=null)
            {
                UnityEngine.Object.Destroy(_playerGO);
            }
            base.Dispose();
        }

        public void InitModel()
        {
            _lstRewardBtn.Add(btnDay1);
            _lstRewardBtn.Add(btnDay2);
            _lstRewardBtn.Add(btnDay3);
            _lstRewardBtn.Add(btnDay4);
            _lstRewardBtn.Add(btnDay5);
            _lstRewardBtn.Add(btnDay6);
            _lstRewardBtn.Add(btnDay7);
        }

        public void InitView()
        {
            btnDay1.txtDay.text = GameText.DAY_1;
            btnDay2.txtDay.text = GameText.DAY_2;
            btnDay3.txtDay.text = GameText.DAY_3;
            btnDay4.txtDay.text = GameText.DAY_4;
            btnDay5.txtDay.text = GameText.DAY_5;
            btnDay6.txtDay.text = GameText.DAY_6;
            btnDay7.txtDay.text = GameText.DAY_7;

            // Starts at 1, so day 1 keeps its default icon page and day i+1 gets page i.
            for(int i = 1;i < _lstRewardBtn.Count;i++)
            {
                _lstRewardBtn[i].ctrlIcon.selectedIndex = i;
            }

            btnDay1.txtDesc.text = GameDefine.sevenReward1.ToString();
            btnDay2.txtDesc.text = GameDefine.sevenReward2.ToString();
            btnDay3.txtDesc.text = GameDefine.sevenReward3.ToString();
            btnDay4.txtDesc.text = GameDefine.sevenReward4.ToString();
            btnDay5.txtDesc.text = GameDefine.sevenReward5.ToString();
            btnDay6.txtDesc.text = GameDefine.sevenReward6.ToString();
            btnDay7.txtDesc.text = GameText.DAY_7_REWARD_NAME;

            int rewardCount = CharModel.inst.sevenRewardCnt;
            // Marks rewardCount-1 days as claimed. A count of 4 marks indices 0 to 2, which are
            // days 1 to 3, and a count of 0 or 1 marks none.
            for(int i = 0;i < (rewardCount-1);i++)
            {
                _lstRewardBtn[i].ctrlRewardState.SetSelectedPage("get");
            }

            PlayerTemplet playerTemplet = PlayerTempletData.GetTemplet((int)PLAYER_ID.CHICKEN);
            GameObject cachedAsset = AssetModel.inst.GetPlayerGO(playerTemplet.id);
            
            if(cachedAsset == null)
            {
                // Same cache-or-load path as the special reward window, but the model goes into
                // day 7's holder at a smaller scale.
                AssetManager.LoadResource<GameObject>(GamePath.PLAYER_PREFAB+playerTemplet.prefabName,(GameObject asset)=>{
                    
                    GGraph graph = _lstRewardBtn[6].roleHolder;
                    AssetModel.inst.CachePlayerGO(playerTemplet.id,asset);
                    // The prefab is cached before this check, so it is kept even if the panel
                    // closed while loading.
                    if(isDisposed)
                    {
                        return;
                    }
                    _playerGO = UnityEngine.Object.Instantiate<GameObject>(asset);
                    _playerGO.transform.localScale = new Vector3(_playerGoScale,_playerGoScale,_playerGoScale);
                    _playerGO.transform.Rotate(new Vector3(0,1,0),90);
                    _playerGO.AddComponent<LobbyPlayer>();
                    _wrapper = new GoWrapper(_playerGO);
                    graph.SetNativeObject(_wrapper);
                },true);
            }
            else
            {
                _playerGO = UnityEngine.Object.Instantiate<GameObject>(cachedAsset);
                _playerGO.transform.localScale = new Vector3(_playerGoScale,_playerGoScale,_playerGoScale);
                _playerGO.transform.Rotate(new Vector3(0,1,0),90);
                _playerGO.AddComponent<LobbyPlayer>();
                _wrapper = new GoWrapper(_playerGO);
                _lstRewardBtn[6].roleHolder.SetNativeObject(_wrapper);
            }
        }

        public void InitControl()
        {
            btnReceive.onClick.Add(OnReceiveClick);
        }

        public void OnReceiveClick()
        {
            SevenRewardTool.inst.GetReward();
            // The count is read after GetReward and before UpdateSevenRewardState. A value of 7 at
            // this point opens the special reward window after this panel closes.
            int rewardCount = CharModel.inst.sevenRewardCnt;
            CharModel.inst.UpdateSevenRewardState();
            WindowManager.Close(WindowId.SEVEN_REWARD,false);

            if(rewardCount == 7)
            {
                WindowManager.Open(WindowId.SPECIAL_REWARD);
            }
            
        }
        
        public static UISevenReward CreateInstance()
        {
            return (UISevenReward)UIPackage.CreateObject("Lobby", "SevenReward");
        }

        public override void ConstructFromXML(FairyGUI.Utils.XML xml)
        {
            // Binds the named children. This runs inside the base ConstructFromResource, before
            // the init methods use these fields.
            base.ConstructFromXML(xml);
            rewardAnima = (UIRewardAnimationCom)this.GetChild("rewardAnima");
            btnDay1 = (UIBtnSevenReward)this.GetChild("btnDay1");
            btnDay2 = (UIBtnSevenReward)this.GetChild("btnDay2");
            btnDay3 = (UIBtnSevenReward)this.GetChild("btnDay3");
            btnDay4 = (UIBtnSevenReward)this.GetChild("btnDay4");
            btnDay5 = (UIBtnSevenReward)this.GetChild("btnDay5");
            btnDay6 = (UIBtnSevenReward)this.GetChild("btnDay6");
            btnDay7 = (UIBtnSevenReward)this.GetChild("btnDay7");
            btnReceive = (FairyGUI.GButton)this.GetChild("btnReceive");
            infoGroup = (FairyGUI.GGroup)this.GetChild("infoGroup");
        }
    }
}
