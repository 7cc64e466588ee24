/*
 * Copies the player's positions into global FSM parameters every frame while syncing is switched
 * on. Init creates a GameObject carrying the helper component and hands it a reference to the
 * singleton, and the helper's LateUpdate then calls SyncData each frame. SyncData writes nothing
 * until StartSyncData sets the flag. RegisterPlayerCharacterID writes the character's string ID
 * only when it is called.
 */
using UnityEngine;
using System;

public class FsmGlobalVariableSync
{
    private static GameObject mFsmGlobalVariableSyncHelperObjectRef = null;
    private static FsmGlobalVariableSyncHelper mFsmGlobalVariableSyncHelperRef = null;

    private static readonly string mFsmGlobalVariableSyncHelperName = "FsmGlobalVariableSync";

    //----------------------------------------
    private bool mEnableSync = false;
    //----------------------------------------
    public void StartSyncData()
    {
        mEnableSync = true;
    }
    //----------------------------------------
    public void StopSyncData()
    {
        mEnableSync = false;
    }
    //----------------------------------------
    public void SyncData()
    {
        // StopSyncData clears this flag, so the per-frame calls keep coming but write nothing, and
        // the FSM keeps the last values written.
        if (!mEnableSync)
            return;

        // Manual is checked first, so its positions win whenever it exists. If both Manual and
        // Player are null, nothing is written this frame.
        if (cCharacterManager.Manual != null)
        {
            PMHelper.SetGlobalParamter(FSM_Global_Variable_Name.Global_FsmVarName_Global_Player_UnityPosition_vec3, cCharacterManager.Manual.ManualPosition);
            PMHelper.SetGlobalParamter(FSM_Global_Variable_Name.Global_FsmVarName_Global_Player_UnityHitPosition_vec3, cCharacterManager.Manual.ManualHitPosition);
            PMHelper.SetGlobalParamter(FSM_Global_Variable_Name.Global_FsmVarName_Global_Player_LogicPosition_vec2, cCharacterManager.Manual.ManualLogicPosition);
        }
        else if (cCharacterManager.Player != null)
        {
            PMHelper.SetGlobalParamter(FSM_Global_Variable_Name.Global_FsmVarName_Global_Player_UnityPosition_vec3, cCharacterManager.Player.ManualPosition);
            PMHelper.SetGlobalParamter(FSM_Global_Variable_Name.Global_FsmVarName_Global_Player_UnityHitPosition_vec3, cCharacterManager.Player.ManualHitPosition);
            PMHelper.SetGlobalParamter(FSM_Global_Variable_Name.Global_FsmVarName_Global_Player_LogicPosition_vec2, cCharacterManager.Player.ManualLogicPosition);
        }

        
    }
    //----------------------------------------
    public void RegisterPlayerCharacterID(UInt64 ID)
    {
        // An ID of zero is ignored, so the previously registered ID string stays in the FSM.
        if (ID == 0)
        {
            return;
        }
        PMHelper.SetGlobalParamter(FSM_Global_Variable_Name.Global_FsmVarName_Global_Player_CharacterID_string, cCharacterManager.GetCharacterStringIDFromUlongID(ID));
    }
    //----------------------------------------
    private static FsmGlobalVariableSync _mInstance;
    public static FsmGlobalVariableSync Instance
    {
        get
        {
            if (_mInstance == null)
                _mInstance = new FsmGlobalVariableSync();

            return _mInstance;
        }
    }
    //----------------------------------------
    public void Init()
    {
        // Init must run before any syncing can happen, because the helper object made here is what
        // drives SyncData each frame.
        mFsmGlobalVariableSyncHelperObjectRef = new GameObject();
        mFsmGlobalVariableSyncHelperRef = mFsmGlobalVariableSyncHelperObjectRef.AddComponent<FsmGlobalVariableSyncHelper>();
        mFsmGlobalVariableSyncHelperRef.mFsmGlobalVariableSyncRef = this;
        UnityLayerAndTags.ProcessLogicGameObjectSetting(mFsmGlobalVariableSyncHelperObjectRef, mFsmGlobalVariableSyncHelperName);
        // The helper object is placed under the system dispatcher's transform, so it follows that
        // object in the scene hierarchy.
        mFsmGlobalVariableSyncHelperObjectRef.transform.parent = cGameChiefDispatcher.Instance.SystemChiefDispatcher.transform;
    }
}
//----------------------------------------
public class FsmGlobalVariableSyncHelper:MonoBehaviour
{
    public FsmGlobalVariableSync mFsmGlobalVariableSyncRef;
    //----------------------------------------
    void LateUpdate()
    {
        // Only Init sets this reference, so a helper that was never wired up does nothing.
        if (mFsmGlobalVariableSyncRef != null)
        {
            // LateUpdate runs after every Update in the frame, so the values written include any
            // movement made earlier in that frame.
            mFsmGlobalVariableSyncRef.SyncData();
        }
    }
}
