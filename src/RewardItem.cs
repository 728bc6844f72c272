/*
 * Trigger component for collectible items. On contact it broadcasts HIT_REWARD_ITEM with its
 * GameObject and plays a sound chosen by type. All instances share a static list of AssetModel's
 * three pickup clips, and SPHERE items step through it, playing clips 0, 1, 2, 0 and so on.
 */
using UnityEngine;
using System.Collections.Generic;
public class RewardItem : MonoBehaviour
{
    /// <summary>
    /// 级别物品类型
    /// </summary>
    public RewardItemType itemType = RewardItemType.DEF;

    /// <summary>
    /// Static, so every RewardItem shares one list, which the first Awake fills.
    /// </summary>
    static List<AudioClip> _lstAcPickItem = null;
    static int _acPickItemIndex;

    void Awake()
    {
        if (_lstAcPickItem == null)
        {
            AssetModel assetModel = AssetModel.inst;
            _lstAcPickItem = new List<AudioClip>()
            {
                assetModel.acPickItem0,
                assetModel.acPickItem1,
                assetModel.acPickItem2
            };
        }

        // Runs for every new item, so spawning any item restarts the sphere sound cycle at clip 0.
        _acPickItemIndex = 0;
    }

    // Use this for initialization
    void Start()
    {
        // An item left at DEF sends no message and plays no sound, so the error log names the
        // object.
        if (RewardItemType.DEF == itemType)
        {
            Debug.LogError(string.Format("奖励物品{0}没有设置类型", gameObject.name));
        }
    }

    void OnTriggerEnter()
    {
        if (RewardItemType.DEF != itemType)
        {
            Message.Send(MsgType.HIT_REWARD_ITEM, this.gameObject);
        }

        switch(itemType)
        {
            case RewardItemType.DEF:
                break;
            case RewardItemType.GUOQI:
                SoundTool.inst.PlaySoundEffect(AssetModel.inst.acPickItem2);
                break;
            case RewardItemType.SPHERE:
                SoundTool.inst.PlaySoundEffect(_lstAcPickItem[_acPickItemIndex]);
                ++_acPickItemIndex;
                // Wraps after index 2 so the index stays inside the three-clip list.
                if(_acPickItemIndex > 2)
                {
                    _acPickItemIndex = 0;
                }
                break;
            default:
                Debug.LogError("unhandle item type:" + itemType);
                break;
        }
    }
}
