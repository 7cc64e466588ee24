/*
 * Finds named helper nodes in a character's transform hierarchy, exposes flags and sizes taken
 * from its configs, sets camp-based tags and layers, and moves or turns the character root. Node
 * lookups either copy references from the config descriptor or walk the hierarchy depth-first by
 * name. The walks fill the link, dummy and effect fields and collections. Position changes in this
 * file go through SetPosition or ForceSetPosition, which write the same group of position fields
 * and then force the root's NodeLinkMaster to resync. The remote slave methods compare the current
 * planar position with the front received sync sample and snap only when the gap exceeds a range
 * and the navigation checks allow the target point. The FSM helpers forward parameters and events
 * to the active PlayMaker controller.
 */
using System;
using UnityEngine;

public abstract partial class iCharacterControllerBaseInterface : iManagedObjectInterface
{
    /// <summary>
    /// Hides every swapped skin object and shows every default skin object, putting the default
    /// look back.
    /// </summary>
    private void ResetDefaultSkinMesh()
    {
        if (mSkinRenderObjectDict.Count > 0)
        {
            foreach (var item in mSkinRenderObjectDict)
            {
                // SetActive is called only on objects whose active state differs from the wanted
                // one.
                if (item.Value.activeSelf)
                    item.Value.SetActive(false);
            }
        }
        if (mDefaultSkinRenderObjects.Count > 0)
        {
            for (int i = 0; i < mDefaultSkinRenderObjects.Count; ++i)
            {
                if (!mDefaultSkinRenderObjects[i].activeSelf)
                    mDefaultSkinRenderObjects[i].SetActive(true);
            }
        }
    }

    public CharacterBindCameraController BindCamera
    {
        set
        {
            this.mBindCamera = value;
        }
        get
        {
            return this.mBindCamera;
        }
    }

    /// <summary>
    /// Does nothing when no camera is bound; otherwise the four timing and strength values go
    /// straight to the bound camera.
    /// </summary>
    public void PlayRadialBlurEffect(float durationTime = 3, float blurFadeinTime = 1, float blurFadeOutTime = 0f, float blurStrength = 0.8f)
    {
        if (this.BindCamera == null)
            return;
        this.BindCamera.PlayRadialBlurEffect(durationTime, blurFadeinTime, blurFadeOutTime, blurStrength);
    }

    public void PlayBindCameraMovie(string _key)
    {

        if (this.BindCamera != null)
        {
            this.BindCamera.PlayCameraMovie(_key);
        }
    }

    public void PlayBindCameraMovieWithoutGround(string _key, bool _hideUICamera, float _hideUICameraTime, bool _sameAsAnimationLenght)
    {
        if (this.BindCamera != null)
        {
            this.BindCamera.PlayCameraMovieWithoutGround(_key, _hideUICamera, _hideUICameraTime, _sameAsAnimationLenght);
        }
    }

    public void StopBindCameraMovie()
    {
        if (this.BindCamera != null)
        {
            this.BindCamera.StopCameraMovie();
        }
    }

    /// <summary>
    /// Each of the three nodes is first set to the root transform, so it points at the root when
    /// there is no config descriptor. The config then overrides only the links it actually holds;
    /// for example, a descriptor with WingLink set but RiderLink null changes only the wing node.
    /// </summary>
    public void GetMountAndRiderAndWingLinkNode()
    {
        this.mRiderLinkNode = this.mCharacterRootGameObjectRef.transform;
        this.mJewelryWingLinkNode = this.mCharacterRootGameObjectRef.transform;
        this.GuardianPositionNode = this.mCharacterRootGameObjectRef.transform;
        if (this.ConfigDataDescRef != null)
        {
            this.mRiderLinkNode = this.ConfigDataDescRef.RiderLink == null ? this.mCharacterRootGameObjectRef.transform : this.ConfigDataDescRef.RiderLink;
            this.mJewelryWingLinkNode = this.ConfigDataDescRef.WingLink == null ? this.mCharacterRootGameObjectRef.transform : this.ConfigDataDescRef.WingLink;
            this.GuardianPositionNode = this.ConfigDataDescRef.GuardianPositionNode == null ? this.mCharacterRootGameObjectRef.transform : this.ConfigDataDescRef.GuardianPositionNode;
        }
    }

    /// <summary>
    /// Depth-first search for the node whose name equals GuardianPositionNodeKey. A matching node's
    /// children are not searched, but the loop in the caller continues through its siblings, so
    /// when several nodes match, the last one in pre-order wins.
    /// </summary>
    private void _GetGuardianPositionNode(GameObject _node)
    {
        if (_node == null)
            return;
        if (_node.name == GuardianPositionNodeKey)
        {
            GuardianPositionNode = _node.transform;
            return;
        }
        if (_node.transform.childCount > 0)
        {
            for (int i = 0; i < _node.transform.childCount; ++i)
            {
                Transform cc = _node.transform.GetChild(i);
                _GetGuardianPositionNode(cc.gameObject);
            }
        }
    }

    /// <summary>
    /// Same depth-first name search as the guardian lookup, writing mJewelryWingLinkNode; a later
    /// match in pre-order overwrites an earlier one.
    /// </summary>
    private void _GetWingLinkNode(GameObject _node)
    {
        if (_node == null)
            return;
        if (_node.name == JewelryWingLinkNodeKeyWord)
        {
            this.mJewelryWingLinkNode = _node.transform;
            return;
        }
        if (_node.transform.childCount > 0)
        {
            for (int i = 0; i < _node.transform.childCount; ++i)
            {
                Transform cc = _node.transform.GetChild(i);
                _GetWingLinkNode(cc.gameObject);
            }
        }
    }

    private void _GetMountLinkNode(GameObject _node)
    {
        if (_node == null)
            return;
        if (_node.transform.childCount > 0)
        {
            for (int i = 0; i < _node.transform.childCount; ++i)
            {
                Transform cc = _node.transform.GetChild(i);
                _GetMountLinkNode(cc.gameObject);
            }
        }
    }

    /// <summary>
    /// Same depth-first name search, writing mRiderLinkNode; a match ends the descent into that
    /// branch only.
    /// </summary>
    private void _GetRiderLinkNode(GameObject _node)
    {
        if (_node == null)
            return;
        if (_node.name == RiderLinkNodeKeyWord)
        {
            mRiderLinkNode = _node.transform;
            return;
        }
        if (_node.transform.childCount > 0)
        {
            for (int i = 0; i < _node.transform.childCount; ++i)
            {
                Transform cc = _node.transform.GetChild(i);
                _GetRiderLinkNode(cc.gameObject);
            }
        }
    }

    /// <summary>
    /// Clears the bound camera first, so a missing descriptor or movie leaves it null instead of
    /// keeping a stale one. The Owner back-reference is set only when a camera was found.
    /// </summary>
    public void GetCameraMovie()
    {
        mBindCamera = null;
        if (this.ConfigDataDescRef != null && this.ConfigDataDescRef.BindMovie != null)
            mBindCamera = this.ConfigDataDescRef.BindMovie;
        if (this.mBindCamera != null)
            this.mBindCamera.Owner = this;
    }

    public GameObject ProjectorController
    {
        get { return mProjectorController; }
    }

    /// <summary>
    /// Takes the blood dummy from the descriptor. mProjectorController is assigned only when a
    /// projector light exists, so otherwise it keeps its previous value.
    /// </summary>
    public virtual void GetBloodDummyObject()
    {
        if (this.ConfigDataDescRef != null)
        {
            this.mBloodDummyObjectRef = this.ConfigDataDescRef.BloodDummyObject;
            if (this.ConfigDataDescRef.mProjectorLight != null)
                this.mProjectorController = this.ConfigDataDescRef.mProjectorLight.gameObject;
        }
    }

    /// <summary>
    /// Hierarchy variant of the blood dummy lookup. Besides the object, it stores the node's local
    /// position at the time of the search.
    /// </summary>
    private void GetBloodDummyObject(GameObject _node)
    {
        if (_node == null)
            return;
        if (_node.name == mBloodDummyObjectName)
        {
            mBloodDummyObjectRef = _node;
            mBloodDummyObjectLocalPosition = _node.transform.localPosition;
            return;
        }
        if (_node.transform.childCount > 0)
        {
            for (int i = 0; i < _node.transform.childCount; ++i)
            {
                Transform cc = _node.transform.GetChild(i);
                GetBloodDummyObject(cc.gameObject);
            }
        }
    }

    /// <summary>
    /// Collects every node whose name contains the stick-effect prefix. The search does not stop at
    /// a match, so children of a matching node are searched too.
    /// </summary>
    private void GetAllCharacterStickEffectObject(GameObject _node)
    {
        if (_node == null)
            return;
        if (_node.name.Contains(CharacterStickEffectObjectNamePrefix))
        {
            // The key is the name minus its first prefix-length characters; for a prefix P, a node
            // named P+"Head" gets the key "Head".
            string _key = _node.name.Substring(CharacterStickEffectObjectNamePrefix.Length, _node.name.Length - CharacterStickEffectObjectNamePrefix.Length);
            // Dictionary.Add throws on a duplicate key, so two nodes that yield the same key make
            // the walk fail partway through.
            mCharacterStickEffectObjectDict.Add(_key, _node);
            mCharacterStickEffectObjectList.Add(_node);
        }
        if (_node.transform.childCount > 0)
        {
            for (int i = 0; i < _node.transform.childCount; ++i)
            {
                Transform cc = _node.transform.GetChild(i);
                GetAllCharacterStickEffectObject(cc.gameObject);
            }
        }
    }

    /// <summary>
    /// Collects nodes whose name contains the LQ prefix, keyed by their full name, and keeps
    /// walking into their children. Duplicate full names make Add throw.
    /// </summary>
    private void GetAllLQEffectObject(GameObject _node)
    {
        if (_node == null)
            return;
        if (_node.name.Contains(LQEffectObjectNamePrefix))
        {
            mEffectLqObjectDict.Add(_node.name, _node);
            mEffectLqObjectList.Add(_node);
        }
        if (_node.transform.childCount > 0)
        {
            for (int i = 0; i < _node.transform.childCount; ++i)
            {
                Transform cc = _node.transform.GetChild(i);
                GetAllLQEffectObject(cc.gameObject);
            }
        }
    }

    /// <summary>
    /// One walk fills three things: the dummy dictionary, the hit-dummy list and ManualIndicator.
    /// </summary>
    private void GetAllDummyObject(GameObject _node)
    {
        if (_node == null)
            return;

        if (_node.name.Contains(mDummyObjectNamePrefix))
        {
            // The dummy key is the name with the prefix length cut from the front, as with the
            // stick effects.
            string dummyName = _node.name.Substring(mDummyObjectNamePrefix.Length, _node.name.Length - mDummyObjectNamePrefix.Length);
            mDummyObjectDict.Add(dummyName, _node);

            // A dummy whose key contains HitDummyObjectKey is also listed as a hit dummy, keeping
            // both the key and the object.
            if (dummyName.Contains(HitDummyObjectKey))
            {
                DummyDesc tempDesc = new DummyDesc();
                tempDesc.key = dummyName;
                tempDesc.DummyObject = _node;
                mHitDummyObjectList.Add(tempDesc);
            }
        }
        // An exact name match, checked independently of the prefix test; when several nodes match,
        // the last one visited wins.
        if (_node.name == mManualIndicatorName)
            ManualIndicator = _node;
        if (_node.transform.childCount > 0)
        {
            for (int i = 0; i < _node.transform.childCount; ++i)
            {
                Transform cc = _node.transform.GetChild(i);
                GetAllDummyObject(cc.gameObject);
            }
        }
    }

    /// <summary>
    /// 当前角色的ID由Enity ID 和 CharacterManager 共同组成,Entity ID 低32位 CharacterManager id 高32位
    /// </summary>
    public ulong ID
    {
        set
        {
            mCharacterID = value;
        }
        get
        {
            return mCharacterID;
        }
    }

    /// <summary>
    /// Lazily caches the string form of the ID.
    /// </summary>
    public string IDStr
    {
        get
        {
            // An ID of 0 caches an empty string, which IsNullOrEmpty treats as unset, so later
            // reads try again and pick up a nonzero ID once it has been assigned.
            if (string.IsNullOrEmpty(mCharacterIDStr))
            {
                if (mCharacterID != 0)
                    mCharacterIDStr = cCharacterManager.GetCharacterStringIDFromUlongID(mCharacterID);
                else
                    mCharacterIDStr = string.Empty;
            }
            return mCharacterIDStr;
        }
    }

    public UInt32 TemplateID
    {
        get { return AvatarConfig.mCharacterTemplateID; }
    }

    /// <summary>
    /// Battle entities report their live entity's template when VerifyEntity passes and fall back
    /// to the avatar config's template otherwise; other characters always use the avatar config's
    /// template.
    /// </summary>
    public UInt32 BattleEntityTemplate
    {
        get
        {
            if (IsBattleEntity)
                return VerifyEntity ? this.Entity.TemplateID : TemplateID;
            return TemplateID;
        }
    }

    /// <summary>
    /// Prefers the avatar config's prefab name, and uses the stored name only when there is no
    /// config. BindPrefabName always returns the stored one.
    /// </summary>
    public string PrefabName
    {
        get
        {
            if (AvatarConfig != null)
                return AvatarConfig.mCharacterPrefabName;
            return mCharacterPrefabName;
        }
    }

    public string EntityNote
    {
        get { return AvatarConfig.EntityNote; }
    }

    public string BindPrefabName
    {
        get { return mCharacterPrefabName; }
    }

    /// <summary>
    /// Without a battle entity config, hit look-at and hit color both default to on and AntiIdleHit
    /// defaults to off.
    /// </summary>
    public bool EnableHitLookAtAction
    {
        get
        {
            if (this.BattleEntityConfig != null)
                return this.BattleEntityConfig.mEnableHitLookAtAction;
            return true;
        }
    }

    public bool EnableHitColorEffect
    {
        get
        {
            if (this.BattleEntityConfig != null)
                return this.BattleEntityConfig.mEnableHitColorEffect;
            return true;
        }
    }

    public bool AntiIdleHit
    {
        get
        {
            if (this.BattleEntityConfig != null)
                return this.BattleEntityConfig.mAntiIdleHit;
            return false;
        }
    }

    /// <summary>
    /// The battle-entity state properties share one pattern. They are false unless the camp is a
    /// battle entity camp and Entity is non-null; otherwise they ask the entity.
    /// </summary>
    public bool BattleEntityInverseChaos
    {
        get
        {
            if (CharacterConfigDefine.IsBattleEntity(this.Camp))
            {
                if (this.Entity == null)
                    return false;
                return this.Entity.HasInverseChaos();
            }
            return false;
        }
    }

    public bool BattleEntityRandomChaos
    {
        get
        {
            if (CharacterConfigDefine.IsBattleEntity(this.Camp))
            {
                if (this.Entity == null)
                    return false;
                return this.Entity.HasRandomChaos();
            }
            return false;
        }
    }

    public bool BattleEntityKnockDec
    {
        get
        {
            if (CharacterConfigDefine.IsBattleEntity(this.Camp))
            {
                if (this.Entity == null)
                    return false;
                return this.Entity.HaveHitKnockDecMask();
            }
            return false;
        }
    }
    
    //恐惧状态
    public bool BattleEntityIsFeartState
    {
        get
        {
            if (CharacterConfigDefine.IsBattleEntity(this.Camp))
            {
                if (this.Entity == null)
                    return false;
                return this.Entity.HasFearState();
            }
            return false;
        }
    }
    public bool BattleEntityDisableManualCommandMask
    {
        get
        {
            if (CharacterConfigDefine.IsBattleEntity(this.Camp))
            {
                if (this.Entity == null)
                    return false;
                // Manual commands count as disabled when either the manual mask or the
                // actived-command mask is set.
                return this.Entity.DisableManualCommandMask() || this.Entity.DisableActivedCommandMask();
            }
            return false;
        }
    }

    public bool BattleEntityDisableAIHitAndRunActionMask
    {
        get
        {
            if (CharacterConfigDefine.IsBattleEntity(this.Camp))
            {
                if (this.Entity == null)
                    return false;
                return this.Entity.DisableAIHitAndRunAction();
            }
            return false;
        }
    }

    public bool BattleEntityDisableActivedCommandMask
    {
        get
        {
            if (CharacterConfigDefine.IsBattleEntity(this.Camp))
            {
                if (this.Entity == null)
                    return false;
                return this.Entity.DisableActivedCommandMask();
            }
            return false;
        }
    }

    /// <summary>
    /// The Add and Del mask calls are forwarded only when VerifyEntity is true and are silently
    /// skipped otherwise, so an Add and a later Del can reach the entity unevenly if verification
    /// changes in between.
    /// </summary>
    public void AddDisTranAvatarMask()
    {
        if (this.VerifyEntity)
        {
            this.Entity.AddDisTranAvatarMask();
        }
    }

    public void DelDisTranAvatarMask()
    {
        if (this.VerifyEntity)
        {
            this.Entity.DelDisTranAvatarMask();
        }
    }

    public void AddDisDebuffTranAvatarMask()
    {
        if (this.VerifyEntity)
        {
            this.Entity.AddDisDebuffTranAvatarMask();
        }
    }

    public void DelDisDebuffTranAvatarMask()
    {
        if (this.VerifyEntity)
        {
            this.Entity.DelDisDebuffTranAvatarMask();
        }
    }

    public void AddDisBuffTranAvatarMask()
    {
        if (this.VerifyEntity)
        {
            this.Entity.AddDisBuffTranAvatarMask();
        }
    }

    public void DelDisBuffTranAvatarMask()
    {
        if (this.VerifyEntity)
        {
            this.Entity.DelDisBuffTranAvatarMask();
        }
    }

    public bool BattleEntityHasExecControlTypeBuff
    {
        get
        {
            if (CharacterConfigDefine.IsBattleEntity(this.Camp))
            {
                if (this.Entity == null)
                    return false;
                return this.Entity.HasExecControlBuff;
            }
            return false;
        }
    }

    /// <summary>
    /// The config flag is ORed with the knock-decrease mask, so an entity with that mask resists
    /// pushes even when the config says no. The same holds for heavy hit-down below.
    /// </summary>
    public bool AntiPush
    {
        get
        {
            if (this.BattleEntityConfig != null)
                return this.BattleEntityConfig.mAntiPush || BattleEntityKnockDec;
            return BattleEntityKnockDec;
        }
    }

    public bool AntiHeavyHitDown
    {
        get
        {
            if (this.BattleEntityConfig != null)
                return this.BattleEntityConfig.mAntiHeavyHitDownEvent || BattleEntityKnockDec;
            return BattleEntityKnockDec;
        }
    }

    /// <summary>
    /// Reads BattleEntityConfig without the null check the flag properties use, so a battle entity
    /// config must exist.
    /// </summary>
    public CharacterConfigDefine.CharacterTableType TableType
    {
        get { return this.BattleEntityConfig.mCharacterTableType; }
    }

    /// <summary>
    /// Moves an object into the dead tag and layer, whatever camp it had.
    /// </summary>
    public static void _SetCharacterToDead(GameObject _obj)
    {
        if (_obj == null)
            return;

        _obj.tag = UnityLayerAndTags.mUnityTag_Dead;
        _obj.layer = UnityLayerAndTags.mUnityLayer_Dead_LayerIndex;
    }

    /// <summary>
    /// Hero and Player camps share the hero tag and layer. Camps not listed leave the object's tag
    /// and layer unchanged.
    /// </summary>
    public static void _SetCharacterDamageObjectTagAndLayer(LocalEntityCamp _camp, GameObject _obj)
    {
        switch (_camp)
        {
            case LocalEntityCamp.Camp_LocalEnemy:
                {
                    _obj.tag = UnityLayerAndTags.mUnityTag_Enemy;
                    _obj.layer = UnityLayerAndTags.mUnityLayer_Enemy_LayerIndex;
                }
                break;
            case LocalEntityCamp.Camp_LocalHero:
            case LocalEntityCamp.Camp_LocalPlayer:
                {
                    _obj.tag = UnityLayerAndTags.mUnityTag_Hero;
                    _obj.layer = UnityLayerAndTags.mUnityLayer_Hero_LayerIndex;
                }
                break;
            case LocalEntityCamp.Camp_LocalNeutral:
                {
                    _obj.tag = UnityLayerAndTags.mUnityTag_Neutral;
                    _obj.layer = UnityLayerAndTags.mUnityLayer_Neutral_LayerIndex;
                }
                break;
            case LocalEntityCamp.Camp_Unkown:
                {
                    _obj.tag = UnityLayerAndTags.mUnityTag_Unkown;
                    _obj.layer = UnityLayerAndTags.mUnityLayer_Unkown_LayerIndex;
                }
                break;
        }
    }

    /// <summary>
    /// Unlike the damage mapping, the Player camp gets its own pick tag and layer. Unknown uses the
    /// plain unknown tag rather than a pick variant.
    /// </summary>
    public static void _SetCharacterPickObjectTagAndLayer(LocalEntityCamp _camp, GameObject _obj)
    {
        switch (_camp)
        {
            case LocalEntityCamp.Camp_LocalPlayer:
                {
                    _obj.tag = UnityLayerAndTags.mUnityTag_Player_pick;
                    _obj.layer = UnityLayerAndTags.mUnityLayer_Player_pick_LayerIndex;
                }
                break;
            case LocalEntityCamp.Camp_LocalEnemy:
                { 
                    _obj.tag = UnityLayerAndTags.mUnityTag_Enemy_pick;
                    _obj.layer = UnityLayerAndTags.mUnityLayer_Enemy_pick_LayerIndex;
                }
                break;
            case LocalEntityCamp.Camp_LocalHero:
                {
                    _obj.tag = UnityLayerAndTags.mUnityTag_Hero_pick;
                    _obj.layer = UnityLayerAndTags.mUnityLayer_Hero_pick_LayerIndex;
                }
                break;
            case LocalEntityCamp.Camp_LocalNeutral:
                {
                    _obj.tag = UnityLayerAndTags.mUnityTag_Neutral_pick;
                    _obj.layer = UnityLayerAndTags.mUnityLayer_Neutral_pick_LayerIndex;
                }
                break;
            case LocalEntityCamp.Camp_Unkown:
                {
                    _obj.tag = UnityLayerAndTags.mUnityTag_Unkown;
                    _obj.layer = UnityLayerAndTags.mUnityLayer_Unkown_LayerIndex;
                }
                break;
        }
    }

    public static void _SetCharacterAttackObjectTagAndLayer(LocalEntityCamp _camp, GameObject _obj)
    {
        switch (_camp)
        {
            case LocalEntityCamp.Camp_LocalEnemy:
                {
                    _obj.tag = UnityLayerAndTags.mUnityTag_EnemyAttack;
                    _obj.layer = UnityLayerAndTags.mUnityLayer_EnemyAttack_LayerIndex;
                }
                break;
            case LocalEntityCamp.Camp_LocalHero:
            case LocalEntityCamp.Camp_LocalPlayer:
                {
                    _obj.tag = UnityLayerAndTags.mUnityTag_HeroAttack;
                    _obj.layer = UnityLayerAndTags.mUnityLayer_HeroAttack_LayerIndex;
                }
                break;
            case LocalEntityCamp.Camp_LocalNeutral:
                {
                    _obj.tag = UnityLayerAndTags.mUnityTag_NeutralAttack;
                    _obj.layer = UnityLayerAndTags.mUnityLayer_NeutralAttack_LayerIndex;
                }
                break;
            case LocalEntityCamp.Camp_Unkown:
                {
                    _obj.tag = UnityLayerAndTags.mUnityTag_Unkown;
                    _obj.layer = UnityLayerAndTags.mUnityLayer_Unkown_LayerIndex;
                }
                break;
        }
    }

    /// <summary>
    /// Same camp mapping as the GameObject overload, but stored on the controller's Tag and Layer
    /// instead of being applied to an object directly.
    /// </summary>
    public static void _SetCharacterAttackObjectTagAndLayer(LocalEntityCamp _camp, DynamicAttackObjectController _controller)
    {
        switch (_camp)
        {
            case LocalEntityCamp.Camp_LocalEnemy:
                {
                    _controller.Tag = UnityLayerAndTags.mUnityTag_EnemyAttack;
                    _controller.Layer = UnityLayerAndTags.mUnityLayer_EnemyAttack_LayerIndex;
                }
                break;
            case LocalEntityCamp.Camp_LocalHero:
            case LocalEntityCamp.Camp_LocalPlayer:
                {
                    _controller.Tag = UnityLayerAndTags.mUnityTag_HeroAttack;
                    _controller.Layer = UnityLayerAndTags.mUnityLayer_HeroAttack_LayerIndex;
                }
                break;
            case LocalEntityCamp.Camp_LocalNeutral:
                {
                    _controller.Tag = UnityLayerAndTags.mUnityTag_NeutralAttack;
                    _controller.Layer = UnityLayerAndTags.mUnityLayer_NeutralAttack_LayerIndex;
                }
                break;
            case LocalEntityCamp.Camp_Unkown:
                {
                    _controller.Tag = UnityLayerAndTags.mUnityTag_Unkown;
                    _controller.Layer = UnityLayerAndTags.mUnityLayer_Unkown_LayerIndex;
                }
                break;
        }
    }

    public float DeadDelayTime
    {
        // Returns the larger of the configured delay and the minimum. For example, with a minimum
        // of 1 and a configured 0.5, it returns 1, and the minimum is also used when there is no
        // config.
        get { return this.AvatarConfig == null ? mDeadMinDelayTime : (AvatarConfig.DeadDelayTime > mDeadMinDelayTime ? AvatarConfig.DeadDelayTime : mDeadMinDelayTime); }
    }

    public float CharacterRadius
    {
        get
        {
            if (this.AvatarConfig == null)
                return CharacterConfigDefine.DefaultCharacterRadius;
            // The configured radius scales with the entity's scale factor; a radius of 0.5 at a
            // factor of 2 gives 1.
            return this.AvatarConfig.mCharacterRadius * this.BattleEntityScaleFactor;
        }
    }

    public String EntityName
    {
        get { return this.AvatarConfig.EntityName; }
    }

    public float CharacterIdlePoseCrossShowPreTime
    {
        // Returned negated, so a configured 0.2 comes back as -0.2.
        get { return -this.AvatarConfig.mCharacterIdlePoseCrossShowPreTime; }
    }

    /// <summary>
    /// 通过服务器指令施放技能后
    /// </summary>
    public void RemoteSlaveEntitySyncRemotePositionForFireSkill(Int32 _SkillTemplate, String _SkillTargetIDStr)
    {
        // Only non-master copies that already hold received sync data are corrected.
        if (IsLocalMaster)
            return;
        if (!HasRemotePositionReceiver)
            return;
        // Positions are compared on the ground plane, with world x and z packed into a Vector2.
        Vector2 MasterPos = Vector2.zero;
        MasterPos.x = RootPosition.x;
        MasterPos.y = RootPosition.z;
        LocalRemoteBattleEnityPositionSyncDateReceiver positionSyncReceiver = RemotePositionReceiver;
        if (!positionSyncReceiver.HasSyncData)
            return;

        if (string.IsNullOrEmpty(_SkillTargetIDStr))
            return;
        if (_SkillTargetIDStr == cCharacterManager.ErrorUniqueCharacterIDStr)
            return;
        if (!SkillControllerContextManager.Valid(_SkillTemplate))
            return;
        UInt64 TargetID = cCharacterManager.GetCharacterUlongIDFromStringID(_SkillTargetIDStr);
        // A target string that converts to 0, or that names this character itself, is ignored.
        if (UInt64.MinValue == TargetID)
            return;
        if (TargetID == ID)
            return;
        iCharacterControllerBaseInterface TargetEntity = cCharacterManager.GetCharacterInBattleAllGroup(TargetID);
        if (TargetEntity == null)
            return;
        Vector2 MasterTargetPos = Vector2.zero;
        MasterTargetPos.x = TargetEntity.RootPosition.x;
        MasterTargetPos.y = TargetEntity.RootPosition.z;
        float MasterTargetRadius = TargetEntity.CharacterRadius;

        // The skill's reach is scaled by the career factor, with the melee factor taking
        // precedence, and other careers keep the raw reach.
        float MaxAttackDis = SkillControllerContextManager.GetSkillMaxAttackDistance(_SkillTemplate);

        if (IsMeleeCareer)
            MaxAttackDis *= CharacterConfigDefine.SkillDistanceFactor_CareerMelee;
        else if (IsRemoteCareer)
            MaxAttackDis *= CharacterConfigDefine.SkillDistanceFactor_CareerRemote;

        // The threshold is reach plus the target's radius, floored at 1. For example, a reach of 3
        // and a radius of 0.5 give 3.5, so a target 5 away triggers a correction, and a total of
        // 0.4 would be raised to 1.
        float TargetMaxDis = Mathf.Clamp(MaxAttackDis + MasterTargetRadius, 1, float.MaxValue);

        // If the target is already within range locally, no correction is needed.
        if (ArpgAUX.PositionDistanceIsLessEqual(MasterPos, MasterTargetPos, TargetMaxDis))
            return;
        LocalRemoteBattleEnityPositionSyncDate syncdata = positionSyncReceiver.QueryFrontSyncData;
        Vector3 SyncPostion = syncdata.SyncPosition;
        Vector2 ToSyncPosition = Vector2.zero;
        ToSyncPosition.x = SyncPostion.x;
        ToSyncPosition.y = SyncPostion.z;

        //校验点位
        if (NavigationCommon.IsBlock(ToSyncPosition.x, ToSyncPosition.y) && NavigationCommon.IsBlockNavLayerGround(ToSyncPosition.x, ToSyncPosition.y))
            return;
        // Gaps of 0.5 or less are left alone so small jitter does not cause a snap.
        if (ArpgAUX.PositionDistanceIsLessEqual(MasterPos, ToSyncPosition, 0.5f))
            return;
        float deltaDis = Vector2.Distance(MasterPos, ToSyncPosition);
        // The size of the jump is reported before the snap, measured from the pre-snap position.
        LevelSettleDataMoudle.ReportForceSyncSkillPositionEvent(ID, deltaDis);
        SetPosition(SyncPostion);
    }

    /// <summary>
    /// 从机对象同步主机位置坐标
    /// 触发条件之一,大于等于设定的位置偏差
    /// </summary>
    public void RemoteSlaveEntitySyncRemotePosition(float _deltaDis)
    {
        // Non-positive deltas return early, but for melee and remote careers the passed delta is
        // replaced by a configured constant times the career factor. Only other careers use the
        // caller's value as the threshold.
        if (IsLocalMaster)
            return;
        if (_deltaDis <= 0)
            return;
        if (!HasRemotePositionReceiver)
            return;
        LocalRemoteBattleEnityPositionSyncDateReceiver positionSyncReceiver = RemotePositionReceiver;
        if (!positionSyncReceiver.HasSyncData)
            return;
        LocalRemoteBattleEnityPositionSyncDate syncdata = positionSyncReceiver.QueryFrontSyncData;

        Vector3 SyncPostion = syncdata.SyncPosition;
        Vector2 ToSyncPosition = Vector2.zero;
        ToSyncPosition.x = SyncPostion.x;
        ToSyncPosition.y = SyncPostion.z;
        Vector2 MasterPos = Vector2.zero;
        MasterPos.x = RootPosition.x;
        MasterPos.y = RootPosition.z;

        if (IsMeleeCareer)
            _deltaDis = ConstValue.RemoteSlaveForceSyncRemotePositionMaxDistanceInSkillEventMeleeCareer.Value * CharacterConfigDefine.SkillDistanceFactor_CareerMelee;
        else if (IsRemoteCareer)
            _deltaDis = ConstValue.RemoteSlaveForceSyncRemotePositionMaxDistanceInSkillEventRemoteCareer.Value * CharacterConfigDefine.SkillDistanceFactor_CareerRemote;

        // No snap while the front sync position lies within the threshold of the current position.
        if (ArpgAUX.PositionDistanceIsLessEqual(ToSyncPosition, MasterPos, _deltaDis))
            return;
        // Unlike the skill variant, a single IsBlock hit is enough to reject the point.
        if (NavigationCommon.IsBlock(ToSyncPosition.x, ToSyncPosition.y))
            return;
        SetPosition(SyncPostion);
    }

    /// <summary>
    /// Only the first position is checked against the navigation grid, and the fallback is applied
    /// as it is.
    /// </summary>
    public void SetPosition(Vector3 _position, Vector3 _defaultPos)
    {
        if (NavigationCommon.IsValidGrid(_position.x, _position.z))
        {
            SetPosition(_position);
        }
        else
        {
            SetPosition(_defaultPos);
        }
    }
    public Vector3 BattleEntityValidPosition
    {
        get { return mBattleEntityValidPosition; }
        // Only Hero and Enemy camps accept writes through this setter. SetPosition and
        // ForceSetPosition write the field directly, so they update it for every camp.
        set {
            if (this.Camp == LocalEntityCamp.Camp_LocalHero || this.Camp == LocalEntityCamp.Camp_LocalEnemy)            
                mBattleEntityValidPosition = value;
        }
    }

    /// <summary>
    /// The height is resolved before anything is stored so every position field gets the same y.
    /// The y always comes from the ground height at x,z, or from the last valid height when the
    /// lookup returns the error value; for example, an error while the last valid height is 2 puts
    /// the character at y = 2.
    /// </summary>
    public virtual void SetPosition(Vector3 _Position)
    {
        //结婚传送过来的_Position.y可能为-1了
        _Position.y = NavigationCommon.GetGroundHeight(_Position.x, _Position.z);
            if (_Position.y == NavigationCommon.ERRORGROUNDHEIGHT)
            {
                _Position.y = LastStandValidGroundHeight;
            }

            // Updated on every call, so a fallback keeps the previous valid height for the next
            // failure.
            LastStandValidGroundHeight = _Position.y;

        mCharacterSyncPosition = _Position;
        AveWorldPosition = _Position;
        // Keeps the section cell bookkeeping in step with the new position before the transform
        // moves.
        SyncFutureSectionCellPosition(_Position, false, false);
        mBattleEntityValidPosition = _Position;
        mCharacterRootGameObjectRef.transform.position = _Position;

        // Forces linked objects to follow the root right away instead of waiting for their normal
        // update.
        NodeLinkMaster tempCharacterRootNodeLink = mCharacterRootGameObjectRef.GetComponent<NodeLinkMaster>();
        if (tempCharacterRootNodeLink != null)
            tempCharacterRootNodeLink.FroceSync();
    }

    /// <summary>
    /// Keeps the given y, and unlike SetPosition it neither queries the ground height, updates
    /// LastStandValidGroundHeight nor syncs the section cell.
    /// </summary>
    public virtual void ForceSetPosition(Vector3 _Position)
    {
        mCharacterSyncPosition = _Position;
        AveWorldPosition = _Position;
        mBattleEntityValidPosition = _Position;
        mCharacterRootGameObjectRef.transform.position = _Position;

        NodeLinkMaster tempCharacterRootNodeLink = mCharacterRootGameObjectRef.GetComponent<NodeLinkMaster>();
        if (tempCharacterRootNodeLink != null)
            tempCharacterRootNodeLink.FroceSync();
    }

    /// <summary>
    /// Makes the sync targets match wherever the root currently is, so no pending movement remains.
    /// </summary>
    public virtual void ResetSyncPosition()
    {
        mCharacterSyncPosition = RootPosition;
        AveWorldPosition = RootPosition;
    }

    public void LookAt(Vector3 targetPos)
    {
        mCharacterRootGameObjectRef.transform.LookAt(targetPos);
        NodeLinkMaster tempCharacterRootNodeLink = this.mCharacterRootGameObjectRef.GetComponent<NodeLinkMaster>();
        if (tempCharacterRootNodeLink != null)
            tempCharacterRootNodeLink.FroceSync();
    }

    /// <summary>
    /// The rotation is reset to identity before rotating, so the angle is an absolute yaw relative
    /// to the parent rather than a turn added to the current facing; calling it twice with 90 still
    /// leaves 90.
    /// </summary>
    public void SetDirect(float _eulerAnglesY)
    {
        mCharacterRootGameObjectRef.transform.localRotation = Quaternion.identity;
        mCharacterRootGameObjectRef.transform.Rotate(Vector3.up, _eulerAnglesY, Space.Self);
        NodeLinkMaster tempCharacterRootNodeLink = this.mCharacterRootGameObjectRef.GetComponent<NodeLinkMaster>();
        if (tempCharacterRootNodeLink != null)
            tempCharacterRootNodeLink.FroceSync();
    }

    public float eulerAngleY
    {
        get
        {
            // World-space yaw, which Unity reports in the range 0 to 360.
            return mCharacterRootGameObjectRef.transform.eulerAngles.y;
        }
    }

    public void ReportSkillError()
    {
    }

    public void ReportBuffError()
    {
    }

    public void ReportAutoSkillError()
    {
    }

#region 内部角色FSM
    //设置角色PlayMaker的int参数
    public void SetCharacterFsmParameter(String _FsmParaName, Int32 _Paramter)
    {
        // Every overload forwards the name and value to PMHelper together with the currently
        // active FSM controller, so parameters go to whichever controller is active at call time.
        PMHelper.SetFsmParamter(AcitvedFsmController, _FsmParaName, _Paramter);
    }

    //设置角色PlayMaker的float参数
    public void SetCharacterFsmParameter(String _FsmParaName, float _Paramter)
    {
        PMHelper.SetFsmParamter(AcitvedFsmController, _FsmParaName, _Paramter);
    }

    //设置角色PlayMaker的bool参数
    public void SetCharacterFsmParameter(String _FsmParaName, bool _Paramter)
    {
        PMHelper.SetFsmParamter(AcitvedFsmController, _FsmParaName, _Paramter);
    }

    //设置角色PlayMaker的string参数
    public void SetCharacterFsmParameter(String _FsmParaName, String _Paramter)
    {
        PMHelper.SetFsmParamter(AcitvedFsmController, _FsmParaName, _Paramter);
    }

    //设置角色PlayMaker的Vector2参数
    public void SetCharacterFsmParameter(String _FsmParaName, Vector2 _Paramter)
    {
        PMHelper.SetFsmParamter(AcitvedFsmController, _FsmParaName, _Paramter);
    }

    //设置角色PlayMaker的Vector3参数
    public void SetCharacterFsmParameter(String _FsmParaName, Vector3 _Paramter)
    {
        PMHelper.SetFsmParamter(AcitvedFsmController, _FsmParaName, _Paramter);
    }

    //设置角色PlayMaker的Color参数
    public void SetCharacterFsmParameter(String _FsmParaName, Color _Paramter)
    {
        PMHelper.SetFsmParamter(AcitvedFsmController, _FsmParaName, _Paramter);
    }

    //设置角色PlayMaker的Quaternion参数
    public void SetCharacterFsmParameter(String _FsmParaName, Quaternion _Paramter)
    {
        PMHelper.SetFsmParamter(AcitvedFsmController, _FsmParaName, _Paramter);
    }

    //设置角色PlayMaker的Gameobject参数
    public void SetCharacterFsmParameter(String _FsmParaName, GameObject _Paramter)
    {
        PMHelper.SetFsmParamter(AcitvedFsmController, _FsmParaName, _Paramter);
    }

    //设置角色PlayMaker的Material参数
    public void SetCharacterFsmParameter(String _FsmParaName, Material _Paramter)
    {
        PMHelper.SetFsmParamter(AcitvedFsmController, _FsmParaName, _Paramter);
    }

    //设置角色PlayMaker的Texture参数
    public void SetCharacterFsmParameter(String _FsmParaName, Texture _Paramter)
    {
        PMHelper.SetFsmParamter(AcitvedFsmController, _FsmParaName, _Paramter);
    }

    public void SetCharacterFsmParameter(String _FsmParaName, Rect _Paramter)
    {
        PMHelper.SetFsmParamter(AcitvedFsmController, _FsmParaName, _Paramter);
    }

    public void SetCharacterFsmParameter(String _FsmParaName, UnityEngine.Object _Paramter)
    {
        PMHelper.SetFsmParamter(AcitvedFsmController, _FsmParaName, _Paramter);
    }

    /// <summary>
    /// Like the parameter setters, the event goes to whichever FSM controller is active at call
    /// time.
    /// </summary>
    public void SendCharacterFsmEvent(String _eventName)
    {
        PMHelper.SendEvent(AcitvedFsmController, _eventName);
    }
#endregion
}
