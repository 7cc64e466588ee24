/*
 * The shared front end for pooled effect instances. GetObject<T> first maps the requested prefab
 * name to its "_@LOW@" variant when render quality is low and that variant exists locally. It then
 * fetches from DynamicObjectManager, deactivates and initializes the instance, and records it by
 * UniqueID in a static table. Discard<T> undoes this: it resets particles, trails, rotation and
 * scale, removes the record and returns the instance to the pool. The animator and attack object
 * managers both go through these two generic methods.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class DynamicEffectManager : iMemoryEventInterface
{
    public static readonly float EffectAliveTimeLenghtMax = 20.0f;
    public static readonly Vector3 DefaultDiscardEffectPosition = new Vector3(20000, 20000, 20000);
    /// <summary>
    /// Holds the live instances, keyed by UniqueID: GetObject&lt;T&gt; adds an entry and
    /// Discard&lt;T&gt; removes it. Dictionary.Add throws if an instance with the same UniqueID is
    /// fetched again before it has been discarded.
    /// </summary>
    private static Dictionary<uint, EffectInstanceController> mEffectInstanceDict = new Dictionary<uint, EffectInstanceController>(new UIntCompare());
    /// <summary>
    /// A cache from each requested skill effect name to the name actually loaded at low quality. It
    /// is filled only while quality is low and emptied by ResetLowRenderLevelEffectMapDict.
    /// </summary>
    private static Dictionary<string, string> LowRenderLevelNormalEffectHashDict = new Dictionary<string, string>();
    /// <summary>
    /// The same kind of cache for T_Skill_AttackObject names, kept apart from the skill effect
    /// cache because the existence check uses a different resource type.
    /// </summary>
    private static Dictionary<string, string> LowRenderLevelAttackEffectHashDict = new Dictionary<string, string>();

    private static DynamicEffectManager _mInstance = null;
    
    /// <summary>
    /// A fire-and-forget helper: it fetches a T_SkillEffect instance, places it, activates it, and
    /// then has the controller schedule its own end after the given time. Nothing happens if no
    /// instance is available.
    /// </summary>
    public void PlayEffectOnce(Vector3 _effectPos, string _effectName, Quaternion _rot, float _effectTimeLenght = 2.0f)
    {
        EffectInstanceController _controller = GetObject(_effectName, ResType.T_SkillEffect);

        if (null == _controller)
        {
            return;
        }

        _controller.gameObject.transform.position = _effectPos;
        _controller.gameObject.transform.localRotation = _rot;

        _controller.gameObject.SetActive(true);

        // A negative length becomes 1, while zero is kept. For example, -3 gives 1 and 0 stays 0.
        _effectTimeLenght = _effectTimeLenght >= 0 ? _effectTimeLenght : 1;

        _controller.PlayEffectOnce(_effectTimeLenght);
    }

    /// <summary>
    /// A non-generic shortcut to GetObject&lt;EffectInstanceController&gt;. It returns the same
    /// value, including null.
    /// </summary>
    public EffectInstanceController GetObject(string prefabName, ResType _resType)
    {
        EffectInstanceController _dynamices = GetObject<EffectInstanceController>(prefabName, _resType);
        if (null == _dynamices)
        {
            return null;
        }

        return _dynamices;
    }

    /// <summary>
    /// The name is adapted before the pool lookup, so at low quality the pool is asked for the
    /// variant's name. The instance comes back inactive. Init runs only while IsInited is false, so
    /// a reused instance is not initialized twice. Every non-null result is registered in
    /// mEffectInstanceDict.
    /// </summary>
    public T GetObject<T>(string prefabName, ResType _resType) where T : EffectInstanceController
    {
        prefabName = EffectAdaptiveMainName(prefabName, _resType);

        T _dynamices = DynamicObjectManager.Instance.GetObject<T>(prefabName, _resType);
        if (null == _dynamices)
        {
            return default(T);
        }
        if (_dynamices.gameObject.activeSelf)
        {
            _dynamices.gameObject.SetActive(false);
        }

        if (!_dynamices.IsInited)
        {
            _dynamices.Init();
        }

        AddEffectToDict(_dynamices);

        return _dynamices;
    }


    /// <summary>
    /// Resolves the T component on the object and forwards it. A null object, or one without that
    /// component, is ignored.
    /// </summary>
    public void Discard<T>(GameObject _obj) where T : EffectInstanceController
    {
        if (null == _obj)
        {
            return;
        }

        T _controller = _obj.GetComponent<T>();

        if (null == _controller)
        {
            return;
        }

        Discard(_controller);
    }

    /// <summary>
    /// The order matters. Deactivation comes first, and ResetEffect then clears particles and
    /// restores trail times. Rotation and scale are put back to identity and one, so the next user
    /// starts from a neutral transform; position is left as it was. Only then is the record removed
    /// and the instance pooled.
    /// </summary>
    public void Discard<T>(T _controller) where T : EffectInstanceController
    {
        if (null == _controller)
        {
            return;
        }
        if (_controller.gameObject.activeSelf)
        {
            _controller.gameObject.SetActive(false);
        }
        _controller.ResetEffect();
        _controller.gameObject.transform.rotation = Quaternion.identity;
        _controller.gameObject.transform.localScale = Vector3.one;
        DelEffectFromDict(_controller);

        DynamicObjectManager.Instance.Discard<T>(_controller);
    }

    /// <summary>
    /// A count below 1 does nothing. Instances are all taken before any is returned, so the pool is
    /// asked for count objects at once. A null result ends the method immediately, before the
    /// discard loop.
    /// </summary>
    public void PreLoadEffect(string prefabName, int count)
    {
        if (count < 1)
        {
            return;
        }

        List<EffectInstanceController> tempList = new List<EffectInstanceController>();
        for (int i = 0; i < count; i++)
        {
            EffectInstanceController _controller = GetObject<EffectInstanceController>(prefabName, ResType.T_SkillEffect);
            if (null != _controller)
            {
                tempList.Add(_controller);
            }
            else
            {
                return;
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
    private static void AddEffectToDict(EffectInstanceController _controller)
    {
        if (null == _controller)
        {
            return;
        }

        mEffectInstanceDict.Add(_controller.UniqueID, _controller);
    }

    // 从列表中移除
    private static void DelEffectFromDict(EffectInstanceController _controller)
    {
        if (null == _controller)
        {
            return;
        }

        mEffectInstanceDict.Remove(_controller.UniqueID);
    }

    /// <summary>
    /// Only T_SkillEffect and T_Skill_AttackObject names are remapped, and only at low render
    /// quality. Every other type, and every name at other quality levels, passes through unchanged.
    /// </summary>
    public static string EffectAdaptiveMainName(string _effectName, ResType _resType)
    {
        if (RenderQualityManager.IsLowLevel())
        {
            switch (_resType)
            {
                case ResType.T_SkillEffect:
                    return GetRenderLevelAdaptiveNormalEffectMainName(_effectName);

                case ResType.T_Skill_AttackObject:
                    return GetRenderLevelAdaptiveAttackEffectMainName(_effectName);

                default:
                    return _effectName;
            }
        }
        else
        {
            return _effectName;
        }
    }

    /// <summary>
    /// Empties both name caches, so the next low-quality lookup checks local resources again
    /// instead of reusing an earlier answer.
    /// </summary>
    public static void ResetLowRenderLevelEffectMapDict()
    {
        LowRenderLevelNormalEffectHashDict.Clear();
        LowRenderLevelAttackEffectHashDict.Clear();
    }

    /// <summary>
    /// Null or empty input yields string.Empty. At low quality, a name that already contains
    /// "_@LOW@" maps to itself. Any other name maps to name + "_@LOW@" if VerifyLocalRes confirms
    /// that resource as a T_SkillEffect, and otherwise to the name itself. For example, "Fire"
    /// becomes "Fire_@LOW@" only when that resource exists, and stays "Fire" when it does not. Each
    /// result is cached, so the check runs once per name.
    /// </summary>
    public static string GetRenderLevelAdaptiveNormalEffectMainName(string _effectName)
    {
        if (string.IsNullOrEmpty(_effectName))
        {
            return string.Empty;
        }

        if (RenderQualityManager.IsLowLevel())
        {
            string _ret = null;

            // A cache hit returns the earlier result without checking again, even if local
            // resources have changed since then.
            if (LowRenderLevelNormalEffectHashDict.TryGetValue(_effectName, out _ret))
            {
                return _ret;
            }

            _ret = _effectName;
            if (_effectName.Contains("_@LOW@"))
            {
                LowRenderLevelNormalEffectHashDict.Add(_effectName, _ret);
            }
            else
            {
                _ret = _effectName + "_@LOW@";
                if (!LocalValidResourceDescSerialization.VerifyLocalRes(_ret, ResType.T_SkillEffect))
                {
                    _ret = _effectName;
                }
                LowRenderLevelNormalEffectHashDict.Add(_effectName, _ret);
            }

            return _ret;
        }
        else
        {
            return _effectName;
        }
    }

    /// <summary>
    /// Follows the same rules as the skill effect lookup, but checks the variant against
    /// T_Skill_AttackObject and caches the result in the attack effect table.
    /// </summary>
    public static string GetRenderLevelAdaptiveAttackEffectMainName(string _effectName)
    {
        if (string.IsNullOrEmpty(_effectName))
        {
            return string.Empty;
        }

        if (RenderQualityManager.IsLowLevel())
        {
            string _ret = null;

            if (LowRenderLevelAttackEffectHashDict.TryGetValue(_effectName, out _ret))
            {
                return _ret;
            }

            _ret = _effectName;
            if (_effectName.Contains("_@LOW@"))
            {
                LowRenderLevelAttackEffectHashDict.Add(_effectName, _ret);
            }
            else
            {
                _ret = _effectName + "_@LOW@";
                if (!LocalValidResourceDescSerialization.VerifyLocalRes(_ret, ResType.T_Skill_AttackObject))
                {
                    _ret = _effectName;
                }
                LowRenderLevelAttackEffectHashDict.Add(_effectName, _ret);
            }

            return _ret;
        }
        else
        {
            return _effectName;
        }
    }

    /// <summary>
    /// The single instance is created on the first read of this property and reused afterwards.
    /// </summary>
    public static DynamicEffectManager Instance
    {
        get
        {
            if (null == _mInstance)
            {
                _mInstance = new DynamicEffectManager();
            }

            return _mInstance;
        }
    }

    public void Init()
    {
    }
}
