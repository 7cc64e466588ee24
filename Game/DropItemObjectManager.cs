/*
 * Queues item drops with a spawn time and a jittered position, and on each frame spawns the drops
 * that are due. Each spawn takes a pooled DropItemController for the item's template prefab. Init
 * loads template configs from ResourceStruct records into a static dictionary keyed by template
 * ID, and a drop that comes due before that finds no config and is not spawned. The lazily built
 * singleton also creates a DropItemManagerHelper object under the main root, and its Update drives
 * ProcessDropList. DeactivedMe hands finished items back to the pool.
 */
using System.Collections.Generic;
using UnityEngine;
using System;

/// <summary>
/// One pending drop: a spawn time in Time.time seconds, a world position and a template ID.
/// </summary>
public class DropDesc
{
    public float time;
    public Vector3 pos;
    public int itemID;
}
public class DropItemObjectManager : iMemoryEventInterface
{
    //掉落物位置偏移亂數範圍
    public static readonly float PositionRandomRange = 1.5f;
    //掉落物表
    private static Dictionary<ulong, DropItemController> mDropItemDict = new Dictionary<ulong, DropItemController>();
    //要砍掉的物件表
    private static Dictionary<ulong, DropItemController> mDeactivedDropItemDict = new Dictionary<ulong, DropItemController>();
    //放置砍掉物件的計時器
    private static readonly UInt32 mDeactivedToDestoryTimeLenght = 1;

    /// <summary>
    /// Maps template ID to config; InitDropItemDict fills it and spawning reads it.
    /// </summary>
    private static Dictionary<int, DropItemConfig> mDropItemConfigDataDict = new Dictionary<int, DropItemConfig>();

    //偵查間隔
    public static readonly float DeltaTimeLenght = 0.1f;

    //掉落物要間格時間掉落
    public static List<DropDesc> DropItemList = new List<DropDesc>();

    //物件建立相關
    public static GameObject DropItemManagerObject = null;
    public static DropItemManagerHelper DropItemManagerHelperAgent = null;

    private static DropItemObjectManager _mInstance = null;
    /// <summary>
    /// The first access builds the instance together with a GameObject carrying a
    /// DropItemManagerHelper, so per-frame processing starts only after something has touched
    /// Instance.
    /// </summary>
    public static DropItemObjectManager Instance
    {
        get
        {
            if (_mInstance == null)
            {
                _mInstance = new DropItemObjectManager();
                DropItemManagerObject = new GameObject("DropItemManagerObject");
                DropItemManagerHelperAgent = DropItemManagerObject.AddComponent<DropItemManagerHelper>();

                //設定碰撞層
                UnityLayerAndTags.ProcessLogicGameObjectSetting(DropItemManagerObject, "DropItemManagerObject");

                //設置為主要GameObject底下的物件
                DropItemManagerObject.transform.parent = cGameChiefDispatcher.Instance.MainRoot.transform;
            }

            return _mInstance;
        }
    }
    /// <summary>
    /// Queues the drop instead of spawning it. Both x and z shift by up to ±1.5 units, so (10,0,5)
    /// may become (11.2,0,4.3). The time is compared with Time.time, so passing Time.time + 0.5
    /// spawns the drop on the first frame at least half a second later.
    /// </summary>
    public void CreateDropItem(int dropItemTemplateID, Vector3 position, float time)
    {
        DropDesc _desc = new DropDesc();

        _desc.itemID = dropItemTemplateID;

        // on 死亡 drop .. random
        position.x += UnityEngine.Random.Range(-PositionRandomRange, PositionRandomRange);
        position.z += UnityEngine.Random.Range(-PositionRandomRange, PositionRandomRange);

        _desc.pos = position;
        _desc.time = time;

        DropItemList.Add(_desc);
    }
    /// <summary>
    /// Spawns at once. An unknown template ID or a null pool result returns without spawning;
    /// otherwise the controller gets the config, position, yaw, scale and ID before Actived is
    /// called.
    /// </summary>
    private void CreateDropItem(ulong dropItemID, int dropItemTemplateID, Vector3 position, float scale = 1.0f, float eulerAngleY = 0.0f)
    {
        //建立DropItem物件實體
        DropItemController mController = null;

        if (!mDropItemConfigDataDict.ContainsKey(dropItemTemplateID))
        {
            return;
        }

        mController = PoolManager.Instance.GetObject<DropItemController>(mDropItemConfigDataDict[dropItemTemplateID].mDropItemPrefabName);

        if (mController == null)
        {
            return;
        }

        mController.config = mDropItemConfigDataDict[dropItemTemplateID];

        mController.SetPosition(position);
        mController.SetDirect(eulerAngleY);
        mController.SetScale(scale);

        mController.ID = dropItemID;

        mController.Actived();
    }
    public void DeactiveDropItem(ulong dropItemID)
    {
    }
    /// <summary>
    /// ID 0 counts as no item and returns null, and so does any ID not in the dictionary.
    /// </summary>
    public DropItemController GetDropItem(ulong dropItemID)
    {
        if (dropItemID == 0)
        {
            return null;
        }
        if (mDropItemDict.ContainsKey(dropItemID))
        {
            return mDropItemDict[dropItemID];
        }
        else
        {
            return null;
        }
    }
    /// <summary>
    /// Disables the item before handing it back to the pool; null is ignored.
    /// </summary>
    public void DeactivedMe(DropItemController _dropItem)
    {
        if (_dropItem == null) { return; }

        _dropItem.Disable();

        PoolManager.Instance.Discard<DropItemController>(_dropItem);
    }

    /// <summary>
    /// Reads the event as a CharacterDestroyEvent whose mCharacterID keys mDeactivedDropItemDict.
    /// The event object is discarded whether or not an entry matched.
    /// </summary>
    private void DeactivedDropItemHandler(float time, TimerEventObject _deactivedEvent)
    {
        CharacterDestroyEvent mEvent = _deactivedEvent as CharacterDestroyEvent;
        if (mDeactivedDropItemDict.ContainsKey(mEvent.mCharacterID))
        {
            DropItemController mDropItem = mDeactivedDropItemDict[mEvent.mCharacterID];
            mDeactivedDropItemDict.Remove(mEvent.mCharacterID);

            //角色失活
            mDropItem.Disable();
            PoolManager.Instance.Discard(mDropItem);
        }

        TimerEventCreater.Discard(mEvent);
        return;
    }
    //iMemoryEventInterface 註冊事件接口作法

    public void Init()
    {
        InitDropItemDict();
    }

    private void InitDropItemDict()
    {
        List<ResourceStruct> _structs = ViSealedDB<ResourceStruct>.Datas;

        if (_structs.Count == 0)
        {
            return;
        }

        foreach (var item in _structs)
        {
            // Only records with Type 1, a positive ID and a prefab name other than the empty
            // string become configs.
            if (item.Type.Value == 1 && item.ID > 0 && item.prefabName != string.Empty)
            {
                DropItemConfig _config = new DropItemConfig(item.ID, item.prefabName);
                AddDropItemConfigDataToDict(_config);
            }
        }
    }

    private void InitTemparyDict()
    {
        DropItemConfig mConfig = new DropItemConfig(100, "BloodBox");
        AddDropItemConfigDataToDict(mConfig);

    }

    private void AddDropItemConfigDataToDict(DropItemConfig _configData)
    {
        if (_configData == null)
        {
            return;
        }
        // Dictionary.Add throws on a duplicate template ID, so each ID can be registered only
        // once.
        mDropItemConfigDataDict.Add(_configData.mDropItemTemplateID, _configData);
    }

    private DropItemConfig GetDropItemConfig(int _dropItemTemplateID)
    {
        if (mDropItemConfigDataDict.ContainsKey(_dropItemTemplateID))
        {
            return mDropItemConfigDataDict[_dropItemTemplateID];
        }
        else
        {
            return null;
        }
    }

    public void ProcessDropList()
    {
        if (DropItemList.Count > 0)
        {
            bool dirty = false;
            float nowTime = UnityEngine.Time.time;
            // Due entries are spawned with ID 0 and the default scale and yaw, then set to null in
            // place so the indices stay valid during the loop.
            for (int i = 0; i < DropItemList.Count; ++i)
            {
                if (DropItemList[i].time <= nowTime)
                {
                    CreateDropItem(0, DropItemList[i].itemID, DropItemList[i].pos);

                    DropItemList[i] = null;
                    dirty = true;
                }

            }

            // Rebuilds the list without the nulls and keeps the order. For example, with entries
            // due at 1.0 and 3.0 and Time.time at 2.0, the first spawns and the new list holds
            // only the second.
            if (dirty)
            {
                List<DropDesc> newList = new List<DropDesc>();
                for (int i = 0; i < DropItemList.Count; ++i)
                {
                    if (DropItemList[i] != null)
                        newList.Add(DropItemList[i]);
                }
                DropItemList = newList;
            }
        }
    }
}
