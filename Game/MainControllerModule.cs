/*
 * Pools PlayMaker state machines used as character main controllers, one stack per
 * MainControllerType. GetMainControllerInstance pops a pooled one or loads the prefab named for
 * the type, records its type and activates it. DiscardMainController deactivates it and pushes it
 * back on its type's stack, destroying any it did not hand out. Init runs lazily on first use.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 角色主控制器(PlayMaker状态机)的加载与回收池.
/// 四种主控制器(手动/英雄/AI/远端从属)各自一个池, 角色绑定时取出, 销毁时还回.
/// </summary>
public class MainControllerModule
{
    static MainControllerModule mInstance = null;

    public static MainControllerModule Instance
    {
        get
        {
            if (mInstance == null)
            {
                mInstance = new MainControllerModule();
            }
            return mInstance;
        }
    }

    /// 回收池, 下标是 MainControllerType.
    private readonly Stack<PlayMakerFSM>[] mPools = new Stack<PlayMakerFSM>[(int)MainControllerType.MCT_MAX];
    /// 取出的控制器对应的类型.
    private readonly Dictionary<PlayMakerFSM, MainControllerType> mUsedControllers = new Dictionary<PlayMakerFSM, MainControllerType>();
    /// 回收的控制器挂在这里.
    private GameObject mRoot = null;

    /// <summary>
    /// Replaces every pool with an empty stack and forgets handed-out controllers; objects already
    /// under mRoot stay in the scene.
    /// </summary>
    public void Init()
    {
        for (int i = 0; i < mPools.Length; i++)
        {
            mPools[i] = new Stack<PlayMakerFSM>();
        }
        mUsedControllers.Clear();

        if (mRoot == null)
        {
            mRoot = new GameObject("MainControllerPool");
            // Kept across scene loads so pooled controllers are not destroyed with the scene.
            GameObject.DontDestroyOnLoad(mRoot);
        }
    }

    static string ControllerName(MainControllerType _type)
    {
        switch (_type)
        {
            case MainControllerType.MCT_Manual: return iCharacterControllerBaseInterface.Manual_MainControllerFsmName;
            case MainControllerType.MCT_Hero: return iCharacterControllerBaseInterface.Hero_MainControllerFsmName;
            case MainControllerType.MCT_AI: return iCharacterControllerBaseInterface.AI_MainControllerFsmName;
            case MainControllerType.MCT_RemoteSlave: return iCharacterControllerBaseInterface.RemoteSlave_MainControllerFsmName;
        }
        // Any other type, MCT_MAX included, gives a null name.
        return null;
    }

    /// <summary>
    /// 取一个主控制器: 池里有就复用, 否则加载新的. 返回的对象是激活的.
    /// </summary>
    public static PlayMakerFSM GetMainControllerInstance(MainControllerType _type)
    {
        MainControllerModule self = Instance;
        // A null first pool means Init has not run yet.
        if (self.mPools[0] == null)
        {
            self.Init();
        }

        PlayMakerFSM fsm = null;
        Stack<PlayMakerFSM> pool = self.mPools[(int)_type];
        // Destroyed Unity objects compare equal to null, so controllers destroyed while pooled are
        // popped and skipped.
        while (pool.Count > 0 && fsm == null)
        {
            fsm = pool.Pop();
        }

        if (fsm == null)
        {
            string name = ControllerName(_type);
            GameObject go = ResourceMoudle.LoadGameObject(name, ResType.T_RoleMainController);
            if (go == null)
            {
                HayUtil.Debug.LogError("[MainControllerModule][主控制器加载失败][" + name + "]");
                return null;
            }
            go.name = name;
            fsm = go.GetComponent<PlayMakerFSM>();
            if (fsm == null)
            {
                fsm = go.AddComponent<PlayMakerFSM>();
            }
        }

        // Recording the type lets DiscardMainController return it to the right stack.
        self.mUsedControllers[fsm] = _type;
        // Detached from the pool root so it sits at the scene root until the caller parents it.
        fsm.transform.parent = null;
        fsm.gameObject.SetActive(true);
        return fsm;
    }

    /// <summary>
    /// 回收主控制器: 停用并挂回池的根节点, 不是从本模块取出的直接销毁.
    /// </summary>
    public static void DiscardMainController(PlayMakerFSM _fsm)
    {
        if (_fsm == null)
        {
            return;
        }

        MainControllerModule self = Instance;
        MainControllerType type;
        if (!self.mUsedControllers.TryGetValue(_fsm, out type))
        {
            // Controllers this module did not hand out are destroyed rather than pooled.
            GameObject.Destroy(_fsm.gameObject);
            return;
        }

        self.mUsedControllers.Remove(_fsm);
        // Deactivated before reparenting so the pooled state machine stops updating while it
        // waits.
        _fsm.gameObject.SetActive(false);
        _fsm.transform.parent = self.mRoot != null ? self.mRoot.transform : null;
        self.mPools[(int)type].Push(_fsm);
    }
}
