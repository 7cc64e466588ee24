/*
 * Gathers battle units inside a circle on the ground plane, and fans parameter values and events
 * out to the skill's six PlayMaker FSMs. FilterTargetByCircle rebuilds the shared target lists
 * from cCharacterManager.BattleAll on every call and returns the nearest match through a ref
 * parameter. AllFsms caches the FSMs from GetFsm(int) on first use. The SetSkillFsmParameter
 * overloads and SendSkillFsmEvent(string) walk that cache, the Other overloads and the
 * caller-aware SendSkillFsmEvent use GetOtherFsm to leave out the calling FSM, and the
 * ToSpecialFsm overloads target a single FSM. ResetBackupDataToSkillPrimaryController writes the
 * values backed up for the current SkillTemplate back into each enabled FSM.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using XLua;

public partial class SkillControllerContext : iManagedObjectInterface
{
    #region SKilLData

    #region CALVATRO_BATTLE_FIELD
    /// <summary>
    /// Rebuilds the four target lists with every battle unit that passes the camp test and whose
    /// root lies within _radius of _center, and sets _minSelectedDistanceTarget to the closest of
    /// them. Units are tested in BattleAll order, so the lists keep that order.
    /// </summary>
    void FilterTargetByCircle(Vector2 _center, float _radius, bool _isAll, bool _isEnemy, bool _includeSelf, 
                              ref iCharacterControllerBaseInterface _minSelectedDistanceTarget)
    {
        // Cleared first, so an early return below leaves the ref target null rather than holding a
        // unit from an earlier call.
        _minSelectedDistanceTarget = null;
        // Starts at float.MaxValue, so the first unit found inside the circle always becomes the
        // nearest.
        float minSelectedDistance = float.MaxValue;
        // The result of Distance2 is compared with this squared radius. With _radius 3 the bound
        // is 9: a unit whose value is 9 is inside and one at 9.01 is outside.
        float mromizeRadius = _radius * _radius;

        //clear
        if (SelectedTargetsList.Count > 0)
            SelectedTargetsList.Clear();
        // The lists are emptied before BattleAll is checked, so a null or empty battle list still
        // leaves them empty and not stale.
        if (UnSelectedTargetsList.Count > 0)
            UnSelectedTargetsList.Clear();
        if (TotalTargetsList.Count > 0)
            mSkillTotalTargetsList.Clear();
        if (TotalTargetsExPreList.Count > 0)
            TotalTargetsExPreList.Clear();

        // BattleAll is read fresh on each call, and no reference to it is kept after the method
        // returns.
        List<iCharacterControllerBaseInterface> battleLists = cCharacterManager.BattleAll;
        // With no battle list there is nothing to test, so the lists stay empty and the ref target
        // stays null.
        if (battleLists == null)
        {
            return;
        }
        // An empty battle list gives the same result as a null one.
        if (battleLists.Count == 0)
        {
            return;
        }

        for (int i = 0; i < battleLists.Count; i++)
        {
            iCharacterControllerBaseInterface _characterCtrl = battleLists[i];
            // The camp passed in is the attacker's enemy camp when _isEnemy is set, and the
            // attacker's own camp otherwise; _isAll is passed negated. Units that fail this test
            // are skipped before any distance work.
            if (!GameWorld.CheckValidGameUnit(mAttackerRef.BattleCamp, _characterCtrl,
                                              _isEnemy ? GameWorld.GetEnemyBattleCamp(mAttackerRef.BattleCamp) 
                                                       : mAttackerRef.BattleCamp, !_isAll, true))
            {
                continue;
            }
            // The attacker itself is left out, matched by ID, unless _includeSelf is set.
            if (mAttackerID == _characterCtrl.ID && !_includeSelf)
            {
                continue;
            }

            // Builds the ground-plane point from the root's x and z and ignores its height y, so
            // _center must be given in the same x/z terms.
            Vector2 targetRootPos = Vector2.zero;
            targetRootPos.x = _characterCtrl.RootPosition.x;
            targetRootPos.y = _characterCtrl.RootPosition.z;
            // The center and the unit's x/z point go to Distance2. Its result is only compared
            // with the squared radius and with minSelectedDistance, so the nearest unit is chosen
            // on the same scale as the radius test.
            float dis = UnityAssisstant.Distance2(_center, targetRootPos);

            // Each unit inside the circle goes into TotalTargetsList and into exactly one of
            // SelectedTargetsList or UnSelectedTargetsList.
            if (dis <= mromizeRadius)
            {
                TotalTargetsList.Add(_characterCtrl);
                // Only the unit whose ID equals PreSelectedTargetID is kept out of
                // TotalTargetsExPreList; it still appears in the other lists.
                if (_characterCtrl.ID != PreSelectedTargetID)
                {
                    TotalTargetsExPreList.Add(_characterCtrl);
                }

                // Whether the ID is a key of ValidSelectedTargetsDict decides the selected or
                // unselected split; the dictionary's values are not read here.
                if (ValidSelectedTargetsDict.ContainsKey(_characterCtrl.ID))
                {
                    SelectedTargetsList.Add(_characterCtrl);
                }
                else
                    UnSelectedTargetsList.Add(_characterCtrl);

               // Strict less-than keeps the first unit on ties. If two units both give 4, the one
               // earlier in BattleAll stays the nearest.
               if(dis < minSelectedDistance)
                {
                    _minSelectedDistanceTarget = _characterCtrl;
                    minSelectedDistance = dis;
                }
            }
        }
    }
    #endregion 
    #region CALVATRO_BATTLE_FIELD
    /// <summary>
    /// Read-only view of mSkillIsRunning; nothing in this part of the class sets it.
    /// </summary>
    public bool Running
    {
        get
        {
            return mSkillIsRunning;
        }
    }
    #endregion

    #region Fsm Interface
    /// <summary>
    /// Fills mAllFsms from GetFsm(int) for each index from MainController through
    /// CharacterPositionController on the first read, then returns the same list on later reads.
    /// Null FSM slots are stored too, which is why the callers check for null. The list is filled
    /// only while it is empty, so FSM fields assigned after the first read are not picked up.
    /// </summary>
    public List<PlayMakerFSM> AllFsms
    {
        get
        {
            if (mAllFsms.Count == 0)
                for (int i = (int)SkillFsmIndicator.MainController; i <= (int)SkillFsmIndicator.CharacterPositionController; i++)
                {
                    // Each int from (int)MainController to (int)CharacterPositionController goes
                    // to GetFsm(int), which returns null for anything outside 0 through 5.
                    PlayMakerFSM fsm = this.GetFsm(i);
                    mAllFsms.Add(fsm);
                }

            return mAllFsms;
        }
    }

    /// <summary>
    /// Sets an int value named _FsmParaName on every cached FSM that exists and is enabled. The
    /// overloads that follow do the same for the other value types, and only the Vector3 one is
    /// public.
    /// </summary>
    void SetSkillFsmParameter(string _FsmParaName, int _Paramter)
    {
        for (int i = 0; i < AllFsms.Count; i++)
        {
            PlayMakerFSM fsm = AllFsms[i];
            // Disabled FSMs are skipped, so they keep their old value and do not get this one if
            // they are enabled later.
            if (fsm != null && fsm.enabled)
                PMHelper.SetFsmParamter(fsm, _FsmParaName, _Paramter);
        }
    }

    void SetSkillFsmParameter(string _FsmParaName, float _Paramter)
    {
        for (int i = 0; i < AllFsms.Count; i++)
        {
            PlayMakerFSM fsm = AllFsms[i];
            if (fsm != null && fsm.enabled)
                PMHelper.SetFsmParamter(fsm, _FsmParaName, _Paramter);
        }
    }

    void SetSkillFsmParameter(string _FsmParaName, bool _Paramter)
    {
        for (int i = 0; i < AllFsms.Count; i++)
        {
            PlayMakerFSM fsm = AllFsms[i];
            if (fsm != null && fsm.enabled)
                PMHelper.SetFsmParamter(fsm, _FsmParaName, _Paramter);
        }
    }

    void SetSkillFsmParameter(string _FsmParaName, string _Paramter)
    {
        for (int i = 0; i < AllFsms.Count; i++)
        {
            PlayMakerFSM fsm = AllFsms[i];
            if (fsm != null && fsm.enabled)
                PMHelper.SetFsmParamter(fsm, _FsmParaName, _Paramter);
        }
    }

    void SetSkillFsmParameter(string _FsmParaName, UnityEngine.Vector2 _Paramter)
    {
        for (int i = 0; i < AllFsms.Count; i++)
        {
            PlayMakerFSM fsm = AllFsms[i];
            if (fsm != null && fsm.enabled)
                PMHelper.SetFsmParamter(fsm, _FsmParaName, _Paramter);
        }
    }

    /// <summary>
    /// The only public overload in this group, so it is the only one callers outside the class can
    /// reach.
    /// </summary>
    public void SetSkillFsmParameter(string _FsmParaName, UnityEngine.Vector3 _Paramter)
    {
        for (int i = 0; i < AllFsms.Count; i++)
        {
            PlayMakerFSM fsm = AllFsms[i];
            if (fsm != null && fsm.enabled)
                PMHelper.SetFsmParamter(fsm, _FsmParaName, _Paramter);
        }
    }

    void SetSkillFsmParameter(string _FsmParaName, UnityEngine.Color _Paramter)
    {
        for (int i = 0; i < AllFsms.Count; i++)
        {
            PlayMakerFSM fsm = AllFsms[i];
            if (fsm != null && fsm.enabled)
                PMHelper.SetFsmParamter(fsm, _FsmParaName, _Paramter);
        }
    }

    void SetSkillFsmParameter(string _FsmParaName, UnityEngine.Quaternion _Paramter)
    {
        for (int i = 0; i < AllFsms.Count; i++)
        {
            PlayMakerFSM fsm = AllFsms[i];
            if (fsm != null && fsm.enabled)
                PMHelper.SetFsmParamter(fsm, _FsmParaName, _Paramter);
        }
    }

    /// <summary>
    /// GameObject derives from UnityEngine.Object, so C# overload resolution picks this more
    /// specific overload for GameObject arguments instead of the Object one below.
    /// </summary>
    void SetSkillFsmParameter(string _FsmParaName, UnityEngine.GameObject _Paramter)
    {
        for (int i = 0; i < AllFsms.Count; i++)
        {
            PlayMakerFSM fsm = AllFsms[i];
            if (fsm != null && fsm.enabled)
                PMHelper.SetFsmParamter(fsm, _FsmParaName, _Paramter);
        }
    }

    void SetSkillFsmParameter(string _FsmParaName, UnityEngine.Material _Paramter)
    {
        for (int i = 0; i < AllFsms.Count; i++)
        {
            PlayMakerFSM fsm = AllFsms[i];
            if (fsm != null && fsm.enabled)
                PMHelper.SetFsmParamter(fsm, _FsmParaName, _Paramter);
        }
    }

    void SetSkillFsmParameter(string _FsmParaName, UnityEngine.Texture _Paramter)
    {
        for (int i = 0; i < AllFsms.Count; i++)
        {
            PlayMakerFSM fsm = AllFsms[i];
            if (fsm != null && fsm.enabled)
                PMHelper.SetFsmParamter(fsm, _FsmParaName, _Paramter);
        }
    }

    void SetSkillFsmParameter(string _FsmParaName, UnityEngine.Rect _Paramter)
    {
        for (int i = 0; i < AllFsms.Count; i++)
        {
            PlayMakerFSM fsm = AllFsms[i];
            if (fsm != null && fsm.enabled)
                PMHelper.SetFsmParamter(fsm, _FsmParaName, _Paramter);
        }
    }

    /// <summary>
    /// Takes any other UnityEngine.Object value. A Material, Texture or GameObject argument binds
    /// to its own overload instead, unless its static type is Object.
    /// </summary>
    void SetSkillFsmParameter(string _FsmParaName, UnityEngine.Object _Paramter)
    {
        for (int i = 0; i < AllFsms.Count; i++)
        {
            PlayMakerFSM fsm = AllFsms[i];
            if (fsm != null && fsm.enabled)
                PMHelper.SetFsmParamter(fsm, _FsmParaName, _Paramter);
        }
    }

    /// <summary>
    /// Passes each cached FSM to PMHelper.ClearFsmUnityObjectRef. Unlike the setters it applies no
    /// null or enabled filter, so disabled FSMs are passed as well.
    /// </summary>
    void ClearSkillFsmUnityObjectRef()
    {
        for (int i = 0; i < AllFsms.Count; i++)
        {
            PlayMakerFSM fsm = AllFsms[i];
            PMHelper.ClearFsmUnityObjectRef(fsm);
        }
    }
    /// <summary>
    /// Sends _eventName to every enabled FSM except _Caller, so the FSM that raises an event does
    /// not get its own event back.
    /// </summary>
    void SendSkillFsmEvent(UnityEngine.MonoBehaviour _Caller, string _eventName)
    {
        List<PlayMakerFSM> otherFsm = GetOtherFsm(_Caller);
        for (int i = 0; i < otherFsm.Count; i++)
        {
            PlayMakerFSM fsm = otherFsm[i];
            // No enabled check here, because GetOtherFsm has already removed null and disabled
            // FSMs.
            PMHelper.SendEvent(fsm, _eventName);
        }
    }

    /// <summary>
    /// Collects the enabled, non-null FSMs other than _Caller into the shared OtherFsms list and
    /// returns that same list. Each call clears it, so a list returned earlier changes under its
    /// holder on the next call. It reads GetFsm directly rather than the AllFsms cache.
    /// </summary>
    List<PlayMakerFSM> GetOtherFsm(UnityEngine.MonoBehaviour _Caller)
    {
        OtherFsms.Clear();
        for (int i = (int)SkillFsmIndicator.MainController; i <= (int)SkillFsmIndicator.CharacterPositionController; i++)
        {
            PlayMakerFSM fsm = this.GetFsm(i);
            // Compared by reference with the caller. If _Caller is not one of the six FSMs, none
            // is skipped.
            if (fsm == _Caller)
                continue;
            if (fsm != null && fsm.enabled)
                OtherFsms.Add(fsm);
        }

        return OtherFsms;
    }
    /// <summary>
    /// Sets an int value on every FSM except _Caller. GetOtherFsm has already dropped null and
    /// disabled FSMs, so no check is repeated here; the overloads below do the same for each value
    /// type.
    /// </summary>
    public void SetSkillFsmParameterOther(UnityEngine.MonoBehaviour _Caller, string _FsmParaName, int _Paramter)
    {
        List<PlayMakerFSM> otherFsm = GetOtherFsm(_Caller);
        for (int i = 0; i < otherFsm.Count; i++)
        {
            PlayMakerFSM fsm = otherFsm[i];
            PMHelper.SetFsmParamter(fsm, _FsmParaName, _Paramter);
        }
    }
    public void SetSkillFsmParameterOther(UnityEngine.MonoBehaviour _Caller, string _FsmParaName, float _Paramter)
    {
        List<PlayMakerFSM> otherFsm = GetOtherFsm(_Caller);
        for (int i = 0; i < otherFsm.Count; i++)
        {
            PlayMakerFSM fsm = otherFsm[i];
            PMHelper.SetFsmParamter(fsm, _FsmParaName, _Paramter);
        }
    }
    public void SetSkillFsmParameterOther(UnityEngine.MonoBehaviour _Caller, string _FsmParaName, bool _Paramter)
    {
        List<PlayMakerFSM> otherFsm = GetOtherFsm(_Caller);
        for (int i = 0; i < otherFsm.Count; i++)
        {
            PlayMakerFSM fsm = otherFsm[i];
            PMHelper.SetFsmParamter(fsm, _FsmParaName, _Paramter);
        }
    }
    public void SetSkillFsmParameterOther(UnityEngine.MonoBehaviour _Caller, string _FsmParaName, string _Paramter)
    {
        List<PlayMakerFSM> otherFsm = GetOtherFsm(_Caller);
        for (int i = 0; i < otherFsm.Count; i++)
        {
            PlayMakerFSM fsm = otherFsm[i];
            PMHelper.SetFsmParamter(fsm, _FsmParaName, _Paramter);
        }
    }
    public void SetSkillFsmParameterOther(UnityEngine.MonoBehaviour _Caller, string _FsmParaName, UnityEngine.Vector2 _Paramter)
    {
        List<PlayMakerFSM> otherFsm = GetOtherFsm(_Caller);
        for (int i = 0; i < otherFsm.Count; i++)
        {
            PlayMakerFSM fsm = otherFsm[i];
            PMHelper.SetFsmParamter(fsm, _FsmParaName, _Paramter);
        }
    }
    public void SetSkillFsmParameterOther(UnityEngine.MonoBehaviour _Caller, string _FsmParaName, UnityEngine.Vector3 _Paramter)
    {
        List<PlayMakerFSM> otherFsm = GetOtherFsm(_Caller);
        for (int i = 0; i < otherFsm.Count; i++)
        {
            PlayMakerFSM fsm = otherFsm[i];
            PMHelper.SetFsmParamter(fsm, _FsmParaName, _Paramter);
        }
    }
    public void SetSkillFsmParameterOther(UnityEngine.MonoBehaviour _Caller, string _FsmParaName, UnityEngine.Color _Paramter)
    {
        List<PlayMakerFSM> otherFsm = GetOtherFsm(_Caller);
        for (int i = 0; i < otherFsm.Count; i++)
        {
            PlayMakerFSM fsm = otherFsm[i];
            PMHelper.SetFsmParamter(fsm, _FsmParaName, _Paramter);
        }
    }
    public void SetSkillFsmParameterOther(UnityEngine.MonoBehaviour _Caller, string _FsmParaName, UnityEngine.Quaternion _Paramter)
    {
        List<PlayMakerFSM> otherFsm = GetOtherFsm(_Caller);
        for (int i = 0; i < otherFsm.Count; i++)
        {
            PlayMakerFSM fsm = otherFsm[i];
            PMHelper.SetFsmParamter(fsm, _FsmParaName, _Paramter);
        }
    }
    public void SetSkillFsmParameterOther(UnityEngine.MonoBehaviour _Caller, string _FsmParaName, UnityEngine.GameObject _Paramter)
    {
        List<PlayMakerFSM> otherFsm = GetOtherFsm(_Caller);
        for (int i = 0; i < otherFsm.Count; i++)
        {
            PlayMakerFSM fsm = otherFsm[i];
            PMHelper.SetFsmParamter(fsm, _FsmParaName, _Paramter);
        }
    }
    public void SetSkillFsmParameterOther(UnityEngine.MonoBehaviour _Caller, string _FsmParaName, UnityEngine.Material _Paramter)
    {
        List<PlayMakerFSM> otherFsm = GetOtherFsm(_Caller);
        for (int i = 0; i < otherFsm.Count; i++)
        {
            PlayMakerFSM fsm = otherFsm[i];
            PMHelper.SetFsmParamter(fsm, _FsmParaName, _Paramter);
        }
    }
    public void SetSkillFsmParameterOther(UnityEngine.MonoBehaviour _Caller, string _FsmParaName, UnityEngine.Texture _Paramter)
    {
        List<PlayMakerFSM> otherFsm = GetOtherFsm(_Caller);
        for (int i = 0; i < otherFsm.Count; i++)
        {
            PlayMakerFSM fsm = otherFsm[i];
            PMHelper.SetFsmParamter(fsm, _FsmParaName, _Paramter);
        }
    }
    public void SetSkillFsmParameterOther(UnityEngine.MonoBehaviour _Caller, string _FsmParaName, UnityEngine.Rect _Paramter)
    {
        List<PlayMakerFSM> otherFsm = GetOtherFsm(_Caller);
        for (int i = 0; i < otherFsm.Count; i++)
        {
            PlayMakerFSM fsm = otherFsm[i];
            PMHelper.SetFsmParamter(fsm, _FsmParaName, _Paramter);
        }
    }
    public void SetSkillFsmParameterOther(UnityEngine.MonoBehaviour _Caller, string _FsmParaName, UnityEngine.Object _Paramter)
    {
        List<PlayMakerFSM> otherFsm = GetOtherFsm(_Caller);
        for (int i = 0; i < otherFsm.Count; i++)
        {
            PlayMakerFSM fsm = otherFsm[i];
            PMHelper.SetFsmParamter(fsm, _FsmParaName, _Paramter);
        }
    }

    //_indicator为索引值
    public PlayMakerFSM GetFsm(SkillFsmIndicator _indicator)
    {
        // Maps each named indicator to its FSM field; any other value returns null.
        switch(_indicator)
        {
            case SkillFsmIndicator.MainController: return FsmMainController;
            case SkillFsmIndicator.HitEventHandler: return FsmHitEventHandler;
            case SkillFsmIndicator.ActionController: return FsmActionController;
            case SkillFsmIndicator.SkillEffectHandler: return FsmSkillEffectHandler;
            case SkillFsmIndicator.SkillAttributeHandler: return FsmSkillAttributeHandler;
            case SkillFsmIndicator.CharacterPositionController: return FsmCharacterPositionController;
            default: return null;
        }
    }
    /// <summary>
    /// The integer form used by AllFsms and GetOtherFsm. The values 0 through 5 map to the six FSM
    /// fields in the same order as the enum cases above, and anything else returns null.
    /// </summary>
    public PlayMakerFSM GetFsm(int _indicator)
    {
        switch (_indicator)
        {
            case 0: return FsmMainController;
            case 1: return FsmHitEventHandler;
            case 2: return FsmActionController;
            case 3: return FsmSkillEffectHandler;
            case 4: return FsmSkillAttributeHandler;
            case 5: return FsmCharacterPositionController;
            default: return null;
        }
    }

    /// <summary>
    /// Sets an int value on the single FSM chosen by _indicator, but only while it is enabled. The
    /// overloads below cover the other value types in the same way.
    /// </summary>
    public void SetSkillFsmParameterToSpecialFsm(SkillFsmIndicator _indicator, string _FsmParaName, int _Paramter)
    {
        PlayMakerFSM fsm = GetFsm(_indicator);
        if (fsm.enabled)
            PMHelper.SetFsmParamter(fsm, _FsmParaName, _Paramter);
    }
    public void SetSkillFsmParameterToSpecialFsm(SkillFsmIndicator _indicator, string _FsmParaName, float _Paramter)
    {
        PlayMakerFSM fsm = GetFsm(_indicator);
        if (fsm.enabled)
            PMHelper.SetFsmParamter(fsm, _FsmParaName, _Paramter);
    }
    public void SetSkillFsmParameterToSpecialFsm(SkillFsmIndicator _indicator, string _FsmParaName, bool _Paramter)
    {
        PlayMakerFSM fsm = GetFsm(_indicator);
        if (fsm.enabled)
            PMHelper.SetFsmParamter(fsm, _FsmParaName, _Paramter);
    }
    public void SetSkillFsmParameterToSpecialFsm(SkillFsmIndicator _indicator, string _FsmParaName, string _Paramter)
    {
        PlayMakerFSM fsm = GetFsm(_indicator);
        if (fsm.enabled)
            PMHelper.SetFsmParamter(fsm, _FsmParaName, _Paramter);
    }
    public void SetSkillFsmParameterToSpecialFsm(SkillFsmIndicator _indicator, string _FsmParaName, UnityEngine.Vector2 _Paramter)
    {
        PlayMakerFSM fsm = GetFsm(_indicator);
        if (fsm.enabled)
            PMHelper.SetFsmParamter(fsm, _FsmParaName, _Paramter);
    }
    public void SetSkillFsmParameterToSpecialFsm(SkillFsmIndicator _indicator, string _FsmParaName, UnityEngine.Vector3 _Paramter)
    {
        PlayMakerFSM fsm = GetFsm(_indicator);
        if (fsm.enabled)
            PMHelper.SetFsmParamter(fsm, _FsmParaName, _Paramter);
    }
    public void SetSkillFsmParameterToSpecialFsm(SkillFsmIndicator _indicator, string _FsmParaName, UnityEngine.Color _Paramter)
    {
        PlayMakerFSM fsm = GetFsm(_indicator);
        if (fsm.enabled)
            PMHelper.SetFsmParamter(fsm, _FsmParaName, _Paramter);
    }
    public void SetSkillFsmParameterToSpecialFsm(SkillFsmIndicator _indicator, string _FsmParaName, UnityEngine.Quaternion _Paramter)
    {
        PlayMakerFSM fsm = GetFsm(_indicator);
        if (fsm.enabled)
            PMHelper.SetFsmParamter(fsm, _FsmParaName, _Paramter);
    }
    public void SetSkillFsmParameterToSpecialFsm(SkillFsmIndicator _indicator, string _FsmParaName, UnityEngine.GameObject _Paramter)
    {
        PlayMakerFSM fsm = GetFsm(_indicator);
        if (fsm.enabled)
            PMHelper.SetFsmParamter(fsm, _FsmParaName, _Paramter);
    }
    public void SetSkillFsmParameterToSpecialFsm(SkillFsmIndicator _indicator, string _FsmParaName, UnityEngine.Material _Paramter)
    {
        PlayMakerFSM fsm = GetFsm(_indicator);
        if (fsm.enabled)
            PMHelper.SetFsmParamter(fsm, _FsmParaName, _Paramter);
    }
    public void SetSkillFsmParameterToSpecialFsm(SkillFsmIndicator _indicator, string _FsmParaName, UnityEngine.Texture _Paramter)
    {
        PlayMakerFSM fsm = GetFsm(_indicator);
        if (fsm.enabled)
            PMHelper.SetFsmParamter(fsm, _FsmParaName, _Paramter);
    }
    public void SetSkillFsmParameterToSpecialFsm(SkillFsmIndicator _indicator, string _FsmParaName, UnityEngine.Rect _Paramter)
    {
        PlayMakerFSM fsm = GetFsm(_indicator);
        if (fsm.enabled)
            PMHelper.SetFsmParamter(fsm, _FsmParaName, _Paramter);
    }
    public void SetSkillFsmParameterToSpecialFsm(SkillFsmIndicator _indicator, string _FsmParaName, UnityEngine.Object _Paramter)
    {
        PlayMakerFSM fsm = GetFsm(_indicator);
        if (fsm.enabled)
            PMHelper.SetFsmParamter(fsm, _FsmParaName, _Paramter);
    }

    /// <summary>
    /// Sends _eventName to every enabled cached FSM, including the one that raised it; the overload
    /// taking a caller is the one that leaves the sender out.
    /// </summary>
    void SendSkillFsmEvent(String _eventName)
    {
        for (int i = 0; i < AllFsms.Count; i++)
        {
            PlayMakerFSM fsm = AllFsms[i];
            if (fsm != null && fsm.enabled)
                PMHelper.SendEvent(fsm, _eventName);
        }
    }

    #endregion
    #endregion
    #region 重设备份数据到SkillPrimaryController
    /// <summary>
    /// Looks up the backup stored for the current SkillTemplate. For each of the six FSMs that
    /// exists and is enabled, it writes back its bool, int, float, Vector2 and Vector3 variable
    /// sets in that order. Each backup array is indexed by the FSM's indicator cast to int, and a
    /// null entry means that type has nothing to restore for that FSM.
    /// </summary>
    void ResetBackupDataToSkillPrimaryController()
    {
        // With no backup for this template nothing is reset, and every FSM keeps its current
        // values.
        if (!mSkillControllerContextDataBackupDict.ContainsKey(SkillTemplate))
            return;

        SkillPrimaryControllerDataBackup backup = mSkillControllerContextDataBackupDict[SkillTemplate];
        PlayMakerFSM fsm = FsmMainController;
        // A missing or disabled FSM is left untouched, and this method does not apply its
        // backed-up values later.
        if (fsm != null && fsm.enabled)
        {
            // Each of the five variable types is skipped when the backup holds null for this FSM's
            // slot.
            if (backup.SkillPrimaryController_BoolVariables[(int)SkillFsmIndicator.MainController] != null)
                ParseDataHelper.ResetFsmValue(fsm, backup.SkillPrimaryController_BoolVariables[(int)SkillFsmIndicator.MainController]);
            if (backup.SkillPrimaryController_IntVariables[(int)SkillFsmIndicator.MainController] != null)
                ParseDataHelper.ResetFsmValue(fsm, backup.SkillPrimaryController_IntVariables[(int)SkillFsmIndicator.MainController]);
            if (backup.SkillPrimaryController_FloatVariables[(int)SkillFsmIndicator.MainController] != null)
                ParseDataHelper.ResetFsmValue(fsm, backup.SkillPrimaryController_FloatVariables[(int)SkillFsmIndicator.MainController]);
            if (backup.SkillPrimaryController_Vector2Variables[(int)SkillFsmIndicator.MainController] != null)
                ParseDataHelper.ResetFsmValue(fsm, backup.SkillPrimaryController_Vector2Variables[(int)SkillFsmIndicator.MainController]);
            if (backup.SkillPrimaryController_Vector3Variables[(int)SkillFsmIndicator.MainController] != null)
                ParseDataHelper.ResetFsmValue(fsm, backup.SkillPrimaryController_Vector3Variables[(int)SkillFsmIndicator.MainController]);
        }

        // The same five restores for the hit-event FSM, read from the HitEventHandler slot of each
        // array.
        fsm = FsmHitEventHandler;
        if (fsm != null && fsm.enabled)
        {
            if (backup.SkillPrimaryController_BoolVariables[(int)SkillFsmIndicator.HitEventHandler] != null)
                ParseDataHelper.ResetFsmValue(fsm, backup.SkillPrimaryController_BoolVariables[(int)SkillFsmIndicator.HitEventHandler]);
            if (backup.SkillPrimaryController_IntVariables[(int)SkillFsmIndicator.HitEventHandler] != null)
                ParseDataHelper.ResetFsmValue(fsm, backup.SkillPrimaryController_IntVariables[(int)SkillFsmIndicator.HitEventHandler]);
            if (backup.SkillPrimaryController_FloatVariables[(int)SkillFsmIndicator.HitEventHandler] != null)
                ParseDataHelper.ResetFsmValue(fsm, backup.SkillPrimaryController_FloatVariables[(int)SkillFsmIndicator.HitEventHandler]);
            if (backup.SkillPrimaryController_Vector2Variables[(int)SkillFsmIndicator.HitEventHandler] != null)
                ParseDataHelper.ResetFsmValue(fsm, backup.SkillPrimaryController_Vector2Variables[(int)SkillFsmIndicator.HitEventHandler]);
            if (backup.SkillPrimaryController_Vector3Variables[(int)SkillFsmIndicator.HitEventHandler] != null)
                ParseDataHelper.ResetFsmValue(fsm, backup.SkillPrimaryController_Vector3Variables[(int)SkillFsmIndicator.HitEventHandler]);
        }

        // The same five restores for the action FSM, read from the ActionController slot.
        fsm = FsmActionController;
        if (fsm != null && fsm.enabled)
        {
            if (backup.SkillPrimaryController_BoolVariables[(int)SkillFsmIndicator.ActionController] != null)
                ParseDataHelper.ResetFsmValue(fsm, backup.SkillPrimaryController_BoolVariables[(int)SkillFsmIndicator.ActionController]);
            if (backup.SkillPrimaryController_IntVariables[(int)SkillFsmIndicator.ActionController] != null)
                ParseDataHelper.ResetFsmValue(fsm, backup.SkillPrimaryController_IntVariables[(int)SkillFsmIndicator.ActionController]);
            if (backup.SkillPrimaryController_FloatVariables[(int)SkillFsmIndicator.ActionController] != null)
                ParseDataHelper.ResetFsmValue(fsm, backup.SkillPrimaryController_FloatVariables[(int)SkillFsmIndicator.ActionController]);
            if (backup.SkillPrimaryController_Vector2Variables[(int)SkillFsmIndicator.ActionController] != null)
                ParseDataHelper.ResetFsmValue(fsm, backup.SkillPrimaryController_Vector2Variables[(int)SkillFsmIndicator.ActionController]);
            if (backup.SkillPrimaryController_Vector3Variables[(int)SkillFsmIndicator.ActionController] != null)
                ParseDataHelper.ResetFsmValue(fsm, backup.SkillPrimaryController_Vector3Variables[(int)SkillFsmIndicator.ActionController]);
        }

        // The same five restores for the skill-effect FSM, read from the SkillEffectHandler slot.
        fsm = FsmSkillEffectHandler;
        if (fsm != null && fsm.enabled)
        {
            if (backup.SkillPrimaryController_BoolVariables[(int)SkillFsmIndicator.SkillEffectHandler] != null)
                ParseDataHelper.ResetFsmValue(fsm, backup.SkillPrimaryController_BoolVariables[(int)SkillFsmIndicator.SkillEffectHandler]);
            if (backup.SkillPrimaryController_IntVariables[(int)SkillFsmIndicator.SkillEffectHandler] != null)
                ParseDataHelper.ResetFsmValue(fsm, backup.SkillPrimaryController_IntVariables[(int)SkillFsmIndicator.SkillEffectHandler]);
            if (backup.SkillPrimaryController_FloatVariables[(int)SkillFsmIndicator.SkillEffectHandler] != null)
                ParseDataHelper.ResetFsmValue(fsm, backup.SkillPrimaryController_FloatVariables[(int)SkillFsmIndicator.SkillEffectHandler]);
            if (backup.SkillPrimaryController_Vector2Variables[(int)SkillFsmIndicator.SkillEffectHandler] != null)
                ParseDataHelper.ResetFsmValue(fsm, backup.SkillPrimaryController_Vector2Variables[(int)SkillFsmIndicator.SkillEffectHandler]);
            if (backup.SkillPrimaryController_Vector3Variables[(int)SkillFsmIndicator.SkillEffectHandler] != null)
                ParseDataHelper.ResetFsmValue(fsm, backup.SkillPrimaryController_Vector3Variables[(int)SkillFsmIndicator.SkillEffectHandler]);
        }

        // The same five restores for the attribute FSM, read from the SkillAttributeHandler slot.
        fsm = FsmSkillAttributeHandler;
        if (fsm != null && fsm.enabled)
        {
            if (backup.SkillPrimaryController_BoolVariables[(int)SkillFsmIndicator.SkillAttributeHandler] != null)
                ParseDataHelper.ResetFsmValue(fsm, backup.SkillPrimaryController_BoolVariables[(int)SkillFsmIndicator.SkillAttributeHandler]);
            if (backup.SkillPrimaryController_IntVariables[(int)SkillFsmIndicator.SkillAttributeHandler] != null)
                ParseDataHelper.ResetFsmValue(fsm, backup.SkillPrimaryController_IntVariables[(int)SkillFsmIndicator.SkillAttributeHandler]);
            if (backup.SkillPrimaryController_FloatVariables[(int)SkillFsmIndicator.SkillAttributeHandler] != null)
                ParseDataHelper.ResetFsmValue(fsm, backup.SkillPrimaryController_FloatVariables[(int)SkillFsmIndicator.SkillAttributeHandler]);
            if (backup.SkillPrimaryController_Vector2Variables[(int)SkillFsmIndicator.SkillAttributeHandler] != null)
                ParseDataHelper.ResetFsmValue(fsm, backup.SkillPrimaryController_Vector2Variables[(int)SkillFsmIndicator.SkillAttributeHandler]);
            if (backup.SkillPrimaryController_Vector3Variables[(int)SkillFsmIndicator.SkillAttributeHandler] != null)
                ParseDataHelper.ResetFsmValue(fsm, backup.SkillPrimaryController_Vector3Variables[(int)SkillFsmIndicator.SkillAttributeHandler]);
        }

        // The last of the six FSMs, restored from the CharacterPositionController slot of each
        // backup array.
        fsm = FsmCharacterPositionController;
        if (fsm != null && fsm.enabled)
        {
            if (backup.SkillPrimaryController_BoolVariables[(int)SkillFsmIndicator.CharacterPositionController] != null)
                ParseDataHelper.ResetFsmValue(fsm, backup.SkillPrimaryController_BoolVariables[(int)SkillFsmIndicator.CharacterPositionController]);
            if (backup.SkillPrimaryController_IntVariables[(int)SkillFsmIndicator.CharacterPositionController] != null)
                ParseDataHelper.ResetFsmValue(fsm, backup.SkillPrimaryController_IntVariables[(int)SkillFsmIndicator.CharacterPositionController]);
            if (backup.SkillPrimaryController_FloatVariables[(int)SkillFsmIndicator.CharacterPositionController] != null)
                ParseDataHelper.ResetFsmValue(fsm, backup.SkillPrimaryController_FloatVariables[(int)SkillFsmIndicator.CharacterPositionController]);
            if (backup.SkillPrimaryController_Vector2Variables[(int)SkillFsmIndicator.CharacterPositionController] != null)
                ParseDataHelper.ResetFsmValue(fsm, backup.SkillPrimaryController_Vector2Variables[(int)SkillFsmIndicator.CharacterPositionController]);
            if (backup.SkillPrimaryController_Vector3Variables[(int)SkillFsmIndicator.CharacterPositionController] != null)
                ParseDataHelper.ResetFsmValue(fsm, backup.SkillPrimaryController_Vector3Variables[(int)SkillFsmIndicator.CharacterPositionController]);
        }
    }
    #endregion
}
