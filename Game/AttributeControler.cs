/*
 * Computes the local player's and battle teams' combat attributes and fight power from
 * configuration tables and player state. UpdateDominateAttr gathers bonuses from the Dominate
 * systems (equipment, blessings, LingQi, beasts, stones, inscriptions, badges) into one cached
 * AttributeList. DominateAttr serves that list lazily, and HeroAllAttr combines it with a hero's
 * base attributes scaled by rank. BattleHeroAttrs builds per-hero attributes for a BattleHeroInfo,
 * either from stored per-hero lists or by computing them with passive-skill bonuses picked by team
 * conditions and targets. GetGroupPower sums FightPower over a team, and GetPowerQuellRate
 * compares two teams. Skill lookups rely on maps built from the hero skill table on first use by
 * CheckHeroSkill and GetSkillIndexData.
 */
using System;
using System.Collections.Generic;
using HayUtil;

/// <summary>
/// 战斗属性计算器
/// </summary>
class AttributeControler
{
    /// <summary>
    /// Cached sum of all Dominate-system bonuses for the local player; null until DominateAttr or
    /// UpdateDominateAttr fills it, and replaced as a whole on each UpdateDominateAttr call.
    /// </summary>
    AttributeList m_DominateAttr = null;
    /// <summary>
    /// Non-passive hero skills keyed by hero template id, each a six-entry list indexed by
    /// BattleSlot; null until CheckHeroSkill runs, and its being non-null is what marks all three
    /// skill maps as built.
    /// </summary>
    Dictionary<int, List<HeroSkillData>> m_kHeroSkill = null;
    /// <summary>
    /// Skill records with SkillType 2 keyed by HeroID, in table order; read by
    /// PassiveSkillDataAttrs.
    /// </summary>
    Dictionary<int, List<HeroSkillData>> m_kHeroPassiveSkill = null;
    /// <summary>
    /// Maps HeroID to the SkillID of its record with SlotType 3; when a hero has several such
    /// records, the last one in the table wins.
    /// </summary>
    Dictionary<int, int> m_kHeroJueXing = null;
    #region 基本属性及经验计算
    /// <summary>
    /// 当前玩家主角英雄属性
    /// </summary>
    public AttributeList SelfHeroAttr(long heroId)
    {
        // Looks the hero up by id in the local camp and combines it with the cached Dominate
        // bonus, so the result follows the last UpdateDominateAttr call.
        var LocalPlayer = Player.LocalPlayer;
        PlayerReceiveProperty Property = LocalPlayer.Property;
        HeroProperty heroProperty = LocalPlayerControler.Instance.GetLocalHeroCampBattleHeroProperty((ulong)heroId);
        AttributeList kDominateAttr = DominateAttr();
        return HeroAllAttr(heroProperty, kDominateAttr);
    }

    /// <summary>
    /// 英雄本身皇魂精研之后的属性
    /// </summary>
    /// <param name="HeroInfo">Hero info.</param>
    public AttributeList HeroDominateAttr(HeroProperty HeroInfo)
    {
        // Returns only the rank-scaled Dominate bonus, without the hero's base attributes added
        // in.
        return HeroAttrFromDominate(HeroInfo.Rank, AttributeList.HeroBaseAttr(HeroInfo), DominateAttr());
    }

    /// <summary>
    /// 计算英雄的属性
    /// </summary>
    public AttributeList HeroAllAttr(HeroProperty HeroInfo, AttributeList kDominateAttr)
    {
        // The result is a new list holding the base attributes plus the bonus from
        // HeroAttrFromDominate, which is itself derived from the same base talent values.
        AttributeList kHeroAttr = AttributeList.HeroBaseAttr(HeroInfo);
        AttributeList HeroBase = new AttributeList();
        HeroBase.Add(kHeroAttr);
        HeroBase.Add(HeroAttrFromDominate(HeroInfo.Rank, kHeroAttr, kDominateAttr));
        return HeroBase;
    }

    /// <summary>
    /// 根据皇魂精研加成计算英雄属性
    /// </summary>
    private AttributeList HeroAttrFromDominate(int Rank, AttributeList kHeroAttr, AttributeList kDominateAttr)
    {
        // The Dominate bonus is first added to an empty list, so the ScaleValue calls below are
        // made on this new list rather than on the kDominateAttr passed in.
        AttributeList list = new AttributeList();
        list.Add(kDominateAttr);
        BreakData breakData = ViSealedXMLHashDB<BreakData, BreakDataCollect>.GetData(Rank);
        // The rank's BreakData.DominateRate sets the factor: a rate of 5000 gives 5000 / 100 /
        // 10000 = 0.005.
        float path = breakData.DominateRate / 100f / 10000f;
        // Each of the five main stats gets ScaleValue with the hero's matching talent value times
        // that factor; a MaxHPTelent of 2000 at factor 0.005 passes 10.
        list.ScaleValue(PropertyIndex.MaxHP, kHeroAttr.Get(PropertyIndex.MaxHPTelent) * path);
        list.ScaleValue(PropertyIndex.PhyAttack, kHeroAttr.Get(PropertyIndex.PhyAtkTelent) * path);
        list.ScaleValue(PropertyIndex.PhyDefence, kHeroAttr.Get(PropertyIndex.PhyDefTelent) * path);
        list.ScaleValue(PropertyIndex.MagAttack, kHeroAttr.Get(PropertyIndex.MagAtkTelent) * path);
        list.ScaleValue(PropertyIndex.MagDefence, kHeroAttr.Get(PropertyIndex.MagDefTelent) * path);
        // Fight power uses only the largest of the five talent values: after the ascending sort,
        // index 4 holds the maximum.
        float Fight = 0;
        List<float> FightList = new List<float>();
        FightList.Add(kHeroAttr.Get(PropertyIndex.MaxHPTelent));
        FightList.Add(kHeroAttr.Get(PropertyIndex.PhyAtkTelent));
        FightList.Add(kHeroAttr.Get(PropertyIndex.PhyDefTelent));
        FightList.Add(kHeroAttr.Get(PropertyIndex.MagAtkTelent));
        FightList.Add(kHeroAttr.Get(PropertyIndex.MagDefTelent));
        FightList.Sort();
        Fight = FightList[4];
        // The power factor adds 0.3 before dividing: rate 5000 gives (50 + 0.3) / 10000 = 0.00503,
        // so a top talent of 2000 yields 10.06, and ScaleValue receives 10.06 / 8 = 1.2575 for
        // FightPower.
        float scale = (breakData.DominateRate / 100f + 0.3f) / 10000f;
        Fight = Fight * scale;
        list.ScaleValue(PropertyIndex.FightPower, Fight / 8f);
        return list;
    }
    #endregion

    /// <summary>
    /// 当前玩家属性从皇魂精研系统获得属性
    /// </summary>
    public AttributeList DominateAttr()
    {
        // Built on first request; later calls return the same object until UpdateDominateAttr
        // replaces it.
        if (m_DominateAttr == null)
        {
            UpdateDominateAttr();
        }
        return m_DominateAttr;
    }

    /// <summary>
    /// Rebuilds the whole cache from the local player's current state, section by section. Each
    /// section adds its own FightPower total and then its attribute list, so the final FightPower
    /// is the sum over all sections. DominateAttr reflects changed player data only after this has
    /// run again.
    /// </summary>
    public void UpdateDominateAttr()
    {
        m_DominateAttr = new AttributeList();
        // Equipment from slots 1 to 8 comes first, carrying its own FightPower entry.
        m_DominateAttr.Add(DominateAllEquipAttr());

        AttributeList attriList4 = new AttributeList();
        int fightpower3 = 0;
        int heroBlessLevel = (int)Player.LocalPlayer.Property.HeroBlessLevel;
        // The blessing record for the current level contributes attributes and its MasterPower; a
        // missing record adds nothing.
        var curGodBlessData = UIDataMgr.Ins.UIGodBless.GetGodBlessData(heroBlessLevel);
        if (curGodBlessData != null)
        {
            attriList4.Add(curGodBlessData.GetAttr());
            fightpower3 += curGodBlessData.MasterPower;
        }

        // 天佑
        var skyBless = Player.LocalPlayer.Property.SkyBlessLevel.Value;
        // The sky bless level adds attributes and power through LocalPlayerHelper with no null
        // check here.
        attriList4.Add(LocalPlayerHelper.GetTianYouAttributeList(skyBless));
        fightpower3 += LocalPlayerHelper.GetTianYouMasterPower(skyBless);

        m_DominateAttr.Add(PropertyIndex.FightPower, fightpower3);
        m_DominateAttr.Add(attriList4);

        #region 皇意机关

        AttributeList attriList = new AttributeList();
        int fightpower = 0;
        foreach (var item in Player.LocalPlayer.Property.DominateLingQiList.Array)
        {
            // Entries with Active at zero or below are skipped entirely.
            if (item.Value.Property.Active <= 0)
                continue;

            int level = (int)item.Value.Property.Level;
            // Attributes come from the current level's record only.
            DominateLingQiLevel dataLingQiLevel = UIDataMgr.Ins.MasterTreasureModel.GetDBLevelItem(level, item.Value.Property.TemplateID);
            if (dataLingQiLevel != null)
                attriList.Add(dataLingQiLevel.GetAttr());


            // Fight power sums MasterPower over every level from 1 to the current one, so level 3
            // adds the records for levels 1, 2 and 3, skipping any that are missing.
            for (int i = 1; i <= level; i++)
            {
                DominateLingQiLevel Db = UIDataMgr.Ins.MasterTreasureModel.GetDBLevelItem(i, item.Value.Property.TemplateID);
                if (Db != null)
                    fightpower += Db.MasterPower;
            }
        }
        m_DominateAttr.Add(PropertyIndex.FightPower, fightpower);
        m_DominateAttr.Add(attriList);
        #endregion
        #region  皇意兽
        AttributeList attribute = new AttributeList();
        int activeClassPoses = 0;

        // Every beast in the list counts, with no active check; attributes come from its current
        // level record and its current star record.
        foreach (var item in Player.LocalPlayer.Property.DominateBeastList.Array)
        {
            DominateBeastPropertyData ActiveClassDB = UIDataMgr.Ins.BeastBusinessData.GetBeastPeiYangData(item.Value.Property.TemplateID.Value, item.Value.Property.Level.Value);
            if (ActiveClassDB != null)
            {
                attribute.Add(ActiveClassDB.GetAttrList());
            }
            DominateBeastStarUpDetailData activeStarClassDB = UIDataMgr.Ins.BeastBusinessData.GetBeastStarUpDetailData(item.Value.Property.TemplateID.Value, item.Value.Property.StarLevel.Value);
            if (activeStarClassDB != null)
            {
                attribute.Add(activeStarClassDB.GetAttrList());
            }

            // Power is cumulative over levels 1 to Level and stars 1 to StarLevel, so level 2 with
            // star 1 sums three records.
            for (int i = 1; i <= item.Value.Property.Level; i++)
            {
                DominateBeastPropertyData Db = UIDataMgr.Ins.BeastBusinessData.GetBeastPropertyData(item.Value.Property.TemplateID, i);
                if (Db != null)
                {
                    activeClassPoses += Db.MasterPower;
                }
            }
            for (int i = 1; i <= item.Value.Property.StarLevel; i++)
            {
                DominateBeastStarUpDetailData Db = UIDataMgr.Ins.BeastBusinessData.GetBeastStarUpDetailData(item.Value.Property.TemplateID, i);
                if (Db != null)
                {
                    activeClassPoses += Db.MasterPower;
                }
            }
        }
        m_DominateAttr.Add(PropertyIndex.FightPower, activeClassPoses);
        m_DominateAttr.Add(attribute);

        #endregion

        #region 皇魂石

        AttributeList attributeSubWeapon = new AttributeList();
        float oneDominateStonePower = 0;
        foreach (var item in Player.LocalPlayer.Property.DominateStoneList.Array)
        {
            // Stones with PutOnType 0 are not worn and are skipped, as are stones without a record
            // for their type and level.
            if (item.Value.Property.PutOnType == 0)
                continue;
            int type = (int)item.Value.Property.Type;
            int level = (int)item.Value.Property.Level;
            DominateStoneLevelData dataDominateStoneLevel = UIDataMgr.Ins.UIMasterData.GetDominateStoneLevelDatasByTypeAndLevel(type, level);
            if (dataDominateStoneLevel == null)
                continue;
            
            attributeSubWeapon.Add(dataDominateStoneLevel.GetAttrList());
            // MasterPower is summed as a float here, unlike the integer totals of the earlier
            // sections.
            oneDominateStonePower += dataDominateStoneLevel.MasterPower * 1.0f;
        }
        m_DominateAttr.Add(PropertyIndex.FightPower, oneDominateStonePower);
        m_DominateAttr.Add(attributeSubWeapon);

        #endregion


        #region 铭牌
        AttributeList attributeScripture = new AttributeList();
        float nameplateAndResonatePower = 0;
        foreach (var item in Player.LocalPlayer.Property.InscriptionItemList.Array)
        {
            // Only worn inscriptions, PutOnType non-zero, with a known intensify record count.
            if (item.Value.Property.PutOnType == 0)
                continue;
            
            int strength_id = (int)item.Value.Property.StrengthID;
            IntensifyData intensifyData = UIDataMgr.Ins.NameplateDataMng.GetIntensifyDataByStrengthID(strength_id);
            if (intensifyData == null)
                continue;

            // Power sums every row of the first NameplateData's intensify table that shares the
            // item's Type and Rank and has a Level at or below the item's, so an item at level 3
            // collects its type and rank's rows up to level 3.
            var intensifyDatas = ViSealedXMLHashDB<NameplateData, NameplateDataCollect>.Datas[0].IntensifySection.IntensifyDatas;
            for (int i = 0; i < intensifyDatas.Length; i++)
            {
                if (intensifyDatas[i].Type == intensifyData.Type && intensifyDatas[i].Rank == intensifyData.Rank && intensifyDatas[i].Level <= intensifyData.Level)
                {
                    nameplateAndResonatePower += intensifyDatas[i].MasterPower;
                }
            }
           
            attributeScripture.Add(intensifyData.GetAttrList());
            int static_const_type = (int)item.Value.Property.StaticConstType;
            // Fixed-value items also add the MasterPower of the CreateData named by Attr1's
            // StaticConstID.
            if (static_const_type == (int)ConstAttrType.StaticConstType_FixedValue)
            {
                CreateData createData = UIDataMgr.Ins.NameplateDataMng.GetNeedCreateDataById((int)item.Value.Property.Attr1.StaticConstID);
                if (createData != null)
                {
                    nameplateAndResonatePower += createData.MasterPower;
                }
            }
            // All four attribute slots add their type and value to the list; each returns power
            // only when the item is of the random-range type.
            nameplateAndResonatePower += DominateInscriptionAdditionAttr(item.Value.Property.Attr1, ref attributeScripture, static_const_type);
            nameplateAndResonatePower += DominateInscriptionAdditionAttr(item.Value.Property.Attr2, ref attributeScripture, static_const_type);
            nameplateAndResonatePower += DominateInscriptionAdditionAttr(item.Value.Property.Attr3, ref attributeScripture, static_const_type);
            nameplateAndResonatePower += DominateInscriptionAdditionAttr(item.Value.Property.Attr4, ref attributeScripture, static_const_type);
        }

        // Resonance: every level from 1 to InscriptionActiveLevel adds its power, but only the
        // record at exactly the active level adds attributes, so a missing top-level record means
        // no resonance attributes.
        int activeCount = (int)Player.LocalPlayer.Property.DominateCommonProperty.InscriptionActiveLevel;
        for (int i = 1; i <= activeCount; i++)
        {
            ResonateData resonateData = UIDataMgr.Ins.NameplateDataMng.GetResonateDataByCurrentLevel(i);
            if (resonateData == null)
                continue;
            
            if (i == activeCount)
            {
                attributeScripture.Add(resonateData.GetAttrList());
            }
            nameplateAndResonatePower += resonateData.MasterPower;

        }
        m_DominateAttr.Add(PropertyIndex.FightPower, nameplateAndResonatePower);
        m_DominateAttr.Add(attributeScripture);
        #endregion
        #region 皇铭章

        AttributeList attributeBadge = new AttributeList();
        float badgePower = 0;
        foreach (var item in Player.LocalPlayer.Property.BadgeList.Array)
        {
            // Badges count only in the CreateAndPutOn state and when a BadgetData record exists;
            // the record is looked up by the list key, not by an item property.
            if (item.Value.Property.State.Value == (sbyte)ItemState.CreateAndPutOn && ViSealedXMLHashDB<BadgetData, BadgetDataCollect>.HasData(item.Key.Value))
            {
                BadgetData badgetData = ViSealedXMLHashDB<BadgetData, BadgetDataCollect>.Data(item.Key.Value);
                attributeBadge.Add(badgetData.GetAttrList());
                badgePower += badgetData.MasterPower;
            }
        }
        m_DominateAttr.Add(PropertyIndex.FightPower, badgePower);
        m_DominateAttr.Add(attributeBadge);
        #endregion
    }

    /// <summary>
    /// 皇魂装备属性
    /// </summary>
    public AttributeList DominateEquipAttr(int iSlot)
    {
        // Slot info is looked up by slot number; an absent slot gets a default info object, whose
        // fields then drive the lookups below.
        ViStreamInt32 iSlotType = new ViStreamInt32(iSlot);
        ReceiveDataDominateEquipSoltInfo Prop = null;
        if (!Player.LocalPlayer.Property.DominateEquipSoltInfoList.TryGetValue(iSlotType, out Prop))
        {
            Prop = new ReceiveDataDominateEquipSoltInfo();
        }

        // The equipment record is indexed by slot and RankLevel before State is checked, so this
        // lookup runs even for a slot that then returns an empty list.
        DominateEquip dominateEquip = UIDataMgr.Ins.UIMasterData.DominateEquipDatas[iSlot][(int)Prop.RankLevel];
        AttributeList list = new AttributeList();
        // State 0 yields an empty list with no FightPower entry.
        if (Prop.State == 0)
        {
            return list;
        }
        list.Add(dominateEquip.GetBaseAttr());
        // The strength and break lists are passed with their levels as the second argument to Add.
        list.Add(dominateEquip.GetStrengthAttr(), (int)Prop.StrengthLevel);
        list.Add(dominateEquip.GetBreakAttr(), (int)Prop.StrengthBreak);

        // Each key present in the base attributes is scaled by 1 plus its star percentage times
        // StarLevel; a star value of 5 at StarLevel 3 passes 1 + 5 / 100 * 3 = 1.15.
        foreach (var item in dominateEquip.GetBaseAttr().Info)
        {
            list.ScaleValue(item.Key, 1 + dominateEquip.GetStarAttr().Get(item.Key) / 100.0f * (int)Prop.StarLevel);
        }
        int fightpower = 0;
        // Power is the slot's unlock power plus the cumulative MasterPower of strength, break,
        // star and rank, each summed from level 1 up to the current value.
        DominateEquipUnlock dataUnlock = UIDataMgr.Ins.UIMasterData.DominateEquipUnlockDatas[iSlot];
        if (dataUnlock != null)
            fightpower += dataUnlock.MasterPower;
        for (int i = 1; i <= (int)Prop.StrengthLevel; i++)
        {
            DominateEquipStrength db = UIDataMgr.Ins.UIMasterData.DominateEquipStrengthDatas[i];
            fightpower += db.MasterPower;
        }
        for (int i = 1; i <= (int)Prop.StrengthBreak; i++)
        {
            DominateEquipBreak db = UIDataMgr.Ins.UIMasterData.DominateEquipBreakDatas[i];
            fightpower += db.MasterPower;
        }
        for (int i = 1; i <= (int)Prop.StarLevel; i++)
        {
            DominateEquipStar db = UIDataMgr.Ins.UIMasterData.DominateEquipStarDatas[i];
            fightpower += db.MasterPower;
        }
        for (int i = 1; i <= (int)Prop.RankLevel; i++)
        {
            DominateEquipRankUp db = UIDataMgr.Ins.UIMasterData.DominateEquipRankUpDatas[i];
            fightpower += db.MasterPower;
        }

        list.Add(PropertyIndex.FightPower, fightpower);
        return list;
    }

    public AttributeList DominateAllEquipAttr()
    {
        int fightpower = 0;
        AttributeList list = new AttributeList();
        // Slots are numbered 1 through 8.
        for (int i = 1; i <= 8; i++)
        {
            list.Add(DominateEquipAttr(i));
        }

        ReceiveDataDominateProperty prop = Player.LocalPlayer.Property.DominateCommonProperty;
        //提升比率
        Dictionary<PropertyIndex, int> dicRate = new Dictionary<PropertyIndex, int>();
        // Rank master levels 1 to UpgradeActiveLevel each feed their rates into dicRate through
        // GetAttrRate and add their power.
        for (int i = 1; i <= prop.UpgradeActiveLevel; i++)
        {
            DominateEquipRankMaster DominateEquipRankMaster = UIDataMgr.Ins.UIMasterData.DominateEquipRankMasterDatas[i];
            DominateEquipRankMaster.GetAttrRate(ref dicRate);
            fightpower += DominateEquipRankMaster.MasterPower;
        }
        // Each accumulated rate is applied as a percentage factor, so a rate of 20 passes 1.0 + 20
        // / 100.0 = 1.2. This runs before the strength and star master attributes are added, so
        // those are not scaled by it.
        foreach (var item in dicRate)
        {
            list.ScaleValue(item.Key, 1.0 + item.Value / 100.0);
        }

        //精研强化技能
        if (UIDataMgr.Ins.UIMasterData.DominateEquipStrengthMasterDatas.ContainsKey((int)prop.StrengthActiveLevel))
        {
            // Only the record for the current strength master level adds attributes, while the
            // loop below sums power over levels 1 to that level.
            DominateEquipStrengthMaster DominateEquipStrengthMaster = UIDataMgr.Ins.UIMasterData.DominateEquipStrengthMasterDatas[(int)prop.StrengthActiveLevel];
            list.Add(DominateEquipStrengthMaster.GetAttr());
        }
        for (int i = 1; i <= prop.StrengthActiveLevel; i++)
        {
            DominateEquipStrengthMaster DominateEquipStrengthMaster = UIDataMgr.Ins.UIMasterData.DominateEquipStrengthMasterDatas[i];
            if (DominateEquipStrengthMaster != null)
                fightpower += DominateEquipStrengthMaster.MasterPower;
        }
        //精研星级技能
        if (UIDataMgr.Ins.UIMasterData.DominateEquipStarMasterDatas.ContainsKey((int)prop.StarActiveLevel))
        {
            // Star master works the same way as strength master: attributes from the current
            // level, power from all levels up to it.
            DominateEquipStarMaster DominateEquipStarMaster = UIDataMgr.Ins.UIMasterData.DominateEquipStarMasterDatas[(int)prop.StarActiveLevel];
            list.Add(DominateEquipStarMaster.GetAttr());
        }
        for (int i = 1; i <= prop.StarActiveLevel; i++)
        {
            DominateEquipStarMaster DominateEquipStarMaster = UIDataMgr.Ins.UIMasterData.DominateEquipStarMasterDatas[i];
            if (DominateEquipStarMaster != null)
                fightpower += DominateEquipStarMaster.MasterPower;
        }
        list.Add(PropertyIndex.FightPower, fightpower);

        return list;
    }

    #region 皇意铭文
    /// <summary>
    /// 计算皇意铭文属性
    /// </summary>
    public float DominateInscriptionAdditionAttr(ReceiveDataInscriptionAttr kInscriptionAttr, ref AttributeList kAttr, int iStaticConstType)
    {
        float fightpower = 0;
        // The slot's type and value are always added to kAttr, whatever the constant type.
        kAttr.Add((PropertyIndex)(int)kInscriptionAttr.Type.Value, kInscriptionAttr.Value.Value);

        // Power is given only for random-range attributes: the rolled value as a share of the
        // record's ValueMax times its MasterPower, so value 50 with ValueMax 200 and MasterPower
        // 80 gives 20. Other types return 0.
        if (iStaticConstType == (int)ConstAttrType.StaticConstType_RandRange)
        {
            RandPropertyData DB = UIDataMgr.Ins.NameplateDataMng.GetRandPropertyDataByID(kInscriptionAttr.StaticConstID.Value);
            if (DB != null)
                fightpower = kInscriptionAttr.Value.Value * 1.0f / DB.ValueMax * DB.MasterPower * 1.0f;
        }

        return fightpower;
    }
    #endregion



    #region 技能属性计算
    /// <summary>
    /// Single shared instance created when the type is first used; its caches persist for as long
    /// as the instance does.
    /// </summary>
    static AttributeControler _instance = new AttributeControler();
    public static AttributeControler Instance
    {
        get
        {
            return _instance;
        }
    }

    /// <summary>
    /// 计算伤害扣减比率
    /// </summary>
    public double GetPowerQuellRate(BattleHeroInfo kCaster, BattleHeroInfo kTarget)
    {
        // Ratio of target team power to caster team power: a caster power of 1000 and a target of
        // 1500 give 1.5, and a caster power of zero or less gives 1.0 instead of dividing.
        int casterPower = GetGroupPower(kCaster);
        double powerr = casterPower <= 0 ? 1.0 : (double)GetGroupPower(kTarget) / (double)casterPower;
        return powerr;
    }

    /// <summary>
    /// 计算组队最大战力
    /// </summary>
    public int GetGroupPower(BattleHeroInfo kHeroInfo)
    {
        // Sums FightPower over every hero returned by BattleHeroAttrs, including passive-skill
        // bonuses whenever those are computed.
        int FightPower = 0;
        Dictionary<long, AttributeList> kHeroAttrs = BattleHeroAttrs(kHeroInfo);
        foreach (var item in kHeroAttrs)
        {
            FightPower += item.Value.Get(PropertyIndex.FightPower);
        }
        return FightPower;
    }

    /// <summary>
    /// 计算所有英雄属性
    /// </summary>
    public Dictionary<long, AttributeList> BattleHeroAttrs(BattleHeroInfo kHeroInfo)
    {
        // Stored attributes are used only when there is one per hero. They are paired with
        // HeroList by index, so both lists must be in the same order. An empty team also takes
        // that path and returns an empty dictionary.
        Dictionary<long, AttributeList> kHeroAttrs = new Dictionary<long, AttributeList>();

        //有缓存信息
        if (kHeroInfo.HeroAttr.Count == kHeroInfo.HeroList.Count)
        {
            for (int i = 0; i < kHeroInfo.HeroList.Count; i++)
            {
                AttributeList attr = new AttributeList();
                attr.Init(kHeroInfo.HeroAttr[i].List);
                kHeroAttrs[kHeroInfo.HeroList[i].ID] = attr;
            }
            return kHeroAttrs;
        }

        // On the computing path the team's own DominateAttr list is used, not the local player's
        // cache.
        AttributeList kDominateAttr = new AttributeList();
        kDominateAttr.Init(kHeroInfo.DominateAttr.List);

        foreach (HeroProperty heroInfo in kHeroInfo.HeroList)
        {
            AttributeList kHeroAttr = HeroAllAttr(heroInfo, kDominateAttr);

            //这里的乘带有BUFF表示时属性成倍时加的部分算在最后
            if (kHeroInfo.BuffPercent != null && kHeroInfo.BuffPercent.Count >= 3)
            {
                // Buff percentages need at least three entries: index 0 raises both attack adds,
                // index 1 both defence scales and index 2 the max HP scale, each times 100, so 0.2
                // adds 20.
                kHeroAttr.Add(PropertyIndex.PhyAttackAdd, kHeroInfo.BuffPercent[0] * 100);
                kHeroAttr.Add(PropertyIndex.MagAttackAdd, kHeroInfo.BuffPercent[0] * 100);
                kHeroAttr.Add(PropertyIndex.PhyDefenceScale, kHeroInfo.BuffPercent[1] * 100);
                kHeroAttr.Add(PropertyIndex.MagDefenceScale, kHeroInfo.BuffPercent[1] * 100);
                kHeroAttr.Add(PropertyIndex.MaxHPScale, kHeroInfo.BuffPercent[2] * 100);
            }

            kHeroAttrs[heroInfo.ID] = kHeroAttr;
        }

        // Passive bonuses are added only to heroes already in the result; ids missing from it are
        // dropped.
        Dictionary<long, AttributeList> PassiveSkillAttr = PassiveSkillDataAttrs(kHeroInfo);
        foreach (var kHero in PassiveSkillAttr.Keys)
        {
            AttributeList Skilllist = null;
            PassiveSkillAttr.TryGetValue(kHero, out Skilllist);
            AttributeList list = null;
            if (kHeroAttrs.TryGetValue(kHero, out list))
            {
                list.Add(Skilllist);
                kHeroAttrs[kHero] = list;
            }
        }

        return kHeroAttrs;
    }

    /// <summary>
    /// 计算hreoinfo中所有英雄的被动技能总和属性
    /// </summary>
    public Dictionary<long, AttributeList> PassiveSkillDataAttrs(BattleHeroInfo kHeroInfo)
    {
        // Ensures the skill maps are built before m_kHeroPassiveSkill is read.
        CheckHeroSkill();
        Dictionary<long, AttributeList> PassiveAttr = new Dictionary<long, AttributeList>();
        foreach (HeroProperty heroInfo in kHeroInfo.HeroList)
        {
            List<HeroSkillData> list = null;
            if (!m_kHeroPassiveSkill.ContainsKey(heroInfo.TemplateId))
            {
                continue;
            }
            list = m_kHeroPassiveSkill[heroInfo.TemplateId];
            //配置可一个优化但是被动没有多少，在使用前更新
            for (int j = 0; j < list.Count; j++)
            {
                // A passive entry counts only if its SlotType equals SpellType.Active and the
                // hero's spell level at SlotNum - 1 is above zero; that level is also the skill
                // level passed on.
                if (list[j].SlotType != (int)SpellType.Active || heroInfo.SpellList[list[j].SlotNum - 1] <= 0)
                {
                    continue;
                }
                PassiveSkill kPassiveSkill = ViSealedXMLHashDB<PassiveSkill, PassiveSkillCollect>.GetData(list[j].SkillID);
                if (kPassiveSkill == null || (kPassiveSkill != null && kPassiveSkill.Condition == 3))
                {
                    //被动没有配置或为主动技能跳过
                    continue;
                }

                // A skill that fails the team conditions adds nothing; otherwise its per-hero
                // results are merged below, keyed by hero ID.
                bool open = PassiveSkillOpenCheck(kPassiveSkill, kHeroInfo.HeroList);
                if (open)
                {
                    Dictionary<long, AttributeList> kAttr = PassiveSkillProcess(kPassiveSkill,
                        heroInfo, heroInfo.SpellList[list[j].SlotNum - 1], kHeroInfo.HeroList);
                    foreach (long kHero in kAttr.Keys)
                    {
                        AttributeList Addlist = null;
                        kAttr.TryGetValue(kHero, out Addlist);
                        AttributeList existing = null;
                        if (PassiveAttr.TryGetValue(kHero, out existing))
                        {
                            // When a hero already has a bonus from an earlier skill, the old list
                            // and the new one are added into a fresh list. That list then replaces
                            // the entry, so bonuses from several skills add up.
                            AttributeList merged = new AttributeList();
                            merged.Add(Addlist);
                            merged.Add(existing);
                            Addlist = merged;
                        }
                        PassiveAttr[kHero] = Addlist;
                    }
                }
            }
        }
        return PassiveAttr;

    }

    /// <summary>
    /// 检查激活条件是不是满足
    /// </summary>
    public bool PassiveSkillOpenCheck(PassiveSkill kPassiveSkill, List<HeroProperty> kHeroList)
    {
        // "0" disables the job condition; otherwise it is a comma-separated list in which every
        // job must be held by at least one hero, so "1,3" needs a hero of type 1 and one of type
        // 3. Int32.Parse throws on an entry that is not a whole number.
        if (kPassiveSkill.CondJob != "0")
        {
            string[] jobs = kPassiveSkill.CondJob.Split(',');
            for (int i = 0; i < jobs.Length; i++)
            {
                bool finded = false;
                int job = Int32.Parse(jobs[i]);

                for (int j = 0; j < kHeroList.Count; j++)
                {
                    HeroStruct data = ViSealedDB<HeroStruct>.GetData(kHeroList[j].TemplateId);
                    if (data != null)
                    {
                        if (data.DefinitionType == job)
                        {
                            finded = true;
                            break;
                        }
                    }
                }
                if (!finded)
                {
                    return false;
                }
            }
        }

        // The element condition works the same way, against ElementType.
        if (kPassiveSkill.CondElement != "0")
        {
            string[] elements = kPassiveSkill.CondElement.Split(',');
            for (int i = 0; i < elements.Length; i++)
            {
                bool finded = false;
                int element = Int32.Parse(elements[i]);

                for (int j = 0; j < kHeroList.Count; j++)
                {
                    HeroStruct data = ViSealedDB<HeroStruct>.GetData(kHeroList[j].TemplateId);
                    if (data != null)
                    {
                        if (data.ElementType == element)
                        {
                            finded = true;
                            break;
                        }
                    }
                }

                if (!finded)
                {
                    return false;
                }
            }
        }

        // The sex condition requires every hero with a HeroStruct record to have that gender;
        // heroes without a record are ignored, and an empty team passes.
        if (kPassiveSkill.CondSex != 0)
        {
            bool finded = true;
            for (int j = 0; j < kHeroList.Count; j++)
            {
                HeroStruct data = ViSealedDB<HeroStruct>.GetData(kHeroList[j].TemplateId);
                if (data != null)
                {
                    if (data.Gender != kPassiveSkill.CondSex)
                    {
                        finded = false;
                        break;
                    }
                }
            }

            if (!finded)
            {
                return false;
            }
        }

        return true;
    }

    /// <summary>
    /// 检查被动技能是否作用在此英雄上
    /// </summary>
    public bool PassiveSkillTargetCheck(int iHeroTemplateID, PassiveSkill kPassiveSkill)
    {
        // Each target filter is skipped when it is set to "0", or to 0 for sex.
        HeroStruct data = ViSealedDB<HeroStruct>.GetData(iHeroTemplateID);


        if (kPassiveSkill.TargetJob != "0")
        {
            // Job and element are matched by searching for the hero's number as text inside the
            // configured string, not by splitting it.
            string job = data.DefinitionType.ToString();
            if (kPassiveSkill.TargetJob.LastIndexOf(job) < 0)
            {
                return false;
            }
        }

        if (kPassiveSkill.TargetElement != "0")
        {
            string element = data.ElementType.ToString();
            if (kPassiveSkill.TargetElement.LastIndexOf(element) < 0)
            {
                return false;
            }
        }

        if (kPassiveSkill.TargetSex != 0)
        {
            if (kPassiveSkill.TargetSex != data.Gender)
            {
                return false;
            }
        }

        return true;

    }

    /// <summary>
    /// 计算一个单体英雄被动技能属性加成
    /// </summary>
    public Dictionary<long, AttributeList> PassiveSkillProcess(PassiveSkill kPassiveSkill,
        HeroProperty kSelfHero, int iPassiveSkillLevel, List<HeroProperty> kHeroList)
    {
        Dictionary<long, AttributeList> PassiveSkillDatas = new Dictionary<long, AttributeList>();
        List<HeroProperty> TargetList = new List<HeroProperty>();
        // The attribute list for the given skill level, used by every target below.
        AttributeList kPassiveAttr = kPassiveSkill.GetAttrByLevel(iPassiveSkillLevel);

        // Self-targeted skills go only to the caster. Under Condition_All the bonus is counted
        // once per team hero passing the target check, under Condition_Any once, and under any
        // other condition zero times; three matching heroes give fullNum 3.
        if (kPassiveSkill.TargetType == (int)TargetType.Target_Self)
        {
            int fullNum = 0;
            if (kPassiveSkill.Condition == (int)SpellCondition.Condition_All)
            {
                for (int i = 0; i < kHeroList.Count; i++)
                {
                    if (PassiveSkillTargetCheck(kHeroList[i].TemplateId, kPassiveSkill))
                    {
                        fullNum++;
                    }
                }
            }
            else if (kPassiveSkill.Condition == (int)SpellCondition.Condition_Any)
            {
                fullNum = 1;
            }


            AttributeList kSpell = new AttributeList();
            kSpell.Add(kPassiveAttr, fullNum);
            PassiveSkillDatas[kSelfHero.ID] = kSpell;
            return PassiveSkillDatas;
        }

        //其他队友
        if (kPassiveSkill.TargetType == (int)TargetType.Target_Other)
        {
            for (int i = 0; i < kHeroList.Count; i++)
            {
                // Other-target skills exclude every hero sharing the caster's template id, not
                // just the caster's own ID.
                if (kHeroList[i].TemplateId == kSelfHero.TemplateId)
                {
                    continue;
                }

                if (PassiveSkillTargetCheck(kHeroList[i].TemplateId, kPassiveSkill))
                {
                    TargetList.Add(kHeroList[i]);
                }
            }
        }
        else if (kPassiveSkill.TargetType == (int)TargetType.Target_All)
        {
            for (int i = 0; i < kHeroList.Count; i++)
            {
                if (PassiveSkillTargetCheck(kHeroList[i].TemplateId, kPassiveSkill))
                {
                    TargetList.Add(kHeroList[i]);
                }
            }
        }
        else if (kPassiveSkill.TargetType == 3) //指定英雄列表
        {
            // TargetType 3 picks heroes whose template id appears as text in TargetID and who also
            // pass the target check.
            for (int i = 0; i < kHeroList.Count; i++)
            {
                HeroProperty targetHero = kHeroList[i];
                string heroTemplateID = targetHero.TemplateId.ToString();
                if (kPassiveSkill.TargetID.LastIndexOf(heroTemplateID) >= 0)
                {
                    if (PassiveSkillTargetCheck(kHeroList[i].TemplateId, kPassiveSkill))
                    {
                        TargetList.Add(kHeroList[i]);
                    }
                }
            }
        }

        //End 选择目标

        int targetNum = TargetList.Count;
        //全体
        AttributeList kLinkSpell = new AttributeList();
        // The linked bonus uses the number of chosen targets as its count argument.
        kLinkSpell.Add(kPassiveAttr, targetNum);


        for (int i = 0; i < targetNum; i++)
        {
            // Under Condition_All every target is given the same kLinkSpell object; otherwise each
            // gets the same kPassiveAttr object, so the stored lists are shared between heroes.
            if (kPassiveSkill.Condition == (int)SpellCondition.Condition_All)
            {
                PassiveSkillDatas[TargetList[i].ID] = kLinkSpell;
            }
            else
            {//每个人脚上都有
                PassiveSkillDatas[TargetList[i].ID] = kPassiveAttr;
            }
        }
        return PassiveSkillDatas;
    }
    #endregion


    /// <summary>
    /// Returns the team's list itself, not a copy.
    /// </summary>
    public static List<HeroProperty> GetHero(BattleHeroInfo kInfo)
    {
        return kInfo.HeroList;
    }


    #region 技能封装和算法
    /// <summary>
    /// Builds all three skill maps in one pass on the first call; later calls return at once
    /// because m_kHeroSkill is set.
    /// </summary>
    void CheckHeroSkill()
    {
        if (m_kHeroSkill != null)
            return;

        m_kHeroJueXing = new Dictionary<int, int>();
        m_kHeroSkill = new Dictionary<int, List<HeroSkillData>>();
        m_kHeroPassiveSkill = new Dictionary<int, List<HeroSkillData>>();
        List<HeroSkillData> list = ViSealedXMLHashDB<HeroSkillData, HeroSkillDataCollect>.Datas;

        foreach (HeroSkillData data in list)
        {
            // SkillType 2 records go only to the passive map and skip the slot handling below.
            if (data.SkillType == 2)
            {
                if (!m_kHeroPassiveSkill.ContainsKey(data.HeroID))
                {
                    m_kHeroPassiveSkill[data.HeroID] = new List<HeroSkillData>();
                }
                m_kHeroPassiveSkill[data.HeroID].Add(data);
                continue;
            }
            // SlotType 3 records are stored as the hero's m_kHeroJueXing entry and also placed in
            // the slot list.
            if (data.SlotType == 3)
            {
                m_kHeroJueXing[data.HeroID] = data.SkillID;
            }

            List<HeroSkillData> db = null;

            if (m_kHeroSkill.ContainsKey(data.HeroID))
            {
                db = m_kHeroSkill[data.HeroID];
            }
            else
            {
                // A hero's list starts with six placeholder records so BattleSlot can index it
                // directly; slots outside 0 to 5 are dropped, and a later record for the same slot
                // replaces an earlier one.
                db = new List<HeroSkillData>();
                for (int i = 0; i < 6; i++)
                {
                    db.Add(new HeroSkillData());
                }
                m_kHeroSkill[data.HeroID] = db;
            }
            if (data.BattleSlot >= 0 && data.BattleSlot < db.Count)
            {
                db[data.BattleSlot] = data;
            }
        }
    }
    /// <summary>
    /// Returns one SkillID per slot of the template's six-slot list, placeholders included, or an
    /// empty list for an unknown template.
    /// </summary>
    public List<int> GetHeroSkillList(int HeroTemplate)
    {
        CheckHeroSkill();
        List<int> list = new List<int>();
        if (m_kHeroSkill.ContainsKey(HeroTemplate))
        {
            List<HeroSkillData> kTemp = m_kHeroSkill[HeroTemplate];
            for (int i = 0; i < kTemp.Count; i++)
            {
                if (kTemp[i] != null)
                {
                    list.Add(kTemp[i].SkillID);
                }
                else
                {
                    list.Add(0);
                }
            }
        }
        return list;
    }
    /// <summary>
    /// Pairs each non-passive slot skill with the hero's current level for it.
    /// </summary>
    public List<KeyValuePair<int, int>> GetHeroSkillLevel(HeroProperty kProperty)
    {
        CheckHeroSkill();
        List<KeyValuePair<int, int>> list = new List<KeyValuePair<int, int>>();
        if (m_kHeroSkill.ContainsKey(kProperty.TemplateId))
        {
            List<HeroSkillData> kTemp = m_kHeroSkill[kProperty.TemplateId];
            for (int i = 0; i < kTemp.Count; i++)
            {
                if (kTemp[i] == null)
                    continue;

                //被动技能可以忽略
                if (kTemp[i].SkillType == (int)SpellType.Passive)
                {
                    continue;
                }

                int spellLevel = GetSkillLevel(kProperty, kTemp[i]);

                list.Add(new KeyValuePair<int, int>(kTemp[i].SkillID, spellLevel));
            }
        }

        return list;
    }

    /// <summary>
    /// 根据技能ID获取星级
    /// </summary>
    public int GetSkillLevel(HeroProperty kHero, int SkillID)
    {
        // Unknown skills, and skills whose record belongs to another hero template, give level 0.
        HeroSkillData SkillData = GetSkillIndexData(SkillID);
        if (SkillData == null || SkillData.HeroID != kHero.TemplateId)
        {
            return 0;
        }
        return GetSkillLevel(kHero, SkillData);
    }

    private int GetSkillLevel(HeroProperty kHero, HeroSkillData kData)
    {
        int iLevel = 0;
        // Active skills read their level from SpellList at SlotNum - 1 when SlotNum is 1 to 8, so
        // SlotNum 2 reads SpellList[1]; out-of-range slots give 0.
        if (kData.SlotType == (int)SpellType.Active)
        {
            if (kData.SlotNum > 0 && kData.SlotNum <= 8)
            {
                iLevel = kHero.SpellList[kData.SlotNum - 1];
            }
        }
        else if (kData.SlotType == (int)SpellType.AwakeActive)
        {
            // Awake skills are level 1 once Star reaches HeroAwakeStarNum, else 0; every other
            // slot type is level 1.
            iLevel = kHero.Star >= ConstValue.HeroAwakeStarNum.Value ? 1 : 0;
        }
        else
        {
            iLevel = 1;
        }
        return iLevel;
    }
    /// <summary>
    /// Maps every skill id in each non-passive record's NextSkill chain back to that record; built
    /// once on the first lookup.
    /// </summary>
    private Dictionary<int, HeroSkillData> _SkillMap = null;
    public HeroSkillData GetSkillIndexData(int SkillID)
    {
        if (_SkillMap == null)
        {
            _SkillMap = new Dictionary<int, HeroSkillData>();
            List<HeroSkillData> Datas = ViSealedXMLHashDB<HeroSkillData, HeroSkillDataCollect>.Datas;
            foreach (HeroSkillData item in Datas)
            {
                if (item.SkillType == (int)SpellType.Passive)
                {//被动技能不用处理
                    continue;
                }
                HashSet<int> isUsed = new HashSet<int>();

                // Walks the chain from the record's SkillID until a non-positive id, a missing
                // SpellStruct3 or an already visited id; a chain 101 to 102 to 0 maps both 101 and
                // 102 to the same record. Where chains overlap, later records overwrite earlier
                // ones.
                int nextSkillId = item.SkillID;
                while (nextSkillId > 0)
                {
                    SpellStruct3 _data = ViSealedDB<SpellStruct3>.GetData(nextSkillId);
                    if (_data == null) break;
                    _SkillMap[nextSkillId] = item;
                    isUsed.Add(nextSkillId);
                    nextSkillId = _data.NextSkill;

                    if (isUsed.Contains(nextSkillId))//防御配错模版导致死循环的问题
                        break;
                }
            }
        }


        if (_SkillMap.ContainsKey(SkillID))
        {
            return _SkillMap[SkillID];
        }
        return null;
    }

    /// <summary>
    /// Collects passive ids linked from every slot skill's chain, whatever its level, plus the
    /// template's m_kHeroJueXing skill; GetHeroSkillList runs first and builds that map. The
    /// argument is used as a template id.
    /// </summary>
    public HashSet<int> GetPassiveSpellList(int iHeroID)
    {
        HashSet<int> SpellList = new HashSet<int>();
        List<int> AttackSpells = GetHeroSkillList(iHeroID);
        foreach (int item in AttackSpells)
        {
            GetSkillPassive(item, ref SpellList);
        }
        if (m_kHeroJueXing.ContainsKey(iHeroID))
        {
            SpellList.Add(m_kHeroJueXing[iHeroID]);
        }
        return SpellList;
    }
    /// <summary>
    /// Adds each positive PassiveSkillID1 to PassiveSkillID3 of every spell along the NextSkill
    /// chain; a missing spell logs an error and ends the walk, and so does revisiting an id.
    /// </summary>
    private void GetSkillPassive(int SkillID, ref HashSet<int> kPassiveList)
    {
        HashSet<int> _ids = new HashSet<int>();
        int nextSkillId = SkillID;
        while (nextSkillId > 0)
        {
            SpellStruct3 _data = ViSealedDB<SpellStruct3>.GetData(nextSkillId);
            if (_data == null)
            {
                Debug.LogError("spell[" + nextSkillId + "] not exist!");
                break;
            }
            if (_data.PassiveSkillID1.Value > 0)
            {
                kPassiveList.Add(_data.PassiveSkillID1.Value);
            }
            if (_data.PassiveSkillID2.Value > 0)
            {
                kPassiveList.Add(_data.PassiveSkillID2.Value);
            }
            if (_data.PassiveSkillID3.Value > 0)
            {
                kPassiveList.Add(_data.PassiveSkillID3.Value);
            }

            _ids.Add(nextSkillId);
            nextSkillId = _data.NextSkill;
            if (_ids.Contains(nextSkillId))//防御配错模版导致死循环的问题
                break;
        }
    }
    /// <summary>
    /// Uses only the first hero whose ID matches: skills at level 0 or below are skipped, and the
    /// m_kHeroJueXing skill is added once Star reaches HeroAwakeStarNum. No match gives an empty
    /// set.
    /// </summary>
    public HashSet<int> GetHeroPassiveSpell(ref BattleHeroInfo kHeroInfo, long iHeroID)
    {
        HashSet<int> kIDs = new HashSet<int>();
        foreach (HeroProperty heroInfo in kHeroInfo.HeroList)
        {
            if (heroInfo.ID != iHeroID)
            {
                continue;
            }

            List<KeyValuePair<int, int>> datas = GetHeroSkillLevel(heroInfo);
            foreach (KeyValuePair<int, int> item in datas)
            {
                if (item.Value <= 0)//没有点过的技能忽略
                {
                    continue;
                }
                GetSkillPassive(item.Key, ref kIDs);
            }
            if (heroInfo.Star >= ConstValue.HeroAwakeStarNum.Value && m_kHeroJueXing.ContainsKey(heroInfo.TemplateId))
            {
                kIDs.Add(m_kHeroJueXing[heroInfo.TemplateId]);
            }

            break;
        }

        return kIDs;
    }
    #endregion

}
