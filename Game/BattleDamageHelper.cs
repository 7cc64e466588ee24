/*
 * Resolves skill and buff combat in challenge mode: hit, critical and break rolls, defence
 * mitigation, damage, healing, lifesteal and reflected damage, then applies the HP changes, shows
 * floating numbers, fires passive-skill triggers and records export data. A skill hit runs through
 * the public CalculateDamage, which loops over the spell's working effects and sends each damage
 * effect to the private CalculateDamage and then SkillHitEntity, and each cure effect to
 * CalculateSpellCure and SkillCureEntity. Buff ticks use CalculateBuffDamage with BuffHitEntity,
 * or CalculateBuffCure with BuffCureEntity. All formulas read shared static state: tuning
 * parameters loaded by InitSkillParameter and faction power-quell factors set by
 * CalculatePowerQuellFactor, so both should run before combat begins.
 * GameWorld.EnableConfirmationLocalDamageResult decides whether side effects such as buff adds,
 * dispels and infections run here or are only queued through SkillExportDataSerializeModule.
 */
using System.Collections.Generic;
using HayUtil;

static class BattleDamageHelper
{
    /// <summary>
    /// Shared per-side levels held as static state; in this class only
    /// ResetBattleEntitySkyBlessingLevel writes them, and it sets both back to 0.
    /// </summary>
    public static int LocalBattleHeroSkyBlessingLevel = 0;
    public static int LocalEnemyBattleHeroSkyBlessingLevel = 0;

    /// <summary>
    /// Sets both sides' levels back to 0 together, so neither side keeps a value left over from
    /// earlier state.
    /// </summary>
    public static void ResetBattleEntitySkyBlessingLevel()
    {
        LocalBattleHeroSkyBlessingLevel = 0;
        LocalEnemyBattleHeroSkyBlessingLevel = 0;
    }

    //---------------------------------------------伤害计算-----------------------------------------------------
    //攻击命中  a1 + (Lvevel - 1) * k1
    //闪避几率  a2 + (Lvevel - 1) * k2
    //暴击几率  a3 + (Lvevel - 1) * k3
    //暴击防御  a4 + (Lvevel - 1) * k4

    //命中率  命中值 / (a1 + (目标等级 - 1) * k1) + b1;
    //闪避    闪避值 / (a2 + (自己等级 - 1) * k2) + b2;
    //暴击    暴击值 / (a3 + (自己等级 - 1) * k3) + b3;
    //抗暴    抗暴值 / (a4 + (自己等级 - 1) * k4) + b4;
    //物减    物防值 / (a5 + (自己等级 - 1) * k5) + b5;
    //法减    法防值 / (a5 + (自己等级 - 1) * k5) + b5;
    public static float SkillParameter_k13 = 1f;			        //弓系职业攻击距离1米以下时，伤害加成 0.008 * (1-1)*10 = 0
    public static float SkillParameter_m1 = 1f;			            //基础价值系数
    public static float SkillParameter_k12 = 1f;			        //反伤防止死亡的系数
    public static float SkillParameter_m = 1f;			            //宝宝对人物属性增加
    public static float SkillParameter_b = 1f;			            //被宝宝增加属性的系数
    public static float SkillParameter_k11 = 1f;			        //职业系数
    public static float SkillParameter_k10 = 1f;			        //物理价值计算中的系数
    public static float SkillParameter_k14 = 0.002f;			    //k14防御削弱系数
    /// <summary>
    /// The a, k and b triples feed the rate formulas in the comment block above: a stat is divided
    /// by a + (level - 1) * k and b is added. With the defaults a1 1000, k1 100 and b1 0.95, 500
    /// hit power against a level 3 target gives 500 / 1200 + 0.95 ≈ 1.37. These values hold only
    /// until InitSkillParameter copies the configured ones over them.
    /// </summary>
    public static float SkillParameter_a1 = 1000f;			        //攻击命中
    public static float SkillParameter_a2 = 1000f;			        //闪避几率
    public static float SkillParameter_a3 = 1000f;			        //暴击几率
    public static float SkillParameter_a4 = 1000f;			        //暴击防御
    public static float SkillParameter_a5 = 500f;			        //物理防御
    /// <summary>
    /// Each k is the per-level step added to its matching a, so the stat needed for the same rate
    /// grows with the level used in that formula.
    /// </summary>
    public static float SkillParameter_k1 = 100f;
    public static float SkillParameter_k2 = 100f;
    public static float SkillParameter_k3 = 100f;
    public static float SkillParameter_k4 = 100f;
    public static float SkillParameter_k5 = 50f;
    /// <summary>
    /// Each b is the flat base rate added after division, for example 0.95 base hit and 0.05 base
    /// dodge, which net to 0.90 hit chance when both stats are 0.
    /// </summary>
    public static float SkillParameter_b1 = 0.95f;
    public static float SkillParameter_b2 = 0.05f;
    public static float SkillParameter_b3 = 0.15f;
    public static float SkillParameter_b4 = 0.05f;
    public static float SkillParameter_b5 = 0.25f;

    /// <summary>
    /// PowerQuellFactor reads these four factors. CalculatePowerQuellFactor resets all four to 1
    /// and afterwards sets only HeroToEnemy and EnemyToHero, so the same-faction factors stay at 1
    /// unless other code assigns them.
    /// </summary>
    public static float PowerQuellFactorHeroToEnemy = 1f;           //敌我力量抑制因子

    public static float PowerQuellFactorHeroToHero = 1f;            //敌我力量抑制因子

    public static float PowerQuellFactorEnemyToHero = 1f;           //敌我力量抑制因子

    public static float PowerQuellFactorEnemyToEnemy = 1f;          //敌我力量抑制因子

    /// <summary>
    /// Maps a caster and target faction pair to one of the four shared factors, which scale final
    /// skill and buff damage just before the minimum of 1 is applied.
    /// </summary>
    public static float PowerQuellFactor(Faction _kCasterFaction, Faction _kTargetFaction)
    {
        // A faction other than LocalHero or LocalEnemy on either side falls to a default branch
        // and returns 1, which leaves the damage unchanged.
        switch (_kCasterFaction)
        {
            case Faction.LocalHero:
                {
                    switch (_kTargetFaction)
                    {
                        case Faction.LocalHero:
                            return PowerQuellFactorHeroToHero;
                        case Faction.LocalEnemy:
                            return PowerQuellFactorHeroToEnemy;
                        default:
                            return 1f;
                    }
                }
            case Faction.LocalEnemy:
                {
                    switch (_kTargetFaction)
                    {
                        case Faction.LocalHero:
                            return PowerQuellFactorEnemyToHero;
                        case Faction.LocalEnemy:
                            return PowerQuellFactorEnemyToEnemy;
                        default:
                            return 1f;
                    }
                }
            default:
                return 1f;
        }
    }

    /// <summary>
    /// Recomputes the cross-faction damage scaling from the two groups. The rate comes from
    /// AttributeControler, is clamped to at least 0.0001 and is inverted for the opposite
    /// direction, then each value is looked up in PowerQuellMoudle for the current space type.
    /// </summary>
    public static void CalculatePowerQuellFactor(BattleHeroInfo _LocalHeroGroup, BattleHeroInfo _LocalEnemyGroup)
    {
        /*
        力量抑制系数  m

        力量抑制系数 =   敌方大乘法平均力量 / 我方大乘法平均力量

        大乘法平均力量 = 1 - （(1 - 当前个体属性值/当前个体最大属性值)的连乘）

        比如一方存在四个英雄 A（1600/2000） B（200/400） C（2000 / 2000） D（0/1000）
        那么总大乘法平均力量 = 1 - （(1-0.8)（1-0.5）（1-1）（1-0）） = 1
        那么无论对方大乘法平均力量有多高抑制系数都是无穷大依然获得为0的力量抑制效果。

        力量抑制因子=   概率值//概率几档查找战力压制的100档来匹配.0代表力量抑制因子则越接近无穷大，100代表力量抑制因子则越接近0，100以后100-1
        
        */
        PowerQuellFactorHeroToEnemy = 1f;
        PowerQuellFactorHeroToHero = 1f;
        PowerQuellFactorEnemyToHero = 1f;
        PowerQuellFactorEnemyToEnemy = 1f;
        // The factors are reset before this check, so a space without power quell leaves every
        // factor at 1 instead of keeping values from an earlier call.
        if (GameWorld.Instance.IsEnablePowerQuellSpace() == false)
            return;

        int iCurrentSpaceType = GameWorld.Instance.GetSpaceType();
        float fPowerQuellRate/*力量压制值   ——我方属性调整前综合战力-敌方属性调整前综合战力*/ = 1f;
        float fFullPowerQuellRate = 1f;
        fPowerQuellRate = (float)AttributeControler.Instance.GetPowerQuellRate(_LocalHeroGroup, _LocalEnemyGroup);
        // The lower clamp keeps the division below finite: a rate of 0 becomes 0.0001, whose
        // inverse is 10000.
        fPowerQuellRate = UnityEngine.Mathf.Clamp(fPowerQuellRate, 0.0001f, float.MaxValue);
        fFullPowerQuellRate = 1f / fPowerQuellRate;
        // The hero-to-enemy lookup takes the rate and the enemy-to-hero lookup takes its inverse.
        // A rate of 2 looks up 2 for heroes and 0.5 for enemies.
        PowerQuellFactorHeroToEnemy = PowerQuellMoudle.QueryMatchedPowerQuellFactor(iCurrentSpaceType, fPowerQuellRate);
        PowerQuellFactorEnemyToHero = PowerQuellMoudle.QueryMatchedPowerQuellFactor(iCurrentSpaceType, fFullPowerQuellRate);
    }

    /// <summary>
    /// Entry point for one skill hit on one target. Each index in WorkingEffectList selects an
    /// effect of the spell that may knock back, interrupt, heal, damage or attach a buff. The
    /// returned HitRet and iDamage, iCure and iAbsorb come from the last damage effect processed,
    /// because each call overwrites them. iEffectIdx reports the control outcome: the first
    /// knock-back effect index, -100 after a cure, 100 for an interrupt, 101 for an idle hit, or
    /// -1.
    /// </summary>
    public static HitRet CalculateDamage(
        ulong uiCasterID, ulong uiTargetID, uint uiSpellID, int SpellUniqueID, List<int> WorkingEffectList, float DamageAddFactor,
        ref int iDamage, ref int iCure, ref int iAbsorb, ref int iEffectIdx)
    {
        // The outputs are reset first so that every early return below hands back 0 amounts,
        // effect index -1 and HIT_RET_NULL.
        iDamage = 0;
        iCure = 0;
        iAbsorb = 0;
        iEffectIdx = -1;
        HitRet ret = HitRet.HIT_RET_NULL;

        //非挑战模式不需要
        if (cGameChiefDispatcher.IsChallengeMode == false)
            return ret;

        // The factor is clamped before use; the private CalculateDamage multiplies it by 10000 and
        // adds it to the caster's hurt bonus, so 0.1 adds 1000 points and 100 is the largest
        // addition.
        DamageAddFactor = UnityEngine.Mathf.Clamp(DamageAddFactor, 0f, 100f);

        // Further checks below also return HIT_RET_NULL with nothing applied, for example buff
        // monsters, battle beasts, guardian entities, missing entities, spell ID 0 or a spell
        // absent from ViSealedDB.
        if (cGameChiefDispatcher.IsSellte)
            return ret;

        GameBattleEntity kCaster = GameEntityManager.Get(uiCasterID);
        GameBattleEntity kTarget = GameEntityManager.Get(uiTargetID);

        if (kTarget != null && (kTarget.IsBuffMonster || kTarget.IsBattleBeast || kTarget.IsBattleGuardianEntity))
            return ret;

        if (kCaster == null || kTarget == null || uiSpellID == 0)
            return ret;

        // 技能表现头文件
        SpellStruct3 pkSpellInfo = ViSealedDB<SpellStruct3>.GetData(uiSpellID);
        if (pkSpellInfo == null)
        {
            return ret;
        }

        // For dead spell types only the target's import flag is checked, so a caster whose export
        // flag is off can still land these; every other type needs both flags.
        if (SkillControllerContextConfigData.IsDeadSpellType(pkSpellInfo.SkillType))
        {
            if (kTarget.CanExecDamageImport == false)
                return ret;
        }
        else
        {
            if (kCaster.CanExecDamageExport == false || kTarget.CanExecDamageImport == false)
                return ret;
        }

        //为被动技能效果重置技能ID
        uint uiRealSpellID = uiSpellID;
        // A passive effect with a MainSkill set reads its level from that main skill. The level is
        // the only thing uiRealSpellID affects; the effect lookups and the inner damage call still
        // use uiSpellID.
        if (SkillControllerContextConfigData.IsPassiveSpellType(pkSpellInfo.SkillType) && pkSpellInfo.MainSkill > 0)
        {
            uiRealSpellID = (uint)pkSpellInfo.MainSkill;
        }

        int kSpellLevel = kCaster.GetSpellLevel(uiRealSpellID);
        int iFirstKnockEffectIdx = -1;

        bool bInterrupted = false;
        bool bIdleHit = true;

        // Effects are visited in list order, and that order matters: the first knock-back index
        // wins, and ret and the damage outputs reflect whichever damage effect runs last.
        for (int j = 0; j < WorkingEffectList.Count; j++)
        {
            int i = WorkingEffectList[j];

            SpellStruct3.DamageEffect kEffect = pkSpellInfo.Effects[i];

            //击飞控制
            bool bKnockBack = CanKnockBack(kCaster, kTarget, kEffect, kSpellLevel);
            // Only the first effect whose knock-back roll succeeds is recorded; later successes do
            // not replace it because the check requires the index to still be -1.
            if (bKnockBack && iFirstKnockEffectIdx == -1)
            {
                iFirstKnockEffectIdx = i;
            }

            // A single successful interrupt roll in any effect is enough to mark the whole hit as
            // interrupted.
            bool bInterrupt = CanInterrupt(kCaster, kTarget, kEffect, kSpellLevel);
            if (bInterrupt)
            {
                bInterrupted = true;
            }

            //是否直接值触发
            bool bEffectDamage = CanEffectDamage(kCaster, kTarget, kEffect, kSpellLevel);
            // With Decision 0 the effect always applies; otherwise the caster's break plus the
            // effect's Break must exceed the target's break defence.
            if (bEffectDamage)
            {
                // Type 3 heals, types 1 and 2 deal physical or magic damage, and other values do
                // nothing here. A heal sets the index to -100, which keeps later knock-back
                // effects from claiming it and keeps the post-loop code from writing 100 or 101.
                if (kEffect.DmgEffect == 3)//加血
                {
                    //法术加血
                    CalculateSpellCure(kCaster, kTarget, kEffect, (sbyte)i, DamageAddFactor, kSpellLevel, pkSpellInfo);

                    //为了区分(加血 - 101 死亡),使用 - 100
                    iFirstKnockEffectIdx = -100;
                }
                else if (kEffect.DmgEffect == 2 || kEffect.DmgEffect == 1)
                {
                    //如果是减血的 魔法伤害 或者 物理伤害  
                    //都需要计算 技能第一次伤害的效果属性
                    ret = CalculateDamage(kCaster, kTarget, uiSpellID, kSpellLevel, (byte)i, DamageAddFactor, ref iDamage, ref iCure, ref iAbsorb);
                    // Missed or immune hits leave bIdleHit unchanged. Any effect that connects
                    // with IdleHit other than 1 clears it, and it cannot become true again.
                    if (ret != HitRet.HIT_RET_MISS && ret != HitRet.HIT_RET_IMMUNE)
                        bIdleHit = bIdleHit && (kEffect.IdleHit == 1);
                }
                else
                {
                    //EFFECT_UNKNOWN
                }
            }

            // The buff part is judged separately from the damage part through BuffDecision, and it
            // is skipped once the target has died, including death caused by this same effect.
            if (kEffect.BuffID != 0 && !kTarget.IsDead)
            {
                //是否Buff触发
                bool bEffectBuffDamage = CanEffectDamage(kCaster, kTarget, kEffect, kSpellLevel, true);
                if (bEffectBuffDamage)
                {
                    // When local results are enabled the buff is attached immediately; otherwise
                    // only a SKILL_EXPORT_BUFF record is queued, carrying the spell ID, level and
                    // effect index.
                    if (GameWorld.EnableConfirmationLocalDamageResult)
                    {
                        //添加挂接Buff
                        int iAddBuffIDRet = CheckAddBuff((uint)kEffect.BuffID, kSpellLevel, kCaster, kTarget, pkSpellInfo.ID);
                    }
                    else
                    {
                        SkillExportDataSerializeModule.AddSkillExportSerializeData(kCaster.ID, kCaster.EntityControlType, kCaster.eFaction,
                            kCaster.IsSummon, kCaster.SummonMasterID, kCaster.SummonMasterEntityType,
                            kTarget.ID, kTarget.EntityControlType, kTarget.eFaction, kTarget.IsSummon, kTarget.SummonMasterID, kTarget.SummonMasterEntityType,
                            SkillExportDataSerializeModule.ExportType.SKILL_EXPORT_BUFF, (uint)pkSpellInfo.ID, kSpellLevel, (sbyte)i,
                            0, 0, true, false, false, false, false, false, true, false, true, false);
                    }
                }
            }
        }
        //----------------------------Monster Damage atack hero eff-----------------------------
        if (iFirstKnockEffectIdx == -1)
        {
            // No knock-back and no heal occurred. An interrupt reports 100; otherwise 101 is
            // reported only when the target's character is idle, the last damage result was
            // neither miss nor immune, and at least one connecting effect had IdleHit other than
            // 1.
            if (bInterrupted)
            {
                iFirstKnockEffectIdx = 100;
            }
            else
            {
                //监测 Mster 是否被打断
                iCharacterControllerBaseInterface pkCharacter = cCharacterManager.GetCharacterInAllGroup(kTarget.ID);
                // Because bIdleHit starts true, a hit in which no damage effect connected cannot
                // produce 101.
                if (ret != HitRet.HIT_RET_MISS && ret != HitRet.HIT_RET_IMMUNE && pkCharacter != null && pkCharacter.IDLE && !bIdleHit)
                {
                    iFirstKnockEffectIdx = 101;
                }
            }
        }

        //返回第一个击飞打断的效果索引 ，没有返回-1
        iEffectIdx = iFirstKnockEffectIdx;

        // EffectIdx == -1 没发生受控制 ，也没有伤害技能
        return ret;
    }

    /// <summary>
    /// Resolves one damage effect, with index below 3, from caster to target. In order it spreads
    /// the target's infected buffs, rolls hit, checks immunity, builds raw damage, applies defence,
    /// critical, hurt modifiers, random spread, flat real damage and power quell, then heals the
    /// caster through lifesteal and hands the negative amount to SkillHitEntity. It returns
    /// HIT_RET_MISS, HIT_RET_IMMUNE, HIT_RET_CRITICAL or HIT_RET_NULL.
    /// </summary>
    private static HitRet CalculateDamage(GameBattleEntity kCaster, GameBattleEntity kTarget, uint uiSpellID, int iSpellLevel, byte uiSpellEffectIdx, float DamageAddFactor,
        ref int iDamage, ref int iCure, ref int iAbsorb)
    {
        HitRet ret = HitRet.HIT_RET_NULL;

        if (cGameChiefDispatcher.IsSellte)
            return ret;

        // Effect index 3 and above is rejected before pkSpellInfo.Effects is indexed.
        if (kCaster == null || kTarget == null || uiSpellID == 0 || uiSpellEffectIdx >= 3)
            return ret;

        // 技能表现头文件
        SpellStruct3 pkSpellInfo = ViSealedDB<SpellStruct3>.GetData(uiSpellID);
        if (pkSpellInfo == null)
        {
            return ret;
        }

        // 计算 攻击者的攻击属性 导致目标者会被增属性以后的非命中 收到伤害的途径有2种 1是技能本身即攻击伤害 2是被攻击者 发出攻击后的延伸伤害
        // 当被攻击者非免疫状态(无敌属性，非技能免疫buff)
        if (kTarget.HasInfectedBuff)
        {
            // Each executing infected buff on the target is applied back onto the attacker:
            // CheckInfectedBuff receives kCaster as its receiver. This happens before the hit
            // roll, so even a miss spreads the infection.
            if (GameWorld.EnableConfirmationLocalDamageResult)
            {
                List<Buff3> CustomInfectedBuffList = kTarget.InfectedBuffs;

                for (int i = 0; i < CustomInfectedBuffList.Count; i++)
                {
                    // Buffs whose effect is not currently executing are passed over and spread
                    // nothing.
                    if (CustomInfectedBuffList[i].BuffEffectIsExec == false)
                        continue;
                    Buff3 kBuff = CustomInfectedBuffList[i];
                    CheckInfectedBuff(kBuff, kCaster, iSpellLevel);
                }
            }
            else
            {
                // When local results are disabled, the infection is only recorded as a BUFF_INFECT
                // export, with the target listed as source and the caster as receiver.
                SkillExportDataSerializeModule.AddSkillExportSerializeData(kTarget.ID, kTarget.EntityControlType, kTarget.eFaction,
                    kTarget.IsSummon, kTarget.SummonMasterID, kTarget.SummonMasterEntityType
                    , kCaster.ID, kCaster.EntityControlType, kCaster.eFaction, kCaster.IsSummon, kCaster.SummonMasterID, kCaster.SummonMasterEntityType, SkillExportDataSerializeModule.ExportType.BUFF_INFECT,
                    (uint)pkSpellInfo.ID, iSpellLevel, (sbyte)uiSpellEffectIdx, 0, 0,
                    true, false, false, false, false, false, true, false, true, false);
            }
        }

        // The miss branch shows the MISS number and returns without touching HP. With local
        // results disabled it also queues a SKILL export and shows the number only when
        // VerifyUIEffectDisplay allows it.
        bool bHit = IsHit(kCaster, kTarget, pkSpellInfo);

        if (!bHit)
        {
            if (GameWorld.DisableConfirmationLocalDamageResult)
            {
                SkillExportDataSerializeModule.AddSkillExportSerializeData(kCaster.ID, kCaster.EntityControlType, kCaster.eFaction,
                    kCaster.IsSummon, kCaster.SummonMasterID, kCaster.SummonMasterEntityType
                    , kTarget.ID, kTarget.EntityControlType, kTarget.eFaction, kTarget.IsSummon, kTarget.SummonMasterID, kTarget.SummonMasterEntityType, SkillExportDataSerializeModule.ExportType.SKILL,
                    (uint)pkSpellInfo.ID, iSpellLevel, (sbyte)uiSpellEffectIdx, 0, 0,
                    true, false, false, false, kCaster.IsDead, false, true, false, true, false);
                if (DamageDisplayHelper.VerifyUIEffectDisplay(kCaster.GetFaction(), kCaster.EntityControlType, kTarget.GetFaction(), kTarget.EntityControlType, DamageUIEffectDisplayMode.LocalResult))
                {
                    DamageDisplayHelper.DamageDisplay(kTarget.ID, kTarget.GetFaction(), DamageDisplayType.DAMAGE_DISPLAY_MISS, 0);
                }
            }
            else
            {
                DamageDisplayHelper.DamageDisplay(kTarget.ID, kTarget.GetFaction(), DamageDisplayType.DAMAGE_DISPLAY_MISS, 0);
            }


            return HitRet.HIT_RET_MISS;
        }

        // A spell-immune buff blocks every SkillType except 1, while an invincible buff blocks all
        // types. Both cases show IMMUNITY and return before any damage is computed.
        if ((kTarget.HaveSpellImmuneBuff() && pkSpellInfo.SkillType != 1) || kTarget.HaveInvincibleBuff())
        {
            if (GameWorld.DisableConfirmationLocalDamageResult)
            {
                SkillExportDataSerializeModule.AddSkillExportSerializeData(kCaster.ID, kCaster.EntityControlType, kCaster.eFaction,
                    kCaster.IsSummon, kCaster.SummonMasterID, kCaster.SummonMasterEntityType
                    , kTarget.ID, kTarget.EntityControlType, kTarget.eFaction, kTarget.IsSummon, kTarget.SummonMasterID, kTarget.SummonMasterEntityType, SkillExportDataSerializeModule.ExportType.SKILL,
                    (uint)pkSpellInfo.ID, iSpellLevel, (sbyte)uiSpellEffectIdx, 0, 0,
                    true, false, false, false, kCaster.IsDead, false, false, true, true, false);

                if (DamageDisplayHelper.VerifyUIEffectDisplay(kCaster.GetFaction(), kCaster.EntityControlType, kTarget.GetFaction(), kTarget.EntityControlType, DamageUIEffectDisplayMode.LocalResult))
                {
                    DamageDisplayHelper.DamageDisplay(kTarget.ID, kTarget.GetFaction(), DamageDisplayType.DAMAGE_DISPLAY_IMMUNITY, 0);
                }
            }
            else
            {
                DamageDisplayHelper.DamageDisplay(kTarget.ID, kTarget.GetFaction(), DamageDisplayType.DAMAGE_DISPLAY_IMMUNITY, 0);
            }

            return HitRet.HIT_RET_IMMUNE;
        }
        // 获取技能的效果数据 技能等级的补正是指  + 二级词条 2(%时候)  3（值时候）  外加的词汇  技能描述表现
        SpellStruct3.DamageEffect kEffect = pkSpellInfo.Effects[uiSpellEffectIdx];

        //效果无效果的直接返回
        if (kEffect.DmgEffect == /*Config.EFFECT_NONE*/0)
        {
            // An effect of type 0 stops here with HIT_RET_NULL, but only after the hit and
            // immunity rolls, so MISS or IMMUNITY text can still appear for it.
            return ret;
        }

        // isPhySpell is false only for SkillType 1, the type IsHit treats as a normal attack;
        // isMoegicSpell is true only for DmgEffect 2. Their four combinations choose the formula
        // branch below.
        bool isPhySpell = pkSpellInfo.SkillType == 1 ? false : true;

        bool isMoegicSpell = kEffect.DmgEffect == /*Config.EFFECT_MAGIC*/2 ? true : false;

        // The element factor is (D + caster's scale for the target's element - target's own scale
        // for that element) / D, where D is PercentDenominator, floored at 0. With D 10000, a
        // caster scale of 2000 and a target scale of 1000, the factor is 1.1.
        bool isElementEffect = IsElementEffect(kCaster, kTarget);

        // -----公式--- 敌方伤害计算
        int calcDamage = 0;
        float cal1 = 0f, cal2 = 0f, cal3 = 0f;
        float fElementEffectFactor = 1f;
        if (isElementEffect)
        {
            fElementEffectFactor = UnityEngine.Mathf.Max((ConstValue.PercentDenominator.Value + kCaster.GetElementScale(kTarget.ElementType) - kTarget.GetElementScale(kTarget.ElementType)) / ConstValue.PercentDenominator.Value, 0f);
        }

        // Base stat selected by DmgAddType, for example the caster's physical attack for 1 or the
        // target's current HP for 5; see GetSpellEffctBaseValue.
        int iSpellEffctValue = GetSpellEffctBaseValue(kCaster, kTarget, kEffect.DmgAddType);

        // Branch for SkillType 1 with a non-magic effect: base × DmgAddValue / D + DmgValue, with
        // no per-level term.
        if (!isPhySpell && !isMoegicSpell)
        {
            // others 什么都没有，典型类型是BUFF 等
            cal1 = (iSpellEffctValue) * ((float)kEffect.DmgAddValue / ConstValue.PercentDenominator.Value) + kEffect.DmgValue;
            // Each factor is (D + bonus - resistance) / D, floored at 0. With D 10000 and a net
            // bonus of 2000, the factor is 1.2; a resistance more than D above the bonus zeroes
            // the damage before the minimum of 1 applies.
            cal2 = UnityEngine.Mathf.Max((ConstValue.PercentDenominator.Value + kCaster.GetCommAttackAdd() - kTarget.GetCommAttackDec()) / ConstValue.PercentDenominator.Value, 0f);
            cal3 = UnityEngine.Mathf.Max((ConstValue.PercentDenominator.Value + kCaster.GetPhyAttackAdd() - kTarget.GetPhyAttackDec()) / ConstValue.PercentDenominator.Value, 0f);

            // The product of raw value, the two modifiers and the element factor is raised to at
            // least 1 and floored, so a connecting effect of any non-zero type starts from at
            // least 1 damage.
            calcDamage = UnityEngine.Mathf.FloorToInt(UnityEngine.Mathf.Max(cal1 * cal2 * cal3 * fElementEffectFactor, 1f));
        }
        else if (isPhySpell && !isMoegicSpell)
        {
            //VALUE + ADDVALUE * SPELLATK / 1000 + ADD_LEVEL * LEVEL

            cal1 = (iSpellEffctValue) * ((float)kEffect.DmgAddValue / ConstValue.PercentDenominator.Value)
                + kEffect.DmgValue + (iSpellLevel * kEffect.DmgVA);
            // Non-SkillType-1 branches add iSpellLevel × DmgVA to the raw value and use the skill
            // add/dec pair in place of the common attack pair.
            cal2 = UnityEngine.Mathf.Max((ConstValue.PercentDenominator.Value + kCaster.GetSkillAdd() - kTarget.GetSkillDec()) / ConstValue.PercentDenominator.Value, 0f);
            cal3 = UnityEngine.Mathf.Max((ConstValue.PercentDenominator.Value + kCaster.GetPhyAttackAdd() - kTarget.GetPhyAttackDec()) / ConstValue.PercentDenominator.Value, 0f);

            calcDamage = UnityEngine.Mathf.FloorToInt(UnityEngine.Mathf.Max(cal1 * cal2 * cal3 * fElementEffectFactor, 1f));
        }
        else if (!isPhySpell && isMoegicSpell)
        {
            // others 什么都没有，典型类型是BUFF 等
            cal1 = (iSpellEffctValue) * ((float)kEffect.DmgAddValue / ConstValue.PercentDenominator.Value) + kEffect.DmgValue;
            // SkillType 1 with a magic effect uses the common attack pair together with the magic
            // attack add/dec pair.
            cal2 = UnityEngine.Mathf.Max((ConstValue.PercentDenominator.Value + kCaster.GetCommAttackAdd() - kTarget.GetCommAttackDec()) / ConstValue.PercentDenominator.Value, 0f);
            cal3 = UnityEngine.Mathf.Max((ConstValue.PercentDenominator.Value + kCaster.GetMagAttackAdd() - kTarget.GetMagAttackDec()) / ConstValue.PercentDenominator.Value, 0f);

            calcDamage = UnityEngine.Mathf.FloorToInt(UnityEngine.Mathf.Max(cal1 * cal2 * cal3 * fElementEffectFactor, 1f));
        }
        else if (isPhySpell && isMoegicSpell)
        {
            //VALUE + ADDVALUE * SPELLATK / 1000 + ADD_LEVEL * LEVEL

            cal1 = (iSpellEffctValue) * ((float)kEffect.DmgAddValue / ConstValue.PercentDenominator.Value)
                + kEffect.DmgValue + (iSpellLevel * kEffect.DmgVA);
            // Non-SkillType-1 magic effects combine the skill pair with the magic attack pair.
            cal2 = UnityEngine.Mathf.Max((ConstValue.PercentDenominator.Value + kCaster.GetSkillAdd() - kTarget.GetSkillDec()) / ConstValue.PercentDenominator.Value, 0f);
            cal3 = UnityEngine.Mathf.Max((ConstValue.PercentDenominator.Value + kCaster.GetMagAttackAdd() - kTarget.GetMagAttackDec()) / ConstValue.PercentDenominator.Value, 0f);

            calcDamage = UnityEngine.Mathf.FloorToInt(UnityEngine.Mathf.Max(cal1 * cal2 * cal3 * fElementEffectFactor, 1f));
        }
        // -----公式-->

        // ----目标减伤计算---->
        // fCalcDefenceRate 是百分值
        // 目标的减伤计算公式如下：  减伤率 = 敌方防御的减伤值    自身防御的减伤值
        float fCalcDefenceRate = 0f;
        // The defence rate is a percentage. The target's defence is scaled by (10000 + defence
        // scale) / 10000, reduced by the caster's flat penetration (not below 0), multiplied by
        // (10000 - the caster's penetration scale) / 10000 (also not below 0), then divided by a5
        // + (caster level - 1) × k5 with b5 added.
        if (!isMoegicSpell)
        {
            cal1 = UnityEngine.Mathf.Max((kTarget.GetPhyDefence() * (10000 + kTarget.GetPhyDefenceScale()) / 10000) - kCaster.GetPhyDefenceDec(), 0)
                        * UnityEngine.Mathf.Max((10000 - kCaster.GetPhyDefenceDecScale()) / 10000f, 0);
            cal2 = (SkillParameter_a5 + (kCaster.Level - 1) * SkillParameter_k5);
            fCalcDefenceRate = ((cal1 / cal2) + SkillParameter_b5) * 100f;
            // Clamping to 0..99 keeps at least 1% of the damage. With defaults, 250 defence
            // against a level 1 caster gives (0.5 + 0.25) × 100 = 75, while 500 defence gives 125,
            // which is cut to 99.
            fCalcDefenceRate = UnityEngine.Mathf.Clamp(fCalcDefenceRate, 0, 99);
        }
        else
        {
            cal1 = UnityEngine.Mathf.Max((kTarget.GetMagicDefence() * (10000 + kTarget.GetMagDefenceScale()) / 10000) - kCaster.GetMagDefenceDec(), 0)
                        * UnityEngine.Mathf.Max((10000 - kCaster.GetMagDefenceDecScale()) / 10000f, 0);
            cal2 = (SkillParameter_a5 + (kCaster.Level - 1) * SkillParameter_k5);
            fCalcDefenceRate = ((cal1 / cal2) + SkillParameter_b5) * 100f;
            fCalcDefenceRate = UnityEngine.Mathf.Clamp(fCalcDefenceRate, 0, 99);
        }

        float fMiuDamage = 0f;

        cal3 = 1f;
        // The critical multiplier is (DefaultCriticalAttackAdd + caster crit hurt add - target
        // crit hurt dec) / D, but never below 1, so resistance cannot make a critical weaker than
        // a normal hit.
        bool isCriticalAttack = IsCriticalAttack(kCaster, kTarget, pkSpellInfo);

        if (isCriticalAttack)
        {
            ret = HitRet.HIT_RET_CRITICAL;
            cal3 = UnityEngine.Mathf.Max((ConstValue.DefaultCriticalAttackAdd.Value + kCaster.GetCritHurtAdd() - kTarget.GetCritHurtDec()) / ConstValue.PercentDenominator.Value, 1f);
        }
        // Both branches compute the same thing: damage after the defence percentage, and a hurt
        // factor that includes DamageAddFactor × 10000 from the caller.
        if (isMoegicSpell)
        {
            // 计算暴击，计算伤害浮动值
            fMiuDamage = (float)calcDamage * (100 - fCalcDefenceRate) / 100;
            // The damage after defence is then multiplied by this factor, the critical multiplier
            // and DamageFloatAdj, and caster real hurt minus target real hurt dec is added flat.
            // The sum is floored at 0 before power quell.
            cal2 = UnityEngine.Mathf.Max((ConstValue.PercentDenominator.Value + kCaster.GetHurtAdd() + DamageAddFactor * 10000f - kTarget.GetHurtDec()) / ConstValue.PercentDenominator.Value, 0f);
        }
        else
        {
            fMiuDamage = (float)calcDamage * (100 - fCalcDefenceRate) / 100;
            cal2 = UnityEngine.Mathf.Max((ConstValue.PercentDenominator.Value + kCaster.GetHurtAdd() + DamageAddFactor * 10000f - kTarget.GetHurtDec()) / ConstValue.PercentDenominator.Value, 0f);
        }


        // PowerQuellFactor 力量抑制系数 攻击者离目标力量越大抑制力越大
        //力量抑制因子=   概率值(0-1正数)    概率越低越接近0，越高越接近1
        float fDamage = UnityEngine.Mathf.Max(fMiuDamage * cal2 * cal3 * DamageFloatAdj + (kCaster.GetRealHurt() - kTarget.GetRealHurtDec()), 0f);
        // Power quell scales the total, and the clamp then guarantees at least 1. For example, 40
        // damage with a factor of 0.01 gives 0.4, which becomes 1.
        float fPowerQuellFactor = PowerQuellFactor(kCaster.GetFaction(), kTarget.GetFaction());
        fDamage = fDamage * fPowerQuellFactor;
        fDamage = UnityEngine.Mathf.Clamp(fDamage, 1f, float.MaxValue);
        iDamage = UnityEngine.Mathf.FloorToInt(fDamage);
        // 吸血
        iAbsorb = UnityEngine.Mathf.FloorToInt(fDamage * (UnityEngine.Mathf.Clamp((kCaster.GetBloodRate() + kEffect.LifeSteal) / ConstValue.PercentDenominator.Value, 0, 10)));

        if (iDamage < 0)
        {
            Debug.LogError("[技能伤害计算严重错误][输出值为负值]" + iDamage);
        }

        // Lifesteal was taken above as floor(fDamage × clamp((blood rate + effect LifeSteal) / D,
        // 0, 10)). For 200 damage with a combined 1500 and D 10000, the caster heals 30, shown as
        // ABSORBBLOOD.
        if (iAbsorb > 0)
        {
            SkillCureEntity(kCaster, kCaster, iAbsorb, HitRet.HIT_RET_ABSORBBLOOD, pkSpellInfo, (sbyte)uiSpellEffectIdx, iSpellLevel);
        }

        // The damage is passed as a negative number, because SkillHitEntity and ModHP treat
        // negative values as HP loss.
        SkillHitEntity(kCaster, kTarget, -iDamage, ret, pkSpellInfo, (sbyte)uiSpellEffectIdx, iSpellLevel);
        return ret;
    }

    //---元素技能判定---begin
    //魔法伤害技能，如果攻击方装备了属性元素物品获得元素技能，会使魔法伤害技能拥有属性元素，按照如下克制关系对比计算
    //火一>风三金二>火一> 水四 土四>火一 气四水四土四
    //10 0%, 仅当不相克时，无属性克制关系
    // 10   0%	0%  0%  0%
    //100   0%  10%  0%  0%
    //200   0%   0% 10%  0%
    //300   0%   0%  0% 10%
    // 即比例高者克制另一方获得最高收益，可以增加对目标的伤害, 若负值则对目标造成的伤害降低
    // （20+100-100）/20
    private static bool IsElementEffect(GameBattleEntity kCaster, GameBattleEntity kTarget)
    {
        // The result is true only when the target's element is fire, wind, earth or water and the
        // caster has a positive scale for that same element; for any other target element it is
        // false.
        ElementTypeEnum eTargetElementType = kTarget.ElementType;

        if (eTargetElementType == ElementTypeEnum.ELEMENT_TYPE_FIRE)
        {
            if (kCaster.GetElementScale(ElementTypeEnum.ELEMENT_TYPE_FIRE) > 0)
            {
                return true;
            }
        }
        else if (eTargetElementType == ElementTypeEnum.ELEMENT_TYPE_WIND)
        {
            if (kCaster.GetElementScale(ElementTypeEnum.ELEMENT_TYPE_WIND) > 0)
            {
                return true;
            }
        }
        else if (eTargetElementType == ElementTypeEnum.ELEMENT_TYPE_EARTH)
        {
            if (kCaster.GetElementScale(ElementTypeEnum.ELEMENT_TYPE_EARTH) > 0)
            {
                return true;
            }
        }
        else if (eTargetElementType == ElementTypeEnum.ELEMENT_TYPE_WATER)
        {
            if (kCaster.GetElementScale(ElementTypeEnum.ELEMENT_TYPE_WATER) > 0)
            {
                return true;
            }
        }

        return false;
    }

    //---元素技能判定---end
    private static bool IsBuffCriticalAttack(Buff3 kBuff, GameBattleEntity kTarget)
    {
        //bBuff暴击率与防暴率已包含在暴击与防暴属性中
        float cal1 = (kBuff.kCasterCritVal) / (SkillParameter_a3 + (kTarget.Level - 1) * SkillParameter_k3) + SkillParameter_b3;
        // The critical chance of a buff tick uses the critical value, critical rate and level the
        // buff stored for its caster, while the defence side reads the target's current critical
        // defence.
        float cal2 = (kTarget.GetCriticalDefense()) / (SkillParameter_a4 + (kBuff.kCasterLevel - 1) * SkillParameter_k4) + SkillParameter_b4;
        // Rates are combined in D units and then divided by D. With defaults, a buff carrying 1000
        // critical value against a level 1 target gives 1.15, a target with 0 critical defence
        // gives 0.05, and with both rates at 0 the chance is 1.10.
        float cal3 = (cal1 * ConstValue.PercentDenominator.Value + kBuff.kCasterCritRate - (cal2 * ConstValue.PercentDenominator.Value + kTarget.GetCriticalDefenseRate())) / ConstValue.PercentDenominator.Value;

        bool ret = ViRandom.Value(cal3);

        return ret;
    }

    //技能伤害的暴击判定
    private static bool IsCriticalAttack(GameBattleEntity kCaster, GameBattleEntity kTarget, SpellStruct3 spellInfo)
    {
        //技能始终暴击
        if (spellInfo.CertainlyCritical == 1)
        {
            return true;
        }
        // Same formula as the buff version but with the caster's current stats; the target's level
        // sets the critical divisor and the caster's level sets the critical-defence divisor. For
        // example, 0 critical value and 0 defence give 0.15 - 0.05 = 0.10.
        float cal1 = (kCaster.GetCritVal()) / (SkillParameter_a3 + (kTarget.Level - 1) * SkillParameter_k3) + SkillParameter_b3;
        float cal2 = (kTarget.GetCriticalDefense()) / (SkillParameter_a4 + (kCaster.Level - 1) * SkillParameter_k4) + SkillParameter_b4;
        float cal3 = (cal1 * ConstValue.PercentDenominator.Value + kCaster.GetCritRate() - (cal2 * ConstValue.PercentDenominator.Value + kTarget.GetCriticalDefenseRate())) / ConstValue.PercentDenominator.Value;

        bool ret = ViRandom.Value(cal3);

        return ret;
    }

    //---治疗Buff暴击计算---
    private static bool IsBuffCriticalCure(Buff3 kBuff, GameBattleEntity kTarget)
    {
        // Healing critical chance ignores the target entirely: the stored rate divided by 10000 (a
        // fixed denominator, not D) plus critical value over a3 + (caster level - 1) × k3 plus b3.
        // A rate of 500 and a value of 0 give 0.05 + 0.15 = 0.20.
        float cal1 = (kBuff.kCasterCritVal);
        int level = kBuff.kCasterLevel;
        float cal2 = (kBuff.kCasterCritRate) / 10000f + (cal1) / (SkillParameter_a3 + (level - 1) * SkillParameter_k3) + SkillParameter_b3;
        float cal3 = cal2;
        bool ret = ViRandom.Value(cal3);

        return ret;
    }

    //技能治疗暴击判定
    private static bool IsCriticalCure(GameBattleEntity kCaster, GameBattleEntity kTarget)
    {
        float cal1 = (kCaster.GetCritVal());
        int level = kCaster.Level;
        // The same healing formula as the buff version, reading the caster's current critical
        // rate, critical value and level.
        float cal2 = (kCaster.GetCritRate()) / 10000f + (cal1) / (SkillParameter_a3 + (level - 1) * SkillParameter_k3) + SkillParameter_b3;
        float cal3 = cal2;
        bool ret = ViRandom.Value(cal3);

        return ret;
    }

    //技能命中判定
    private static bool IsHit(GameBattleEntity kCaster, GameBattleEntity kTarget, SpellStruct3 spellInfo)
    {
        //check miss state
        if (spellInfo.SkillType == 1)    //普攻
        {
            // A miss state on the caster fails the hit before any roll: normal attacks (SkillType
            // 1) check the normal-attack miss state, and every other type checks the skill miss
            // state. CertainlyHit is checked only after this, so a miss state still wins over it.
            if (kCaster.HasNormalSpellMissState())  //普攻Miss
            {
                return false;
            }
        }
        else
        {
            if (kCaster.HasSkillSpellMissState())  //技能Miss
            {
                return false;
            }
        }

        //技能始终命中
        if (spellInfo.CertainlyHit == 1)
        {
            return true;
        }

        //基础命中率增加        
        float hitPower = kCaster.GetHitPower();
        //基础闪避率增加        
        float dodgePower = kTarget.GetDodgePower();
        int casterLevel = kCaster.Level;
        int targetLevel = kTarget.Level;

        //命中值 / (a1 + (目标等级 - 1) * k1) + b1;
        float cal1 = (hitPower) / (SkillParameter_a1 + (targetLevel - 1) * SkillParameter_k1) + SkillParameter_b1;

        //闪避值 / (a2 + (攻击者等级 - 1) * k2) + b2;        
        float cal2 = (dodgePower) / (SkillParameter_a2 + (casterLevel - 1) * SkillParameter_k2) + SkillParameter_b2;

        // Hit minus dodge, in D units. With defaults, 0 hit power and 0 dodge power give 0.95 -
        // 0.05 = 0.90 before the hit and dodge rates are added; 1000 hit power against a level 1
        // target raises that to 1.90.
        float cal3 = (cal1 * ConstValue.PercentDenominator.Value + kCaster.GetHitRate() - (cal2 * ConstValue.PercentDenominator.Value + kTarget.GetDodgeRate())) / ConstValue.PercentDenominator.Value;

        bool ret = ViRandom.Value(cal3);

        return ret;
    }

    /// <summary>
    /// Computes a defence fraction for a buff, not a percentage, from the target's current defence
    /// and the penetration stored in the buff. Effect type 1 uses physical values and any other
    /// type uses magic values. The result is not clamped.
    /// </summary>
    private static double CalcBuffDefenceRate(Buff3 kBuff, GameBattleEntity kTarget, int effectType)
    {
        double fDefenceRate = 0.0;

        //物理防御
        double iDefence = 0;
        //物理防御/法术防御
        int iDefenceDec = 0;
        double iDefenceDecScale = 0.0;

        if (effectType == /*Config.EFFECT_PHYSICS*/1)
        {
            iDefence = kTarget.GetPhyDefence();
            iDefenceDec = kBuff.kCasterPhyDefenceDec;
            iDefenceDecScale = kBuff.kCasterPhyDefenceDecScale;
        }
        else
        {
            iDefence = kTarget.GetMagicDefence();
            iDefenceDec = kBuff.kCasterMagDefenceDec;
            iDefenceDecScale = kBuff.kCasterMagDefenceDecScale;
        }

        //防御减免系数kSkill14对防御值的消弱计算       
        iDefence = iDefence * (1.0 - iDefenceDec * SkillParameter_k14);
        // Penetration is applied twice: first as a proportional cut of penetration × k14, then as
        // a flat subtraction, with the result floored at 0. With defence 1000, penetration 100 and
        // k14 0.002: 1000 × 0.8 = 800, minus 100 gives 700.
        iDefence -= iDefenceDec;
        if (iDefence < 0.0)
        {
            iDefence = 0.0;
        }

        //补偿计算中的参数
        int teammoney = kBuff.kCasterLevel - 1;
        // Levels below 1 are treated as 1, so the divisor never falls below a5. With defaults, 700
        // defence at level 1 gives 700 / 500 + 0.25 = 1.65.
        if (teammoney < 0)
        {
            teammoney = 0;
        }

        fDefenceRate = iDefence / (SkillParameter_a5 + teammoney * SkillParameter_k5) + SkillParameter_b5;

        return fDefenceRate;
    }

    /// <summary>
    /// The same defence fraction as CalcBuffDefenceRate, but penetration and level come from the
    /// live caster rather than from values stored in a buff.
    /// </summary>
    private static double CalcDefenceRate(GameBattleEntity kCaster, GameBattleEntity kTarget, int effectType)
    {

        double fDefenceRate = 0.0;

        //物理防御
        double iDefence = 0;
        //物理防御/法术防御
        int iDefenceDec = 0;
        double iDefenceDecScale = 0.0;

        if (effectType == /*Config.EFFECT_PHYSICS*/1)
        {
            iDefence = kTarget.GetPhyDefence();
            iDefenceDec = kCaster.GetPhyDefenceDec();
            iDefenceDecScale = kCaster.GetPhyDefenceDecScale();
        }
        else
        {
            iDefence = kTarget.GetMagicDefence();
            iDefenceDec = kCaster.GetMagDefenceDec();
            iDefenceDecScale = kCaster.GetMagDefenceDecScale();
        }

        //防御减免系数kSkill14对防御值的消弱计算       
        iDefence = iDefence * (1.0 - iDefenceDec * SkillParameter_k14);
        // Flat subtraction after the proportional cut; any negative result is raised to 0 on the
        // next lines.
        iDefence -= iDefenceDec;
        if (iDefence < 0.0)
        {
            iDefence = 0.0;
        }

        //补偿计算中的参数
        int teammoney = kCaster.Level - 1;
        if (teammoney < 0)
        {
            teammoney = 0;
        }

        fDefenceRate = iDefence / (SkillParameter_a5 + teammoney * SkillParameter_k5) + SkillParameter_b5;

        return fDefenceRate;
    }

    /// <summary>
    /// Applies a buff's damage, given as a negative amount, to the target. Shields absorb first;
    /// then the number is shown, HP is changed, passive triggers run in local mode, the buff output
    /// is recorded and a BUFF export record is queued. The caster is known here only through IDs
    /// and values stored in the buff.
    /// </summary>
    private static void BuffHitEntity(GameBattleEntity kTarget, int iDamageFloatAdj, HitRet eHitType, Buff3 kBuff, BuffStruct3 kBuffInfo)
    {
        //护盾
        iDamageFloatAdj = kTarget.FullAbsorbHP(iDamageFloatAdj, false);

        //技能伤害显示类型
        DamageDisplayType eDisplayType = DamageDisplayType.DAMAGE_DISPLAY_NORMAL;

        //技能暴击
        if (eHitType == HitRet.HIT_RET_CRITICAL)
        {
            eDisplayType = DamageDisplayType.DAMAGE_DISPLAY_CIRTICAL;
        }

        //伤害显示
        if (GameWorld.DisableConfirmationLocalDamageResult)
        {
            if (DamageDisplayHelper.VerifyUIEffectDisplay(kBuff.kCasterFaction, kBuff.kCasterEntityType, kTarget.GetFaction(), kTarget.EntityControlType, DamageUIEffectDisplayMode.LocalResult))
            {

                DamageDisplayHelper.DamageDisplay(kTarget.ID, kTarget.GetFaction(), eDisplayType, iDamageFloatAdj);
            }
        }
        else
        {
            DamageDisplayHelper.DamageDisplay(kTarget.ID, kTarget.GetFaction(), eDisplayType, iDamageFloatAdj);
        }

        //写入击杀类型
        kTarget.DeadType = kBuffInfo.DeathType;

        // Guide protection: until the guide mission is finished, a hero at or below GuideProtectHP
        // percent takes 0 instead of the damage. GuideProtectHP 20 compares HPPercent against 0.2.
        if (!Player.LocalPlayer.Property.FinishTask.Contain(new ViStreamInt32((int)ConstValue.GuideProtectMissionID)) //主线引导保护要被击杀的英雄
            && kTarget.IsHero && kTarget.HPPercent <= (int)ConstValue.GuideProtectHP * 0.01)
        {
            kTarget.ModHP(0, default(SyncHPInfo), eHitType, true, false);
        }
        else
        {
            kTarget.ModHP(iDamageFloatAdj, default(SyncHPInfo), eHitType, true, false);
        }
        // Passive triggers run only when local results are enabled. A surviving target gets
        // TTE_SELF_RECV_ANY_DAMAGE; a dead target gives its buff caster the kill triggers and
        // every other qualifying entity TTE_ENEMY_DEAD_ANY with the target's template ID.
        if (GameWorld.EnableConfirmationLocalDamageResult)
        {
            if (kTarget.IsDead == false && kTarget.MasterIsValid)
            {
                bool bHasProcessMono = false;
                bool bHasCancelTrigger = false;
                //Buff驱动伤害
                kTarget.Master.PassiveSkillTriggerEvent(PassiveSkillStruct.TriggerTypeEnum.TTE_SELF_RECV_ANY_DAMAGE, ref bHasProcessMono, ref bHasCancelTrigger, kBuff.kBuffCasterID, kBuffInfo);
            }

            if (kTarget.IsDead)
            {
                //被击致死处理
                iCharacterControllerBaseInterface pkCaster = cCharacterManager.GetCharacterInBattleAllGroup(kBuff.kBuffCasterID);
                if (pkCaster != null && pkCaster.AvailableSkiller)
                {
                    bool bHasProcessMono = false;
                    bool bHasCancelTrigger = false;
                    pkCaster.PassiveSkillTriggerEvents(ref bHasProcessMono, ref bHasCancelTrigger, kTarget.ID, kBuffInfo,
                        PassiveSkillStruct.TriggerTypeEnum.TTE_ENEMY_DEAD_SELF_KILL,
                        PassiveSkillStruct.TriggerTypeEnum.TTE_ENEMY_DEAD_ANY);
                }

                List<GameBattleEntity> ActiveEntitieList = GameEntityManager.AliveEntitieList;

                for (int i = 0; i < ActiveEntitieList.Count; i++)
                {
                    GameBattleEntity kEntity = ActiveEntitieList[i];
                    // An entity must pass the combined IsDead, IsValid and IsActived check to be
                    // notified; the buff caster is excluded because it already received its own
                    // kill triggers above.
                    if (!(kEntity.IsDead == false && kEntity.IsValid == false && kEntity.IsActived))
                        continue;

                    if (kEntity.ID == kBuff.kBuffCasterID)
                        continue;

                    if (kEntity.MasterIsValid)
                    {
                        bool bHasProcessMono = false;
                        bool bHasCancelTrigger = false;
                        kEntity.Master.PassiveSkillTriggerEvent(PassiveSkillStruct.TriggerTypeEnum.TTE_ENEMY_DEAD_ANY, ref bHasProcessMono, ref bHasCancelTrigger, (ulong)kTarget.TemplateID, kBuffInfo);
                    }
                }
            }
        }
        //纪录Buff输出值
        if (kTarget.IsDead == false && kTarget.MasterIsValid)
        {
            // Only a surviving target with a valid master logs the buff output; the export record
            // below is queued in every case.
            kTarget.Master.HostImportBuffExportEvent(true, iDamageFloatAdj, kBuff.kBuffCasterID);
        }
        SkillExportDataSerializeModule.AddSkillExportSerializeData(kBuff.kBuffCasterID, kBuff.kCasterEntityType, kBuff.kCasterFaction,
            kBuff.kIsSummon, kBuff.kSummonMasterID, kBuff.kSummonMasterEntityType,
            kTarget.ID, kTarget.EntityControlType, kTarget.eFaction, kTarget.IsSummon, kTarget.SummonMasterID, kTarget.SummonMasterEntityType, SkillExportDataSerializeModule.ExportType.BUFF,
            (uint)kBuffInfo.ID, kBuff.SpellLevel, 0, iDamageFloatAdj, 0,
            true, false, eHitType == HitRet.HIT_RET_CRITICAL, false, kTarget.IsDead, false, false, false, false, false);
    }

    /// <summary>
    /// Applies a skill hit to the target, with iDamage negative. Shields absorb first; then
    /// reflected damage is dealt back to the caster, death-saving passives get a chance to act, HP
    /// is changed, kill and hit triggers fire, dead NPCs and summons are removed, a SKILL export is
    /// queued, and a surviving target can have buffs dispelled.
    /// </summary>
    private static void SkillHitEntity(GameBattleEntity kCaster, GameBattleEntity kTarget, int iDamage, HitRet eHitType, SpellStruct3 kSpellInfo, sbyte EffectIdx, int kSpellLevel)
    {
        //技能伤害显示类型
        DamageDisplayType eDisplayType = DamageDisplayType.DAMAGE_DISPLAY_NORMAL;

        //技能暴击
        if (eHitType == HitRet.HIT_RET_CRITICAL)
        {
            eDisplayType = DamageDisplayType.DAMAGE_DISPLAY_CIRTICAL;
        }

        // AbsorbHP and then FullAbsorbHP reduce the loss in turn; iAbsorbDelta is the HP change
        // left after both. For -100 damage with 30 soaked, iAbsorbDelta is -70 and iAbsorbValue is
        // 30.
        int iAbsorbDelta = kTarget.AbsorbHP(iDamage, true);
        iAbsorbDelta = kTarget.FullAbsorbHP(iAbsorbDelta, true);
        //护盾值:
        int iAbsorbValue = iAbsorbDelta - iDamage;

        // When shields soaked any damage, the absorbed amount is shown as ABSORB and passed to
        // TransitionDamageToSelfCure; the remaining HP change is passed to it as well just below.
        if (iAbsorbValue > 0)
        {
            if (GameWorld.DisableConfirmationLocalDamageResult)
            {
                if (DamageDisplayHelper.VerifyUIEffectDisplay(kCaster.GetFaction(), kCaster.EntityControlType, kTarget.GetFaction(), kTarget.EntityControlType, DamageUIEffectDisplayMode.LocalResult))
                {
                    DamageDisplayHelper.DamageDisplay(kTarget.ID, kTarget.GetFaction(), DamageDisplayType.DAMAGE_DISPLAY_ABSORB, iAbsorbValue);
                }
            }
            else
            {
                DamageDisplayHelper.DamageDisplay(kTarget.ID, kTarget.GetFaction(), DamageDisplayType.DAMAGE_DISPLAY_ABSORB, iAbsorbValue);
            }

            kTarget.TransitionDamageToSelfCure(iAbsorbValue);
        }
        //写入攻击者造成总伤害
        kTarget.TransitionDamageToSelfCure(iAbsorbDelta);

        if (GameWorld.DisableConfirmationLocalDamageResult)
        {
            if (DamageDisplayHelper.VerifyUIEffectDisplay(kCaster.GetFaction(), kCaster.EntityControlType, kTarget.GetFaction(), kTarget.EntityControlType, DamageUIEffectDisplayMode.LocalResult))
            {
                DamageDisplayHelper.DamageDisplay(kTarget.ID, kTarget.GetFaction(), eDisplayType, iDamage);
            }
        }
        else
        {
            DamageDisplayHelper.DamageDisplay(kTarget.ID, kTarget.GetFaction(), eDisplayType, iDamage);
        }
        bool hasReturnHurt = false;

        //伤害反馈: 通过百分比计算，反馈伤害值上限与伤害相同。
        if (kTarget.GetReturnHurtRate() > 0)
        {
            // ------反伤处理部分-110401状态不可反伤-----  buff反伤和装备反伤的暴击是计算下来的,所以没有暴击显示。
            int iHPLost = UnityEngine.Mathf.Abs(kTarget.GetHPMax() - kTarget.HP);                                       //损失的血量
            // Reflection is capped by HP already lost before this hit. For -100 damage, HP 900 of
            // 1000 and a return rate of 0.3 D, the cap is min(100, 100) = 100 and the reflected
            // damage is floor(-100 × 0.3) = -30.
            int iDamageTemp = UnityEngine.Mathf.Min(-iDamage, iHPLost);                                                 //如果伤害值大于损失的血量，按照损失血量计算（按最大值计算）
            int iReturnHurt = UnityEngine.Mathf.FloorToInt(-iDamageTemp * UnityEngine.Mathf.Clamp(kTarget.GetReturnHurtRate() / ConstValue.PercentDenominator.Value, 0, 1));   //反射伤害计算

            // A zero rate or a target at full HP gives 0, so nothing is reflected and
            // hasReturnHurt stays false.
            if (iReturnHurt < 0)
            {
                hasReturnHurt = true;
                if (GameWorld.DisableConfirmationLocalDamageResult)
                {
                    if (DamageDisplayHelper.VerifyUIEffectDisplay(kTarget.GetFaction(), kTarget.EntityControlType, kCaster.GetFaction(), kCaster.EntityControlType, DamageUIEffectDisplayMode.LocalResult))
                    {
                        DamageDisplayHelper.DamageDisplay(kCaster.ID, kCaster.GetFaction(), DamageDisplayType.DAMAGE_DISPLAY_RETURNHURT, iReturnHurt);
                    }
                }
                else
                {
                    DamageDisplayHelper.DamageDisplay(kCaster.ID, kCaster.GetFaction(), DamageDisplayType.DAMAGE_DISPLAY_RETURNHURT, iReturnHurt);
                }
                kCaster.DeadType = kSpellInfo.DeathType;

                // The guide-protection test here looks at the target; while it holds, the caster
                // takes 0 reflected damage.
                if (!Player.LocalPlayer.Property.FinishTask.Contain(new ViStreamInt32((int)ConstValue.GuideProtectMissionID)) //主线引导保护要被击杀的英雄
                    && kTarget.IsHero && kTarget.HPPercent <= (int)ConstValue.GuideProtectHP * 0.01)
                {
                    kCaster.ModHP(0, default(SyncHPInfo), eHitType, true, false);
                }
                else
                {
                    kCaster.TransitionDamageToSelfCure(iReturnHurt);
                    kCaster.ModHP(iReturnHurt, default(SyncHPInfo), eHitType, true, false);
                }
                // A caster killed by reflected damage is removed from GameEntityManager only if it
                // is an NPC or a summon.
                if (kCaster.IsDead)
                {
                    if (kCaster.IsNPC || kCaster.IsSummon)
                    {
                        GameEntityManager.Remove(kCaster.ID);
                    }
                }
                SkillExportDataSerializeModule.AddSkillExportSerializeData(kTarget.ID, kTarget.EntityControlType, kTarget.eFaction,
                    kTarget.IsSummon, kTarget.SummonMasterID, kTarget.SummonMasterEntityType,
                    kCaster.ID, kCaster.EntityControlType, kCaster.eFaction, kCaster.IsSummon, kCaster.SummonMasterID, kCaster.SummonMasterEntityType, SkillExportDataSerializeModule.ExportType.SKILL,
                    (uint)kSpellInfo.ID, kSpellLevel, EffectIdx, iReturnHurt, 0,
                    true, false, false, true, kCaster.IsDead, false, false, false, false, false);

            }
        }

        // The spell's death type is written before HP changes; a critical hit overwrites it with 1
        // further down.
        kTarget.DeadType = kSpellInfo.DeathType;
        // In local mode, when this hit would bring HP to 0 or below, the target's passives can
        // intervene. If one reports processing, the loss becomes 1 point, or 0 at 1 HP: a target
        // on 50 HP taking 70 drops to 49 instead of dying.
        if (GameWorld.EnableConfirmationLocalDamageResult)
        {
            if (kTarget.HP + iAbsorbDelta <= 0 && kTarget.MasterIsValid)
            {
                bool bHasProcessMono = false;
                bool bHasCancelTrigger = false;
                //技能伤害死亡触发
                kTarget.Master.PassiveSkillTriggerEvent(PassiveSkillStruct.TriggerTypeEnum.TTE_SELF_RECV_SKILL_DEAD_DAMAGE, ref bHasProcessMono, ref bHasCancelTrigger, kTarget.ID, kSpellInfo);
                if (bHasProcessMono)
                {
                    if (kTarget.HP > 1)
                    {
                        iAbsorbDelta = -1;
                    }
                    else
                    {
                        iAbsorbDelta = 0;
                    }
                }
            }
        }
        // -----------伤害处理部分---------
        if (!Player.LocalPlayer.Property.FinishTask.Contain(new ViStreamInt32((int)ConstValue.GuideProtectMissionID)) //主线引导保护要被击杀的英雄
            && kTarget.IsHero && kTarget.HPPercent <= (int)ConstValue.GuideProtectHP * 0.01)
        {
            // The same guide protection as in BuffHitEntity zeroes the HP change for a protected
            // hero.
            kTarget.ModHP(0, default(SyncHPInfo), eHitType, true, true);
        }
        else
        {
            kTarget.ModHP(iAbsorbDelta, default(SyncHPInfo), eHitType, true, true);
        }

        // 受击者在收到攻击时触发受击事件
        if (kTarget.Master != null)
        {
            kTarget.Master.HurtEvent(kCaster.ID);
        }

        if (eHitType == HitRet.HIT_RET_CRITICAL)
        {
            kTarget.DeadType = 1;
        }

        // Only a living caster controlled as LECM_LOCALMASTER fires its own output triggers.
        // Conditional slots are filled with TTF_EMPTY_TRIIGEREVENT when reflection, a critical or
        // a kill did not happen.
        if (kCaster.IsDead == false && kCaster.EntityControlType == LocalEntityControlMode.LECM_LOCALMASTER)
        {
            if (kCaster.MasterIsValid)
            {
                bool bHasProcessMono = false;
                bool bHasCancelTrigger = false;
                // Hit, critical and kill triggers are all passed in a single call, so one hit can
                // raise several of them.
                kCaster.Master.PassiveSkillTriggerEvents(ref bHasProcessMono, ref bHasCancelTrigger, kTarget.ID, kSpellInfo,
                        PassiveSkillStruct.TriggerTypeEnum.TTF_SELF_BIGSKILL_SUCCESS_EXPORTENEMY,
                        PassiveSkillStruct.TriggerTypeEnum.TTE_SELF_SKILLDAMAGEEXPORT_SUCCESS,
                        hasReturnHurt ? PassiveSkillStruct.TriggerTypeEnum.TTE_SELF_SKILLDAMAGEEXPORT_BEHITRETURNHURT : PassiveSkillStruct.TriggerTypeEnum.TTF_EMPTY_TRIIGEREVENT,
                        eHitType == HitRet.HIT_RET_CRITICAL ? PassiveSkillStruct.TriggerTypeEnum.TTE_SELF_SKILLDAMAGEEXPORT_CIRTICAL : PassiveSkillStruct.TriggerTypeEnum.TTF_EMPTY_TRIIGEREVENT,
                        kTarget.IsDead ? PassiveSkillStruct.TriggerTypeEnum.TTE_SELF_SKILLDAMAGEEXPORT_KILLTARGET : PassiveSkillStruct.TriggerTypeEnum.TTF_EMPTY_TRIIGEREVENT,
                        kTarget.IsDead ? PassiveSkillStruct.TriggerTypeEnum.TTE_ENEMY_DEAD_SELF_KILL : PassiveSkillStruct.TriggerTypeEnum.TTF_EMPTY_TRIIGEREVENT);

            }

            if (kTarget.IsDead)  //击杀
            {
                List<GameBattleEntity> ActiveEntitieList = GameEntityManager.AliveEntitieList;

                for (int i = 0; i < ActiveEntitieList.Count; i++)
                {
                    GameBattleEntity kEntity = ActiveEntitieList[i];
                    if (!(kEntity.IsDead == false && kEntity.IsValid == false && kEntity.IsActived))
                        continue;

                    if (kEntity.ID == kCaster.ID)
                        continue;

                    if (kEntity.MasterIsValid)
                    {
                        bool bHasProcessMono = false;
                        bool bHasCancelTrigger = false;
                        kEntity.Master.PassiveSkillTriggerEvent(PassiveSkillStruct.TriggerTypeEnum.TTE_ENEMY_DEAD_ANY, ref bHasProcessMono, ref bHasCancelTrigger, (ulong)kTarget.TemplateID, kSpellInfo);
                    }
                }
            }
        }
        //死亡现场处理
        if (kTarget.IsDead)
        {
            // Only NPC and summon targets are removed on death. Before removal, a spell with
            // CDReduce 2 and a positive reduce percent or time shortens the caster's cooldowns
            // through its character controller.
            if (kTarget.IsNPC || kTarget.IsSummon)
            {
                //宝宝击杀减CD
                if (kSpellInfo.CDReduce == 2)
                {
                    if (kSpellInfo.CDReducePercent > 0 || kSpellInfo.CDReduceTime > 0)
                    {
                        iCharacterControllerBaseInterface pkController = cCharacterManager.GetCharacterInAllGroup(kCaster.ID);

                        if (pkController != null)
                        {
                            pkController.ExecSkillCDEffect(kSpellInfo.ID,
                                kSpellInfo.CDReduceTarget,
                                kSpellInfo.CDReduceTime,
                                kSpellInfo.CDReducePercent);
                        }
                    }
                }

                GameEntityManager.Remove(kTarget.ID);
            }
        }
        // The export uses the original damage amount, together with the shield-absorbed amount
        // clamped to at least 0.
        SkillExportDataSerializeModule.AddSkillExportSerializeData(kCaster.ID, kCaster.EntityControlType, kCaster.eFaction,
            kCaster.IsSummon, kCaster.SummonMasterID, kCaster.SummonMasterEntityType,
            kTarget.ID, kTarget.EntityControlType, kTarget.eFaction, kTarget.IsSummon, kTarget.SummonMasterID, kTarget.SummonMasterEntityType, SkillExportDataSerializeModule.ExportType.SKILL,
            (uint)kSpellInfo.ID, kSpellLevel, EffectIdx, iDamage, UnityEngine.Mathf.Clamp(iAbsorbValue, 0, int.MaxValue),
            true, false, eHitType == HitRet.HIT_RET_CRITICAL, false, kTarget.IsDead, false, false, false, true, false);

        // Only a surviving target can have buffs dispelled. Dispel success is deterministic and,
        // as with buff adds, is either run locally or only exported.
        if (kTarget.IsDead == false)
        {
            if (CanDispelBuff(kCaster, kTarget, kSpellInfo))
            {
                if (GameWorld.EnableConfirmationLocalDamageResult)
                {
                    kTarget.DispelBuff(kSpellInfo.BuffDispelTgaType, kSpellInfo.BuffDispelTga, kSpellInfo.BuffDispelNum);
                }
                else
                {
                    SkillExportDataSerializeModule.AddSkillExportSerializeData(kCaster.ID, kCaster.EntityControlType, kCaster.eFaction,
                        kCaster.IsSummon, kCaster.SummonMasterID, kCaster.SummonMasterEntityType
                        , kTarget.ID, kTarget.EntityControlType, kTarget.eFaction, kTarget.IsSummon, kTarget.SummonMasterID, kTarget.SummonMasterEntityType, SkillExportDataSerializeModule.ExportType.BUFF_DISPEL,
                        (uint)kSpellInfo.ID, kSpellLevel, EffectIdx, 0, 0,
                        true, false, false, false, false, false, true, false, true, false);
                }
            }

            // Receive triggers fire only for a target controlled as LECM_LOCALMASTER, whereas the
            // output record below is logged for any valid master.
            if (kTarget.MasterIsValid && kTarget.EntityControlType == LocalEntityControlMode.LECM_LOCALMASTER)
            {
                bool bHasProcessMono = false;
                bool bHasCancelTrigger = false;
                kTarget.Master.PassiveSkillTriggerEvents(ref bHasProcessMono, ref bHasCancelTrigger, kCaster.ID, kSpellInfo,
                    PassiveSkillStruct.TriggerTypeEnum.TTE_SELF_RECV_SKILL_DAMAGEEXPORT,
                    PassiveSkillStruct.TriggerTypeEnum.TTE_SELF_RECV_ANY_DAMAGE);
            }

            //纪录技能输出值
            if (kTarget.MasterIsValid)
            {
                kTarget.Master.HostImportSkillExportEvent(true, iAbsorbDelta, kCaster.ID);
            }
        }

    }

    /// <summary>
    /// Deterministic break check with no random roll: the caster's break plus the spell's
    /// BuffDispelBreak must exceed the target's break defence. Break 50 plus 10 against a defence
    /// of 60 fails, because 0 is not above 0.
    /// </summary>
    private static bool CanDispelBuff(GameBattleEntity kCaster, GameBattleEntity kTarget, SpellStruct3 kSpellInfo)
    {
        if (kCaster.GetBreak() + kSpellInfo.BuffDispelBreak - kTarget.GetBreakDefence() > 0)
        {
            return true;
        }

        return false;
    }
    /// <summary>
    /// A decision value of 0 always succeeds. Otherwise success needs the caster's break plus the
    /// effect's Break to exceed the target's break defence, with no random roll. bBuff chooses
    /// between BuffDecision and Decision.
    /// </summary>
    private static bool CanEffectDamage(GameBattleEntity kCaster, GameBattleEntity kTarget, SpellStruct3.DamageEffect kEffect, int iLevel, bool bBuff = false)
    {
        if (!bBuff)
        {
            if (kEffect.Decision == 0) //0:必中，1:概率中
            {
                return true;
            }
        }
        else
        {
            if (kEffect.BuffDecision == 0) //0:必中，1:概率中
            {
                return true;
            }
        }

        if (kCaster.GetBreak() + kEffect.Break - kTarget.GetBreakDefence() > 0)
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// The chance in percent is DefaultBreak + (caster break + effect Break + level × DmgAddValue ×
    /// 0.01, truncated) - target break defence. With DefaultBreak 50, a final value of 30 and a
    /// defence of 40, the roll gets 0.40.
    /// </summary>
    private static bool CanDispelBuff(GameBattleEntity kCaster, GameBattleEntity kTarget, SpellStruct3.DamageEffect kEffect, int iLevel)
    {
        int finalValue = (int)(kCaster.GetBreak() + kEffect.Break + iLevel * kEffect.DmgAddValue * 0.01f);
        int val = kTarget.GetBreakDefence();
        int iBreakRange = (int)ConstValue.DefaultBreak + finalValue - val;
        if (ViRandom.Value(iBreakRange * 0.01f))
        {
            return true;
        }

        return false;
    }
    /// <summary>
    /// Targets whose IsDefenceBreak returns true, and effects whose Interrupt is 0, never
    /// interrupt. The chance follows the dispel formula but scales BreakAdd by the caster's
    /// character level rather than the spell level.
    /// </summary>
    private static bool CanInterrupt(GameBattleEntity kCaster, GameBattleEntity kTarget, SpellStruct3.DamageEffect kEffect, int iLevel)
    {
        //免疫打断?
        if (kTarget.IsDefenceBreak())
            return false;

        if (kEffect.Interrupt == 0) return false;
        int finalValue = (int)(kCaster.GetBreak() + kEffect.Break + kCaster.Level * kEffect.BreakAdd * 0.01f);
        int val = kTarget.GetBreakDefence();
        int iBreakRange = (int)ConstValue.DefaultBreak + finalValue - val;
        if (ViRandom.Value(iBreakRange * 0.01f))
        {
            return true;
        }


        return false;
    }

    /// <summary>
    /// Targets whose IsDefenceBreak returns true, and effects whose IsKnockEmpty returns true, are
    /// never knocked back. Here BreakAdd is scaled by the spell level: break 20 plus Break 10 plus
    /// level 5 × 200 × 0.01 gives 40.
    /// </summary>
    private static bool CanKnockBack(GameBattleEntity kCaster, GameBattleEntity kTarget, SpellStruct3.DamageEffect kEffect, int iLevel)
    {
        //免疫击退?
        if (kTarget.IsDefenceBreak())
            return false;

        //击退类型(0:无击退，1:击退，2:击飞，3:击浮)
        if (kEffect.IsKnockEmpty()) return false;
        int finalValue = (int)(kCaster.GetBreak() + kEffect.Break + iLevel * kEffect.BreakAdd * 0.01f);
        int val = kTarget.GetBreakDefence();
        int iBreakRange = (int)ConstValue.DefaultBreak + finalValue - val;
        if (ViRandom.Value(iBreakRange * 0.01f))
        {
            return true;
        }

        return false;
    }

    //--------------Buff处理部分---------------
    public static int CheckInfectedBuff(Buff3 InfectedBuff, GameBattleEntity kTarget, int iSkillTemplate = 0)
    {
        if (InfectedBuff == null || kTarget == null)
        {
            Debug.LogError("[EXECUTE BUFF ERROR][BUFF 释放者或者接受者Battle Entity无效!]");

            return 0;
        }

        // The buff added is not the infecting buff itself but the one named by its
        // Info.InfectedBuff. The method returns the new buff's ID, or 0 on any failure.
        int uiBuffID = InfectedBuff.Info.InfectedBuff;
        BuffStruct3 kBuffInfo = ViSealedDB<BuffStruct3>.GetData(uiBuffID);

        if (kBuffInfo == null)
        {
            Debug.LogError("[EXECUTE BUFF ERROR][BUFF 配置信息不存在!][Buff Template: " + uiBuffID + " ]");
            return 0;
        }

        // A target that refuses the buff, or a Cover 3 buff whose group is already present, gets
        // nothing added and the method returns 0.
        if (kTarget.CanAddBuff(kBuffInfo) == false)
            return 0;

        //处理技能组叠加行为
        if (kBuffInfo.Cover == 3)        //其他施加者此Buff组存在，不执行添加
        {
            if (kTarget.HasBuffGroup(kBuffInfo.BuffGroup) == true)
                return 0;
        }
        //通过
        else if (kBuffInfo.Cover == 0 /*独立**/)
        {
        }
        else if (kBuffInfo.Cover == 4)
        {
        }
        else if (kBuffInfo.Cover == 1 /*覆盖*/)
        {
            // Cover 1 lets the target replace the existing buff, and Cover 2 lets it stack. Both
            // happen before the new buff starts, while Cover 0 and 4 add the buff with no special
            // handling.
            kTarget.Cover(kBuffInfo);
        }
        else if (kBuffInfo.Cover == 2 /*叠加*/)
        {
            kTarget.Overlay(kBuffInfo);
        }
        else
        {
            Debug.LogError("[EXECUTE BUFF ERROR][BUFF 组叠加规则未知!][BUFFID:  " + kBuffInfo.ID + "][BUFF NAME: " + kBuffInfo.Name + " ][BUFF NOTE: " + kBuffInfo.Note + " ][BUFF CONTROLLER: " + kBuffInfo.PrefabName + " ][BUFF GROUP: " + kBuffInfo.BuffGroup + " ]");
            return 0;
        }

        //构建一个全局Buff，并提交此Buff
        Buff3 kBuff = BuffCreator.Create(kBuffInfo.EffectType, BuffControllerContextManager.BuffContorllerContextGlobalUniqueID);

        if (kBuff != null)
        {
            // Battle properties are taken from the infecting buff rather than a live caster, and
            // the infecting buff's spell level is used at Start. The ID is returned only if Start
            // succeeds.
            BuffCreator.InitBuffBattleProperty(kBuff, InfectedBuff);

            //Buff初始化
            if (kBuff.Start(kBuffInfo, InfectedBuff.SpellLevel, kTarget, iSkillTemplate))
            {
                return kBuff.GetID();
            }

        }

        return 0;
    }
    /// <summary>
    /// Works like CheckInfectedBuff, but battle properties come from the live caster and the level
    /// is passed in. It returns the new buff's ID, or 0.
    /// </summary>
    public static int CheckAddBuff(uint uiBuffID, int iLevel, GameBattleEntity kCaster, GameBattleEntity kTarget, int iSkillTemplate = 0)
    {
        BuffStruct3 kBuffInfo = ViSealedDB<BuffStruct3>.GetData(uiBuffID);

        if (kBuffInfo == null)
        {
            Debug.LogError("[EXECUTE BUFF ERROR][BUFF 配置信息不存在!][Buff Template: " + uiBuffID + " ]");
            return 0;
        }

        // This null check runs after the table lookup, so the log can include the buff's name and
        // group.
        if (kCaster == null || kTarget == null)
        {
            Debug.LogError("[EXECUTE BUFF ERROR][BUFF 释放者或者接受者Battle Entity无效!][Buff Template: " + uiBuffID + " ][BUFF NAME: " + kBuffInfo.Name + " ][BUFF NOTE: " + kBuffInfo.Note + " ][BUFF CONTROLLER: " + kBuffInfo.PrefabName + " ][BUFF GROUP: " + kBuffInfo.BuffGroup + " ]");
            return 0;
        }

        if (kTarget.CanAddBuff(kBuffInfo) == false)
            return 0;

        //处理技能组叠加行为
        if (kBuffInfo.Cover == 3)        //其他施加者此Buff组存在，不执行添加
        {
            if (kTarget.HasBuffGroup(kBuffInfo.BuffGroup) == true)
                return 0;
        }
        //通过
        else if (kBuffInfo.Cover == 0 /*独立**/)
        {
        }
        else if (kBuffInfo.Cover == 4)
        {
        }
        else if (kBuffInfo.Cover == 1 /*覆盖*/)
        {
            kTarget.Cover(kBuffInfo);
        }
        else if (kBuffInfo.Cover == 2 /*叠加*/)
        {
            kTarget.Overlay(kBuffInfo);
        }
        else
        {
            Debug.LogError("[EXECUTE BUFF ERROR][BUFF 组叠加规则未知!][BUFFID:  " + kBuffInfo.ID + "][BUFF NAME: " + kBuffInfo.Name + " ][BUFF NOTE: " + kBuffInfo.Note + " ][BUFF CONTROLLER: " + kBuffInfo.PrefabName + " ][BUFF GROUP: " + kBuffInfo.BuffGroup + " ]");
            return 0;
        }

        //构建一个全局Buff，并提交此Buff
        Buff3 kBuff = BuffCreator.Create(kBuffInfo.EffectType, BuffControllerContextManager.BuffContorllerContextGlobalUniqueID);

        if (kBuff != null)
        {
            BuffCreator.InitBuffBattleProperty(kBuff, kCaster, kTarget);

            //Buff初始化
            if (kBuff.Start(kBuffInfo, iLevel, kTarget, iSkillTemplate))
            {
                return kBuff.GetID();
            }
        }

        return 0;
    }

    /// <summary>
    /// Computes one buff damage tick. The base value uses stats stored in the buff; mitigation
    /// applies for physical (1) and magic (2); type 3 is true damage. Hurt modifiers, a critical
    /// roll, random spread, flat real damage and power quell follow, and the result goes to
    /// BuffHitEntity.
    /// </summary>
    public static HitRet CalculateBuffDamage(
        Buff3 kBuff, GameBattleEntity kTarget, BuffStruct3 kBuffInfo, int iLevel,
        ref int iDamage)
    {
        HitRet ret = HitRet.HIT_RET_NULL;
        if (cGameChiefDispatcher.IsSellte)
            return ret;
        // Invincibility only marks the result as IMMUNE; the damage below is still computed and
        // applied, and a critical roll replaces the mark with CRITICAL.
        if (kTarget.HaveInvincibleBuff())
            ret = HitRet.HIT_RET_IMMUNE;

        //伤害增加值
        float fDamageAddValue = 0f;
        //减伤系数
        float fDamageDefence = 0f;//减伤系数
        int iDamageFloat = 0;

        //伤害值计算： 常量 +（基值（攻击，血量，恢复等）* 参数百分比 / 10000)
        int iBuffEffctValue = GetBuffEffctBaseValue(kBuff, kTarget, (SpellStruct3.DmgAddType)kBuffInfo.DmgAddType);
        // The raw amount is DmgValue plus base × DmgAddValue / 10000, using a fixed 10000 rather
        // than D. A base of 2000 and a DmgAddValue of 5000 add 1000.
        iDamageFloat = kBuffInfo.DmgValue + (iBuffEffctValue * kBuffInfo.DmgAddValue / 10000);

        //伤害减免
        float fDamageDefenceValue = 0f;
        // Defence uses the target's live defence against the caster's stored penetration and
        // level, clamped to 0..99 percent like skill damage. Other damage types keep a rate of 0
        // and are not mitigated.
        if (kBuffInfo.DmgType == /*Config.EFFECT_PHYSICS*/1)
        {
            fDamageAddValue = UnityEngine.Mathf.Max((kTarget.GetPhyDefence() * (10000 + kTarget.GetPhyDefenceScale()) / 10000) - kBuff.kCasterPhyDefenceDec, 0)
                * UnityEngine.Mathf.Max(((10000 - kBuff.kCasterPhyDefenceDecScale) / 10000f), 0);

            fDamageDefence = (SkillParameter_a5 + (kBuff.kCasterLevel - 1) * SkillParameter_k5);
            fDamageDefenceValue = ((fDamageAddValue / fDamageDefence) + SkillParameter_b5) * 100f;
            // 伤害减免的百分率限制范围
            fDamageDefenceValue = UnityEngine.Mathf.Clamp(fDamageDefenceValue, 0, 99);
        }
        else if (kBuffInfo.DmgType == /*Config.EFFECT_MAGIC*/2)
        {
            fDamageAddValue = UnityEngine.Mathf.Max((kTarget.GetMagicDefence() * (10000 + kTarget.GetMagDefenceScale()) / 10000) - kBuff.kCasterMagDefenceDec, 0)
                * UnityEngine.Mathf.Max(((10000 - kBuff.kCasterMagDefenceDecScale) / 10000f), 0);

            fDamageDefence = (SkillParameter_a5 + (kBuff.kCasterLevel - 1) * SkillParameter_k5);
            fDamageDefenceValue = ((fDamageAddValue / fDamageDefence) + SkillParameter_b5) * 100f;
            //伤害减免的百分率限制范围
            fDamageDefenceValue = UnityEngine.Mathf.Clamp(fDamageDefenceValue, 0, 99);
        }
        // 真实伤害
        int iAbsTrueDamage = 0;
        // 是否是真实伤害
        if (kBuffInfo.DmgType == /*Config.EFFECT_TRUE*/3)
        {
            // True damage skips the mitigated part and adds the raw amount to the stored real
            // hurt. For other types the mitigated amount carries the damage and only real hurt is
            // added flat.
            fDamageAddValue = 0f;
            iAbsTrueDamage = iDamageFloat + kBuff.kCasterRealHurt;
        }
        else
        {
            fDamageAddValue = iDamageFloat * (100 - fDamageDefenceValue) / 100;
            iAbsTrueDamage = kBuff.kCasterRealHurt;
        }

        // fDamageDefence is reused here as the hurt factor: (D + stored hurt add - target hurt
        // dec) / D, floored at 0.
        fDamageDefence = UnityEngine.Mathf.Max((ConstValue.PercentDenominator.Value + kBuff.kCasterHurtAdd - kTarget.GetHurtDec()) / ConstValue.PercentDenominator.Value, 0f);
        float fCriticalAdd = 1.0f;
        bool isCriticalAttack = IsBuffCriticalAttack(kBuff, kTarget);
        // Type 3 never crits, even when the roll succeeds.
        if (isCriticalAttack && kBuffInfo.DmgType != /*Config.EFFECT_TRUE*/3)
        {
            ret = HitRet.HIT_RET_CRITICAL;
            fCriticalAdd = UnityEngine.Mathf.Max((ConstValue.DefaultCriticalAttackAdd.Value + kBuff.kCasterCritHurtAdd - kTarget.GetCritHurtDec()) / ConstValue.PercentDenominator.Value, 1f);
        }

        //最终伤害 = 伤害加成 * 伤害加深 * 暴击加成 * 伤害浮动 + 额外真实伤害 - 目标额外真实伤害减免
        float fDamage = UnityEngine.Mathf.Max(fDamageAddValue * fDamageDefence * fCriticalAdd * ViRandom.Value(95, 106) / 100f + (iAbsTrueDamage - kTarget.GetRealHurtDec()), 0f);
        //力量抑制因子攻击假如Buff像则是Buff的释放者战力高低决定
        float fPowerQuellFactor = PowerQuellFactor(kBuff.kCasterFaction, kTarget.GetFaction());
        // The spread is ViRandom.Value(95, 106) / 100; the total is scaled by the stored caster
        // faction's power quell factor, raised to at least 1 and floored.
        fDamage = fDamage * fPowerQuellFactor;
        fDamage = UnityEngine.Mathf.Clamp(fDamage, 1f, float.MaxValue);
        iDamage = UnityEngine.Mathf.FloorToInt(fDamage);

        BuffHitEntity(kTarget, -iDamage, ret, kBuff, kBuffInfo);

        return ret;
    }

    /// <summary>
    /// Heals from a skill effect. Raw heal = DmgAddValue / D × base + DmgValue + level × DmgVA,
    /// multiplied by the caster's cure bonus and by the target's received-heal bonus times random
    /// spread, with the second product floored at 1. A critical multiplies by
    /// DefaultCriticalAttackAdd / D.
    /// </summary>
    private static void CalculateSpellCure(GameBattleEntity kCaster, GameBattleEntity kTarget, SpellStruct3.DamageEffect kEffect, sbyte kEffectIdx, float DamageAddFactor, int iLevel, SpellStruct3 kSpellInfo)
    {
        if (cGameChiefDispatcher.IsSellte)
            return;

        HitRet ret = HitRet.HIT_RET_NULL;

        //技能治疗暴击判定
        bool bCritical = IsCriticalCure(kCaster, kTarget);

        //伤害值计算： 常量 +（基值（攻击，血量，恢复等）* 参数百分比 / 10000)
        int iSpellEffctValue = GetSpellEffctBaseValue(kCaster, kTarget, kEffect.DmgAddType);
        float fCureValue = kEffect.DmgAddValue / ConstValue.PercentDenominator.Value * iSpellEffctValue + kEffect.DmgValue + (iLevel * kEffect.DmgVA);

        float fCure = UnityEngine.Mathf.Max((ConstValue.PercentDenominator.Value + kCaster.GetCureAdd()) / ConstValue.PercentDenominator.Value, 0f);
        // Because of Max(fCured × fFloat, 1), the target-side factor never lowers the heal. With
        // fCured 1.0 and spread 0.97 it counts as 1, so a raw 1000 with fCure 1.1 heals 1100.
        float fCured = UnityEngine.Mathf.Max((ConstValue.PercentDenominator.Value + kTarget.GetCuredAdd()) / ConstValue.PercentDenominator.Value, 0f);
        float fFloat = ViRandom.Value(95, 106) / 100f;
        float fCureLast = 0f;
        if (bCritical)
        {
            ret = HitRet.HIT_RET_CRITICAL;
            fCureLast = UnityEngine.Mathf.Max(ConstValue.DefaultCriticalAttackAdd.Value / ConstValue.PercentDenominator.Value * fCureValue * fCure * UnityEngine.Mathf.Max(fCured * fFloat, 1f), 0f);
        }
        else
        {
            fCureLast = UnityEngine.Mathf.Max(fCureValue * fCure * UnityEngine.Mathf.Max(fCured * fFloat, 1f), 0f);
        }

        int iCureLast = UnityEngine.Mathf.FloorToInt(fCureLast);

        SkillCureEntity(kCaster, kTarget, iCureLast, ret, kSpellInfo, kEffectIdx, iLevel);
    }

    /// <summary>
    /// Heals from a buff tick, with caster-side values taken from the buff. Its raw amount uses
    /// DmgValue + base × DmgAddValue / 10000 and has no per-level term.
    /// </summary>
    public static void CalculateBuffCure(Buff3 kBuff, GameBattleEntity kTarget, BuffStruct3 kBuffInfo, int iLevel, int iOutputAttack)
    {
        if (cGameChiefDispatcher.IsSellte)
            return;

        HitRet ret = HitRet.HIT_RET_NULL;

        float fFloat = ViRandom.Value(95, 106) / 100f;

        //伤害值计算： 常量 +（基值（攻击，血量，恢复等）* 参数百分比 / 10000)
        int iBuffEffctValue = GetBuffEffctBaseValue(kBuff, kTarget, (SpellStruct3.DmgAddType)kBuffInfo.DmgAddType);
        float iCureValue = kBuffInfo.DmgValue + (iBuffEffctValue * (kBuffInfo.DmgAddValue / 10000f));

        float fCure = UnityEngine.Mathf.Max((ConstValue.PercentDenominator.Value + kBuff.kCasterCureAdd) / ConstValue.PercentDenominator.Value, 0f);
        float fCured = UnityEngine.Mathf.Max((ConstValue.PercentDenominator.Value + kTarget.GetCuredAdd()) / ConstValue.PercentDenominator.Value, 0f);
        float fCureLast = 0f;

        //技能治疗暴击判定
        if (IsBuffCriticalCure(kBuff, kTarget))
        {
            // The critical uses IsBuffCriticalCure, which reads only the caster values stored in
            // the buff.
            ret = HitRet.HIT_RET_CRITICAL;
            fCureLast = UnityEngine.Mathf.Max(iCureValue * ConstValue.DefaultCriticalAttackAdd.Value / ConstValue.PercentDenominator.Value * fCure * UnityEngine.Mathf.Max(fCured * fFloat, 1f), 0f);
        }
        else
        {
            fCureLast = UnityEngine.Mathf.Max(iCureValue * fCure * UnityEngine.Mathf.Max(fCured * fFloat, 1f), 0f);
        }

        int iCureLast = UnityEngine.Mathf.FloorToInt(fCureLast); ;

        BuffCureEntity(kTarget, iCureLast, ret, kBuff, kBuffInfo);
    }


    /// <summary>
    /// Applies a heal, given as a positive amount, from a buff. The number is shown only when the
    /// target is not at full HP, a BUFF export is queued, and the effective healing is credited
    /// before HP changes.
    /// </summary>
    private static void BuffCureEntity(GameBattleEntity kTarget, int iDamage, HitRet eHitType, Buff3 kBuff, BuffStruct3 kBuffInfo)
    {
        if (kTarget == null)
            return;

        DamageDisplayType eDamageType = DamageDisplayType.DAMAGE_DISPLAY_CURE;

        //治疗暴击显示
        if (eHitType == HitRet.HIT_RET_CRITICAL)
        {
            eDamageType = DamageDisplayType.DAMAGE_DISPLAY_CURE_CRITICAL;
        }

        if (kTarget.GetHP() != kTarget.GetHPMax())
        {
            if (GameWorld.DisableConfirmationLocalDamageResult)
            {
                if (DamageDisplayHelper.VerifyUIEffectDisplay(kBuff.kCasterFaction, kBuff.kCasterEntityType, kTarget.GetFaction(), kTarget.EntityControlType, DamageUIEffectDisplayMode.LocalResult))
                {
                    DamageDisplayHelper.DamageDisplay(kTarget.ID, kTarget.GetFaction(), eDamageType, iDamage);
                }
            }
            else
            {
                DamageDisplayHelper.DamageDisplay(kTarget.ID, kTarget.GetFaction(), eDamageType, iDamage);
            }
        }

        SkillExportDataSerializeModule.AddSkillExportSerializeData(kBuff.kBuffCasterID, kBuff.kCasterEntityType, kBuff.kCasterFaction,
            kBuff.kIsSummon, kBuff.kSummonMasterID, kBuff.kSummonMasterEntityType, kTarget.ID, kTarget.EntityControlType, kTarget.eFaction,
            kTarget.IsSummon, kTarget.SummonMasterID, kTarget.SummonMasterEntityType, SkillExportDataSerializeModule.ExportType.BUFF,
            (uint)kBuffInfo.ID, kBuff.SpellLevel, 0, iDamage, 0,
            false, true, eHitType == HitRet.HIT_RET_CRITICAL, false, false, false, false, false,
            false, false);
        // Credited healing is the amount clamped to the HP missing. A heal of 300 on a target
        // missing 120 credits 120, and a summoned caster's healing is credited to its master.
        int iHPLost = kTarget.GetHPMax() - kTarget.HP;
        int iHPLostValueReality = UnityEngine.Mathf.Clamp(UnityEngine.Mathf.Abs(iDamage),/*最小治疗值为0*/ 0, /*最大治疗值生命上限*/iHPLost);
        if (GameWorld.EnableConfirmationLocalDamageResult)
        {
            LevelSettleDataMoudle.BattleCureExport(kBuff.kIsSummon ? kBuff.kSummonMasterID : kBuff.kBuffCasterID, kTarget.ID, iHPLostValueReality);
        }
        kTarget.ModHP(iDamage, default(SyncHPInfo), eHitType, true, false);

        if (kTarget.IsDead == false && kTarget.MasterIsValid)
        {
            kTarget.Master.HostImportBuffExportEvent(false, iDamage, kBuff.kBuffCasterID);
        }
    }

    /// <summary>
    /// Applies a heal from a skill, including lifesteal, which arrives as HIT_RET_ABSORBBLOOD and
    /// gets its own display type and export flag. A surviving target can then have buffs dispelled,
    /// as on a damaging hit.
    /// </summary>
    private static void SkillCureEntity(GameBattleEntity kCaster, GameBattleEntity kTarget, int iDamage, HitRet eHitType, SpellStruct3 kSpellInfo, sbyte EffectIdx, int kSpellLevel)
    {
        if (kCaster == null || kTarget == null)
            return;

        DamageDisplayType eDamageType = DamageDisplayType.DAMAGE_DISPLAY_CURE;

        //治疗暴击显示
        if (eHitType == HitRet.HIT_RET_CRITICAL)
        {
            eDamageType = DamageDisplayType.DAMAGE_DISPLAY_CURE_CRITICAL;
        }
        else if (eHitType == HitRet.HIT_RET_ABSORBBLOOD)
        {
            // The last export argument marks lifesteal records; the effective heal is capped at
            // missing HP as in BuffCureEntity.
            eDamageType = DamageDisplayType.DAMAGE_DISPLAY_ABSORBBLOOD;
        }
        if (GameWorld.DisableConfirmationLocalDamageResult)
        {
            if (DamageDisplayHelper.VerifyUIEffectDisplay(kCaster.GetFaction(), kCaster.EntityControlType, kTarget.GetFaction(), kTarget.EntityControlType, DamageUIEffectDisplayMode.LocalResult))
            {
                DamageDisplayHelper.DamageDisplay(kTarget.ID, kTarget.GetFaction(), eDamageType, iDamage);
            }
        }
        else
        {
            DamageDisplayHelper.DamageDisplay(kTarget.ID, kTarget.GetFaction(), eDamageType, iDamage);
        }
        SkillExportDataSerializeModule.AddSkillExportSerializeData(kCaster.ID, kCaster.EntityControlType, kCaster.eFaction,
            kCaster.IsSummon, kCaster.SummonMasterID, kCaster.SummonMasterEntityType,
            kTarget.ID, kTarget.EntityControlType, kTarget.eFaction, kTarget.IsSummon, kTarget.SummonMasterID, kTarget.SummonMasterEntityType, SkillExportDataSerializeModule.ExportType.SKILL,
            (uint)kSpellInfo.ID, kSpellLevel, EffectIdx, iDamage, 0,
            false, true, eHitType == HitRet.HIT_RET_CRITICAL, false, false, false, false, false,
            true, eDamageType == DamageDisplayType.DAMAGE_DISPLAY_ABSORBBLOOD);
        int iHPLost = kTarget.GetHPMax() - kTarget.HP;
        int iHPLostValueReality = UnityEngine.Mathf.Clamp(UnityEngine.Mathf.Abs(iDamage),/*最小治疗值为0*/ 0, /*最大治疗值生命上限*/iHPLost);
        if (GameWorld.EnableConfirmationLocalDamageResult)
        {
            LevelSettleDataMoudle.BattleCureExport(kCaster.IsSummon ? kCaster.SummonMasterID : kCaster.ID, kTarget.ID, iHPLostValueReality);
        }
        kTarget.ModHP(iDamage, default(SyncHPInfo), eHitType, true, false);

        if (kTarget.IsDead == false)
        {
            if (CanDispelBuff(kCaster, kTarget, kSpellInfo))
            {
                if (GameWorld.EnableConfirmationLocalDamageResult)
                {
                    kTarget.DispelBuff(kSpellInfo.BuffDispelTgaType, kSpellInfo.BuffDispelTga, kSpellInfo.BuffDispelNum);
                }
                else
                {
                    SkillExportDataSerializeModule.AddSkillExportSerializeData(kCaster.ID, kCaster.EntityControlType, kCaster.eFaction,
                        kCaster.IsSummon, kCaster.SummonMasterID, kCaster.SummonMasterEntityType
                        , kTarget.ID, kTarget.EntityControlType, kTarget.eFaction, kTarget.IsSummon, kTarget.SummonMasterID, kTarget.SummonMasterEntityType, SkillExportDataSerializeModule.ExportType.BUFF_DISPEL,
                        (uint)kSpellInfo.ID, kSpellLevel, EffectIdx, 0, 0,
                        true, false, false, false, false, false, true, false, true, false);
                }
            }
            //纪录技能输出值
            if (kTarget.MasterIsValid)
            {
                kTarget.Master.HostImportSkillExportEvent(false, iDamage, kCaster.ID);
            }
        }
    }

    //---1  伤害---
    public static int GetSpellEffctBaseValue(GameBattleEntity kCaster, GameBattleEntity kTarget, int iDamagAddType)
    {
        // Selects the base stat that DmgAddValue scales: 1 and 2 caster attack, 3 and 4 caster max
        // and current HP, 5 and 6 target current and max HP, 7 the target's LostHP, 8 and 9 the
        // target's attack adds, 10 to 13 defences, 14 the caster's BattleBeastStarLevel. Unknown
        // values give 0.
        switch (iDamagAddType)    //伤害计算基础(0:无，1:英雄物理攻击，2:英雄法术攻击，3:英雄血量上限; 4:英雄血量当前值; 5:攻击目标的血量当前值; 6:攻击目标的血量上限 7.损失血量：自身血量上限 - 自身血量当前值; 8:攻击目标的物理浮动值; 9:攻击目标的法术浮动值)
        {
            case 0:
                {
                    return 0;
                }
            case 1:
                {
                    return kCaster.GetPhyAttack();
                }
            case 2:
                {
                    return kCaster.GetMagicAttack();
                }
            case 4:
                {
                    return kCaster.GetHP();
                }
            case 3:
                {
                    return kCaster.GetHPMax();
                }
            case 5:
                {
                    return kTarget.GetHP();
                }
            case 6:
                {
                    return kTarget.GetHPMax();
                }
            case 7:
                {
                    return kTarget.LostHP;
                }
            case 8:
                {
                    return kTarget.GetPhyAttackAdd();
                }
            case 9:
                {
                    return kTarget.GetMagAttackAdd();
                }
            case 10: //在BUFF参数定义中施法者物理防御
                {
                    return kCaster.GetPhyDefence();
                }
            case 11: //在BUFF参数定义中施法者魔法防御
                {
                    return kCaster.GetMagicDefence();
                }
            case 12://在BUFF参数定义中目标者物理防御
                {
                    return kTarget.GetPhyDefence();
                }
            case 13://在BUFF参数定义中目标者魔法防御
                {
                    return kTarget.GetMagicDefence();
                }
            case 14://技能增益等级
                {
                    return kCaster.BattleBeastStarLevel;
                }
            default:
                {
                    return 0;
                }

        }
    }

    public static int GetBuffEffctBaseValue(Buff3 kBuff, GameBattleEntity kTarget, SpellStruct3.DmgAddType kDamagAddType)
    {
        // The enum version used by buffs. Caster-side stats come from values stored in the buff,
        // and target-side stats are read live from the target.
        switch (kDamagAddType)    //伤害计算基础(0:无，1:英雄物理攻击，2:英雄法术攻击，3:英雄血量上限; 4:英雄血量当前值; 5:攻击目标的血量当前值; 6:攻击目标的血量上限 7.损失血量：自身血量上限 - 自身血量当前值; 8:攻击目标的物理浮动值; 9:攻击目标的法术浮动值)
        {
            case SpellStruct3.DmgAddType.DAMAGE_ADD_TYPE_NULL:
                {
                    return 0;
                }
            case SpellStruct3.DmgAddType.DAMAGE_ADD_TYPE_PHY:
                {
                    return kBuff.kCasterPhyAttack;
                }
            case SpellStruct3.DmgAddType.DAMAGE_ADD_TYPE_MAGIC:
                {
                    return kBuff.kCasterMagicAttack;
                }
            case SpellStruct3.DmgAddType.DAMAGE_ADD_TYPE_SELF_HP_TOTAL:
                {
                    return kBuff.kCasterMaxHP;
                }
            case SpellStruct3.DmgAddType.DAMAGE_ADD_TYPE_SELF_HP_CURRENT:
                {
                    return kBuff.kCasterHP;
                }
            case SpellStruct3.DmgAddType.DAMAGE_ADD_TYPE_TARGET_CURRENT_HP:
                {
                    return kTarget.GetHP();
                }
            case SpellStruct3.DmgAddType.DAMAGE_ADD_TYPE_TARGET_TOTAL_HP:
                {
                    return kTarget.GetHPMax();
                }
            case SpellStruct3.DmgAddType.DAMAGE_ADD_TYPE_TARGET_LOST_HP:
                {
                    return kTarget.LostHP;
                }
            case SpellStruct3.DmgAddType.DAMAGE_ADD_TYPE_TARGET_PHY_ADD:
                {
                    return kTarget.GetPhyAttackAdd();
                }
            case SpellStruct3.DmgAddType.DAMAGE_ADD_TYPE_TARGET_MAGIC_ADD:
                {
                    return kTarget.GetMagAttackAdd();
                }
            case SpellStruct3.DmgAddType.DAMAGE_ADD_TYPE_PHY_DEFENCE:
                {
                    return kBuff.kCasterPhyDefence;
                }
            case SpellStruct3.DmgAddType.DAMAGE_ADD_TYPE_MAGIC_DEFENCE:
                {
                    return kBuff.kCasterMagDefence;
                }
            case SpellStruct3.DmgAddType.DAMAGE_ADD_TYPE_TARGET_PHY_DEFENCE:
                {
                    return kTarget.GetPhyDefence();
                }
            case SpellStruct3.DmgAddType.DAMAGE_ADD_TYPE_TARGET_MAGIC_DEFENCE:
                {
                    return kTarget.GetMagicDefence();
                }
            case SpellStruct3.DmgAddType.DAMAGE_ADD_TYPE_SKYBLESSINGLEVEL:
                {
                    return kBuff.kCasterBattleBeastStarLevel;
                }
            default:
                {
                    return 0;
                }
        }
    }

    public static int GetBuffEffctBaseValue(Buff3 kBuff, GameBattleEntity kTarget, int kDamagAddType)
    {
        // The same mapping keyed by raw integers 0 to 14, matching GetSpellEffctBaseValue's
        // numbering, with caster stats from the buff. Any other value gives 0.
        switch (kDamagAddType)    //伤害计算基础(0:无，1:英雄物理攻击，2:英雄法术攻击，3:英雄血量上限; 4:英雄血量当前值; 5:攻击目标的血量当前值; 6:攻击目标的血量上限 7.损失血量：自身血量上限 - 自身血量当前值; 8:攻击目标的物理浮动值; 9:攻击目标的法术浮动值)
        {
            case 0:
                {
                    return 0;
                }
            case 1:
                {
                    return kBuff.kCasterPhyAttack;
                }
            case 2:
                {
                    return kBuff.kCasterMagicAttack;
                }
            case 3:
                {
                    return kBuff.kCasterMaxHP;
                }
            case 4:
                {
                    return kBuff.kCasterHP;
                }
            case 5:
                {
                    return kTarget.GetHP();
                }
            case 6:
                {
                    return kTarget.GetHPMax();
                }
            case 7:
                {
                    return kTarget.LostHP;
                }
            case 8:
                {
                    return kTarget.GetPhyAttackAdd();
                }
            case 9:
                {
                    return kTarget.GetMagAttackAdd();
                }
            case 10: //在BUFF参数定义中施法者物理防御
                {
                    return kBuff.kCasterPhyDefence;
                }
            case 11: //在BUFF参数定义中施法者魔法防御
                {
                    return kBuff.kCasterMagDefence;
                }
            case 12://在BUFF参数定义中目标者物理防御
                {
                    return kTarget.GetPhyDefence();
                }
            case 13://在BUFF参数定义中目标者魔法防御
                {
                    return kTarget.GetMagicDefence();
                }
            case 14://技能增益等级
                {
                    return kBuff.kCasterBattleBeastStarLevel;
                }
            default:
                {
                    return 0;
                }
        }
    }


    /// <summary>
    /// Random damage spread used by skill damage. Online GVs boss mode always gives 1, and so do
    /// equal bounds, which covers the state before InitSkillParameter, when both bounds are
    /// int.MinValue.
    /// </summary>
    static float DamageFloatAdj
    {
        get
        {
            // Otherwise the draw is ViRandom.Value(start, end + 1) / 100. With DamageAdj 500 the
            // bounds are 95 and 105, so the call gets 95 and 106.
            if (GameWorld.Instance.IsOnlineGVsBossMode())
            {
                return 1f;
            }
            else
            {
                //伤害浮动值Adj参数:  极致化配置表的伤害浮还值 / 100
                return DamageFloatAdjStartValue == DamageFloatAdjEndValue ? 1f : ViRandom.Value(DamageFloatAdjStartValue, DamageFloatAdjEndValue + 1) / 100f;
            }
        }
    }

    /// <summary>
    /// Both bounds start at the same sentinel so DamageFloatAdj yields 1 until InitSkillParameter
    /// sets them.
    /// </summary>
    static int DamageFloatAdjStartValue = int.MinValue;
    static int DamageFloatAdjEndValue = int.MinValue;

    /// <summary>
    /// Copies the configured tuning values over the static defaults and derives the spread bounds.
    /// Damage, hit and critical formulas read these statics on every call, so this should run
    /// before combat.
    /// </summary>
    public static void InitSkillParameter()
    {
        SkillParameter_k13 = ConstValue.SkillParameter_k13.Value;           //弓系职业攻击距离1米以下时，伤害加成 0.008 * (1-1)*10 = 0
        SkillParameter_m1 = ConstValue.SkillParameter_m1.Value;               //基础价值系数
        SkillParameter_k12 = ConstValue.SkillParameter_k12.Value;             //反伤防止死亡的系数
        SkillParameter_m = ConstValue.SkillParameter_m.Value;                 //宝宝对人物属性增加
        SkillParameter_b = ConstValue.SkillParameter_b.Value;                 //被宝宝增加属性的系数
        SkillParameter_k11 = ConstValue.SkillParameter_k11.Value;             //职业系数
        SkillParameter_k10 = ConstValue.SkillParameter_k10.Value;             //物理价值计算中的系数
        SkillParameter_k14 = ConstValue.SkillParameter_k14.Value;             //k14防御削弱系数
        SkillParameter_a1 = ConstValue.SkillParameter_a1.Value;               //攻击命中
        SkillParameter_a2 = ConstValue.SkillParameter_a2.Value;               //闪避几率
        SkillParameter_a3 = ConstValue.SkillParameter_a3.Value;               //暴击几率
        SkillParameter_a4 = ConstValue.SkillParameter_a4.Value;               //暴击防御
        SkillParameter_a5 = ConstValue.SkillParameter_a5.Value;               //物理防御
        SkillParameter_k1 = ConstValue.SkillParameter_k1.Value;
        SkillParameter_k2 = ConstValue.SkillParameter_k2.Value;
        SkillParameter_k3 = ConstValue.SkillParameter_k3.Value;
        SkillParameter_k4 = ConstValue.SkillParameter_k4.Value;
        SkillParameter_k5 = ConstValue.SkillParameter_k5.Value;
        SkillParameter_b1 = ConstValue.SkillParameter_b1.Value;
        SkillParameter_b2 = ConstValue.SkillParameter_b2.Value;
        SkillParameter_b3 = ConstValue.SkillParameter_b3.Value;
        SkillParameter_b4 = ConstValue.SkillParameter_b4.Value;
        SkillParameter_b5 = ConstValue.SkillParameter_b5.Value;

        // DamageAdj / 100 gives the spread in percent around 100, with each bound clamped to
        // 0..10000. DamageAdj 500 gives 95 and 105; values under 100 give equal bounds and
        // therefore no spread.
        DamageFloatAdjStartValue = UnityEngine.Mathf.Clamp(100 - (int)ConstValue.DamageAdj / 100, 0, 10000);
        DamageFloatAdjEndValue = UnityEngine.Mathf.Clamp(100 + (int)ConstValue.DamageAdj / 100, 0, 10000);
    }
}
