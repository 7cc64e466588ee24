/*
 * Hands out skill attack objects, which are effect instances fetched through DynamicEffectManager
 * under T_Skill_AttackObject. Each object handed out is stamped with a fresh id from a wrapping
 * counter and tracked in a static table keyed by its GameObject. Discard deactivates the object,
 * stops tracking it and sends it back through DynamicEffectManager.
 */
using System.Collections.Generic;
using UnityEngine;

public class DynamicSkillAttackObjectManager
{
    // class属性

    private static Dictionary<GameObject, GameObject> mDynamicAttackObjectInstanceDict = new Dictionary<GameObject, GameObject>();

    /// <summary>
    /// The id that marks an attack object as invalid. The counter below starts at 100 and wraps
    /// back to 100, so it never produces 0.
    /// </summary>
    public static readonly int      ErrorAttackObjectGlobalUniqueID = 0;

    /// <summary>
    /// The last id handed out. It advances on every read of AttackObjectGlobalUniqueID.
    /// </summary>
    private static int              mGlobalUniqueDynamicAttackObjectIDPool = 100;

    public static readonly ResType DynamicSkillAttackObjectType = ResType.T_Skill_AttackObject;

    private static DynamicSkillAttackObjectManager _mInstance = null;

    // 获取技能攻击对象
    public DynamicAttackObjectController GetObject(string AttackObjectPrefabName)
    {
        // The name goes through DynamicEffectManager, so the low-quality variant mapping and the
        // UniqueID registration both apply to attack objects too. A null here means the pool had
        // nothing to give.
        DynamicAttackObjectController _controller = DynamicEffectManager.Instance.GetObject<DynamicAttackObjectController>(AttackObjectPrefabName, DynamicSkillAttackObjectType);

        if (null == _controller)
        {
            return null;
        }

        if (_controller.gameObject.activeSelf)
        {
            _controller.gameObject.SetActive(false);
        }

        // 设置独一性ID
        _controller.mDynamicGlobalAttackObjectUniqueID = AttackObjectGlobalUniqueID;
        
        // 添加到列表中
        AddDynamicAttackObjectToDict(_controller.gameObject);

        // The object comes back inactive with a new id and is tracked by its GameObject. Fetching
        // the same GameObject again before discarding it would make the Dictionary.Add in
        // AddDynamicAttackObjectToDict throw.
        return _controller;
    }

    // 弃用技能攻击对象
    public void Discard(DynamicAttackObjectController _controller)
    {
        if (null == _controller)
        {
            return;
        }

        // Deactivation and untracking happen before the object is handed on. DynamicEffectManager
        // then resets its particles and transform and removes it from its own UniqueID table.
        if (_controller.gameObject.activeSelf)
        {
            _controller.gameObject.SetActive(false);
        }

        // 从攻击力对象列表移除
        DelDynamicAttackFromDict(_controller.gameObject);

        // 丢到攻击特效对象池中
        DynamicEffectManager.Instance.Discard<DynamicAttackObjectController>(_controller);
    }

    /// <summary>
    /// A null object, or one without a DynamicAttackObjectController, is ignored.
    /// </summary>
    public void Discard(GameObject _obj)
    {
        if (null == _obj)
        {
            return;
        }

        DynamicAttackObjectController _controller = _obj.GetComponent<DynamicAttackObjectController>();

        if (null == _controller)
        {
            return;
        }

        Discard(_controller);
    }

    /// <summary>
    /// A count below 1 does nothing. Null results are skipped and the loop continues. Each
    /// successful GetObject uses up one id from the counter even though the object is returned
    /// straight away.
    /// </summary>
    public void PreLoadAttackObject(string prefabName, int count)
    {
        if (count < 1)
        {
            return;
        }

        List<DynamicAttackObjectController> tempList = new List<DynamicAttackObjectController>();
        for (int i = 0; i < count; i++)
        {
            DynamicAttackObjectController _attackobjController = GetObject(prefabName);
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

    // 添加到列表
    private static void AddDynamicAttackObjectToDict(GameObject _DynamicAttackObj)
    {
        if (null == _DynamicAttackObj)
        {
            return;
        }

        // The GameObject serves as both key and value, so the table works as a set of live attack
        // objects.
        mDynamicAttackObjectInstanceDict.Add(_DynamicAttackObj, _DynamicAttackObj);
    }

    // 从列表中移除
    private static void DelDynamicAttackFromDict(GameObject _DynamicAttackObj)
    {
        if (null == _DynamicAttackObj)
        {
            return;
        }

        // The check lets an object that was never tracked, or was already untracked, pass through
        // Discard without error.
        if (mDynamicAttackObjectInstanceDict.ContainsKey(_DynamicAttackObj))
        {
            mDynamicAttackObjectInstanceDict.Remove(_DynamicAttackObj);
        }
    }

    /// <summary>
    /// Reading this property changes state: each read uses up a new id. The counter is incremented
    /// first, and if it then equals int.MaxValue it is reset to 100. Starting from 100, the first
    /// read returns 101. The read that reaches int.MaxValue returns 100 instead, and the read after
    /// it returns 101 again.
    /// </summary>
    public int AttackObjectGlobalUniqueID
    {
        get
        {
            ++mGlobalUniqueDynamicAttackObjectIDPool;
            mGlobalUniqueDynamicAttackObjectIDPool = mGlobalUniqueDynamicAttackObjectIDPool == int.MaxValue ? 100 : mGlobalUniqueDynamicAttackObjectIDPool;

            return mGlobalUniqueDynamicAttackObjectIDPool;
        }
    }

    /// <summary>
    /// The single instance is created on the first read of this property and reused afterwards.
    /// </summary>
    public static DynamicSkillAttackObjectManager Instance
    {
        get
        {
            if (null == _mInstance)
            {
                _mInstance = new DynamicSkillAttackObjectManager();
            }

            return _mInstance;
        }
    }

    public void Init()
    {
        
    }
}
