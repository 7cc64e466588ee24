/*
 * Pools drop-item GameObjects through GameObjectPoolManager under ResType.T_DropItem. Every object
 * handed out carries a DropItemExecer component. Returned objects are deactivated before going
 * back, and PreLoadDropItem warms the pool by fetching and immediately returning a batch.
 */
using System.Collections.Generic;

using UnityEngine;

public class DropItemObjectCreater : iMemoryEventInterface
{
    private static DropItemObjectCreater _mInstance = null;

    /// <summary>
    /// A count below 1 does nothing. Otherwise it requests count objects and keeps every one of
    /// them before returning any. For example, count 3 means three GetObject calls while none has
    /// yet been discarded, then three Discard calls. Null results are skipped, so fewer than count
    /// may come back.
    /// </summary>
    public void PreLoadDropItem(string prefabName, int count)
    {
        if (count < 1)
        {
            return;
        }

        List<GameObject> tempList = new List<GameObject>();
        for (int i = 0; i < count; i++)
        {
            GameObject _attackobjController = GetObject(prefabName);
            if (null != _attackobjController)
            {
                tempList.Add(_attackobjController);
            }
        }

        if (tempList.Count > 0)
        {
            for (int i = 0; i < tempList.Count; i++)
            {
                Discard(tempList[i]);
            }
        }

        tempList.Clear();
    }

    /// <summary>
    /// Returns null when the pool has nothing for the name. The object's active state is left as
    /// the pool supplies it; only the DropItemExecer is guaranteed.
    /// </summary>
    public GameObject GetObject(string prefabName)
    {
        GameObject _obj = GameObjectPoolManager.Instance.GetObject(prefabName, ResType.T_DropItem);
        if (null == _obj)
        {
            return null;
        }
        DropItemExecer _Dropitemexecer = _obj.GetComponent<DropItemExecer>();
        if (null == _Dropitemexecer)
        {
            // The component is added in place and not kept in a local, because only the GameObject
            // is returned.
            _obj.AddComponent<DropItemExecer>();
        }
        return _obj;
    }

    /// <summary>
    /// Null is ignored. Deactivation happens before the object is handed back, so a pooled drop
    /// item never stays visible.
    /// </summary>
    public void Discard(GameObject _obj)
    {
        if (null == _obj)
        {
            return;
        }

        if (_obj.activeSelf)
        {
            _obj.SetActive(false);
        }

        GameObjectPoolManager.Instance.Discard(_obj);
    }

    public static DropItemObjectCreater Instance
    {
        get
        {
            if (null == _mInstance)
            {
                _mInstance = new DropItemObjectCreater();
            }

            return _mInstance;
        }
    }

    public void Init()
    {

    }
}
