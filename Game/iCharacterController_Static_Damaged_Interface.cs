/*
 * Base for damageable characters that stay in place. Position sync setup runs the base step, turns
 * pushing off, then creates and initialises a CharacterPositionSyncExecutor_Static over this
 * controller, its PositionSyncAgent and its root GameObject.
 */
using UnityEngine;

public abstract class iCharacterController_Static_Damaged_Interface : iCharacterController_Damaged_Interface
{
    public iCharacterPositionSyncExecutorInterface miCharacterPositionSyncExecutorInterfaceRef = null;

    #region Override
    // 此对象的推送位置同步
    public override void ProcessCharacterPositionSyncExecutor()
    {
        base.ProcessCharacterPositionSyncExecutor();

        // Set after the base call, so pushing ends disabled whatever state the base left it in.
        this.mEnablePushed = false;

        this.miCharacterPositionSyncExecutorInterfaceRef = new CharacterPositionSyncExecutor_Static(
                this,
                this.PositionSyncAgent,
                this.mCharacterRootGameObjectRef
            );
        this.miCharacterPositionSyncExecutorInterfaceRef.InitObject();
    }

    public override void UnbindCharacter()
    {
        base.UnbindCharacter();
    }

    public override void Destory()
    {
        this.miCharacterPositionSyncExecutorInterfaceRef = null;

        base.Destory();
    }
    #endregion

    #region Interface

    public override bool IsStatic
    {
        get
        {
            return true;
        }
    }

    #endregion
}
