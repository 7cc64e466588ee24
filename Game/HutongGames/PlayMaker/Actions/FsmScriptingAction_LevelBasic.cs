/*
 * PlayMaker actions for level scripts, each doing one thing in OnEnter and then calling Finish at
 * once, so none stays active past the frame it runs in. One group finds a battle character by raw
 * ID, by template ID mapped through LocalPlayerControler, or by a hero slot read from HeroPosDAL.
 * It looks the character up with cCharacterManager.GetCharacterInAllGroup and then calls
 * Actived_Command or Deactived on it, or switches that character's own AI.ExecAI flag. Another
 * group reads or writes the static flags GlobalExecAI, HeroExecAI, EnemyExecAI and
 * EnemyForceIgnoreManualFieldLogic on AIDecisionManager, which every FSM using these actions
 * shares. A lookup that finds nothing is skipped without any report.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Profiling;
using UnityEngine.SceneManagement;

using Object = UnityEngine.Object;
using HutongGames.PlayMaker;



namespace HutongGames.PlayMaker.Actions
{
    /// <summary>
    /// Passes the template ID straight to the battle HUD without turning it into a character ID
    /// first, unlike the ShowCharacterByTempID and HideCharacterByTempID actions below.
    /// </summary>
    [Tooltip("")]
    [ActionCategory("@ARPG_LevelLogic")]
    public class ShowInvisibleServantByTemplateID : FsmStateAction
    {
        [Tooltip("")]
        [RequiredField]
        public FsmInt ServantTemplateID;


        public override void OnEnter()
        {
            // An unset variable ends the action with no effect, so the HUD is never touched.
            if (ServantTemplateID.IsNone)
            {
                Finish();
                return;
            }

            // AllWndInstance.Instance and BattleWndInstance are dereferenced with no check, so
            // both must exist when this runs. Only a null HudComp is tolerated, and in that case
            // the call is skipped.
            if (AllWndInstance.Instance.BattleWndInstance.HudComp != null)
            {
                AllWndInstance.Instance.BattleWndInstance.HudComp.ShowInvisibleServant(ServantTemplateID.Value);
            }

            Finish();
        }
    }

    [Tooltip("")]
    [ActionCategory("@ARPG_LevelLogic")]
    public class ShowCharacterByID : FsmStateAction
    {
        [Tooltip("")]
        [RequiredField]
        public FsmInt TriggerCharacterID;


        public override void OnEnter()
        {
            if (TriggerCharacterID.IsNone)
            {
                Finish();
                return;
            }

            // The int value is cast to ulong, so a negative ID wraps around (-1 becomes
            // 18446744073709551615) and is looked up as that number.
            iCharacterControllerBaseInterface character = cCharacterManager.GetCharacterInAllGroup((ulong)TriggerCharacterID.Value);
            // If no character in any group has that ID, nothing happens, but the action still
            // finishes.
            if (character != null)
            {
                character.Actived_Command();
            }
            Finish();
        }
    }

    [Tooltip("")]
    [ActionCategory("@ARPG_LevelLogic")]
    public class HideCharacterByID : FsmStateAction
    {
        [Tooltip("")]
        [RequiredField]
        public FsmInt TriggerCharacterID;


        public override void OnEnter()
        {
            if (TriggerCharacterID.IsNone)
            {
                Finish();
                return;
            }

            // Same lookup and cast rules as ShowCharacterByID; only the call made on the found
            // character differs.
            iCharacterControllerBaseInterface character = cCharacterManager.GetCharacterInAllGroup((ulong)TriggerCharacterID.Value);
            if (character != null)
            {
                character.Deactived();
            }
            Finish();
        }
    }

    [Tooltip("")]
    [ActionCategory("@ARPG_LevelLogic")]
    public class ShowCharacterByTempID : FsmStateAction
    {
        [Tooltip("")]
        [RequiredField]
        public FsmInt TriggerTempID;

        public override void OnEnter()
        {
            if (TriggerTempID.IsNone)
            {
                Finish();
                return;
            }

            // The template ID is first mapped to the hero ID used in battle. The result goes to
            // the lookup with no zero check, unlike the HeroPos actions.
            ulong heroID = LocalPlayerControler.Instance.GetHeroIDByTemplateIDInBattle(TriggerTempID.Value);

            iCharacterControllerBaseInterface character = cCharacterManager.GetCharacterInAllGroup(heroID);
            if (character != null)
            {
                character.Actived_Command();
            }
            Finish();
        }
    }

    [Tooltip("")]
    [ActionCategory("@ARPG_LevelLogic")]
    public class HideCharacterByTempID : FsmStateAction
    {
        [Tooltip("")]
        [RequiredField]
        public FsmInt TriggerTempID;


        public override void OnEnter()
        {
            if (TriggerTempID.IsNone)
            {
                Finish();
                return;
            }
            // Same template-to-hero mapping as ShowCharacterByTempID, followed by Deactived
            // instead of Actived_Command.
            ulong heroID = LocalPlayerControler.Instance.GetHeroIDByTemplateIDInBattle(TriggerTempID.Value);


            iCharacterControllerBaseInterface character = cCharacterManager.GetCharacterInAllGroup(heroID);
            if (character != null)
            {
                character.Deactived();
            }
            Finish();
        }
    }

    //--------------------------------------------------------------------------
    [ActionCategory("@ARPG_LevelLogic")]
    [Tooltip("")]
    public class ShowCharacterByHeroPos : FsmStateAction
    {
        [Tooltip("Hero Indecator!")]
        public HeroPosEnum Hero;

        public override void OnEnter()
        {
            // Only the slot values POS1 to POS4 are acted on. Any other HeroPosEnum value falls to
            // default, and the action just finishes.
            switch (Hero)
            {
                case HeroPosEnum.POS1:
                case HeroPosEnum.POS2:
                case HeroPosEnum.POS3:
                case HeroPosEnum.POS4:
                    {
                        ulong heroID = HeroPosDAL.Instance.GetHeroIDByPos(Hero);

                        // An ID of 0 skips the character lookup entirely.
                        if (heroID != 0)
                        {
                            iCharacterControllerBaseInterface character = cCharacterManager.GetCharacterInAllGroup(heroID);
                            // Dead heroes are not shown again. HideCharacterByHeroPos has no
                            // IsDead check, so hiding also applies to dead heroes.
                            if (character != null && character.IsDead == false)
                            {
                                character.Actived_Command();
                            }
                        }
                    }
                    break;
                default:
                    break;
            }
            Finish();
        }
    }

    [Tooltip("")]
    [ActionCategory("@ARPG_LevelLogic")]
    public class HideCharacterByHeroPos : FsmStateAction
    {
        [Tooltip("Hero Indecator!")]
        public HeroPosEnum Hero;

        public override void OnEnter()
        {
            switch (Hero)
            {
                case HeroPosEnum.POS1:
                case HeroPosEnum.POS2:
                case HeroPosEnum.POS3:
                case HeroPosEnum.POS4:
                    {
                        ulong heroID = HeroPosDAL.Instance.GetHeroIDByPos(Hero);

                        if (heroID != 0)
                        {
                            iCharacterControllerBaseInterface character = cCharacterManager.GetCharacterInAllGroup(heroID);
                            if (character != null)
                            {
                                character.Deactived();
                            }
                        }
                    }
                    break;
                default:
                    break;
            }
            Finish();
        }
    }


    [ActionCategory("@ARPG_LevelLogic")]
    [Tooltip("")]
    public class PauseSpecialHeroAIByHeroPos : FsmStateAction
    {
        [Tooltip("Hero Indecator!")]
        public HeroPosEnum Hero;

        public override void OnEnter()
        {
            switch (Hero)
            {
                case HeroPosEnum.POS1:
                case HeroPosEnum.POS2:
                case HeroPosEnum.POS3:
                case HeroPosEnum.POS4:
                    {
                        ulong heroID = HeroPosDAL.Instance.GetHeroIDByPos(Hero);

                        if (heroID != 0)
                        {
                            iCharacterControllerBaseInterface character = cCharacterManager.GetCharacterInAllGroup(heroID);
                            // Only this hero's own AI flag changes; the static AIDecisionManager
                            // flags are left as they are. A character whose AI is null is skipped.
                            if (character != null && character.AI != null)
                            {
                                character.AI.ExecAI = false;
                            }
                        }
                    }
                    break;
                default:
                    break;
            }
            Finish();
        }
    }

    [ActionCategory("@ARPG_LevelLogic")]
    [Tooltip("")]
    public class ResumeSpecialHeroAIByHeroPos : FsmStateAction
    {
        [Tooltip("Hero Indecator!")]
        public HeroPosEnum Hero;

        public override void OnEnter()
        {
            switch (Hero)
            {
                case HeroPosEnum.POS1:
                case HeroPosEnum.POS2:
                case HeroPosEnum.POS3:
                case HeroPosEnum.POS4:
                    {
                        ulong heroID = HeroPosDAL.Instance.GetHeroIDByPos(Hero);

                        if (heroID != 0)
                        {
                            iCharacterControllerBaseInterface character = cCharacterManager.GetCharacterInAllGroup(heroID);
                            if (character != null && character.AI != null)
                            {
                                // Turns the hero's AI flag back on for the same slot rules used by
                                // PauseSpecialHeroAIByHeroPos.
                                character.AI.ExecAI = true;
                            }
                        }
                    }
                    break;
                default:
                    break;
            }
            Finish();
        }
    }


    // AI 生命周期函数
    [ActionCategory("@ARPG_LevelLogic")]
    [Tooltip("")]
    public class GlobalAIExecState : FsmStateAction
    {
        [RequiredField]
        [Tooltip("")]
        [ActionSection("返回值")]
        public FsmBool ExecAI;

        /// <summary>
        /// Copies the flag into the bound bool once, on entry. Later changes to the flag show up
        /// only when the state is entered again.
        /// </summary>
        public override void OnEnter()
        {
            ExecAI.Value = AIDecisionManager.GlobalExecAI;

            Finish();
        }
    }

    [ActionCategory("@ARPG_LevelLogic")]
    [Tooltip("")]
    public class HerosAIExecState : FsmStateAction
    {
        [RequiredField]
        [Tooltip("")]
        [ActionSection("返回值")]
        public FsmBool ExecAI;

        public override void OnEnter()
        {
            // Same one-time read as GlobalAIExecState, but of HeroExecAI.
            ExecAI.Value = AIDecisionManager.HeroExecAI;

            Finish();
        }
    }

    [ActionCategory("@ARPG_LevelLogic")]
    [Tooltip("")]
    public class EnemysAIExecState : FsmStateAction
    {
        [RequiredField]
        [Tooltip("")]
        [ActionSection("返回值")]
        public FsmBool ExecAI;

        public override void OnEnter()
        {
            // Same one-time read, but of EnemyExecAI.
            ExecAI.Value = AIDecisionManager.EnemyExecAI;

            Finish();
        }
    }

    [Tooltip("")]
    [ActionCategory("@ARPG_LevelLogic")]
    public class PauseGlobalAI : FsmStateAction
    {
        public override void OnEnter()
        {
            // The flag is static, so the pause outlasts this state until ResumeGlobalAI or other
            // code sets it again.
            AIDecisionManager.GlobalExecAI = false;

            Finish();
        }
    }

    [Tooltip("")]
    [ActionCategory("@ARPG_LevelLogic")]
    public class ResumeGlobalAI : FsmStateAction
    {
        public override void OnEnter()
        {
            // Sets only GlobalExecAI; HeroExecAI and EnemyExecAI keep whatever values they had.
            AIDecisionManager.GlobalExecAI = true;

            Finish();
        }
    }

    [Tooltip("")]
    [ActionCategory("@ARPG_LevelLogic")]
    public class PauseHerosAI : FsmStateAction
    {
        public override void OnEnter()
        {
            // Only the hero-side flag changes; GlobalExecAI is left as it is.
            AIDecisionManager.HeroExecAI = false;

            Finish();
        }
    }

    [Tooltip("")]
    [ActionCategory("@ARPG_LevelLogic")]
    public class ResumeEnemysAI : FsmStateAction
    {
        public override void OnEnter()
        {
            // Only the enemy-side flag changes; GlobalExecAI is left as it is.
            AIDecisionManager.EnemyExecAI = true;

            Finish();
        }
    }

    [Tooltip("")]
    [ActionCategory("@ARPG_LevelLogic")]
    public class EnableEnemysIgnoreManualField : FsmStateAction
    {
        public override void OnEnter()
        {
            // Sets the static flag to true; none of the actions here set it back to false.
            AIDecisionManager.EnemyForceIgnoreManualFieldLogic = true;

            Finish();
        }
    }
}
