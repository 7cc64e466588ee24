/*
 * A MonoBehaviour that only holds serialized references set up in the Unity Inspector. These cover
 * keyed dummy and effect objects, pick and hit agents, renderers, controller components, hand,
 * mount, rider and wing transforms, and weapon descriptions. It has no methods, so its public
 * fields are its whole interface. WeaponDesc groups one weapon's object, attack agent, collider,
 * shoot point and trail under a string key, and DummyDesc pairs a key with a GameObject.
 */
using System;
using UnityEngine;
public class CharacterConfigDataDesc: MonoBehaviour
{
    /// <summary>
    /// DummyObjects, EffectLqObjects and CharacterStickEffectObjects hold DummyDesc entries, so
    /// each GameObject carries a key string rather than being known only by its array index.
    /// </summary>
    [SerializeField]
    public DummyDesc[] DummyObjects;
    [SerializeField]
    public DummyDesc[] EffectLqObjects;
    [SerializeField]
    public DummyDesc[] CharacterStickEffectObjects;
    [SerializeField]
    public GameObject BloodDummyObject;
    [SerializeField]
    public Vector3 BloodDummyObjectLocalPosition=Vector3.zero;
    [SerializeField]
    public PickAgent[] PickAgents;
    [SerializeField]
    public HitedAgent[] HitedAgents;
    [SerializeField]
    public Projector mProjectorLight;
    [SerializeField]
    public WeaponDesc[] WeaponDescs;
    // 变色组件，开启后，角色所有的部分，都会变成红色。受击表现需要。
    [SerializeField]
    public HitedColorEffect HitColorEffectAgent;
    /////////////////////////////////////////////////////////////////////////////////////
    // Character main resources
    [SerializeField]
    public GameObject[] RendererObjects;
    /// <summary>
    /// This is a single GameObject despite the plural name, unlike RendererObjects above.
    /// </summary>
    [SerializeField]
    public GameObject MainControllerObjects;
    /////////////////////////////////////////////////////////////////////////////////////
    // Animation Regcieve
    [SerializeField]
    public AnimationEventReciverInterface MERI;
    // 动画播放器
    [SerializeField]
    public CharacterAnimationAgent CAA;
    // 执行开始播放动画的代理
    [SerializeField]
    public CharacterCommandInterfaceAgent CCIA;
    /////////////////////////////////////////////////////////////////////////////////////
    // 受击接收器
    [SerializeField]
    public CharacterHitedReceiverAgent CHRA;
    // 位置同步器
    [SerializeField]
    public CharacterPositionSyncAgent CPSA;
    // 数据支持同步
    [SerializeField]
    public EvniDataSupportSyncModuleAgent EDSSMA;
    // 技能释放
    [SerializeField]
    public SkillExecModuleAgent SEMA;
    /////////////////////////////////////////////////////////////////////////////////////
    // Dead Action Observer
    [SerializeField]
    public CharacterDeadActionController CDAC;
    // Player Role Control
    [SerializeField]
    public CharacterJoystickController CJC;
    [SerializeField]
    public CharacterForwardMoveController CFMC;
    /////////////////////////////////////////////////////////////////////////////////////
    // Dead body down effect
    [SerializeField]
    public CharacterDeadBodyDownEffectController CBBDEC;
    /////////////////////////////////////////////////////////////////////////////////////
    [SerializeField]
    public CharacterScaleEffectController CSEC;
    [SerializeField]
    public GameObject Hand_R;
    [SerializeField]
    public GameObject Hand_L;
    [SerializeField]
    public GameObject ManualIndicator;
    [SerializeField]
    public GameObject ShadowEffect;
    [SerializeField]
    public GameObject[] SubRootNodes;
    [SerializeField]
    public ManualIndicatorAgent[] ManualIndicatorAgents;
    [SerializeField]
    public SkinnedMeshRenderer[] SkinRenders;

    [SerializeField]
    public CharacterBindCameraController BindMovie;
    [SerializeField]
    public Rigidbody RootRigibody;
    [SerializeField]
    public RootRigidbodyController RootRigibodyControllerRef;
    [SerializeField]
    public Transform MountLink;
    [SerializeField]
    public Transform RiderLink;
    [SerializeField]
    public Transform WingLink;
    [SerializeField]
    public EyeSwitchController EyeController;

    [SerializeField]
    public Transform GuardianPositionNode;

    /// <summary>
    /// Marked Serializable so Unity can save the WeaponDescs entries and show them in the
    /// Inspector.
    /// </summary>
    [Serializable]
    public class WeaponDesc
    {
        /// <summary>
        /// Names the weapon within WeaponDescs. Nothing in this class keeps keys unique, so
        /// duplicates are possible.
        /// </summary>
        public string key;
        public GameObject WeaponObject;
        public AttackAgent AttackAgentObject;
        public Collider WeaponCollider;
        public Transform ShootPositionObject;
        /// <summary>
        /// Xft.XWeaponTrail is a type from the Xft namespace and is referenced with its full name.
        /// </summary>
        public Xft.XWeaponTrail WeaponTrail;
    }
}
/// <summary>
/// DummyDesc is declared at top level, outside CharacterConfigDataDesc, so other classes can use it
/// without qualifying it.
/// </summary>
[Serializable]
public class DummyDesc
{
    [SerializeField]
    public string key;
    [SerializeField]
    public GameObject DummyObject;
}
