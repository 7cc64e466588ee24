/*
 * Defines one-step PlayMaker state actions for a character; each looks up the controller through
 * GetCharacterFromMainController and, if one is found, forwards a single call. Five of them pass a
 * look-to or move-to-NPC command to the character's EvniDataSupportSyncModule and finish at once.
 * AutoTraceLastSkillExportTarget instead stays active: it starts auto-look on entry and stops it
 * on exit, using the controller it remembered. The five flag actions act only when the character's
 * Manual flag is true and call static UseInputFlagManager methods. Every action except the
 * auto-trace one calls Finish in OnEnter, whether or not anything was done.
 */
namespace HutongGames.PlayMaker.Actions 
{
    /// <summary>
    /// 角色开始朝向目标位置
    /// </summary>
    [TooltipAttribute("")]
    [ActionCategoryAttribute("@ARPG_Action_Character")]
    public class StartLookToAction : CharacterActionInterface
    {
        public StartLookToAction()
        {

        }


        /// <summary>
        /// Start and stop are separate one-shot actions. Nothing here ends the look-to, so a later
        /// StopLookToAction has to run, unlike the auto-trace action, which stops itself in OnExit.
        /// </summary>
        public override void OnEnter()
        {
            iCharacterControllerBaseInterface _character = GetCharacterFromMainController();
            // A null controller and a null module are both treated as "skip". The && short-circuit
            // keeps the module from being read on a null character.
            if(_character != null && _character.EvniDataSupportSyncModule != null)
            {

                _character.EvniDataSupportSyncModule.StartLookToAction();
            }
            // Finish runs even when the call was skipped, so a missing character never leaves the
            // state waiting on this action.
            this.Finish();
        }
    }

    /// <summary>
    /// 角色停止朝向目标位置
    /// </summary>
    [ActionCategoryAttribute("@ARPG_Action_Character")]
    [TooltipAttribute("")]
    public class StopLookToAction : CharacterActionInterface
    {
        public StopLookToAction()
        {

        }


        public override void OnEnter()
        {
            iCharacterControllerBaseInterface _character = GetCharacterFromMainController();
            if (_character != null &&  _character.EvniDataSupportSyncModule != null)
            {

                _character.EvniDataSupportSyncModule.StopLookToAction();
            }
            this.Finish();
        }
    }

    /// <summary>
    /// 角色开始移动到NPC
    /// </summary>
    [TooltipAttribute("")]
    [ActionCategoryAttribute("@ARPG_Action_Character")]
    public class CharacterStartMoveToNPC : CharacterActionInterface
    {
        public CharacterStartMoveToNPC()
        {
          
        }


        /// <summary>
        /// Starts the move to an NPC on the sync module. Stopping and reaching are done by the
        /// separate CharacterStopMoveToNPC and CharacterReachNPCPosition actions.
        /// </summary>
        public override void OnEnter()
        {
            iCharacterControllerBaseInterface _character = GetCharacterFromMainController();
            if (_character != null && _character.EvniDataSupportSyncModule != null)
            {

                _character.EvniDataSupportSyncModule.StartMoveToNPC();
            }
            this.Finish();
        }
    }

    /// <summary>
    /// 角色停止移动到NPC
    /// </summary>
    [ActionCategoryAttribute("@ARPG_Action_Character")]
    [TooltipAttribute("")]
    public class CharacterStopMoveToNPC : CharacterActionInterface
    {
        public CharacterStopMoveToNPC()
        {

        }


        public override void OnEnter()
        {
            iCharacterControllerBaseInterface _character = GetCharacterFromMainController();
            if (_character != null &&  _character.EvniDataSupportSyncModule != null)
            {

                _character.EvniDataSupportSyncModule.StopMoveToNPC();
            }
            this.Finish();
        }
    }


    /// <summary>
    /// 角色到达NPC
    /// </summary>
    [ActionCategoryAttribute("@ARPG_Action_Character")]
    [TooltipAttribute("")]
    public class CharacterReachNPCPosition : CharacterActionInterface
    {
        public CharacterReachNPCPosition()
        {

        }


        public override void OnEnter()
        {
            iCharacterControllerBaseInterface _character = GetCharacterFromMainController();
            if (_character != null && _character.EvniDataSupportSyncModule != null)
            {

                _character.EvniDataSupportSyncModule.ReachNPCPosition();
            }
            this.Finish();
        }
    }

    /// <summary>
    /// 自动朝向上次技能发出的目标
    /// </summary>
    [ActionCategoryAttribute("@ARPG_Action_Character")]
    [TooltipAttribute("")]
    public class AutoTraceLastSkillExportTarget : CharacterActionInterface
    {
        /// <summary>
        /// Keeps the controller found in OnEnter so that OnExit stops auto-look on that same
        /// controller. It is not cleared on exit and is overwritten on the next entry.
        /// </summary>
        iCharacterControllerBaseInterface _character = null;
        public AutoTraceLastSkillExportTarget()
        {

        }


        /// <summary>
        /// There is no Finish call, so the action stays running for the whole state and the
        /// auto-look lasts until the state is left and OnExit runs.
        /// </summary>
        public override void OnEnter()
        {
            _character = GetCharacterFromMainController();
            // Both the character and EvniDataSupportSyncModule are checked, like the
            // sibling steps.
            if( _character != null && _character.EvniDataSupportSyncModule != null )
            {
                _character.EvniDataSupportSyncModule.StartAutoLookLastSkillTarget();
            }            
        }

        public override void OnExit()
        {
            // If OnEnter found no character, the field is null and nothing is stopped. The module
            // is checked again because it is read anew at exit.
            if (_character !=null && _character.EvniDataSupportSyncModule != null)
            {
                _character.EvniDataSupportSyncModule.StopAutoLookLastSkillTarget();
            }
        }
    }



    /// <summary>
    /// 显示目标点标记
    /// </summary>
    [TooltipAttribute("")]
    [ActionCategoryAttribute("@ARPG_Action_Aux")]
    public class ShowMoveTargetFlag : CharacterActionInterface
    {
        public ShowMoveTargetFlag()
        {
        }
        

        public override void OnEnter()
        {
            iCharacterControllerBaseInterface character = base.GetCharacterFromMainController();
            // The && keeps Manual from being read on a null character. When Manual is false
            // nothing is shown, yet the action still finishes.
            if((character != null) && character.Manual)
            {
                // The flag call takes no character argument, so the same marker call is made for
                // whichever character runs this action.
                UseInputFlagManager.ShowMoveTargetFlag();
            }
            this.Finish();
        }  
    }

    /// <summary>
    /// 隐藏目标点标记
    /// </summary>
    [TooltipAttribute("")]
    [ActionCategoryAttribute("@ARPG_Action_Aux")]
    public class HideMoveTargetFlag : CharacterActionInterface
    {
        public HideMoveTargetFlag()
        {
        }


        public override void OnEnter()
        {
            iCharacterControllerBaseInterface character = base.GetCharacterFromMainController();
            if ((character != null) && character.Manual)
            {
                UseInputFlagManager.HideMoveTargetFlag();
            }
            this.Finish();
        }
    }


    /// <summary>
    /// 显示攻击目标点标记
    /// </summary>
    [TooltipAttribute("")]
    [ActionCategoryAttribute("@ARPG_Action_Aux")]
    public class ShowAttackTargetFlag : CharacterActionInterface
    {
        public ShowAttackTargetFlag()
        {
        }


        public override void OnEnter()
        {
            iCharacterControllerBaseInterface character = base.GetCharacterFromMainController();
            if ((character != null) && character.Manual)
            {
                UseInputFlagManager.ShowAttackFlag();
            }
            this.Finish();
        }
    }

    /// <summary>
    /// 隐藏攻击目标点标记
    /// </summary>
    [TooltipAttribute("")]
    [ActionCategoryAttribute("@ARPG_Action_Aux")]
    public class HideAttackTargetFlag : CharacterActionInterface
    {
        public HideAttackTargetFlag()
        {
        }


        public override void OnEnter()
        {
            iCharacterControllerBaseInterface character = base.GetCharacterFromMainController();
            if ((character != null) && character.Manual)
            {
                UseInputFlagManager.HideAttackFlag();
            }
            this.Finish();
        }
    }

    /// <summary>
    /// 隐藏所有攻击目标点标记
    /// </summary>
    [TooltipAttribute("")]
    [ActionCategoryAttribute("@ARPG_Action_Aux")]
    public class HideAllFlag : CharacterActionInterface
    {
        public HideAllFlag()
        {
        }


        public override void OnEnter()
        {
            iCharacterControllerBaseInterface character = base.GetCharacterFromMainController();
            if ((character != null) && character.Manual)
            {
                // HideAllFlag is gated by Manual as well, so it clears nothing when the
                // character's Manual is false.
                UseInputFlagManager.HideAllFlag();
            }
            this.Finish();
        }
    }
}
