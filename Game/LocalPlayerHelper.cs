/*
 * Static helpers that read blessing records from a hash table keyed by level and turn them into
 * stat dictionaries, attribute lists, a power value and a level-up check for the local player. The
 * two stat builders add the same five stats whether or not the record exists, using zeros when it
 * doesn't, so callers can index them without key checks. Every method except the two stat builders
 * keyed by the passed level reads the record for the level after the one given, which is how the
 * next level is shown.
 */
using System.Collections.Generic;

    public class LocalPlayerHelper
    {
        /// <summary>
        /// 天佑等级对应的属性值
        /// </summary>
        /// <param name="level"></param>
        /// <returns></returns>
        public static Dictionary<PropertyIndex, int> GetTianYouPropertyValues(int level)
        {
            DominateSkyBlessingData pData = null;
            Dictionary<PropertyIndex, int> propertys = new Dictionary<PropertyIndex, int>();
            // HasData guards GetData; a missing level or a null record falls through to the zero
            // block below rather than returning an empty dictionary.
            if (ViSealedXMLHashDB<DominateSkyBlessingData, DominateSkyBlessingDataCollect>.HasData(level))
            {
                pData = ViSealedXMLHashDB<DominateSkyBlessingData, DominateSkyBlessingDataCollect>.GetData(level);
                if (null != pData)
                {
                    // The dictionary is new on each call, so each Add inserts a key only once and
                    // cannot clash.
                    propertys.Add(PropertyIndex.MaxHP, pData.MaxHP);
                    propertys.Add(PropertyIndex.PhyAttack, pData.PhyAttack);
                    propertys.Add(PropertyIndex.MagAttack, pData.MagAttack);
                    propertys.Add(PropertyIndex.PhyDefence, pData.PhyDefence);
                    propertys.Add(PropertyIndex.MagDefence, pData.MagDefence);
                    return propertys;
                }
            }
            // Reached only when no record was used; the zero values mirror the five keys above so
            // the result shape never changes.
            propertys.Add(PropertyIndex.MaxHP, 0);
            propertys.Add(PropertyIndex.PhyAttack, 0);
            propertys.Add(PropertyIndex.MagAttack, 0);
            propertys.Add(PropertyIndex.PhyDefence, 0);
            propertys.Add(PropertyIndex.MagDefence, 0);
            return propertys;
        }

        /// <summary>
        /// Highest Level among the blessing records, or 0 when there are none.
        /// </summary>
        public static int GetTianYouMaxLevel()
        {
            // Starting from 0 means an empty table, or one whose levels are all 0 or below, yields
            // 0.
            int nLevel = 0;
            List<DominateSkyBlessingData> list = ViSealedXMLHashDB<DominateSkyBlessingData, DominateSkyBlessingDataCollect>.Datas;
            foreach (DominateSkyBlessingData data in list)
            {
                if (data.Level > nLevel)
                    nLevel = data.Level;
            }
            return nLevel;
        }

        /// <summary>
        /// Looks up level + 1, so it returns the stats of the next level. For example, level 3
        /// reads the record for 4.
        /// </summary>
        public static AttributeList GetTianYouAttributeList(int level)
        {
            level += 1;
            AttributeList attribute = new AttributeList();
            if (ViSealedXMLHashDB<DominateSkyBlessingData, DominateSkyBlessingDataCollect>.HasData(level))
            {
                DominateSkyBlessingData pData = ViSealedXMLHashDB<DominateSkyBlessingData, DominateSkyBlessingDataCollect>.GetData(level);
                if (null != pData)
                {
                    // Each stat is added with the same third argument as the zero branch, so both
                    // branches build lists of the same form.
                    attribute.Add(PropertyIndex.MaxHP, pData.MaxHP, 1);
                    attribute.Add(PropertyIndex.PhyAttack, pData.PhyAttack, 1);
                    attribute.Add(PropertyIndex.MagAttack, pData.MagAttack, 1);
                    attribute.Add(PropertyIndex.PhyDefence, pData.PhyDefence, 1);
                    attribute.Add(PropertyIndex.MagDefence, pData.MagDefence, 1);
                    return attribute;
                }
            }

            // Same five stats at 0 when the next level has no record, for example when level is
            // already the highest.
            attribute.Add(PropertyIndex.MaxHP, 0, 1);
            attribute.Add(PropertyIndex.PhyAttack, 0, 1);
            attribute.Add(PropertyIndex.MagAttack, 0, 1);
            attribute.Add(PropertyIndex.PhyDefence, 0, 1);
            attribute.Add(PropertyIndex.MagDefence, 0, 1);
            return attribute;
        }

        /// <summary>
        /// Also reads level + 1; returns 0 when that record is missing, which includes being at the
        /// top level.
        /// </summary>
        public static int GetTianYouMasterPower(int nLevel)
        {
            // For example, at nLevel 4 this reads record 5 and returns its MasterPower.
            if (ViSealedXMLHashDB<DominateSkyBlessingData, DominateSkyBlessingDataCollect>.HasData(nLevel + 1))
            {
                DominateSkyBlessingData pData = ViSealedXMLHashDB<DominateSkyBlessingData, DominateSkyBlessingDataCollect>.GetData(nLevel + 1);
                if (null != pData)
                {
                    return pData.MasterPower;
                }
            }
            return 0;
        }

        /// <summary>
        /// True when the stored exp reaches the next level's NeedNum; false when there is no
        /// next-level record.
        /// </summary>
        public static bool CheckTianYouCanLevelUp()
        {
            // The record is looked up by the local player's current SkyBlessLevel plus one,
            // matching the next-level reads above.
            DominateSkyBlessingData pData = ViSealedXMLHashDB<DominateSkyBlessingData, DominateSkyBlessingDataCollect>.GetData(Player.LocalPlayer.Property.SkyBlessLevel.Value + 1);
            if (pData != null)
            {
                // The comparison is inclusive: with 150 exp and a NeedNum of 150, this returns
                // true.
                return Player.LocalPlayer.TianYouExp >= pData.NeedNum;
            }

            return false;
        }
    }
