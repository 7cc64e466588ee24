/*
 * Fills a skill detail popup. Show sets the skill's name and icon, expands the numeric
 * placeholders in its introduction text, then shows its description text. A placeholder looks like
 * {key} or {key_divisor}. Talent skills resolve keys against the base and per-level values of a
 * passive-skill row; all other skills resolve them against the spell's damage effects and their
 * linked buffs. Both paths share the same parse loop and format numbers through ConvertIntValue
 * and ConvertFloatValue. CurrLevel must be set before Show because the resolved numbers scale with
 * it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using UnityEngine;

public class SkillDescComp : MonoBehaviour
{
    public UILabel LblName;
    public GameObject BtnClose;

    public UISprite SkillIcon;
    /// <summary>
    /// Receives the introduction text after every placeholder has been replaced.
    /// </summary>
    public UILabel LblPropertyDesc;
    /// <summary>
    /// Receives the Describe text after one color tag has been swapped.
    /// </summary>
    public UILabel LblDesc;

    /// <summary>
    /// Clicking this mask closes the popup in the same way as BtnClose.
    /// </summary>
    public GameObject BtnMask;

    /// <summary>
    /// Level used to scale placeholder values. The talent formulas use it as it is; the main-skill
    /// formulas clamp it to at least 1. Callers set it before calling Show.
    /// </summary>
    [HideInInspector]
    public int CurrLevel;

    /// <summary>
    /// AddEventListener assigns the handlers instead of adding them, so calling Show again on an
    /// open popup does not stack close callbacks.
    /// </summary>
    public void Show(HeroSkillData skill_item)
    {
        NGUITools.SetActive(gameObject, true);
        AddEventListener();

        LblName.text = UICommon.GetTextName(skill_item.SKillName);
        SkillIcon.spriteName = skill_item.Icon;

        string str = "";
        // SkillType is cast to eSkillType. Only eTalent takes the passive-skill path; every other
        // type goes through the spell and buff tables.
        eSkillType type = (eSkillType)skill_item.SkillType;
        if (type == eSkillType.eTalent)
        {
            str = GetDescForTalentSkill(UICommon.GetTextName(skill_item.Introduction), skill_item);
        }
        else
        {
            str = GetDescForMainSkill(UICommon.GetTextName(skill_item.Introduction), skill_item);
        }
        LblPropertyDesc.text = ReHeroHelper.GetLabelNewLineStr(str);

        str = UICommon.GetTextName(skill_item.Describe);
        // Swaps one NGUI color tag for another in the description only; the introduction keeps its
        // own tags.
        str = str.Replace("[DFC794]", "[a48f6c]");
        LblDesc.text = ReHeroHelper.GetLabelNewLineStr(str);
    }

    /// <summary>
    /// Expands placeholders using the passive skill whose ID equals the skill's SkillID. Keys 0 and
    /// 1 give integer results; keys 2 and 3 divide by 100 and go through the float formatter. Keys
    /// it does not know stay in the text.
    /// </summary>
    string GetDescForTalentSkill(string content, HeroSkillData skill_item)
    {
        // Matches a brace pair around any run of digits and underscores, an empty {} included. For
        // example, in "Adds {0_100} and {1}" it finds {0_100} and {1}.
        var reg = new Regex("({[0-9_]*})");
        var result = reg.Matches(content);
        // With no matches the text is returned untouched and no table is scanned.
        if (result != null && result.SyncRoot != null && result.Count > 0)
        {
            //被动技能初始数据
            int passive_skill_init_value = 0;
            int passive_skill_add_value = 0;

            // A linear scan for the first row with a matching ID. If no row matches, both values
            // stay 0 and every placeholder renders as 0.
            foreach (var item in ViSealedXMLHashDB<PassiveSkill, PassiveSkillCollect>.Datas)
            {
                if (item.ID == skill_item.SkillID)
                {
                    int[] ret = GetPassiveValues(item);
                    passive_skill_init_value = ret[0];
                    passive_skill_add_value = ret[1];
                    break;
                }
            }

            // The matches are read back as a list; the text of each entry is the whole match,
            // braces included.
            IList list = result.SyncRoot as IList;
            string str;
            string fix_str;
            string[] vals;
            int offset_value;
            string val = string.Empty;
            for (int i = 0; i < list.Count; i++)
            {
                str = list[i].ToString();
                //1.去掉花括号
                fix_str = str.Replace("{", string.Empty).Replace("}", string.Empty);
                //2.分离偏移量
                vals = fix_str.Split('_');
                // The part after the first underscore becomes the divisor and must be digits; an
                // empty suffix, as in {0_}, makes Convert.ToInt32 throw. Extra parts, as in
                // {0_10_5}, are ignored.
                if (vals.Length > 1)
                {
                    offset_value = Convert.ToInt32(vals[1]);
                }
                else
                {
                    offset_value = 0;
                }
                // Unknown keys, including the empty key from {}, match no case and stay in the
                // text unchanged.
                switch (vals[0])
                {
                    case "0":
                        //被动技能：组合属性
                        val = ConvertIntValue(passive_skill_init_value + passive_skill_add_value * CurrLevel, offset_value);
                        // Replace swaps every occurrence, so a repeated placeholder is filled on
                        // its first match and later identical matches find nothing left. The
                        // braces keep {1} from touching {12}.
                        content = content.Replace(str, val);
                        break;

                    case "1":
                        //被动技能：附加值
                        val = ConvertIntValue(passive_skill_add_value, offset_value);
                        content = content.Replace(str, val);
                        break;

                    case "2":
                        //被动技能：组合万分比
                        float value = 1f * passive_skill_init_value / 100 + 1f * passive_skill_add_value / 100 * CurrLevel;
                        // The value is base/100 plus add/100 times CurrLevel. For example, base
                        // 500 and add 50 at CurrLevel 3 give 5 + 1.5 = 6.5, shown as "6.5" when
                        // there is no divisor.
                        val = ConvertFloatValue(value, offset_value);
                        content = content.Replace(str, val);
                        break;

                    case "3":
                        //被动技能：万分比附加
                        value = 1f * passive_skill_add_value / 100 ;
                        // Only the per-level add divided by 100; for example, add 50 gives 0.5.
                        val = ConvertFloatValue(value, offset_value);
                        content = content.Replace(str, val);
                        break;
                }
            }
        }
        return content;
    }

    /// <summary>
    /// 将int值转换为对应的字符串
    /// </summary>
    /// <param name="value"></param>
    /// <param name="offset_value"></param>
    /// <returns></returns>
    string ConvertIntValue(int value, int offset_value)
    {
        // A divisor of 0 or less, which includes a missing suffix, prints the raw integer.
        if (offset_value <= 0)
        {
            return value.ToString();
        }
        // Otherwise the value is divided as a float; for example, 1250 with divisor 100 gives
        // 12.5.
        float ratio = 1f * value / offset_value;
        int i = (int)ratio;
        float sur = ratio - i;
        // A fractional part of at least 0.01 is rounded to two places by "f2" and parsed back, so
        // "G" drops trailing zeros: 12.5 becomes "12.50" and then "12.5", and 1234/100 shows
        // "12.34". Below 0.01 only the truncated integer is shown; for example, 1000/999 shows
        // "1".
        if (sur >= 0.01f)
        {
            return Convert.ToSingle(ratio.ToString("f2")).ToString("G");
        }
        else
        {
            return i.ToString();
        }
    }

    /// <summary>
    /// 将float值转换为对应的字符串（保留两位小数）
    /// </summary>
    /// <param name="value">float值</param>
    /// <param name="offset_value">偏移值</param>
    /// <returns></returns>
    string ConvertFloatValue(float value, int offset_value)
    {
        float ratio;
        int i;
        float sur;
        // Applies the same two-decimal rule as ConvertIntValue, but to the value itself when there
        // is no divisor. For example, 6.5 prints "6.5" and 3.004 prints "3".
        if (offset_value <= 0)
        {
            i = (int)value;
            sur = value - i;
            if (sur >= 0.01f)
            {
                return Convert.ToSingle(value.ToString("f2")).ToString("G");
            }
            else
            {
                return i.ToString();
            }
        }
        // With a divisor the value is divided first; for example, 6.5 with divisor 2 gives 3.25,
        // printed as "3.25".
        ratio = value / offset_value;
        i = (int)ratio;
        sur = ratio - i;
        if (sur >= 0.01f)
        {
            return Convert.ToSingle(ratio.ToString("f2")).ToString("G");
        }
        else
        {
            return i.ToString();
        }
    }

    /// <summary>
    /// 被动技能数值
    /// 返回数组: 0:属性，1:属性附加
    /// </summary>
    /// <param name="passive_skill"></param>
    /// <returns></returns>
    int[] GetPassiveValues(PassiveSkill passive_skill)
    {
        // Slot 0 holds the base value and slot 1 the per-level add.
        int[] rets = new int[2];
        int val = 0;
        int add_val = 0;
        // Only the first attribute slot with a non-empty type is used and later slots are ignored.
        // When all three types are empty, both results stay 0.
        if (!string.IsNullOrEmpty(passive_skill.AttributeType1))
        {
            val = passive_skill.AttributeValue1;
            add_val = passive_skill.AttributeAddValue1;
        }
        else if (!string.IsNullOrEmpty(passive_skill.AttributeType2))
        {
            val = passive_skill.AttributeValue2;
            add_val = passive_skill.AttributeAddValue2;
        }
        else if (!string.IsNullOrEmpty(passive_skill.AttributeType3))
        {
            val = passive_skill.AttributeValue3;
            add_val = passive_skill.AttributeAddValue3;
        }
        rets[0] = val;
        rets[1] = add_val;
        return rets;
    }

    /// <summary>
    /// Expands placeholders from the spell row keyed by SkillID and from up to three of its
    /// effects. Each effect can be tied to a buff row through its BuffID.
    /// </summary>
    string GetDescForMainSkill(string content, HeroSkillData skill_item)
    {
        SpellStruct3 spell_struct = ViSealedDB<SpellStruct3>.GetData(skill_item.SkillID);
        // With no spell row the text comes back with its placeholders still unexpanded.
        if (spell_struct == null)
        {
            return content;
        }
        // Buff rows are fetched lazily, at most once per effect per call, and reused by every
        // later placeholder for that effect.
        BuffStruct3 buff_struct_1 = null;
        BuffStruct3 buff_struct_2 = null;
        BuffStruct3 buff_struct_3 = null;

        SpellStruct3.DamageEffect skill_effect;

        //确保等级不小于1
        int curr_level = Math.Max(CurrLevel, 1);

        // Uses the same placeholder grammar and parse steps as the talent path, with the same
        // divisor rules.
        var reg = new Regex("({[0-9_]*})");
        var result = reg.Matches(content);
        if (result != null && result.SyncRoot != null && result.Count > 0)
        {
            IList list = result.SyncRoot as IList;
            string str;
            string fix_str;
            string[] vals;
            int offset_value;
            string val;//最终转换而来的字符串
            for (int i = 0; i < list.Count; i++)
            {
                str = list[i].ToString();
                //1.去掉花括号
                fix_str = str.Replace("{", string.Empty).Replace("}", string.Empty);
                //2.分离偏移量
                vals = fix_str.Split('_');
                if (vals.Length > 1)
                {
                    offset_value = Convert.ToInt32(vals[1]);
                }
                else
                {
                    offset_value = 0;
                }
                // Keys map onto effect index 0, 1 and 2 as follows. 0/5/10: direct DmgValue.
                // 1/6/11: DmgVA. 2/7/12: buff DmgValue scaled by level. 3/8/13: buff DmgAddValue
                // scaled by level. 4/9/14: buff LifeTime. 15-18/19-22/23-26: raw buff DmgValue,
                // DmgVA, DmgAddValue and DmgAddVA. 27/28/29: the effect's damage scaled by level.
                // A key for effect n needs Effects to hold at least n+1 entries.
                switch (vals[0])
                {
                    /***********************第1个效果与对应的buff(如果有buff则需要用关联的buff)**************************/
                    //技能1-0：主技能直接伤害
                    case "0":
                        val = ConvertIntValue(spell_struct.Effects[0].DmgValue, offset_value);
                        content = content.Replace(str, val);
                        break;

                    //技能1-1:
                    case "1":
                        val = ConvertIntValue(spell_struct.Effects[0].DmgVA, offset_value);
                        content = content.Replace(str, val);
                        break;

                    //技能1-2:持续伤害值
                    case "2":
                        if (buff_struct_1 == null)
                        {
                            // The fetched buff row is used without a null check, so whenever a
                            // buff key appears the first effect's BuffID must name an existing
                            // buff row.
                            buff_struct_1 = ViSealedDB<BuffStruct3>.GetData(spell_struct.Effects[0].BuffID);
                        }
                        // Level-scaled values use curr_level - 1, so level 1 shows the base alone.
                        // For example, DmgValue 100 and DmgVA 20 at level 3 give 140, and a
                        // CurrLevel of 0 is treated as 1.
                        int dmg = buff_struct_1.DmgValue + buff_struct_1.DmgVA * (curr_level - 1);
                        val = ConvertIntValue(dmg, offset_value);
                        content = content.Replace(str, val);
                        break;

                    //技能1-3:持续伤害附加
                    case "3":
                        if (buff_struct_1 == null)
                        {
                            buff_struct_1 = ViSealedDB<BuffStruct3>.GetData(spell_struct.Effects[0].BuffID);
                        }
                        // Applies the same level scaling to the buff's add-damage pair; for
                        // example, DmgAddValue 10 and DmgAddVA 5 at level 4 give 25.
                        dmg = buff_struct_1.DmgAddValue + buff_struct_1.DmgAddVA * (curr_level - 1);
                        val = ConvertIntValue(dmg, offset_value);
                        content = content.Replace(str, val);
                        break;

                    //技能1-4:持续伤害时间
                    case "4":
                        if (buff_struct_1 == null)
                        {
                            buff_struct_1 = ViSealedDB<BuffStruct3>.GetData(spell_struct.Effects[0].BuffID);
                        }
                        // The lifetime is shown as stored and is divided only when the placeholder
                        // carries a divisor.
                        val = ConvertIntValue(buff_struct_1.LifeTime, offset_value);
                        content = content.Replace(str, val);
                        break;

                    //技能1-15:buff作战伤害数值
                    case "15":
                        if (buff_struct_1 == null)
                        {
                            buff_struct_1 = ViSealedDB<BuffStruct3>.GetData(spell_struct.Effects[0].BuffID);
                        }
                        val = ConvertIntValue(buff_struct_1.DmgValue, offset_value);
                        content = content.Replace(str, val);
                        break;

                    //技能1-16:buff作战伤害数值附加值
                    case "16":
                        if (buff_struct_1 == null)
                        {
                            buff_struct_1 = ViSealedDB<BuffStruct3>.GetData(spell_struct.Effects[0].BuffID);
                        }
                        val = ConvertIntValue(buff_struct_1.DmgVA, offset_value);
                        content = content.Replace(str, val);
                        break;

                    //技能1-17:buff增伤
                    case "17":
                        if (buff_struct_1 == null)
                        {
                            buff_struct_1 = ViSealedDB<BuffStruct3>.GetData(spell_struct.Effects[0].BuffID);
                        }
                        val = ConvertIntValue(buff_struct_1.DmgAddValue, offset_value);
                        content = content.Replace(str, val);
                        break;

                    //技能1-18:buff增伤附加值
                    case "18":

                        if (buff_struct_1 == null)
                        {
                            buff_struct_1 = ViSealedDB<BuffStruct3>.GetData(spell_struct.Effects[0].BuffID);
                        }
                        val = ConvertIntValue(buff_struct_1.DmgAddVA, offset_value);
                        content = content.Replace(str, val);
                        break;

                    //技能1-27:伤害总和
                    case "27":
                        // Unlike keys 0 and 1, which print one raw field each, this key combines
                        // the effect's base and per-level damage at the current level.
                        skill_effect = spell_struct.Effects[0];
                        dmg = skill_effect.DmgValue + skill_effect.DmgVA * (curr_level - 1);
                        val = ConvertIntValue(dmg, offset_value);
                        content = content.Replace(str, val);
                        break;
                    /***********************第2个效果与对应的buff**************************/
                    //技能2-0：主技能直接伤害
                    case "5":
                        // From here the keys repeat the first-effect pattern on Effects[1], with
                        // buff_struct_2 cached the same way.
                        val = ConvertIntValue(spell_struct.Effects[1].DmgValue, offset_value);
                        content = content.Replace(str, val);
                        break;

                    //技能2-1:
                    case "6":
                        val = ConvertIntValue(spell_struct.Effects[1].DmgVA, offset_value);
                        content = content.Replace(str, val);
                        break;

                    //技能2-2:持续伤害值
                    case "7":
                        if (buff_struct_2 == null)
                        {
                            buff_struct_2 = ViSealedDB<BuffStruct3>.GetData(spell_struct.Effects[1].BuffID);
                        }
                        dmg = buff_struct_2.DmgValue + buff_struct_2.DmgVA * (curr_level - 1);
                        val = ConvertIntValue(dmg, offset_value);
                        content = content.Replace(str, val);
                        break;

                    //技能2-3:持续伤害附加
                    case "8":
                        if (buff_struct_2 == null)
                        {
                            buff_struct_2 = ViSealedDB<BuffStruct3>.GetData(spell_struct.Effects[1].BuffID);
                        }
                        dmg = buff_struct_2.DmgAddValue + buff_struct_2.DmgAddVA * (curr_level - 1);
                        val = ConvertIntValue(dmg, offset_value);
                        content = content.Replace(str, val);
                        break;

                    //技能2-4:持续伤害时间
                    case "9":
                        if (buff_struct_2 == null)
                        {
                            buff_struct_2 = ViSealedDB<BuffStruct3>.GetData(spell_struct.Effects[1].BuffID);
                        }
                        val = ConvertIntValue(buff_struct_2.LifeTime, offset_value);
                        content = content.Replace(str, val);
                        break;

                    //技能2-19:buff作战伤害数值
                    case "19":
                        if (buff_struct_2 == null)
                        {
                            buff_struct_2 = ViSealedDB<BuffStruct3>.GetData(spell_struct.Effects[1].BuffID);
                        }
                        val = ConvertIntValue(buff_struct_2.DmgValue, offset_value);
                        content = content.Replace(str, val);
                        break;

                    //技能2-20:buff作战伤害数值附加值
                    case "20":
                        if (buff_struct_2 == null)
                        {
                            buff_struct_2 = ViSealedDB<BuffStruct3>.GetData(spell_struct.Effects[1].BuffID);
                        }
                        val = ConvertIntValue(buff_struct_2.DmgVA, offset_value);
                        content = content.Replace(str, val);
                        break;

                    //技能2-21:buff增伤
                    case "21":
                        if (buff_struct_2 == null)
                        {
                            buff_struct_2 = ViSealedDB<BuffStruct3>.GetData(spell_struct.Effects[1].BuffID);
                        }
                        val = ConvertIntValue(buff_struct_2.DmgAddValue, offset_value);
                        content = content.Replace(str, val);
                        break;

                    //技能2-22:buff增伤附加值
                    case "22":

                        if (buff_struct_2 == null)
                        {
                            buff_struct_2 = ViSealedDB<BuffStruct3>.GetData(spell_struct.Effects[1].BuffID);
                        }
                        val = ConvertIntValue(buff_struct_2.DmgAddVA, offset_value);
                        content = content.Replace(str, val);
                        break;

                    //技能2-28:伤害总和
                    case "28":
                        skill_effect = spell_struct.Effects[1];
                        dmg = skill_effect.DmgValue + skill_effect.DmgVA * (curr_level - 1);
                        val = ConvertIntValue(dmg, offset_value);
                        content = content.Replace(str, val);
                        break;
                    /***********************第3个效果与对应的buff**************************/
                    //技能3-0：主技能直接伤害
                    case "10":
                        // From here the keys repeat the pattern on Effects[2], with buff_struct_3
                        // cached the same way.
                        val = ConvertIntValue(spell_struct.Effects[2].DmgValue, offset_value);
                        content = content.Replace(str, val);
                        break;

                    //技能3-1:
                    case "11":
                        val = ConvertIntValue(spell_struct.Effects[2].DmgVA, offset_value);
                        content = content.Replace(str, val);
                        break;

                    //技能3-2:持续伤害值
                    case "12":
                        if (buff_struct_3 == null)
                        {
                            buff_struct_3 = ViSealedDB<BuffStruct3>.GetData(spell_struct.Effects[2].BuffID);
                        }
                        dmg = buff_struct_3.DmgValue + buff_struct_3.DmgVA * (curr_level - 1);
                        val = ConvertIntValue(dmg, offset_value);
                        content = content.Replace(str, val);
                        break;

                    //技能3-3:持续伤害附加
                    case "13":
                        if (buff_struct_3 == null)
                        {
                            buff_struct_3 = ViSealedDB<BuffStruct3>.GetData(spell_struct.Effects[2].BuffID);
                        }
                        dmg = buff_struct_3.DmgAddValue + buff_struct_3.DmgAddVA * (curr_level - 1);
                        val = ConvertIntValue(dmg, offset_value);
                        content = content.Replace(str, val);
                        break;

                    //技能3-4:持续伤害时间
                    case "14":
                        if (buff_struct_3 == null)
                        {
                            buff_struct_3 = ViSealedDB<BuffStruct3>.GetData(spell_struct.Effects[2].BuffID);
                        }
                        val = ConvertIntValue(buff_struct_3.LifeTime, offset_value);
                        content = content.Replace(str, val);
                        break;

                    //技能3-23:buff作战伤害数值
                    case "23":
                        if (buff_struct_3 == null)
                        {
                            buff_struct_3 = ViSealedDB<BuffStruct3>.GetData(spell_struct.Effects[2].BuffID);
                        }
                        val = ConvertIntValue(buff_struct_3.DmgValue, offset_value);
                        content = content.Replace(str, val);
                        break;

                    //技能3-24:buff作战伤害数值附加值
                    case "24":
                        if (buff_struct_3 == null)
                        {
                            buff_struct_3 = ViSealedDB<BuffStruct3>.GetData(spell_struct.Effects[2].BuffID);
                        }
                        val = ConvertIntValue(buff_struct_3.DmgVA, offset_value);
                        content = content.Replace(str, val);
                        break;

                    //技能3-25:buff增伤
                    case "25":
                        if (buff_struct_3 == null)
                        {
                            buff_struct_3 = ViSealedDB<BuffStruct3>.GetData(spell_struct.Effects[2].BuffID);
                        }
                        val = ConvertIntValue(buff_struct_3.DmgAddValue, offset_value);
                        content = content.Replace(str, val);
                        break;

                    //技能3-26:buff增伤附加值
                    case "26":

                        if (buff_struct_3 == null)
                        {
                            buff_struct_3 = ViSealedDB<BuffStruct3>.GetData(spell_struct.Effects[2].BuffID);
                        }
                        val = ConvertIntValue(buff_struct_3.DmgAddVA, offset_value);
                        content = content.Replace(str, val);
                        break;

                    //技能3-29:伤害总和
                    case "29":
                        skill_effect = spell_struct.Effects[2];
                        dmg = skill_effect.DmgValue + skill_effect.DmgVA * (curr_level - 1);
                        val = ConvertIntValue(dmg, offset_value);
                        content = content.Replace(str, val);
                        break;
                }
            }
        }
        return content;
    }

    public void Hide()
    {
        // Plays the close sound, hides the popup and clears both click handlers; either button
        // reaches this through OnBtnCloseClick.
        SoundManager.Instance.PlayBtnScrollCloseSound();
        NGUITools.SetActive(gameObject, false);
        RemoveEventListener();
    }

    void AddEventListener()
    {
        UIEventListener.Get(BtnClose).onClick = OnBtnCloseClick;
        UIEventListener.Get(BtnMask).onClick = OnBtnCloseClick;
    }

    void RemoveEventListener()
    {
        // Clearing onClick drops the handlers that Show assigned, so the hidden popup no longer
        // reacts to clicks until Show wires them again.
        UIEventListener.Get(BtnClose).onClick = null;
        UIEventListener.Get(BtnMask).onClick = null;
    }

    void OnBtnCloseClick(GameObject go)
    {
        Hide();
    }
}
