/*
 * Shows a full-screen reward window with a 3D chicken model in roleHolder and a confirm button
 * that closes the window. The model prefab comes from the AssetModel cache if it is there,
 * otherwise it is loaded asynchronously. A loaded prefab is cached before the disposed check, so
 * the cache is filled even if the window has already closed. Dispose destroys the instantiated
 * model.
 */
using UnityEngine;
using FairyGUI;
using UI.Lobby;

/// <summary>
///  特殊奖励5
/// </summary>
public class SpecialRewardWindow : WindowExtend
{
    private UISpecialReward _frameSpecialReward;
    private GoWrapper _wrapper;
    private GameObject _playerGO;
    /// <summary>
    /// Uniform scale for the model. It is applied in UI space, which is why it is far larger than
    /// 1.
    /// </summary>
    private float _playerGoScale = 100;

    public SpecialRewardWindow() {}

    protected override void OnInit()
    {
        base.OnInit();
        // fitType is set in OnInit here, whereas the shop windows set it in their constructors.
        fitType = FitScreen.FullScreen;
        InitView();
        InitControl();
    }

    public override void Dispose()
    {
        if(_playerGO !=null)
        {
            // Destroys only the instance, not the cached prefab it was cloned from.
            Object.Destroy(_playerGO);
        }
        
        if(_wrapper !=null)
        {
            _wrapper = null;
        }
        base.Dispose();
    }

    /// <summary>
    ///  初始化UI组件
    /// </summary>
    private void InitView()
    {
        _frameSpecialReward = contentPane as UI.Lobby.UISpecialReward;
        _frameSpecialReward.btnDetermine.title = GameText.DAY_7_WINDOW_BUTTON;
        PlayerTemplet playerTemplet = PlayerTempletData.GetTemplet((int)PLAYER_ID.CHICKEN);
        GameObject cachedAsset = AssetModel.inst.GetPlayerGO(playerTemplet.id);
        if(cachedAsset == null)
        {
            AssetManager.LoadResource<GameObject>(GamePath.PLAYER_PREFAB+playerTemplet.prefabName,(GameObject asset)=>{
                
                GGraph graph = _frameSpecialReward.roleHolder;
                AssetModel.inst.CachePlayerGO(playerTemplet.id,asset);
                // The load can finish after the window is closed. Returning here avoids creating a
                // model that nothing would destroy, while the caching above still happens.
                if(isDisposed)
                {
                    return;
                }
                _playerGO = Object.Instantiate<GameObject>(asset);
                _playerGO.transform.localScale = new Vector3(_playerGoScale,_playerGoScale,_playerGoScale);
                // Turns the model 90 degrees about the Y axis, the same as in the cached branch
                // below.
                _playerGO.transform.Rotate(new Vector3(0,1,0),90);
                _playerGO.AddComponent<LobbyPlayer>();
                _wrapper = new GoWrapper(_playerGO);
                graph.SetNativeObject(_wrapper);
            },true);
        }
        else
        {
            // Cache hit: the model is built synchronously with the same scale, rotation and
            // component as the async branch.
            _playerGO = Object.Instantiate<GameObject>(cachedAsset);
            _playerGO.transform.localScale = new Vector3(_playerGoScale,_playerGoScale,_playerGoScale);
            _playerGO.transform.Rotate(new Vector3(0,1,0),90);
            _playerGO.AddComponent<LobbyPlayer>();
            _wrapper = new GoWrapper(_playerGO);
            _frameSpecialReward.roleHolder.SetNativeObject(_wrapper);
        }
    }

    private void InitControl()
    {
        _frameSpecialReward.btnDetermine.onClick.Add(OnDetermineClick);
    }

    /// <summary>
    ///  确定按钮事件响应
    /// </summary>
    private void OnDetermineClick()
    {
        WindowManager.Close(WindowId.SPECIAL_REWARD,false);
    }
}
