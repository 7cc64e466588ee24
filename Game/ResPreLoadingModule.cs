/*
 * Clears the previous scene's objects and pools, pre-instantiates characters, effects, skills,
 * buffs, attack objects, UI prefabs and drop items ahead of entering a space, then loads
 * controllers, effects and sounds a frame at a time afterwards. Callers fill the static request
 * lists on PreLoadingExecutor, attach an executor subclass to a GameObject and call StartPreLoad;
 * the PreLoading coroutine uses the lists, reports progress through ResourceLoadWnd, enters the
 * scene and calls the virtual PreLoadingIsFinished hook. Subclasses route the hooks to their own
 * module. StartDelayLoading then works through the delay lists and ends by calling
 * DelayLoadingIsFinished. TowerPreLoadingModule shows one module that builds its executor and
 * starts this flow.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System.Xml.Serialization;

/// <summary>
/// Request to pre-instantiate mPreLoadCount copies of one character template; PreLoading casts the
/// count to uint and skips the entry whose template ID equals the local player's.
/// </summary>
public class CharacterPreLoadingUnit
{
    public int mPreLoadCount;
    public uint mCharacterTemplateID;
    public bool isFriend;
}

/// <summary>
/// Shared by three lists: for the dummy NPC list mEffectName is the name passed to
/// PreLoadDummyNPCCharacter, and for the dummy effect and effect lists it is checked and pooled as
/// a T_SkillEffect resource.
/// </summary>
public class EffectPreLoadingUnit
{
    public int   mPreLoadCount;
    public string mEffectName;
}

public class AttackObjectPreLoadingUnit
{
    public int    mPreLoadCount;
    public string mAttackObjectName;
}

public class SkillPreLoadningUnit
{
    public int mPreLoadCount;
    public int mSkillTemplateID;
}

public class BuffPreLoadingUnit
{
    public int mPreLoadCount;
    public int mBuffTemplateID;
}

/// <summary>
/// The count is already uint here and is passed unchanged to NGUIGameObjectPoolManager.PreLoad.
/// </summary>
public class UIDynamicPreLoadingUnit
{
    public uint   mPreLoadCount;
    public string mUIPrefabName;
}

/// <summary>
/// MonoBehaviour so it can run coroutines; all request lists are static, so every executor instance
/// and every module sees and changes the same lists.
/// </summary>
public class PreLoadingExecutor : MonoBehaviour
{
    /// <summary>
    /// Yielded between preload batches. In a Unity coroutine an int yield waits one frame whatever
    /// its value, so this is not a frame count.
    /// </summary>
    public static readonly uint mPreLoadStepRate = 0;
    public static readonly int mDropItemPreLoadCount = 16;
    /// <summary>
    /// Batch size for PreLoading: the loops yield when the index is a multiple of 5, so a 12-entry
    /// list yields at indices 0, 5 and 10, three frames in all.
    /// </summary>
    public static readonly int mPreLoadCountStepIdle = 5;
    /// <summary>
    /// With a step of 1, _i % 1 is always 0, so DelayLoading yields after every entry it actually
    /// loads.
    /// </summary>
    public static readonly int mDelayLoadCountStepIdle = 1;
    /// <summary>
    /// Used as a yield value, so it waits one frame, not five.
    /// </summary>
    public static readonly int mDelayLoadIdleLenght = 5;
    public static List<CharacterPreLoadingUnit> mPreLoadCharacterList         = new List<CharacterPreLoadingUnit>();
    public static List<SkillPreLoadningUnit>    mPreLoadSkillList             = new List<SkillPreLoadningUnit>();
    public static List<BuffPreLoadingUnit>      mPreLoadBuffList              = new List<BuffPreLoadingUnit>();
    public static List<EffectPreLoadingUnit>    mPreLoadDummyNPCList          = new List<EffectPreLoadingUnit>();
    public static List<EffectPreLoadingUnit>    mPreLoadDummyEffectList       = new List<EffectPreLoadingUnit>();
    public static List<EffectPreLoadingUnit>    mPreLoadEffectList            = new List<EffectPreLoadingUnit>();
    public static List<AttackObjectPreLoadingUnit> mPreLoadAttackObjectList   = new List<AttackObjectPreLoadingUnit>();
    public static List<string>                  mPreLoadWndPrefabList         = new List<string>();
    public static List<UIDynamicPreLoadingUnit> mPreLoadUIDynamicPrefabList   = new List<UIDynamicPreLoadingUnit>();
    public static List<string>                  mPreLoadEffectSoundList       = new List<string>();
    public static List<string>                  mPreLoadDropItemList          = new List<string>();
    /// <summary>
    /// Progress added per loaded object; PreLoading recomputes it each run from the total request
    /// count.
    /// </summary>
    public static float ObjectAddStep = 1.0f;
    /// <summary>
    /// Delay lists hold plain asset names; each loaded entry gets one pooled instance or one audio
    /// clip.
    /// </summary>
    public static List<string> mDelayLoadSkillControllerList = new List<string>();
    public static List<string> mDelayLoadBuffControllerList  = new List<string>();
    public static List<string> mDelayLoadEffectList          = new List<string>();
    public static List<string> mDelayLoadAttackObjectList    = new List<string>();
    public static List<string> mDelayLoadEffectSoundList     = new List<string>();
    /// <summary>
    /// True when any of the five delay lists has an entry; StartDelayLoading uses it to decide
    /// whether a coroutine is needed at all.
    /// </summary>
    public static bool HasDelayLoadingRes
    {
        get
        {
            return mDelayLoadSkillControllerList.Count + mDelayLoadBuffControllerList.Count + mDelayLoadEffectList.Count + mDelayLoadAttackObjectList.Count + mDelayLoadEffectSoundList.Count > 0;
        }
    }
    /// <summary>
    /// Empties every request and delay list, including the dummy NPC, dummy effect and effect-sound
    /// lists that PreLoading itself leaves untouched.
    /// </summary>
    public static void ClearAll()
    {
        mPreLoadCharacterList.Clear();
        mPreLoadSkillList.Clear();
        mPreLoadBuffList.Clear();
        mPreLoadDummyNPCList.Clear();
        mPreLoadDummyEffectList.Clear();
        mPreLoadEffectList.Clear();
        mPreLoadAttackObjectList.Clear();
        mPreLoadWndPrefabList.Clear();
        mPreLoadUIDynamicPrefabList.Clear();
        mPreLoadEffectSoundList.Clear();
        mPreLoadDropItemList.Clear();
        mDelayLoadSkillControllerList.Clear();
        mDelayLoadBuffControllerList.Clear();
        mDelayLoadEffectList.Clear();
        mDelayLoadAttackObjectList.Clear();
        mDelayLoadEffectSoundList.Clear();
    }
    //---------------------------------------------------------------------
    //
    // For PreLoad
    //
    //---------------------------------------------------------------------
    public virtual void PreLoadingIsFinished()
    {
    }
    /// <summary>
    /// Hook called when DelayLoading ends, or at once from StartDelayLoading when nothing is
    /// queued; empty here.
    /// </summary>
    public virtual void DelayLoadingIsFinished()
    {
    }

    /// <summary>
    /// Resets the loading window's percent before the coroutine starts; later progress goes through
    /// ResourceLoadWnd.AddPercent.
    /// </summary>
    public void StartPreLoad()
    {
        PreLoadingWnd.Percent = 0.0f;
        StartCoroutine(PreLoading());
    }
    
    /// <summary>
    /// Runs in three phases: release old objects and pools, instantiate everything requested in the
    /// static lists, then enter the scene and call the finish hook. Frames are yielded between
    /// steps so the loading screen can redraw.
    /// </summary>
    IEnumerator PreLoading()
    {
        if( AllWndInstance.Instance.SystemMessageWndInstance.IsOpen() )
        {
            AllWndInstance.Instance.SystemMessageWndInstance.Show();
        }

        // The head bar controller is hidden during loading and turned back on after the scene is
        // entered.
        if (AllWndInstance.Instance.RolesHeadBarManagerController != null)
        {
            AllWndInstance.Instance.RolesHeadBarManagerController.SetActive(false);
        }
        // Scene objects go first, then the characters, then each pool family, with a frame between
        // the heavier steps.
        ResourceMoudle.ManualDestroySceneGameObjects();
        yield return 2;
        // Release progress: 0.1*0.1 = 0.01 of MaxProcessPercent here plus four later steps of
        // 0.2*0.2 = 0.04, giving 0.17 in all for this phase.
        float _releaseResStep = ResourceLoadWnd.MaxProcessPercent * 0.1f * 0.1f;
        ResourceLoadWnd.AddPercent(_releaseResStep);
        cCharacterManager.DiscardCloneBattleEntitys();
        cCharacterManager.Instance.ReleaseAllCharacter();
        yield return 5;
        _releaseResStep = ResourceLoadWnd.MaxProcessPercent * 0.2f * 0.2f;
        ResourceLoadWnd.AddPercent(_releaseResStep);
        PoolManager.Instance.ClearAllPool();
        yield return 1;
        _releaseResStep = ResourceLoadWnd.MaxProcessPercent * 0.2f * 0.2f;
        ResourceLoadWnd.AddPercent(_releaseResStep);
        DynamicObjectManager.ManualCleanDynamicObject();
        AssetCachePoolModule.CleanAllAssetPool();
        GameObjectPoolManager.Instance.ClearAllPool();
        NGUIGameObjectPoolManager.Instance.ClearAllPool();
        DummyGameObjectPoolManager.Instance.ClearAllPool();
        AsynGameObjectPoolManager.Instance.ClearAllPool();
        _releaseResStep = ResourceLoadWnd.MaxProcessPercent * 0.2f * 0.2f;
        ResourceLoadWnd.AddPercent(_releaseResStep);
        AudioClipManager.Instance.ReleaseEffectSound();
        _releaseResStep = ResourceLoadWnd.MaxProcessPercent * 0.2f * 0.2f;
        ResourceLoadWnd.AddPercent(_releaseResStep);
        UIDrawCall.ReleaseInactive();
        yield return 0;

        // Up to 0.4 of MaxProcessPercent is shared evenly by all requested objects. Example: a
        // maximum of 100 and 20 requests give ObjectAddStep = 40 / 20 = 2 per object.
        float _objectResStep = ResourceLoadWnd.MaxProcessPercent * 0.4f;
        int _maxObjectCount = mPreLoadCharacterList.Count +
                              mPreLoadDummyNPCList.Count +
                              mPreLoadDummyEffectList.Count +
                              mPreLoadEffectList.Count +
                              mPreLoadSkillList.Count +
                              mPreLoadAttackObjectList.Count +
                              mPreLoadWndPrefabList.Count +
                              mPreLoadUIDynamicPrefabList.Count +
                              mPreLoadEffectSoundList.Count +
                              mPreLoadDropItemList.Count +
                              mPreLoadBuffList.Count;
        // Float divided by int is float division, so an all-empty request set gives a non-finite
        // step instead of an exception; no loop then runs to add it.
        ObjectAddStep = _objectResStep / _maxObjectCount;

        // The local player's avatar and guardian are refreshed before the character loop, which
        // skips the player's template.
        if (!cCharacterManager.VerifyLocalPlayer)
        {
            cCharacterManager.Instance.RefreshLocalPlayerAvatar(true);
            cCharacterManager.Instance.RefreshLocalPlayerGuardian();
        }

        if (mPreLoadCharacterList.Count > 0)
        {
            for (int _i = 0; _i < mPreLoadCharacterList.Count; ++_i)
            {
                // The player's own template is not preloaded, and that entry adds no progress and
                // does not yield.
                if (cCharacterManager.Player != null && mPreLoadCharacterList[_i].mCharacterTemplateID == cCharacterManager.Player.TemplateID)
                {
                    continue;
                }
                // PreLoadCharacter takes a uint count, hence the cast of the int field.
                cCharacterManager.Instance.PreLoadCharacter(mPreLoadCharacterList[_i].mCharacterTemplateID, (uint)(mPreLoadCharacterList[_i].mPreLoadCount));
                ResourceLoadWnd.AddPercent(ObjectAddStep);
                if (_i % mPreLoadCountStepIdle == 0)
                {
                    yield return mPreLoadStepRate;
                }
            }
        }
        if (mPreLoadDummyNPCList.Count > 0)
        {
            for (int _i = 0; _i < mPreLoadDummyNPCList.Count; ++_i)
            {
                cCharacterManager.Instance.PreLoadDummyNPCCharacter(mPreLoadDummyNPCList[_i].mEffectName, (uint)(mPreLoadDummyNPCList[_i].mPreLoadCount));
                ResourceLoadWnd.AddPercent(ObjectAddStep);
                if (_i % mPreLoadCountStepIdle == 0)
                {
                    yield return mPreLoadStepRate;
                }
            }
        }
        if (mPreLoadDummyEffectList.Count > 0)
        {
            for (int _i = 0; _i < mPreLoadDummyEffectList.Count; ++_i)
            {
                // Names with no valid local T_SkillEffect resource are skipped; a skipped entry
                // adds no progress and, because continue bypasses the modulo check, yields no
                // frame.
                if (!LocalValidResourceDescSerialization.VerifyLocalRes(mPreLoadDummyEffectList[_i].mEffectName, ResType.T_SkillEffect))
                {
                    continue;
                }

                DummyGameObjectPoolManager.Instance.PreLoad(mPreLoadDummyEffectList[_i].mEffectName, ResType.T_SkillEffect, (uint)(mPreLoadDummyEffectList[_i].mPreLoadCount));
                ResourceLoadWnd.AddPercent(ObjectAddStep);
                if (_i % mPreLoadCountStepIdle == 0)
                {
                    yield return mPreLoadStepRate;
                }
            }
        }
        if (mPreLoadEffectList.Count > 0)
        {
            for (int _i = 0; _i < mPreLoadEffectList.Count; ++_i)
            {
                if (!LocalValidResourceDescSerialization.VerifyLocalRes(mPreLoadEffectList[_i].mEffectName, ResType.T_SkillEffect))
                {
                    continue;
                }

                // Skipped when a pool for the effect already exists and holds at least the
                // requested number of instances. Example: a request for 3 is skipped when the pool
                // has 4 and loaded when it has 2.
                if (GameObjectPoolManager.Instance.VerifyPool(mPreLoadEffectList[_i].mEffectName, ResType.T_SkillEffect) && (GameObjectPoolManager.Instance.QueryPoolInstanceCount(mPreLoadEffectList[_i].mEffectName, ResType.T_SkillEffect) >= mPreLoadEffectList[_i].mPreLoadCount))
                {
                    continue;
                }
                DynamicEffectManager.Instance.PreLoadEffect(mPreLoadEffectList[_i].mEffectName, mPreLoadEffectList[_i].mPreLoadCount);
                ResourceLoadWnd.AddPercent(ObjectAddStep);
                if (_i % mPreLoadCountStepIdle == 0)
                {
                    yield return mPreLoadStepRate;
                }
            }
        }
        if (mPreLoadSkillList.Count > 0)
        {
            for (int _i = 0; _i < mPreLoadSkillList.Count; ++_i)
            {
                SkillControllerContextManager.Instance.PreLoadSkill(mPreLoadSkillList[_i].mSkillTemplateID, mPreLoadSkillList[_i].mPreLoadCount);
                ResourceLoadWnd.AddPercent(ObjectAddStep);
                if (_i % mPreLoadCountStepIdle == 0)
                {
                    yield return mPreLoadStepRate;
                }
            }
        }
        if (mPreLoadBuffList.Count > 0)
        {
            for (int _i = 0; _i < mPreLoadBuffList.Count; ++_i)
            {
                BuffControllerContextManager.Instance.PreLoadBuff(mPreLoadBuffList[_i].mBuffTemplateID, mPreLoadBuffList[_i].mPreLoadCount);
                ResourceLoadWnd.AddPercent(ObjectAddStep);
                if (_i % mPreLoadCountStepIdle == 0)
                {
                    yield return mPreLoadStepRate;
                }
            }
        }
        if (mPreLoadAttackObjectList.Count > 0)
        {
            for (int _i = 0; _i < mPreLoadAttackObjectList.Count; ++_i)
            {
                if (!LocalValidResourceDescSerialization.VerifyLocalRes(mPreLoadAttackObjectList[_i].mAttackObjectName, ResType.T_Skill_AttackObject))
                {
                    continue;
                }

                // Same rule as for effects: an attack object pool that already holds enough
                // instances is not added to.
                if (GameObjectPoolManager.Instance.VerifyPool(mPreLoadAttackObjectList[_i].mAttackObjectName, ResType.T_Skill_AttackObject) && (GameObjectPoolManager.Instance.QueryPoolInstanceCount(mPreLoadAttackObjectList[_i].mAttackObjectName, ResType.T_Skill_AttackObject) >= mPreLoadAttackObjectList[_i].mPreLoadCount))
                {
                    continue;
                }
                DynamicSkillAttackObjectManager.Instance.PreLoadAttackObject(mPreLoadAttackObjectList[_i].mAttackObjectName, mPreLoadAttackObjectList[_i].mPreLoadCount);
                ResourceLoadWnd.AddPercent(ObjectAddStep);
                if ( _i % mPreLoadCountStepIdle == 0 )
                {
                    yield return mPreLoadStepRate;
                }
            }
        }
        if( mPreLoadWndPrefabList.Count > 0 )
        {
            // Each window entry only advances progress by one step and waits one frame.
            for (int _i = 0; _i < mPreLoadWndPrefabList.Count; ++_i )
            {
                ResourceLoadWnd.AddPercent(ObjectAddStep);
                yield return mPreLoadStepRate;
            }
        }
        if (mPreLoadUIDynamicPrefabList.Count > 0)
        {
            for (int _i = 0; _i < mPreLoadUIDynamicPrefabList.Count; ++_i)
            {
                NGUIGameObjectPoolManager.Instance.PreLoad(mPreLoadUIDynamicPrefabList[_i].mUIPrefabName, ResType.T_DynamicUIPrefab, mPreLoadUIDynamicPrefabList[_i].mPreLoadCount);
                ResourceLoadWnd.AddPercent(ObjectAddStep);
                if (_i % mPreLoadCountStepIdle == 0)
                {
                    yield return mPreLoadStepRate;
                }
            }
            // An extra frame after the UI batch, on top of the per-batch yields.
            yield return 0;
        }
        if (mPreLoadDropItemList.Count > 0)
        {
            for (int _i = 0; _i < mPreLoadDropItemList.Count; ++_i)
            {
                if (!LocalValidResourceDescSerialization.VerifyLocalRes(mPreLoadDropItemList[_i], ResType.T_DropItem))
                {
                    continue;
                }
                // Drop items ignore any per-item count and always request mDropItemPreLoadCount
                // (16) instances.
                DropItemObjectCreater.Instance.PreLoadDropItem(mPreLoadDropItemList[_i], mDropItemPreLoadCount);
                ResourceLoadWnd.AddPercent(ObjectAddStep);
                if (_i % mPreLoadCountStepIdle == 0)
                {
                    yield return mPreLoadStepRate;
                }
            }
            yield return 0;
        }
        // These eight lists are emptied so the next run starts fresh; the dummy NPC, dummy effect
        // and effect-sound lists stay filled until ClearAll.
        mPreLoadCharacterList.Clear();
        mPreLoadEffectList.Clear();
        mPreLoadSkillList.Clear();
        mPreLoadBuffList.Clear();
        mPreLoadAttackObjectList.Clear();
        mPreLoadWndPrefabList.Clear();
        mPreLoadUIDynamicPrefabList.Clear();
        mPreLoadDropItemList.Clear();
        // The scene is entered only after every preload batch, using the space ID held by
        // cGameChiefDispatcher.
        cSceneManager.Instance.EnterScene( cGameChiefDispatcher.SpaceDataID );

        yield return 1;

        // Final progress: 0.1 after entering the scene and 0.05 after the head bar is restored.
        ResourceLoadWnd.AddPercent(ResourceLoadWnd.MaxProcessPercent * 0.1f);

        if (AllWndInstance.Instance.RolesHeadBarManagerController != null)
        {
            AllWndInstance.Instance.RolesHeadBarManagerController.SetActive(true);
        }

        ResourceLoadWnd.AddPercent(ResourceLoadWnd.MaxProcessPercent * 0.05f);

        NavigationDataDefine.ActiveAllSpaceLayer();
        
        // Virtual dispatch lets each executor subclass pass completion to its own module.
        PreLoadingIsFinished();
    }



    //--------------------------------------------------------------
    //
    //  DelayLoad：Entities不是瞬间全部加载完毕，所以需要后续分帧加载Controllers。
    //
    //--------------------------------------------------------------
    protected void StartDelayLoading()
    {
        // When nothing is queued the finish hook runs at once, in the same call, rather than on a
        // later frame.
        if( HasDelayLoadingRes )
        {
            StartCoroutine(DelayLoading());
	    }
	    else
	    {
            DelayLoadingIsFinished();
	    }
    }
    protected void StopDelayLoading()
    {
        // Stops every coroutine on this component, so calling it during PreLoading stops that too.
        StopAllCoroutines();
    }
    /// <summary>
    /// Five phases in fixed order (skill controllers, buff controllers, effects, attack objects,
    /// effect sounds), with one frame between phases. Each name must have a valid local resource
    /// and is loaded once, as a single pooled instance or audio clip.
    /// </summary>
    IEnumerator DelayLoading()
    {
        if (mDelayLoadSkillControllerList.Count > 0)
        {
            for (int _i = 0; _i < mDelayLoadSkillControllerList.Count; ++_i)
            {
                string _assetName = mDelayLoadSkillControllerList[_i];

                if (!LocalValidResourceDescSerialization.VerifyLocalRes(_assetName, ResType.T_Inner_SkillPrimaryController))
                {
                    continue;
                }

                // Unlike PreLoading, any existing pool is enough to skip the name, whatever its
                // instance count.
                if (GameObjectPoolManager.Instance.VerifyPool(_assetName, ResType.T_Inner_SkillPrimaryController))
                {
                    continue;
                }
                GameObjectPoolManager.Instance.PreLoad(_assetName, ResType.T_Inner_SkillPrimaryController, 1);
                if (_i % mDelayLoadCountStepIdle == 0)
                {
                    yield return mDelayLoadIdleLenght;
                }
            }
            // Cleared only after its loop completes; a coroutine stopped midway leaves the
            // remaining names for the next run.
            mDelayLoadSkillControllerList.Clear();
        }
        yield return 1;
        if (mDelayLoadBuffControllerList.Count > 0)
        {
            for (int _i = 0; _i < mDelayLoadBuffControllerList.Count; ++_i)
            {
                string _assetName = mDelayLoadBuffControllerList[_i];

                if (!LocalValidResourceDescSerialization.VerifyLocalRes(_assetName, ResType.T_Inner_BuffController))
                {
                    continue;
                }

                if (GameObjectPoolManager.Instance.VerifyPool(_assetName, ResType.T_Inner_BuffController))
                {
                    continue;
                }
                GameObjectPoolManager.Instance.PreLoad(_assetName, ResType.T_Inner_BuffController, 1);
                if (_i % mDelayLoadCountStepIdle == 0)
                {
                    yield return mDelayLoadIdleLenght;
                }
            }
            mDelayLoadBuffControllerList.Clear();
        }
        yield return 1;
        if (mDelayLoadEffectList.Count > 0)
        {
            for (int _i = 0; _i < mDelayLoadEffectList.Count; ++_i)
            {
                string _assetName = mDelayLoadEffectList[_i];

                if (!LocalValidResourceDescSerialization.VerifyLocalRes(_assetName, ResType.T_SkillEffect))
                {
                    continue;
                }

                if (GameObjectPoolManager.Instance.VerifyPool(_assetName, ResType.T_SkillEffect))
                {
                    continue;
                }
                GameObjectPoolManager.Instance.PreLoad(_assetName, ResType.T_SkillEffect, 1);
                if (_i % mDelayLoadCountStepIdle == 0)
                {
                    yield return mDelayLoadIdleLenght;
                }
            }
            mDelayLoadEffectList.Clear();
        }
        yield return 1;
        if (mDelayLoadAttackObjectList.Count > 0)
        {
            for (int _i = 0; _i < mDelayLoadAttackObjectList.Count; ++_i)
            {
                string _assetName = mDelayLoadAttackObjectList[_i];

                if (!LocalValidResourceDescSerialization.VerifyLocalRes(_assetName, ResType.T_Skill_AttackObject))
                {
                    continue;
                }

                if (GameObjectPoolManager.Instance.VerifyPool(_assetName, ResType.T_Skill_AttackObject))
                {
                    continue;
                }
                GameObjectPoolManager.Instance.PreLoad(_assetName, ResType.T_Skill_AttackObject, 1);
                if (_i % mDelayLoadCountStepIdle == 0)
                {
                    yield return mDelayLoadIdleLenght;
                }
            }
            mDelayLoadAttackObjectList.Clear();
        }
        yield return 1;
        if (mDelayLoadEffectSoundList.Count > 0)
        {
            for (int _i = 0; _i < mDelayLoadEffectSoundList.Count; ++_i)
            {
                string _assetName = mDelayLoadEffectSoundList[_i];

                if (!LocalValidResourceDescSerialization.VerifyLocalRes(_assetName, ResType.T_EffectSound))
                {
                    continue;
                }

                if (AudioClipManager.Instance.VerifyAudioClip(_assetName, ResType.T_EffectSound))
                {
                    continue;
                }
                AudioClipManager.Instance.PreLoadAudioClip(_assetName, ResType.T_EffectSound);
                // Sounds yield one frame after each clip actually loaded.
                yield return 1;
            }
            mDelayLoadEffectSoundList.Clear();
        }
        // Waits five seconds of scaled game time after the last phase before reporting completion.
        yield return new WaitForSeconds(5);
        DelayLoadingIsFinished();
    }
}

/// <summary>
/// Makes the protected start and stop methods callable from outside and sends both completion hooks
/// to MainCityPreLoadingModule.
/// </summary>
public class MainCityPreLoadingExecutor : PreLoadingExecutor
{
    public void StartDelayLoading()
    {
        base.StartDelayLoading();
    }
    public void StopDelayLoading()
    {
        base.StopDelayLoading();
    }
    public override void PreLoadingIsFinished()
    {
        MainCityPreLoadingModule.PreLoadIsFinished();
    }
    public override void DelayLoadingIsFinished()
    {
        MainCityPreLoadingModule.DelayLoadIsFinished();
    }
}

/// <summary>
/// Same wiring as the main city executor, sending completion to ChallengePreLoadingModule.
/// </summary>
public class ChallengePreLoadingExecutor : PreLoadingExecutor
{
    public void StartDelayLoading()
    {
        base.StartDelayLoading();
    }
    public void StopDelayLoading()
    {
        base.StopDelayLoading();
    }
    public override void PreLoadingIsFinished()
    {
        ChallengePreLoadingModule.PreLoadIsFinished();
    }
    public override void DelayLoadingIsFinished()
    {
        ChallengePreLoadingModule.DelayLoadIsFinished();
    }
}

/// <summary>
/// Overrides only the preload hook; the delay hook keeps the empty base version.
/// </summary>
public class TowerModePreLoadingExecutor : PreLoadingExecutor
{
    public override void PreLoadingIsFinished()
    {
        TowerPreLoadingModule.PreLoadIsFinished();
    }
}

public class ResPreLoadMessage
{
    /// <summary>
    /// Each value is an index into PreLoadMessageText, so the enum and the array must keep the same
    /// order and length (eleven entries each).
    /// </summary>
    public enum PreMessageIndex
    {
        PreMessage_ClearMemeory = 0,
        PreMessage_ClearUnityRes,
        PreMessage_LoadCharacter,
        PreMessage_LoadSkill,
        PreMessage_LoadBuff,
        PreMessage_LoadEffect,
        PreMessage_LoadEffectSound,
        PreMessage_LoadScene,
        PreMessage_LoadUIDynamic,
        PreMessage_LoadWnd,
        PreMessage_ReadyGo,
    }
    public static readonly string[] PreLoadMessageText =
    {
                    "清理系统内存……",
                    "释放资源……",
                    "加载角色……",
                    "加载技能……",
                    "加载BUFF……",
                    "加载特效资源……",
                    "加载特效声音……",
                    "加载场景……",
                    "加载UI组件……",
                    "加载窗口组件……",
                    "准备进入游戏世界"
    };
    /// <summary>
    /// The four weights add up to 1.0, splitting MaxProcessPercent across release, object loading,
    /// scene loading and window loading.
    /// </summary>
    public static readonly float ReleasePreResourceTotalWeight = 0.1f;
    public static readonly float LoadGameObjectResourceTotalWeight = 0.7f;
    public static readonly float LoadSceneTotalWeight = 0.1f;
    public static readonly float LoadWndPrefabTotalWeight = 0.1f;
    public static float CalcReleaseResWeight( int currentStep,int totalStep )
    {
        return ResourceLoadWnd.MaxProcessPercent * ReleasePreResourceTotalWeight*currentStep/totalStep;
    }
    /// <summary>
    /// Evaluated left to right in float. Example: with MaxProcessPercent 100, currentCount 3 and
    /// totalCount 10 this gives 100*0.7*3/10 = 21. A totalCount of 0 gives a non-finite result, not
    /// an exception.
    /// </summary>
    public static float CalcGameObjectWeight(int currentCount, int totalCount)
    {
        return ResourceLoadWnd.MaxProcessPercent * LoadGameObjectResourceTotalWeight * currentCount / totalCount;
    }
    public static float CalcSceneWeight()
    {
        return ResourceLoadWnd.MaxProcessPercent * LoadSceneTotalWeight;
    }
    public static float CalcWndWeight(int currentCount, int totalCount)
    {
        return ResourceLoadWnd.MaxProcessPercent * LoadWndPrefabTotalWeight * currentCount / totalCount;
    }
}
[Serializable]
public class UIOcxUnit
{
    public string UIOcxName;
    public string UIOcxPath;
};

/// <summary>
/// A resource name with a reference count; the count is a float here, while the group and summon
/// descriptors use int.
/// </summary>
[Serializable]
public class ResDepDesc
{
    public string ResName;
    public float TotalCount;
};

[Serializable]
public class IDDepDesc
{
    public int ID;
    public float TotalCount;
};

[Serializable]
public class EntityGroupDesc
{
    public int ID;
    public int TotalCount;
};

[Serializable]
public class SummonEntityDesc
{
    public int ID;
    public int TotalCount;
};

[Serializable]
public class CharacterResDepDesc
{
    public int TemplateID;
    /// <summary>
    /// Config is excluded from serialization and filled at run time, so it is null on any freshly
    /// deserialized object until Merge runs.
    /// </summary>
    [NonSerialized, HideInInspector]
    public CharacterConfigDefine Config;
    public IDDepDesc[] SkillsRefCount;
    public SummonEntityDesc[] SummonsRefCount;
};

[Serializable]
public class SkillResDepDesc
{
    public int TemplateID;
    [NonSerialized, HideInInspector]
    public SkillControllerContextConfigData Config;
    public ResDepDesc[] Effects;
    public ResDepDesc[] AttackObjects;
    public string[] Sounds;
    /// <summary>
    /// Looks up the runtime config by TemplateID; call it after deserialization and before reading
    /// Config.
    /// </summary>
    public void Merge()
    {
        Config = SkillControllerContextManager.GetSkillControllerContextConfigData(TemplateID);
    }
};

[Serializable]
public class BuffResDepDesc
{
    public int TemplateID;
    [NonSerialized, HideInInspector]
    public BuffControllerContextConfigData Config;
    public ResDepDesc[] Effects;
    public string[] Sounds;
    public void Merge()
    {
        // Here the lookup goes through the manager's Instance, unlike the static lookup used for
        // skills.
        Config = BuffControllerContextManager.Instance.GetBuffControllerContextConfigData(TemplateID);
    }
};

[Serializable]
public class LevelResDepDesc
{
    public int SpaceID;
    public ResDepDesc[] DummyEffects;
    public ResDepDesc[] DummyNpcs;
    public string[] Movies;
    public string[] Sounds;
    public void Merge()
    {
    }
};

[Serializable]
public class MovieResDepDesc
{
    public string MovieName;
    public ResDepDesc[] DummyEffects;
    public ResDepDesc[] DummyNpcs;
    public string[] Sounds;
    public void Merge()
    {
    }
};

[Serializable]
public class LevelEntityGroupDesc
{
    public int SpaceID;
    public bool BossLevel;
    public EntityGroupDesc[] EntityGroups;
};

[Serializable]
public class WndOcxDesc
{
    public string WndName;
    public UIOcxUnit[] UIOcxUnitArray;
};



/// <summary>
/// Exposes the base class's mDescs through the overridden Descs property, so reads and writes go
/// straight to that field.
/// </summary>
public class SkillControllerDepDescCollect : PlayMakerControllerDepDescCollect
{
    [HideInInspector]
    public override CommonPlayMakerPrefabResDepDesc[] Descs { get { return mDescs; } set { mDescs = value; } }
}

public class SkillResDependDesc
{
    /// <summary>
    /// Null until something assigns the skill dependency table.
    /// </summary>
    public static SkillResDepDesc[] ResDependDesc = null;
}

public class SkillShowControllerDepDescCollect : PlayMakerControllerDepDescCollect
{
    [HideInInspector]
    public override CommonPlayMakerPrefabResDepDesc[] Descs { get { return mDescs; } set { mDescs = value; } }
}

/// <summary>
/// Prepares preloading for tower mode by adding enemy characters to the shared request list and
/// starting a TowerModePreLoadingExecutor.
/// </summary>
public class TowerPreLoadingModule : PreLoadingModuleBase
{
    /// <summary>
    /// Static and set only by Init, so StartPreLoad needs Init to have run first.
    /// </summary>
    private static TowerModePreLoadingExecutor mPreLoadingHelperAgent;

    private static TowerPreLoadingModule _mInstance = null;
    #region Funcs
    public override void StartPreLoad(int _spaceID)
    {
        // _IsEnterBattleLevel stays true for the base call and the enemy table calculation, and
        // goes false before the coroutine starts.
        _IsEnterBattleLevel = true;

        base.StartPreLoad(_spaceID);

        // Adds entries straight into the static character list that the executor's PreLoading
        // coroutine reads.
        CalcTowerSceneEnemyCharacterPreloadTable(_spaceID, PreLoadingExecutor.mPreLoadCharacterList);

        _IsEnterBattleLevel = false;

        // Starts the coroutine; its completion comes back through PreLoadIsFinished below.
        mPreLoadingHelperAgent.StartPreLoad();

    }

    /// <summary>
    /// Called by TowerModePreLoadingExecutor when PreLoading ends; switches the game's main state
    /// to tower mode.
    /// </summary>
    public static void PreLoadIsFinished()
    {
        cGameChiefDispatcher.Instance.SwitchMainState(cGameChiefDispatcher.MainState.TOWERMODESTATE);
    }

    #endregion

    #region Properties

    /// <summary>
    /// Created on first access and then reused.
    /// </summary>
    public static TowerPreLoadingModule Instance
    {
        get
        {
            if (null == _mInstance)
            {
                _mInstance = new TowerPreLoadingModule();
            }
            return _mInstance;
        }
    }

    #endregion

    #region StartUp & Shutdown
    /// <summary>
    /// Init()
    /// </summary>
    public void Init()
    {
        // The executor GameObject is shared by all modules through PreLoadingModuleBase and is
        // created only once, under the dispatcher's MainRoot.
        if (null == PreLoadingModuleBase.PreLoadExecutorObject)
        {
            PreLoadingModuleBase.PreLoadExecutorObject = new UnityEngine.GameObject();
            UnityLayerAndTags.ProcessLogicGameObjectSetting(PreLoadingModuleBase.PreLoadExecutorObject, PreLoadingModuleBase.PreLoadExecutorObjectName);
            PreLoadingModuleBase.PreLoadExecutorObject.transform.parent = cGameChiefDispatcher.Instance.MainRoot.transform;
        }

        // AddComponent runs on every Init call, so calling Init twice adds a second executor
        // component and the field keeps only the newest one.
        mPreLoadingHelperAgent = PreLoadingModuleBase.PreLoadExecutorObject.AddComponent<TowerModePreLoadingExecutor>();

    }
    #endregion
}
