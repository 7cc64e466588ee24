/*
 * PlayMaker state actions for ARPG level scripting: guide steps, character head bars, the
 * background renderer, battle pets, boss intro windows and many battle-HUD settings. Nearly every
 * action does all of its work inside OnEnter and then calls Finish, so the owning state can move
 * on in the same frame. Characters are resolved through cCharacterManager.GetCharacterInAllGroup,
 * either from an id the designer enters or from HeroPosDAL by slot position. HUD work goes through
 * the shared AllWndInstance singleton, usually guarded by a null check on
 * BattleWndInstance.HudComp or an IsOpen check. The actions keep no state between entries; they
 * only read their inspector-set Fsm variables.
 */
using UnityEngine;
using System.Collections.Generic;
using HutongGames.PlayMaker;

namespace HutongGames.PlayMaker.Actions
{
    /// <summary>
    /// 引导到某一步
    /// </summary>
    [ActionCategory("@ARPG_LevelLogic")]
    public class ShowNBGuide : FsmStateAction
    {
        /// <summary>
        /// 引导步骤
        /// </summary>

        [RequiredField]
        public FsmString GuideStep;

        public override void OnEnter()
        {
            if (GuideStep.IsNone )
            {
                Finish();
                return;
            }
            if (GuideStep.Value == string.Empty)
            {
                Finish();
                return;
            }

            Finish();
        }
    }


    /// <summary>
    /// 引导到某一步
    /// </summary>
    [ActionCategory("@ARPG_LevelLogic")]
    public class ShowGuide : FsmStateAction
    {
        /// <summary>
        /// 引导步骤
        /// </summary>
        [RequiredField]
        public FsmInt GuideStep;

        /// <summary>
        /// A GuideStep left as None ends the action before the guide system is touched, so an unset
        /// step never reaches TrigerGuideByInBattle. Otherwise the integer step is passed through
        /// unchanged and the action finishes at once.
        /// </summary>
        public override void OnEnter()
        {
            if (GuideStep.IsNone)
            {
                Finish();
                return;
            }
            UIDataMgr.Ins.Guide.TrigerGuideByInBattle(GuideStep.Value);
            Finish();
        }
    }

    [ActionCategory("@ARPG_LevelLogic")]
    public class CloseGuide : FsmStateAction
    {
        public override void OnEnter()
        {
            // Counterpart to ShowGuide: it closes the in-battle guide unconditionally, with no
            // step argument, and finishes.
            UIDataMgr.Ins.Guide.CloseGuideByInBattle();
            Finish();
        }
    }

    [ActionCategory("@ARPG_LevelLogic")]
    public class ShowRoleHeadBarByTriggerID : FsmStateAction
    {
        [RequiredField]
        public FsmInt TriggerCharacterID;

        public override void OnEnter()
        {
            // A None id skips the lookup entirely, so no character is fetched for an unset
            // variable.
            if (TriggerCharacterID.IsNone)
            {
                Finish();
                return;
            }

            // The int is cast to ulong, so a negative value wraps to a very large id rather than
            // failing. For example, -1 becomes 18446744073709551615.
            iCharacterControllerBaseInterface Character = cCharacterManager.GetCharacterInAllGroup((ulong)TriggerCharacterID.Value);
            // The null check covers an id that no group currently holds. Finish still runs
            // afterwards, so a missing character never leaves the state waiting.
            if (Character != null)
            {
                // Only the head bar's active flag changes; the character and its other UI are left
                // as they are.
                Character.RoleHeadbar.SetActive(true);
            }
            Finish();
        }
    }

    [ActionCategory("@ARPG_LevelLogic")]
    public class HideRoleHeadBarByTriggerID : FsmStateAction
    {
        [RequiredField]
        public FsmInt TriggerCharacterID;

        public override void OnEnter()
        {
            if (TriggerCharacterID.IsNone)
            {
                Finish();
                return;
            }

            // Same lookup and ulong cast as ShowRoleHeadBarByTriggerID, so both actions resolve
            // the same character for a given id.
            iCharacterControllerBaseInterface Character = cCharacterManager.GetCharacterInAllGroup((ulong)TriggerCharacterID.Value);
            if (Character != null)
            {
                // Hides the bar whether or not the character is alive. Only the by-position show
                // action checks IsDead.
                Character.RoleHeadbar.SetActive(false);
            }


            Finish();
        }
    }


    [ActionCategory("@ARPG_LevelLogic")]
    public class ShowRoleHeadBarByPos : FsmStateAction
    {
        [RequiredField]
        public HeroPosEnum HeroPos;

        public override void OnEnter()
        {
            // Only the four listed positions fetch a hero id. Any other HeroPosEnum value falls
            // through to Finish without touching a head bar.
            switch (HeroPos)
            {
                case HeroPosEnum.POS1:
                case HeroPosEnum.POS2:
                case HeroPosEnum.POS3:
                case HeroPosEnum.POS4:
                    {
                        // GetHeroIDByPos maps the slot to a character id. A result of 0 is treated
                        // as an empty slot and skips the character lookup.
                        ulong id = HeroPosDAL.Instance.GetHeroIDByPos(HeroPos);
                        if (id != 0)
                        {
                            iCharacterControllerBaseInterface Character = cCharacterManager.GetCharacterInAllGroup(id);
                            if (Character != null)
                            {
                                // Dead heroes are skipped, so showing bars by position never
                                // revives a defeated hero's bar. The hide action below has no such
                                // check.
                                if (Character.IsDead == false)
                                    Character.RoleHeadbar.SetActive(true);
                            }
                        }
                    }
                    break;
            }

            Finish();
        }
    }

    [ActionCategory("@ARPG_LevelLogic")]
    public class HideRoleHeadBarByPos : FsmStateAction
    {
        [RequiredField]
        public HeroPosEnum HeroPos;

        public override void OnEnter()
        {
            switch (HeroPos)
            {
                case HeroPosEnum.POS1:
                case HeroPosEnum.POS2:
                case HeroPosEnum.POS3:
                case HeroPosEnum.POS4:
                    {
                        // Mirrors ShowRoleHeadBarByPos: the same slot filter, the same 0-id guard
                        // and the same lookup, but it deactivates the bar instead.
                        ulong id = HeroPosDAL.Instance.GetHeroIDByPos(HeroPos);
                        if (id != 0)
                        {
                            iCharacterControllerBaseInterface Character = cCharacterManager.GetCharacterInAllGroup(id);
                            if (Character != null)
                            {
                                Character.RoleHeadbar.SetActive(false);
                            }
                        }
                    }
                    break;
            }

            Finish();
        }
    }

    /// <summary>
    ///开启摄像机
    /// </summary>
    [ActionCategory("@ARPG_LevelLogic")]
    public class OpenSenceMainCamera : FsmStateAction
    {
        public override void OnEnter()
        {
            // Opening the scene's main camera is done here by showing the background renderer.
            // CloseSenceMainCamera calls Hide as its counterpart.
            BackgroundRenderManager.Show();
            Finish();
        }
    }

    /// <summary>
    ///结束摄像机
    /// </summary>
    [ActionCategory("@ARPG_LevelLogic")]
    public class CloseSenceMainCamera : FsmStateAction
    {
        public override void OnEnter()
        {
            BackgroundRenderManager.Hide();

            Finish();
        }
    }

    [ActionCategory("@ARPG_LevelLogic")]
    public class DownBattleOtherRole : FsmStateAction
    {
        [RequiredField]
        public FsmInt NoDownBattleTempID;

        /// <summary>
        /// Takes every battle pet off the field except the one whose TemplateID equals
        /// NoDownBattleTempID. When another pet was under manual control, manual control is first
        /// handed to the kept pet.
        /// </summary>
        public override void OnEnter()
        {
            List<ulong> BattlePets = new List<ulong>();
            // The fresh list is passed by ref so the container can fill it with the ids of the
            // pets currently in battle.
            BattlePetContainer.Instance.TryGetList(ref BattlePets);

            iCharacterControllerBaseInterface NoDownBattlePet = null;
            // First-match search over the pet ids. The else branch resets the variable, so after a
            // loop with no match it is null rather than the last character looked up. Example:
            // pets with templates 5 and 7 and a target of 9 leave NoDownBattlePet null, not the
            // pet with template 7.
            for (int i = 0; i < BattlePets.Count; i++)
            {
                NoDownBattlePet = cCharacterManager.GetCharacterInAllGroup(BattlePets[i]);
                if (NoDownBattlePet != null && NoDownBattlePet.TemplateID == NoDownBattleTempID.Value)
                {
                    break;
                }
                else
                    NoDownBattlePet = null;
            }
            // With no matching pet nothing is deactivated; the action just finishes.
            if (NoDownBattlePet == null)
            {
                Finish();
                return;
            }
            iCharacterControllerBaseInterface Temp = null;
            // If the kept pet is already the manual one, control needs no switch, so the others
            // are simply removed.
            if (NoDownBattlePet.Manual)
            {
                for (int i = 0; i < BattlePets.Count; i++)
                {
                    Temp = cCharacterManager.GetCharacterInAllGroup(BattlePets[i]);

                    if (Temp == null)
                        continue;

                    // Matching is by TemplateID, not by instance id, so any other pet that shares
                    // the kept template also stays on the field.
                    if (Temp.TemplateID == NoDownBattleTempID.Value)
                        continue;
                    // Each removed pet is deactivated, and its HUD entry is then hidden by its
                    // template id cast to int.
                    Temp.Deactived();
                    AllWndInstance.Instance.BattleWndInstance.HudComp.HideInvisibleServant((int)Temp.TemplateID);
                }
            }
            else
            {
                for (int i = 0; i < BattlePets.Count; i++)
                {
                    Temp = cCharacterManager.GetCharacterInAllGroup(BattlePets[i]);
                    if (Temp == null)
                        continue;
                    // Same template filter as the manual branch, so the kept pet is never
                    // deactivated in either path.
                    if (Temp.TemplateID == NoDownBattleTempID.Value)
                        continue;
                    // When the pet about to be removed is the manual one, control is switched to
                    // the kept pet's template first. The switch is issued before Deactived, so it
                    // happens while that pet is still active.
                    if (Temp.Manual)
                    {
                        AllWndInstance.Instance.BattleWndInstance.HudComp.SwitchManuleByHeroTempleteId((int)NoDownBattlePet.TemplateID);
                    }
                    Temp.Deactived();
                    AllWndInstance.Instance.BattleWndInstance.HudComp.HideInvisibleServant((int)Temp.TemplateID);
                }
            }

            Finish();
        }
    }

    [ActionCategory("@ARPG_LevelLogic")]
    public class SwitchManuleByHeroTempleteId : FsmStateAction
    {
        [RequiredField]
        public FsmInt TempleteId;

        public override void OnEnter()
        {
            // When the battle window has no HudComp the call is skipped, but Finish still runs.
            // The same guard recurs in most HUD actions below.
            if (AllWndInstance.Instance.BattleWndInstance.HudComp != null)
            {
                AllWndInstance.Instance.BattleWndInstance.HudComp.SwitchManuleByHeroTempleteId(TempleteId.Value);
            }
            Finish();
        }
    }

    [ActionCategory("@ARPG_LevelLogic")]
    public class HideServant : FsmStateAction
    {
        [RequiredField]
        public FsmInt ServantId;

        public override void OnEnter()
        {
            if (AllWndInstance.Instance.BattleWndInstance.HudComp != null)
            {
                // The designer's integer is forwarded directly to HideServant; no character lookup
                // happens here.
                AllWndInstance.Instance.BattleWndInstance.HudComp.HideServant(ServantId.Value);
            }
            Finish();
        }
    }

    /// <summary>
    /// 显示Boss出场界面
    /// </summary>
    [ActionCategory("@ARPG_LevelLogic")]
    public class ShowBossShow : FsmStateAction
    {
        [RequiredField]
        public FsmInt textID;
        public BossType boosType;

        public override void OnEnter()
        {
            // The resident boss window is activated first, and only then is its UILogic given
            // data. SetData receives the text id, the boss type and a fixed 1f, where
            // ShowBossShowByTimeScal passes its own TimeScal instead.
            cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_BossShow);
            AllWndInstance.Instance.BossShowControll.UILogic.SetData(textID.Value, boosType, 1f);
            Finish();
        }
    }

    [ActionCategory("@ARPG_LevelLogic")]
    public class ShowBossShowByTimeScal : FsmStateAction
    {
        [RequiredField]
        public FsmInt textID;
        public BossType boosType;
        public FsmFloat TimeScal;

        public override void OnEnter()
        {
            cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_BossShow);
            // Same sequence as ShowBossShow, except the third SetData argument comes from the
            // TimeScal variable rather than the fixed 1f.
            AllWndInstance.Instance.BossShowControll.UILogic.SetData(textID.Value, boosType, TimeScal.Value);
            Finish();
        }
    }

    [ActionCategory("@ARPG_LevelLogic")]
    public class HideBossShow : FsmStateAction
    {
        public override void OnEnter()
        {
            // Destroys the same resident window that the two show actions activate.
            cWndManager.Instance.OutCallDestoryResidentWnd(WndModuleDefine.WNDMODULE.WND_BossShow, true);
            Finish();
        }
    }

    [ActionCategory("@ARPG_LevelLogic")]
    public class OpenEstimateBoard : FsmStateAction
    {
        public override void OnEnter()
        {
            // This action is guarded by the battle window's IsOpen rather than by a HudComp null
            // check.
            if (AllWndInstance.Instance.BattleWndInstance.IsOpen())
            {
                AllWndInstance.Instance.BattleWndInstance.HudComp.OpenEstimateBoard();
            }
            Finish();
        }
    }

    [ActionCategory("@ARPG_LevelLogic")]
    public class OpenLadderBuffBoard : FsmStateAction
    {

        public override void OnEnter()
        {
            // Uses the same IsOpen guard as OpenEstimateBoard before opening the ladder buff
            // board.
            if (AllWndInstance.Instance.BattleWndInstance.IsOpen())
            {
                AllWndInstance.Instance.BattleWndInstance.HudComp.OpenLadderBuffBoard();
            }
            Finish();
        }
    }
    [ActionCategory("@ARPG_LevelLogic")]
    public class ShowEnergySkillPhoto : FsmStateAction
    {
        [RequiredField]
        public FsmInt TempleteId;

        public FsmFloat OffsetX;

        public FsmFloat OffsetY;

        public FsmFloat Scale;

        public override void OnEnter()
        {

            if (AllWndInstance.Instance.BattleWndInstance.HudComp != null)
            {
                // The offsets and scale are forwarded exactly as set; no defaults are applied here
                // when they are left unset.
                AllWndInstance.Instance.BattleWndInstance.HudComp.ShowEnergySkillPhoto(TempleteId.Value,OffsetX.Value,OffsetY.Value,Scale.Value);
            }
            Finish();
        }
    }
    [ActionCategory("@ARPG_LevelLogic")]
    public class ShowLevelFightCount : FsmStateAction
    {
        [RequiredField]
        public FsmInt CurrentCount;
        public FsmInt TotalCount;

        public override void OnEnter()
        {
           
            if (AllWndInstance.Instance.BattleWndInstance.HudComp != null)
            {
                // The current and total counts are forwarded as a pair, though only CurrentCount
                // is marked RequiredField.
                AllWndInstance.Instance.BattleWndInstance.HudComp.SetMonsterAttackCountInfo(CurrentCount.Value, TotalCount.Value);
            }
            Finish();
        }
    }
    [ActionCategory("@ARPG_LevelLogic")]
    public class ShowLevelDps : FsmStateAction
    {
        public override void OnEnter()
        {
       
            if (AllWndInstance.Instance.BattleWndInstance.HudComp != null)
            {
                AllWndInstance.Instance.BattleWndInstance.HudComp.SetDpsInfo();
            }
            Finish();
        }
    }

    [ActionCategory("@ARPG_LevelLogic")]
    public class StartShowCountDown : FsmStateAction
    {
        public override void OnEnter()
        {

            if (AllWndInstance.Instance.BattleWndInstance.HudComp != null)
            {
                AllWndInstance.Instance.BattleWndInstance.HudComp.StartShowCountDown();
            }
            Finish();
        }
    }

    [ActionCategory("@ARPG_LevelLogic")]
    public class StartShowToVictoryCountDown : FsmStateAction
    {
        public override void OnEnter()
        {

            if (AllWndInstance.Instance.BattleWndInstance.HudComp != null)
            {
                AllWndInstance.Instance.BattleWndInstance.HudComp.StartShowToVictoryCountDown();
            }
            Finish();
        }
    }

    [ActionCategory("@ARPG_LevelLogic")]
    public class StartShowDefenceCount : FsmStateAction
    {
        public override void OnEnter()
        {

            if (AllWndInstance.Instance.BattleWndInstance.HudComp != null)
            {
                AllWndInstance.Instance.BattleWndInstance.HudComp.StartShowDefenceCount();
            }
            Finish();
        }
    }

    [ActionCategory("@ARPG_LevelLogic")]
    public class SetLevelEnemyCount : FsmStateAction
    {
        [RequiredField]
        public FsmInt TotalLevelCount;

        public override void OnEnter()
        {
       
            if (AllWndInstance.Instance.BattleWndInstance.HudComp != null)
            {
                // The single total is passed to SetMonsterLiveInfo; no per-wave split is done
                // here.
                AllWndInstance.Instance.BattleWndInstance.HudComp.SetMonsterLiveInfo(TotalLevelCount.Value);
            }
            Finish();
        }
    }

    [ActionCategory("@ARPG_LevelLogic")]
    public class ShowMemberNotice : FsmStateAction
    {
        [RequiredField]
        public FsmInt Id;

        public override void OnEnter()
        {
        
            if (AllWndInstance.Instance.BattleWndInstance.HudComp != null)
            {
                AllWndInstance.Instance.BattleWndInstance.HudComp.ShowMemberNotice(Id.Value);
            }
            Finish();
        }
    }

    [ActionCategory("@ARPG_LevelLogic")]
    public class SetEnergyMax : FsmStateAction
    {
        public override void OnEnter()
        {

            if (AllWndInstance.Instance.BattleWndInstance.HudComp != null)
            {
                AllWndInstance.Instance.BattleWndInstance.HudComp.SetEnergyMax();
            }
            Finish();
        }
    }

    [ActionCategory("@ARPG_LevelLogic")]
    public class SetEnergyValue : FsmStateAction
    {
        [RequiredField]
        public FsmFloat Value;

        public override void OnEnter()
        {
         
            if (AllWndInstance.Instance.BattleWndInstance.HudComp != null)
            {
                // The float is forwarded as given; any clamping is left to SetEnergyValue.
                AllWndInstance.Instance.BattleWndInstance.HudComp.SetEnergyValue(Value.Value);
            }
            Finish();
        }
    }

    [ActionCategory("@ARPG_LevelLogic")]
    public class SetFuncBtnActive : FsmStateAction
    {
        [RequiredField]
        public FsmBool FuncBtnActive;

        public override void OnEnter()
        {
         
            if (AllWndInstance.Instance.BattleWndInstance.HudComp != null)
            {
                AllWndInstance.Instance.BattleWndInstance.HudComp.SetFuncBtnActive(FuncBtnActive.Value);
            }
            Finish();
        }
    }
    [ActionCategory("@ARPG_LevelLogic")]
    public class SetPetsRootSkillsEnergySliderActive : FsmStateAction
    {
        [RequiredField]
        public FsmBool PetsRoot;
        public FsmBool CommonSkill;
        public FsmBool Skills;
        public FsmBool EnergySkills;
        public FsmBool EnergySlider;
        public FsmBool FuncBtns;

        public override void OnEnter()
        {

            if (AllWndInstance.Instance.BattleWndInstance.HudComp != null)
            {
                // Six independent toggles, each FsmBool driving one HUD setter, applied in the
                // listed order. Only PetsRoot is RequiredField, yet all six values are read and
                // applied.
                AllWndInstance.Instance.BattleWndInstance.HudComp.SetPetsRootActive(PetsRoot.Value);
                AllWndInstance.Instance.BattleWndInstance.HudComp.SetCommonSkillActive(CommonSkill.Value);
                AllWndInstance.Instance.BattleWndInstance.HudComp.SetSkillsActive(Skills.Value);
                AllWndInstance.Instance.BattleWndInstance.HudComp.SetEnergySkillsActive(EnergySkills.Value);
                AllWndInstance.Instance.BattleWndInstance.HudComp.SetEnergySliderActive(EnergySlider.Value);
                AllWndInstance.Instance.BattleWndInstance.HudComp.SetFuncBtnsActive(FuncBtns.Value);
            }
            Finish();
        }
    }

    [ActionCategory("@ARPG_LevelLogic")]
    public class SetEnergySkillActiveByTempleteId : FsmStateAction
    {
        [RequiredField]
        public FsmBool EnergySkillActive;
        public FsmInt Templete;

        public override void OnEnter()
        {

            if (AllWndInstance.Instance.BattleWndInstance.HudComp != null)
            {

                // The active flag comes first and the template id second, matching the setter's
                // parameter order.
                AllWndInstance.Instance.BattleWndInstance.HudComp.SetEnergySkillActiveByTempleteId(EnergySkillActive.Value,Templete.Value);
            }
            Finish();
        }
    }
    [ActionCategory("@ARPG_LevelLogic")]
    public class SetPetsLockState : FsmStateAction
    {
        [RequiredField]
        public FsmBool Active1;
        public FsmBool Active2;
        public FsmBool Active3;
        public FsmBool Active4;

        public override void OnEnter()
        {
      
            if (AllWndInstance.Instance.BattleWndInstance.HudComp != null)
            {
                // The four flags are passed positionally, Active1 through Active4, in a single
                // call.
                AllWndInstance.Instance.BattleWndInstance.HudComp.SetPetsLockState(Active1.Value, Active2.Value, Active3.Value, Active4.Value);
            }
            Finish();
        }
    }

    [ActionCategory("@ARPG_LevelLogic")]
    public class ReduceHeroSkillCD : FsmStateAction
    {
        [RequiredField]
        public FsmInt TempleteId;
        public FsmInt CDEffectTarget;

        public override void OnEnter()
        {
       
            if (AllWndInstance.Instance.BattleWndInstance.HudComp != null)
            {
                // Both the template id and CDEffectTarget go to ReduceHeroSkillCD unchanged. How
                // much the cooldown drops is decided inside the HUD, not here.
                AllWndInstance.Instance.BattleWndInstance.HudComp.ReduceHeroSkillCD(TempleteId.Value, CDEffectTarget.Value);
            }
            Finish();
        }
    }


    [ActionCategory("@ARPG_LevelLogic")]
    public class SetBossHpActive : FsmStateAction
    {
        [RequiredField]
        public FsmBool hpActive;

        public override void OnEnter()
        {
           
            if (AllWndInstance.Instance.BattleWndInstance.HudComp != null)
            {
                AllWndInstance.Instance.BattleWndInstance.HudComp.SetBossHPActive(hpActive.Value);
            }
            Finish();
        }
    }

    [ActionCategory("@ARPG_LevelLogic")]
    public class HideTriggerDir : FsmStateAction
    {
        public override void OnEnter()
        {
            // This action works on the monster tip window, not the battle HUD, and is guarded by
            // that window's IsOpen.
            if (AllWndInstance.Instance.UIBattleMonsterTipWndInstance.IsOpen())
            {
                AllWndInstance.Instance.UIBattleMonsterTipWndInstance.Comp.HideTriggerDir();
            }
            Finish();
        }
    }

    [ActionCategory("@ARPG_LevelLogic")]
    public class SaveInvisibleServants : FsmStateAction
    {
        [RequiredField]
        public FsmString invisibleServants;

        public override void OnEnter()
        {
            // The string must be comma-separated integers, for example "101,102,205", which gives
            // the list [101, 102, 205]. Convert.ToInt32 accepts surrounding spaces but throws
            // FormatException on an empty or non-numeric piece, such as the one produced by a
            // trailing comma.
            string[] strSplit = invisibleServants.Value.Split(',');
            List<int> List = new List<int>();
            for (int i = 0; i < strSplit.Length; i++)
            {
                List.Add(System.Convert.ToInt32(strSplit[i]));
            }
            // The list is saved on the local player first, and only then does BindPets run, so the
            // HUD rebinds after the new set is stored.
            LocalPlayerControler.Instance.SaveInvisibleServants(List);
            if (AllWndInstance.Instance.BattleWndInstance.HudComp != null)
            {
                 AllWndInstance.Instance.BattleWndInstance.HudComp.BindPets();
            }

            Finish();
        }
    }

    [ActionCategory("@ARPG_LevelLogic")]
    public class SetDamageProgress : FsmStateAction
    {
        [RequiredField]
        public FsmInt Second;
        public FsmInt UIID;

        public override void OnEnter()
        {
          
            if (AllWndInstance.Instance.BattleWndInstance.HudComp != null)
            {
                // The seconds value and the UI id are forwarded together in one call.
                AllWndInstance.Instance.BattleWndInstance.HudComp.SetDamageProgress(Second.Value,UIID.Value);
            }
            Finish();
        }
    }
    [ActionCategory("@ARPG_LevelLogic")]
    public class SetDamageText : FsmStateAction
    {
        [RequiredField]
        public FsmInt Damage;

        public FsmInt TotalDamage;

        public override void OnEnter()
        {
            
            if (AllWndInstance.Instance.BattleWndInstance.HudComp != null)
            {
                // The damage and total damage are forwarded together so the HUD can show both in a
                // single update.
                AllWndInstance.Instance.BattleWndInstance.HudComp.SetDamageText(Damage.Value, TotalDamage.Value);
            }
            Finish();
        }
    }

    [ActionCategory("@ARPG_LevelLogic")]
    public class SetProgressDeactive : FsmStateAction
    {
        public override void OnEnter()
        {
        
            if (AllWndInstance.Instance.BattleWndInstance.HudComp != null)
            {
                AllWndInstance.Instance.BattleWndInstance.HudComp.SetProgressDeactive();
            }
            Finish();
        }
    }

    [ActionCategory("@ARPG_LevelLogic")]
    public class ShowPassivitySkillName : FsmStateAction
    {
        [RequiredField]
        public FsmString ID;
        public FsmInt UIID;
     
        public override void OnEnter()
        {
            // ID is a decimal string parsed with ulong.Parse, for example "12345" to 12345. Parse
            // throws on empty, negative or non-numeric text, and the lookup below expects the
            // character to exist.
            iCharacterControllerBaseInterface Character = cCharacterManager.GetCharacterInAllGroup(ulong.Parse(ID.Value));
            // The world position of the character's name dummy object anchors the text. The same
            // dummy object is passed again as the third PlaySkillText argument.
            Vector3 pos = Character.GetDummyObject(iCharacterControllerBaseInterface.mNameDummyObjectName).transform.position;
            // The displayed text is the Name column of the UITextStruct row selected by UIID.
            DamageTextDAL.Instance.PlaySkillText(pos, ViSealedDB<UITextStruct>.Data(UIID.Value).Name, Character.GetDummyObject(iCharacterControllerBaseInterface.mNameDummyObjectName));
            Finish();
        }
    }

    [ActionCategory("@ARPG_LevelLogic")]
    public class EnergySkillCanRelease : FsmStateAction
    {
        [RequiredField]
        public FsmInt ID;
        /// <summary>
        /// Sent when the HUD reports the energy skill for the template id as active.
        /// </summary>
        [Tooltip("可释放")]
        public FsmEvent CanEvent;
        [Tooltip("不可释放")]
        public FsmEvent CanNotEvent;
        public override void OnEnter()
        {
            if (AllWndInstance.Instance.BattleWndInstance.HudComp != null)
            {
                // Exactly one of the two events is sent when the HUD exists. Without a HudComp
                // neither is sent, and the action only finishes.
                Fsm.Event(AllWndInstance.Instance.BattleWndInstance.HudComp.IsEnergySkillActiveByTempleteId(ID.Value) ? CanEvent : CanNotEvent);
            }
            Finish();
        }
    }

    [ActionCategory("@ARPG_LevelLogic")]
    public class SetEnergyGrowStop : FsmStateAction
    {
        [RequiredField]
        public FsmBool Stop;
      
        public override void OnEnter()
        {
            if (AllWndInstance.Instance.BattleWndInstance.HudComp != null)
            {
                // The stop flag is forwarded unchanged; true and false are both passed straight
                // through to the HUD.
                AllWndInstance.Instance.BattleWndInstance.HudComp.SetEnergyGrowStop(Stop.Value);
            }
            Finish();
        }
    }

    [ActionCategory("@ARPG_LevelLogic")]
    public class SetAutoPlayModel : FsmStateAction
    {
        [RequiredField]
        public FsmBool Open;
        public FsmBool Lock;
        public override void OnEnter()
        {
            if (AllWndInstance.Instance.BattleWndInstance.HudComp != null)
            {
                // Open and Lock are forwarded together, though only Open is marked RequiredField.
                AllWndInstance.Instance.BattleWndInstance.HudComp.SetAutoPlayModel(Open.Value,Lock.Value);
            }
            Finish();
        }
    }

    [ActionCategory("@ARPG_LevelLogic")]
    public class SetShowCdRoot : FsmStateAction
    {
        [RequiredField]
        public FsmBool Show;
        public override void OnEnter()
        {
            if (AllWndInstance.Instance.BattleWndInstance.HudComp != null)
            {
                AllWndInstance.Instance.BattleWndInstance.HudComp.SetShowCdRoot(Show.Value);
            }
            Finish();
        }
    }

    [ActionCategory("@ARPG_LevelLogic")]
    public class BattleStart : FsmStateAction
    {
        public override void OnEnter()
        {
            if (AllWndInstance.Instance.BattleWndInstance.HudComp != null)
            {
                // Signals the start of battle to the HUD; this action carries no parameters of its
                // own.
                AllWndInstance.Instance.BattleWndInstance.HudComp.BattleStart();
            }
            Finish();
        }
    }

    /// <summary>
    /// 气泡表情
    /// </summary>
    [ActionCategory("@ARPG_LevelLogic")]
    public class BubbleTalk : FsmStateAction
    {
        [RequiredField]
        public FsmInt TriggerCharacterID;

        public FsmInt TalkID;

        public override void OnEnter()
        {
            // Both ids must be set; either one left as None ends the action without a lookup.
            if (TriggerCharacterID.IsNone)
            {
                Finish();
                return;
            }

            if (TalkID.IsNone)
            {
                Finish();
                return;
            }

            // Uses the same int-to-ulong lookup as the head-bar actions, so the same character id
            // conventions apply.
            iCharacterControllerBaseInterface Character = cCharacterManager.GetCharacterInAllGroup((ulong)TriggerCharacterID.Value);
            if (Character != null)
            {
                // The bubble is shown only on a character that is currently found; TalkID is
                // passed to ShowBubble as is.
                Character.ShowBubble(TalkID.Value);
            }
            Finish();
        }
    }
    /// <summary>
    /// 播放剧情对话
    /// </summary>
    [ActionCategory("@ARPG_LevelLogic")]
    public class BattleGateTriger : FsmStateAction
    {
        [RequiredField]
        public FsmInt GateTrigerID;

        public override void OnEnter()
        {
            // The gate trigger id is handed to the current scene's RunTriger through the GameWorld
            // singleton.
            GameWorld.Instance.Scene.RunTriger(GateTrigerID.Value);
        }

    }

    /// <summary>
    /// 关卡成功完成
    /// </summary>
    [ActionCategory("@ARPG_LevelLogic")]
    public class GateFinishWin : FsmStateAction
    {
        public override void OnEnter()
        {
            Finish();
        }
    }
    /// <summary>
    /// 关卡失败
    /// </summary>
    [ActionCategory("@ARPG_LevelLogic")]
    public class GateFinishFail : FsmStateAction
    {
        public override void OnEnter()
        {
            Finish();
        }
    }

    /// <summary>
    /// 播放动画视频
    /// </summary>
    [ActionCategory("@ARPG_LevelLogic")]
    public class PlayLevelMovie : FsmStateAction
    {
        [RequiredField]
        public FsmInt MovieID;
        public override void OnEnter()
        {
            Finish();
        }
    }
}
