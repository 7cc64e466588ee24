/*
 * Static helpers, callable from Lua, that the game's NGUI screens use to turn ranks, resource
 * types, property indices, element types and stone types into localized text, NGUI color tags or
 * sprite names. They also style buttons, labels, textures and particle effects, and open resident
 * windows such as the banner notice, the confirm box, the waiting screen and the shared top title
 * bar. Most text goes through GetTextName, which reads the UITextStruct table by id, so many
 * methods rely on that table holding the ids they pass. Some state is shared across calls.
 * _panelList is filled by GetPanel and then sorted, renumbered and cleared by SetPanelDepth or
 * SetlabFormate, so those calls must come in that order. The class also keeps the AnimationIsEnd
 * click gate, two lazily cached shaders and ViewController.TopTitleComp, which the title loaders
 * reuse instead of reloading.
 */
using HayUtil;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using System;
using System.Text.RegularExpressions;
using XLua;

[LuaCallCSharp(XLua.GenFlag.No)]
public partial class UICommon
{
    /// <summary>
    /// Panels collected by GetPanel and waiting to be renumbered. SetPanelDepth and SetlabFormate
    /// sort this list, assign depths and then clear it, so it holds panels only between a GetPanel
    /// pass and the next renumbering. Because the list is static, panels gathered from several
    /// roots before one renumbering call are numbered together as a single run.
    /// </summary>
    private static List<UIPanel> _panelList = new List<UIPanel>();

    /// <summary>
    /// Gate for ClickUIPerfab. That method acts only while this is true and then sets it to false.
    /// This class never sets it back to true, so some other code must reset it or later clicks are
    /// ignored.
    /// </summary>
    public static bool AnimationIsEnd = true;
    /// <summary>
    /// Unity Color takes channels from 0 to 1, so each 0–255 value is divided by 255f; for example
    /// Grey's 180 becomes about 0.706.
    /// </summary>
    public static Color White = new Color(255 / 255f, 255 / 255f, 255 / 255f);
    public static Color Grey = new Color(180 / 255f, 180 / 255f, 180 / 255f);
    public static Color Red = new Color(255 / 255f, 36 / 255f, 36 / 255f);
    public static Color Gold = new Color(255 / 255f, 204 / 255f, 0 / 255f);
    public static Color Green = new Color(135 / 255f, 243 / 255f, 75 / 255f);
    public static Color Brown = new Color(223 / 255f, 190 / 255f, 134 / 255f);

    /// <summary>
    /// NGUI inline color tags in [rrggbb] form. Callers prefix one to a text and close it with
    /// "[-]", as GetItemNameByItemStruct does. RedStr, GreenStr, BrownStr and GreyStr carry the
    /// same channel values as the Red, Green, Brown and Grey colors above.
    /// </summary>
    public static string WhiteStr = "[ffffff]";
    public static string RedStr = "[ff2424]";
    public static string GreenStr = "[87f34b]";
    public static string BlueStr = "[00c8ff]";
    public static string GoldStr = "[ffdd23]";
    public static string BrownStr = "[dfbe86]";
    public static string LightBrownStr = "[ffe8ca]";
    public static string DeepBrownStr = "[a48f6c]";
    public static string SuperDeepBrownStr = "[391700]";
    public static string GreyStr = "[b4b4b4]";
    public static string OrangeStr = "[ffbf44]";

    /// <summary>
    /// Resource type codes. They agree with SetResValueLab, where type 1 gets the JinBi label style
    /// and type 2 the ZuanShi style.
    /// </summary>
    public const int ITEM_JINBI = 1;// 金币类型
    public const int ITEM_YUANBAO = 2;// 元宝类型
    public const int ITEM_TILI = 4;               //体力

	public static readonly string USEUIShowModeResTypeSwitchKey = "__@USEUIShowModeResTypeSwitchKey@__";  //处理切换全局END 

	#region lua 
	/// <summary>
	/// 根据索引返回属性名字
	/// </summary>
	public static string GetAttriNameByPropertyIndexStr(string type_name)
    {
        // Enum.Parse is case-sensitive and throws ArgumentException for a name that is not a
        // PropertyIndex member. It also accepts a numeric string such as "3". For example, "MaxHP"
        // parses to PropertyIndex.MaxHP, which GetAttriNameByPropertyIndex turns into text 20075.
        PropertyIndex index = (PropertyIndex)(int)System.Enum.Parse(typeof(PropertyIndex), type_name);
        return GetAttriNameByPropertyIndex(index);
    }

    /// <summary>
    /// Exposes string.Format to Lua. If content holds a placeholder index with no matching arg,
    /// string.Format throws FormatException.
    /// </summary>
    public static string GetFormatString(string content, params object[] args)
    {
        return string.Format(content, args);
    }

    /// <summary>
    /// Returns the enum member's name. For every name listed in GetPropertyIndexByAttriName, this
    /// is the inverse of that lookup.
    /// </summary>
    public static string GetStringByPropertyIndex(PropertyIndex type)
    {
        return type.ToString();
    }
    #endregion
    /// <summary>
    /// 攻击物品发包填写
    /// </summary>
    // Callers that pass only an id name no type; type 0 is what GetItemType reads as a plain item (101).
    public static ConsumeItems GetConsumeItems(int id, int type = 0, int num = 0, string info = "")
    {
        // ConsumeItems is a value type here: it is declared without new and filled field by field.
        // All four fields must be assigned before the return, or the compiler rejects reading the
        // unassigned local.
        ConsumeItems conItem;
        // These casts run unchecked. A negative id wraps to a very large UInt64, type keeps only
        // its low 8 bits (257 becomes 1), and a negative num wraps to a large uint.
        conItem.ItemID = (UInt64)id;
        conItem.ItemType = (byte)type;
        conItem.ItemCount = (uint)num;
        conItem.AppendInfo = info;

        return conItem;
    }

    /// <summary>
    /// The ulong type is narrowed to int here and then to byte in the main overload, so only its
    /// low 8 bits reach ItemType; count and info take the defaults 0 and "".
    /// </summary>
    public static ConsumeItems GetConsumeItems(int id, ulong type) { return GetConsumeItems(id, (int)type); }

    /// <summary>
    /// Builds the same packet entry from an Item's ID, Type and Num, with the same narrowing casts
    /// as the int overload. AppendInfo is always left empty.
    /// </summary>
    public static ConsumeItems GetConsumeItems(Item item)
    {
        ConsumeItems conItem;
        conItem.ItemID = (UInt64)item.ID;
        conItem.ItemType = (byte)item.Type;
        conItem.ItemCount = (uint)item.Num;
        conItem.AppendInfo = string.Empty;

        return conItem;
    }

    public static RewardData GetRewardDataItem(int reward_id)
    {
        // Linear scan of the missionList in reward table 0, returning the first entry whose ID
        // matches, or null when none does. GetData(0) is fetched again on each test and each read.
        for (int i = 0; i < ViSealedXMLDB<RewardDatalist>.GetData(0).missionList.Count; i++)
        {
            RewardData tmpItem = ViSealedXMLDB<RewardDatalist>.GetData(0).missionList[i];
            if (tmpItem.ID == reward_id)
            {
                return tmpItem;
            }
        }

        return null;
    }

    /// <summary>
    /// Maps a rank code to localized text through the five RankTextType cases. Any other rank
    /// returns an empty string.
    /// </summary>
    public static string GetHeroRankText(int rank)
    {
        string text = string.Empty;
        switch ((RankTextType)rank)
        {
            case RankTextType.Type_ChuanShuo:
                text = GetTextName(90301020);
                break;
            case RankTextType.Type_TelvarelLiang:
                text = GetTextName(90300990);
                break;
            case RankTextType.Type_WanMei:
                text = GetTextName(90301000);
                break;
            case RankTextType.Type_YongHeng:
                text = GetTextName(90301030);
                break;
            case RankTextType.Type_ZhuoYue:
                text = GetTextName(90301010);
                break;
        }
        return text;
    }

    /// <summary>
    /// Same five rank cases as GetHeroRankText, but returns a sprite name instead of text. Any
    /// other rank returns an empty string.
    /// </summary>
    public static string GetHeroRankTextureName(int rank)
    {
        string text = string.Empty;
        switch ((RankTextType)rank)
        {
            case RankTextType.Type_ChuanShuo:
                text = "ChuanShuo";
                break;
            case RankTextType.Type_TelvarelLiang:
                text = "TelvarelLiang";
                break;
            case RankTextType.Type_WanMei:
                text = "WanMei";
                break;
            case RankTextType.Type_YongHeng:
                text = "YongHeng";
                break;
            case RankTextType.Type_ZhuoYue:
                text = "ZhuoYue";
                break;
        }
        return text;
    }

    /// <summary>
    /// Background sprite names: the rank's base name plus a suffix. Unmatched ranks return an empty
    /// string.
    /// </summary>
    public static string GetHeroRankTextureBgName(int rank)
    {
        string text = string.Empty;
        switch ((RankTextType)rank)
        {
            case RankTextType.Type_ChuanShuo:
                text = "ChuanShuo_Hong";
                break;
            case RankTextType.Type_TelvarelLiang:
                text = "TelvarelLiang_Lan";
                break;
            case RankTextType.Type_WanMei:
                text = "WanMei_Cheng";
                break;
            case RankTextType.Type_YongHeng:
                text = "YongHeng_Jin";
                break;
            case RankTextType.Type_ZhuoYue:
                text = "ZhuoYue_Zi";
                break;
        }
        return text;
    }
    /// <summary>
    /// Converts 0–255 channels to Unity's 0–1 range with alpha left at 1; for example (255, 128, 0)
    /// gives (1, 0.502, 0).
    /// </summary>
    public static Color GetColorByNum(int r, int g, int b)
    {
        Color color = new Color(r / 255f, g / 255f, b / 255f);
        return color;
    }

    // 充值界面icon(原来使用的材质名称)
    public static string GetCostIcon(ResValueType type)
    {
        // Any ResValueType other than these four yields an empty icon name. GetResValueIcon covers
        // the same four plus three more.
        switch (type)
        {
            case ResValueType.RES_VALUE_JINBI:
                return "JinBi";
            case ResValueType.RES_VALUE_YUANBAO:
                return "ZuanShi";
            case ResValueType.RES_VALUE_TEAM_EXP:
                return "TelvarelYan";
            case ResValueType.RES_VALUE_DAQIANBI:
                return "DaQianBi";
        }
        return string.Empty;
    }

    /// <summary>
    /// 获取颜色
    /// 0黑色1白色2绿色3蓝色4紫色5橙色6红6金色
    /// </summary>
    public static int GetRankByType(int id, int type)
    {
        // 装备
        if (type == 106)
        {
            // Type 106 takes Rank from the equipment hash table. Each branch reads a different
            // data source, and a type code that matches no branch returns -1.
            return ViSealedXMLHashDB<EquipData, EquipDataCollect>.Data(id).Rank;
        }
        // 法宝碎片
        if (type == 107)
        {
            // Type 107 reads the rank of the treasure map data looked up by id.
            return UIDataMgr.Ins.LingZang.GetTreasureMapDataByID(id).Rank;
        }
        // 物品
        if (type == 101)
        {
            // Type 101 is a plain item; its rank comes from m_Rank in the ItemStruct table.
            // GetConsumeItems' default type of 0 is a different code.
            return ViSealedDB<ItemStruct>.Data(id).m_Rank;
        }
        // 天机石
        if (type == 108)
        {
            // Type 108 indexes the master data's stone level collection by id and returns its
            // Color field as the rank.
            return UIDataMgr.Ins.UIMasterData.DominateStoneLevelDatas[id].Color;
        }
        if (type == 110)
        {
            // Type 110 looks up intensify data by strength id and returns its Rank.
            return UIDataMgr.Ins.NameplateDataMng.GetIntensifyDataByStrengthID(id).Rank;
        }
        return -1;

    }

    /// 英雄颜色表情字体颜色&背景颜色
    public static string GetHeroSprNameByRank(int rank, SystemType type = SystemType.beast)
    {
        // Ranks 1 to 7 each have their own hero sprite. Rank 0, negative ranks and anything above
        // 7 fall to "Hero_Hui".
        string sprName = string.Empty;
        switch (rank)
        {
            case 1:
                sprName = "Hero_Bai";
                break;
            case 2:
                sprName = "Hero_Lv";
                break;
            case 3:
                sprName = "Hero_Lan";
                break;
            case 4:
                sprName = "Hero_Zi";
                break;
            case 5:
                sprName = "Hero_Cheng";
                break;
            case 6:
                sprName = "Hero_Hong";
                break;
            case 7:
                sprName = "Hero_Jin";
                break;
            default:
                sprName = "Hero_Hui";
                break;
        }
        return sprName;
    }

    //单数字
    public static string GetStringFormat(int index)
    {
        // The "00" format pads to at least two digits: 5 gives "05", 12 gives "12", and 123 stays
        // "123". GetShowTime uses this for each clock field.
        return string.Format("{0:00}", index);
    }

    /// 物品颜色表情字体颜色
    public static string GetItemSprNameByRank(int rank)
    {
        // Same 1–7 rank layout as the hero sprites, with an "Item_" prefix. Other ranks give
        // "Item_Hui".
        string sprName = string.Empty;
        switch (rank)
        {
            case 1:
                sprName = "Item_Bai";
                break;
            case 2:
                sprName = "Item_Lv";
                break;
            case 3:
                sprName = "Item_Lan";
                break;
            case 4:
                sprName = "Item_Zi";
                break;
            case 5:
                sprName = "Item_Cheng";
                break;
            case 6:
                sprName = "Item_Hong";
                break;
            case 7:
                sprName = "Item_Jin";
                break;
            default:
                sprName = "Item_Hui";
                break;
        }
        return sprName;
    }

    //装备字体表情
    public static string GetEquipSprNameByRank(int rank)
    {
        // Equipment sprites for ranks 1–7. Unlike the hero and item lookups, an unmatched rank
        // falls back to "Equip_Bai", the same sprite as rank 1.
        string sprName = string.Empty;
        switch (rank)
        {
            case 1:
                sprName = "Equip_Bai";
                break;
            case 2:
                sprName = "Equip_Lv";
                break;
            case 3:
                sprName = "Equip_Lan";
                break;
            case 4:
                sprName = "Equip_Zi";
                break;
            case 5:
                sprName = "Equip_Cheng";
                break;
            case 6:
                sprName = "Equip_Hong";
                break;
            case 7:
                sprName = "Equip_Jin";
                break;
            default:
                sprName = "Equip_Bai";
                break;
        }
        return sprName;
    }

    //碎片框颜色
    public static string GetItemSuiPianName()
    {
        // The fragment frame sprite has one name for every rank.
        return "Suipian";
    }

    /// 英雄是否升星
    public static string GetStarName(int Period)
    {
        // Period 1 has no case of its own, so it shares "LvXing" with period 2 and with every
        // unlisted value.
        switch (Period)
        {
            case 0:
                return "HeiXing";
            case 2:
                return "LvXing";
            case 3:
                return "LanXing";
            case 4:
                return "ZiXing";
            case 5:
                return "ChengXing";
            case 6:
                return "HongXing";
            case 7:
                return "JinXing";
            case 8:
                return "HuiXing";
            default:
                return "LvXing";
        }
    }

    /// 物品的名字
    public static string GetItemNameByItemStruct(ItemStruct item)
    {
        // A null item gives an empty string. Otherwise the name is wrapped in its rank's color tag
        // and closed with "[-]"; a rank 2 item, for example, becomes "[87f34b]" + name + "[-]".
        if (item == null)
        {
            return string.Empty;
        }
        return string.Format("{0}{1}[-]",
                GetNameColorByRank(item.GetColor()), GetTextName(item.NameLocalID));
    }

    /// 根据rank获取颜色字符串
    ///type(0 物品品级 1 装备品级 2 英雄品级 3 战斗方式 ) 
    ///rank
    public static string GetNameColorByRank(int rank, SystemType type = SystemType.item)
    {
        // Starts from the white tag. Only item, beast and equip use the rank switch below, and
        // attributes reads the ColorStruct table. Any other SystemType keeps white, so
        // GetHeroShowName, which passes SystemType.hero, always gets "[ffffff]".
        string colorStr = "[ffffff]";

        if (type == SystemType.item || type == SystemType.beast || type == SystemType.equip)
        {
            switch (rank)
            {
                case 1:
                    colorStr = "[ffffff]";
                    break;
                case 2:
                    colorStr = "[87f34b]";
                    break;
                case 3:
                    colorStr = "[00baff]";
                    break;
                case 4:
                    colorStr = "[e94bf3]";
                    break;
                case 5:
                    colorStr = "[ffbf44]";
                    break;
                case 6:
                    colorStr = "[ff2424]";
                    break;
                case 7:
                    colorStr = "[ffeb66]";
                    break;
                default:
                    // For item, beast and equip, a rank outside 1–7 gets the same purple tag as
                    // rank 4.
                    colorStr = colorStr = "[e94bf3]";
                    break;
            }
        }
        else if (type == SystemType.attributes)
        {
            // For attributes, rank is used as the key of the ColorStruct table, and that row's
            // preformatted tag string is returned.
            colorStr = ViSealedDB<ColorStruct>.Data(rank).ColorFormatStr;
        }

        return colorStr;

    }

    //根据玩家天机石的类型返回颜色字符串
    public static string GetColorByStoneType(int type)
    {
        // The #region lines only group cases in the editor. The switch itself is a flat mapping
        // from stone type to tag, and type 7 and every unlisted type both give white.
        string colorStr = "[ffffff]";

        switch (type)
        {
            #region 防御类
            case 8: //石佑：最大生命
                colorStr = "[00baff]";//z蓝
                break;

            #region 物攻类
            case 5:     //石杀：气血
                colorStr = "[87f34b]";//l绿
                break;
            case 4:     //石甲：物攻
                colorStr = "[00baff]";//z蓝
                break;
            #endregion

            #region 法攻类
            case 2:     //石戒：攻击添加数值
                colorStr = "[e94bf3]";//m紫
                break;
            #endregion

            #region 辅助类
            case 3:     //石反：战力评分
                colorStr = "[ffbf44]";//c橙
                break;
            #endregion

            case 1:     //石风：回血
                colorStr = "[ff2424]";//h红
                break;
            #endregion

            #region 全属性类
            case 6:     //石军：	全属性加成百分比
                colorStr = "[ffbf44]";//c橙
                break;
            #endregion

            #region 灰白类
            case 7:     //石术：全属性增加数值
                colorStr = "[ffffff]";//b白
                break;

            default:    //石之魂：无对应加成

                colorStr = "[ffffff]";//b白
                break;
            #endregion
        }

        return colorStr;
    }

    //职业背景颜色
    public static string GetHeroClassSprNameByType(HeroStruct.DefinitionTypeEnum type)
    {
        // Maps each of the four role types to its background sprite. Any other value gives an
        // empty name, which callers can test to hide the sprite.
        string sprNameStr = string.Empty;
        switch (type)
        {
            case HeroStruct.DefinitionTypeEnum.DEFINITION_TYPE_DEFENSE:
                sprNameStr = "FangYu";
                break;
            case HeroStruct.DefinitionTypeEnum.DEFINITION_TYPE_ASSASSIN:
                sprNameStr = "WuGong";
                break;
            case HeroStruct.DefinitionTypeEnum.DEFINITION_TYPE_EXPORT:
                sprNameStr = "FaGong";
                break;
            case HeroStruct.DefinitionTypeEnum.DEFINITION_TYPE_ASSIST:
                sprNameStr = "FuZhu";
                break;
            default:
                sprNameStr = string.Empty;
                break;
        }
        return sprNameStr;
    }

    public static string GetHeroElementSpr(int elementType)
    {
        // Wind, fire and water have their own sprites. Any other element value falls back to the
        // wind sprite "Feng", unlike GetElementStr, which returns empty text.
        string sprNameStr = string.Empty;
        switch ((HeroStruct.ElementTypeEnum)elementType)
        {
            case HeroStruct.ElementTypeEnum.ELEMENT_TYPE_WIND:
                sprNameStr = "Feng";
                break;
            case HeroStruct.ElementTypeEnum.ELEMENT_TYPE_FIRE:
                sprNameStr = "Huo";
                break;
            case HeroStruct.ElementTypeEnum.ELEMENT_TYPE_WATER:
                sprNameStr = "Shui";
                break;

            default:
                sprNameStr = "Feng";
                break;
        }
        return sprNameStr;
    }

    public static string GetElementStr(int element)
    {
        // Unlisted element values leave the text empty, since the switch has no default case.
        string sprNameStr = string.Empty;
        switch ((HeroStruct.ElementTypeEnum)element)
        {
            case HeroStruct.ElementTypeEnum.ELEMENT_TYPE_WIND:
                sprNameStr = GetTextName(90700540);//风
                break;
            case HeroStruct.ElementTypeEnum.ELEMENT_TYPE_FIRE:
                sprNameStr = GetTextName(90700530);//火
                break;
            case HeroStruct.ElementTypeEnum.ELEMENT_TYPE_WATER:
                sprNameStr = GetTextName(90700520);//水
                break;

        }
        return sprNameStr;
    }


    /// 设置按钮的图片
    public static void SetButtonSpr(UIButton btn, string sprName)
    {
        // A null button is ignored. All four state sprites get the same name, so the button shows
        // one image whether it is normal, hovered, pressed or disabled.
        if (btn == null)
        {
            return;
        }

        btn.normalSprite = sprName;
        btn.hoverSprite = sprName;
        btn.pressedSprite = sprName;
        btn.disabledSprite = sprName;
    }

    /// 设置按钮的颜色
    public static void SetButtonColor(UIButton btn, Color co)
    {
        if (btn == null)
        {
            return;
        }

        // Giving every state the same color means hover and press transitions no longer change the
        // tint.
        btn.disabledColor = co;
        btn.defaultColor = co;
        btn.hover = co;
        btn.pressed = co;
    }

    /// 设置按钮的图片
    public static void SetButtonSpr(GameObject go, string sprName)
    {
        // Unlike the UIButton overload, this one has no null check. It adds a UIButton when go
        // lacks one, so the sprites can always be set.
        UIButton btn = go.GetComponent<UIButton>();
        if (btn == null)
        {
            btn = go.AddComponent<UIButton>();
        }

        btn.normalSprite = sprName;
        btn.hoverSprite = sprName;
        btn.pressedSprite = sprName;
        btn.disabledSprite = sprName;
    }

    /// 设置按钮的图片
    public static void SetButtonSpr(GameObject go, ButtonType type)
    {
        // Only Gray and Normal change the sprite. Any other ButtonType leaves the button
        // untouched.
        if (type == ButtonType.Gray)
        {
            SetButtonSpr(go, "AnNiuHui");
        }
        else if (type == ButtonType.Normal)
        {
            SetButtonSpr(go, "LingQuAnNiu");//蓝色
        }
    }

    /// 设置单选按钮的图片
    public static void SetToggleState(GameObject go, ButtonType type)
    {
        // Needs a direct child named "Background" that carries a UISprite. Transform.Find returns
        // null when the child is missing, and the GetComponent call then throws
        // NullReferenceException.
        UISprite spr = go.transform.Find("Background").GetComponent<UISprite>();
        if (type == ButtonType.Gray)
        {
            spr.spriteName = "AnNiuHui";
        }
        else if (type == ButtonType.Normal)
        {
            spr.spriteName = "WeiDianLiangYeQian";
        }
    }

    /// <summary>
    /// Orders panels by ascending depth for List.Sort in SetPanelDepth, so lower panels receive
    /// lower new depths.
    /// </summary>
    private static int Compare(UIPanel left, UIPanel right)
    {
        if (left.depth >= right.depth)
        {
            return 1;
        }
        else
        {
            return -1;
        }
    }

    /// <summary>
    /// 拿panel
    /// </summary>
    /// <param name="go"></param>
    public static void GetPanel(GameObject go)
    {
        // Depth-first walk over every descendant of go, not go itself, appending each UIPanel
        // found to the shared _panelList. Calling it twice on the same root before renumbering
        // adds those panels twice.
        UIPanel p;
        GameObject tempGo;
        for (int i = 0; i < go.transform.childCount; i++)
        {
            tempGo = go.transform.GetChild(i).gameObject;
            p = tempGo.GetComponent<UIPanel>();
            if (p != null)
            {
                _panelList.Add(p);
            }
            GetPanel(tempGo);
        }
    }

    /// <summary>
    /// Renumbers the collected panels in ascending order, starting one above depth. For example,
    /// panels at depths 10, 3 and 7 with depth 20 become 21, 22 and 23 in the order 3, 7, 10.
    /// Clearing the list afterwards stops the next GetPanel pass from renumbering these panels
    /// again.
    /// </summary>
    public static void SetPanelDepth(int depth)
    {
        _panelList.Sort(Compare);
        for (int i = 0; i < _panelList.Count; i++)
        {
            _panelList[i].depth = ++depth;
        }
        _panelList.Clear();
    }



    public static void SetLabFormate(GameObject go)
    {

    }
    //设置深度的功能性函数 其余需要设置深度的功能可作用于此
    /// <summary>
    /// 设置深度 
    /// </summary>
    /// <param name="depth"></param>
    public static void SetlabFormate(int depth)
    {
        _panelList.Sort(Compare);
        for (int i = 0; i < _panelList.Count; i++)
        {
            _panelList[i].depth = ++depth;
        }
        _panelList.Clear();
    }

    /// 获取某数字,数值大于100万,返回XX万以前格式,以后的话返回其他格式
    ///必须设置好文本说明,用{0}表示上文和{1}表示下文

    #region 去掉代码中的万
    public static string GetFormateNumStr(long num)
    {
        // Above 999999 the value is divided by 10000 using integer division and put into text
        // template 15082 as {0}. For example, 1,234,567 passes 123. Values up to 999999 are
        // returned as plain digits.
        if (num > 999999)
        {
            num = num / 10000;
            return string.Format(GetTextName(15082), num);
        }

        return num.ToString();
    }

    /// <summary>
    /// Chooses how GetFightValueStr renders its large-number template: Text keeps the template as
    /// is, and Image runs it through ConvertValueText.
    /// </summary>
    public enum ValType
    {
        Text,
        Image,
    }

    public static String GetFightValueStr(long num, ValType vt = ValType.Image)
    {
        // The threshold is strict, so 1,000,000 itself prints as digits. Larger values are divided
        // as doubles and shown with one decimal: 1,234,567 becomes 123.4567, formatted as "123.5".
        if (num > 1000000)
        {
            double res = num / (double)10000;
            string _str = GetTextName(15082);

            if (vt == ValType.Image)
            {
                _str = ConvertValueText(_str);
            }

            return string.Format(_str, res.ToString("F1"));
        }

        return num.ToString();
    }

    /// <summary>
    /// Only the first rule that applies runs. If the CJK unit character is present, every
    /// occurrence becomes "W"; otherwise any lowercase "w" becomes "W"; text with neither is
    /// returned unchanged.
    /// </summary>
    public static string ConvertValueText(string txt)
    {
        if (txt.Contains("万"))
        {
            return txt.Replace("万", "W");
        }

        if (txt.Contains("w"))
        {
            return txt.Replace("w", "W");
        }

        return txt;
    }
    #endregion 

    /// <summary>
    /// Central text lookup used throughout this class: it returns the Name column of the
    /// UITextStruct row with this id.
    /// </summary>
    public static string GetTextName(int id)
    {
        return ViSealedDB<UITextStruct>.Data(id).Name;
    }

    public static string GetLocalText(int textLocal)
    {
        // GameIPFlag 0 selects the Local column, and any other value selects Local1. Literal
        // backslash-n pairs in the data become real line breaks. When no row exists, the id itself
        // is returned as text, so 123 becomes "123".
        StoryLocalData data = StoryLocalDataManager.Instance.GetData((uint)textLocal);
        if (data != null)
            return (ConstValue.GameIPFlag.Value == 0) ? data.Local.Replace("\\n", "\n") : data.Local1.Replace("\\n", "\n");
        else
            return textLocal.ToString().Replace("\\n", "\n");
    }

   /// <summary>
   /// 专用于OpenCustomWin
   /// </summary>
   /// <param name="tex"></param>
   /// <param name="name"></param>
   /// <param name="isNormal"></param>
   /// <param name="mbReleaseResWhenDestroyManual"></param>
    public static void GetTextureByName(UITexture tex, string name, bool isNormal = true, bool mbReleaseResWhenDestroyManual = false)
    {
		// Loads the PNG of the given name as a dynamic UI texture, then picks the shader. isNormal
		// true gets "Unlit/Transparent Colored" and false gets "Unlit/Transparent Greyed". Each
		// shader is found once and then cached in a static field. The cache named _gray holds the
		// colored shader and _normal the greyed one, so keep that pairing if either branch
		// changes.
		tex.mainTexture = ResourceMoudle.LoadAsset<Texture2D>(SysInfosVars.GetPNGFileName(name), ResType.T_UIDynamicTexture);
		if (isNormal)
        {
            if (_gray == null)
            {
                _gray = Shader.Find("Unlit/Transparent Colored");
            }
            tex.shader = _gray;
            
        }
        else
        {
            if (_normal == null)
            {
                _normal = Shader.Find("Unlit/Transparent Greyed");
            }
            tex.shader = _normal;
            
        }
        tex.mbReleaseResWhenDestroyManualFlag = mbReleaseResWhenDestroyManual;

    }

    /// <summary>
    /// Static shader caches, filled lazily by GetTextureByName on first use so Shader.Find is not
    /// repeated.
    /// </summary>
    static Shader _gray;
    static Shader _normal;
    public static void SetTextureToGray(UITexture tex, bool isGray)
    {
        if (isGray)
        {
            // Unlike GetTextureByName, this method calls Shader.Find on every call instead of
            // reading the cached shaders.
            tex.shader = Shader.Find("Unlit/Transparent Greyed");
        }
        else
        {
            tex.shader = Shader.Find("Unlit/Transparent Colored");

        }
        tex = null;
    }

    //读Fsm资源的时候调用
    public static GameObject LoadFsm(uint id, GameObject perfab)
    {
        // The controller prefab name is the id followed by "_UIShow"; for example, 1001 becomes
        // "1001_UIShow".
        string fsmName = string.Format("{0}{1}", id, "_UIShow");
        GameObject fsmPrefab = ResourceMoudle.LoadGameObject(fsmName, ResType.T_Inner_SkillShowController);
        // When loading fails, the notice window is activated, shows text 15164, and null is
        // returned. Callers must check for null.
        if (fsmPrefab == null)
        {
            cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
            AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, GetTextName(15164));
            return null;
        }

        // The FSM object is placed beside perfab under the same parent, and its "CharRoot"
        // parameter is pointed at perfab, so the state machine acts on that model.
        fsmPrefab.transform.parent = perfab.transform.parent;
        PlayMakerFSM fsm = fsmPrefab.GetComponent<PlayMakerFSM>();
        PMHelper.SetFsmParamter(fsm, "CharRoot", perfab);
        return fsmPrefab;
    }

    public static GameObject LoadFsm(string fsmName, GameObject prefab)
    {
        // Same flow as the id overload, but the caller supplies the full resource name.
        GameObject fsmPrefab = ResourceMoudle.LoadGameObject(fsmName, ResType.T_Inner_SkillShowController);
        if (fsmPrefab == null)
        {
            cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
            AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, GetTextName(15164));
            return null;
        }

        fsmPrefab.transform.parent = prefab.transform.parent;
        PlayMakerFSM fsm = fsmPrefab.GetComponent<PlayMakerFSM>();
        PMHelper.SetFsmParamter(fsm, "CharRoot", prefab);
        return fsmPrefab;
    }


    /// 按某种类型获取显示的名字
    public static string GetHeroShowName(int id, int rank)
    {
        // The break data is keyed by rank. When a row exists, its name follows the hero name after
        // a space, all inside one color tag; otherwise only the hero name is tagged.
        HeroStruct hs = ViSealedDB<HeroStruct>.Data(id);
        BreakData hbd = ViSealedXMLHashDB<BreakData, BreakDataCollect>.GetData(rank);
        if (hbd != null)
        {
            return string.Format("{0}{1} {2}[-]",
                GetNameColorByRank(rank, SystemType.hero),
                GetTextName(hs.NameID), hbd.Name);
        }
        else
        {
            return string.Format("{0}{1}[-]",
                GetNameColorByRank(rank, SystemType.hero), GetTextName(hs.NameID));
        }
    }
    /// 按某种类型获取妖兽名字
    public static string GetBeastShowName(int id, int rank)
    {
        // Wraps the beast's localized name in the rank color tag for beasts and closes it with
        // "[-]".
        BeastStruct hs = ViSealedDB<BeastStruct>.Data(id);
        string name = string.Format("{0}{1}[-]",
            GetNameColorByRank(rank, SystemType.beast), GetTextName(hs.NameID));
        return name;
    }
    /// 点击收藏界面的图标
    public static void ClickUIPerfab(GameObject go)
    {
        // Ignores clicks until AnimationIsEnd is reset elsewhere. The flag is cleared before the
        // null check, so even a click with no object blocks the next one.
        if (!AnimationIsEnd)
        {
            return;
        }
        AnimationIsEnd = false;
        if (go != null)
        {
            // Switching the object off and on makes Unity run OnDisable and then OnEnable, which
            // restarts whatever the object starts from OnEnable.
            go.SetActive(false);
            go.SetActive(true);
        }
    }

    /// 根据英雄id构造一个假的随从属性出来(只构造等级，id，星级及阶级)
    public static HeroProperty GetServantProPertyByHeroId(int heroId)
    {
        // Builds a HeroProperty from the hero template with only four fields filled. Star and
        // RankID are narrowed to sbyte, Level is always 1, and every other field keeps its
        // default.
        HeroStruct hs = ViSealedDB<HeroStruct>.Data(heroId);
        HeroProperty heroProperty = new HeroProperty();
        heroProperty.TemplateId = hs.ID;
        heroProperty.Star = (sbyte)hs.Star;
        heroProperty.Rank = (sbyte)hs.RankID;
        heroProperty.Level = 1;
        return heroProperty;
    }

    /// 根据属性Index获取属性的分类
    public static PropertyClass GetPropertyClassByPropertyIndex(PropertyIndex index)
    {
        // Sorts each property into basic, attack or defence groups. Unlisted indices, such as the
        // elemental scales, fall to BasicAttr.
        switch (index)
        {
            case PropertyIndex.MaxHP:
            case PropertyIndex.PhyAttack:
            case PropertyIndex.MagAttack:
            case PropertyIndex.PhyDefence:
            case PropertyIndex.MagDefence:
            case PropertyIndex.BreakDefence:
            case PropertyIndex.Break:
            case PropertyIndex.MoveSpeed:
            case PropertyIndex.MoveSpeedScale:
            case PropertyIndex.AttackSpeed:
            case PropertyIndex.AttackDistance:
                return PropertyClass.BasicAttr;
            case PropertyIndex.PhyDefenceDec:
            case PropertyIndex.PhyDefenceDecScale:
            case PropertyIndex.MagDefenceDec:
            case PropertyIndex.MagDefenceDecScale:
            case PropertyIndex.HitRate:
            case PropertyIndex.Hit:
            case PropertyIndex.CritRate:
            case PropertyIndex.CritVal:
            case PropertyIndex.CommAttackAdd:
            case PropertyIndex.SkillAdd:
            case PropertyIndex.PhyAttackAdd:
            case PropertyIndex.MagAttackAdd:
            case PropertyIndex.CritHurtAdd:
            case PropertyIndex.RealHurt:
            case PropertyIndex.HurtAdd:
            case PropertyIndex.AttackSpeedScale:
            case PropertyIndex.CDDec:
            case PropertyIndex.BloodRate:
                return PropertyClass.AttackAttr;
            case PropertyIndex.MaxHPScale:
            case PropertyIndex.PhyDefenceScale:
            case PropertyIndex.MagDefenceScale:
            case PropertyIndex.DodgeRate:
            case PropertyIndex.Dodge:
            case PropertyIndex.CritDefenceRate:
            case PropertyIndex.CritDefence:
            case PropertyIndex.CureAdd:
            case PropertyIndex.CuredAdd:
            case PropertyIndex.CommAttackDec:
            case PropertyIndex.SkillDec:
            case PropertyIndex.PhyAttackDec:
            case PropertyIndex.MagAttackDec:
            case PropertyIndex.CritHurtDec:
            case PropertyIndex.RealHurtDec:
            case PropertyIndex.HurtDec:
            case PropertyIndex.HPResume:
            case PropertyIndex.ReturnHurtRate:
            case PropertyIndex.DebuffTimeDecRate:
                return PropertyClass.DeffenceAttr;
            default:
                return PropertyClass.BasicAttr;

        }
    }

    /// 根据属性Index获取属性的名称
    public static string GetAttriNameByPropertyIndex(PropertyIndex index)
    {
        // Each listed property maps to its own text id, from 20075 to 20130. An unlisted index
        // returns a raw label built from the enum name, so FightPower gives
        // "Property[FightPower]:".
        switch (index)
        {
            case PropertyIndex.MaxHP:
                return GetTextName(20075);
            case PropertyIndex.PhyAttack:
                return GetTextName(20076);
            case PropertyIndex.MagAttack:
                return GetTextName(20077);
            case PropertyIndex.PhyDefence:
                return GetTextName(20078);
            case PropertyIndex.MagDefence:
                return GetTextName(20079);
            case PropertyIndex.AttackSpeed:
                return GetTextName(20080);
            case PropertyIndex.AttackDistance:
                return GetTextName(20081);
            case PropertyIndex.MoveSpeed:
                return GetTextName(20082);
            case PropertyIndex.MoveSpeedScale:
                return GetTextName(20083);
            case PropertyIndex.BreakDefence:
                return GetTextName(20084);
            case PropertyIndex.Break:
                return GetTextName(20085);
            case PropertyIndex.Hit:
                return GetTextName(20086);
            case PropertyIndex.CritVal:
                return GetTextName(20087);
            case PropertyIndex.CritHurtAdd:
                return GetTextName(20088);
            case PropertyIndex.PhyDefenceDec:
                return GetTextName(20089);
            case PropertyIndex.MagDefenceDec:
                return GetTextName(20090);
            case PropertyIndex.AttackSpeedScale:
                return GetTextName(20091);
            case PropertyIndex.CDDec:
                return GetTextName(20092);
            case PropertyIndex.HitRate:
                return GetTextName(20093);
            case PropertyIndex.CritRate:
                return GetTextName(20094);
            case PropertyIndex.PhyDefenceDecScale:
                return GetTextName(20095);
            case PropertyIndex.MagDefenceDecScale:
                return GetTextName(20096);
            case PropertyIndex.RealHurt:
                return GetTextName(20097);
            case PropertyIndex.CommAttackAdd:
                return GetTextName(20098);
            case PropertyIndex.SkillAdd:
                return GetTextName(20099);
            case PropertyIndex.PhyAttackAdd:
                return GetTextName(20100);
            case PropertyIndex.MagAttackAdd:
                return GetTextName(20101);
            case PropertyIndex.HurtAdd:
                return GetTextName(20102);
            case PropertyIndex.Dodge:
                return GetTextName(20103);
            case PropertyIndex.CritDefence:
                return GetTextName(20104);
            case PropertyIndex.CritHurtDec:
                return GetTextName(20105);
            case PropertyIndex.BloodRate:
                return GetTextName(20106);
            case PropertyIndex.ReturnHurtRate:
                return GetTextName(20107);
            case PropertyIndex.HPResume:
                return GetTextName(20108);
            case PropertyIndex.CureAdd:
                return GetTextName(20109);
            case PropertyIndex.CuredAdd:
                return GetTextName(20110);
            case PropertyIndex.DebuffTimeDecRate:
                return GetTextName(20111);
            case PropertyIndex.DodgeRate:
                return GetTextName(20112);
            case PropertyIndex.CritDefenceRate:
                return GetTextName(20113);
            case PropertyIndex.MaxHPScale:
                return GetTextName(20114);
            case PropertyIndex.PhyDefenceScale:
                return GetTextName(20115);
            case PropertyIndex.MagDefenceScale:
                return GetTextName(20116);
            case PropertyIndex.RealHurtDec:
                return GetTextName(20117);
            case PropertyIndex.CommAttackDec:
                return GetTextName(20118);
            case PropertyIndex.SkillDec:
                return GetTextName(20119);
            case PropertyIndex.PhyAttackDec:
                return GetTextName(20120);
            case PropertyIndex.MagAttackDec:
                return GetTextName(20121);
            case PropertyIndex.HurtDec:
                return GetTextName(20122);
            case PropertyIndex.EarthScale:
                return GetTextName(20123);
            case PropertyIndex.WindScale:
                return GetTextName(20124);
            case PropertyIndex.WaterScale:
                return GetTextName(20125);
            case PropertyIndex.FireScale:
                return GetTextName(20126);
            case PropertyIndex.EarthDefenceScale:
                return GetTextName(20127);
            case PropertyIndex.WindDefenceScale:
                return GetTextName(20128);
            case PropertyIndex.WaterDefenceScale:
                return GetTextName(20129);
            case PropertyIndex.FireDefenceScale:
                return GetTextName(20130);

            default:
                return "Property[" + index.ToString() + "]:";
        }
    }

    /// 根据mfad获取属性Index
    public static PropertyIndex GetPropertyIndexByAttriName(string name)
    {
        // Reverse of GetStringByPropertyIndex for the names listed. An unknown name, and also null
        // (a null string matches no case), falls through to MaxHP, so the result alone cannot tell
        // "MaxHP" from a bad name.
        switch (name)
        {
            case "MaxHP":
                return PropertyIndex.MaxHP;
            case "PhyAttack":
                return PropertyIndex.PhyAttack;
            case "MagAttack":
                return PropertyIndex.MagAttack;
            case "PhyDefence":
                return PropertyIndex.PhyDefence;
            case "MagDefence":
                return PropertyIndex.MagDefence;
            case "AttackSpeed":
                return PropertyIndex.AttackSpeed;
            case "AttackDistance":
                return PropertyIndex.AttackDistance;
            case "MoveSpeed":
                return PropertyIndex.MoveSpeed;
            case "MoveSpeedScale":
                return PropertyIndex.MoveSpeedScale;
            case "BreakDefence":
                return PropertyIndex.BreakDefence;
            case "Break":
                return PropertyIndex.Break;
            case "Hit":
                return PropertyIndex.Hit;
            case "CritVal":
                return PropertyIndex.CritVal;
            case "CritHurtAdd":
                return PropertyIndex.CritHurtAdd;
            case "PhyDefenceDec":
                return PropertyIndex.PhyDefenceDec;
            case "MagDefenceDec":
                return PropertyIndex.MagDefenceDec;
            case "AttackSpeedScale":
                return PropertyIndex.AttackSpeedScale;
            case "CDDec":
                return PropertyIndex.CDDec;
            case "HitRate":
                return PropertyIndex.HitRate;
            case "CritRate":
                return PropertyIndex.CritRate;
            case "PhyDefenceDecScale":
                return PropertyIndex.PhyDefenceDecScale;
            case "MagDefenceDecScale":
                return PropertyIndex.MagDefenceDecScale;
            case "RealHurt":
                return PropertyIndex.RealHurt;
            case "CommAttackAdd":
                return PropertyIndex.CommAttackAdd;
            case "SkillAdd":
                return PropertyIndex.SkillAdd;
            case "PhyAttackAdd":
                return PropertyIndex.PhyAttackAdd;
            case "MagAttackAdd":
                return PropertyIndex.MagAttackAdd;
            case "HurtAdd":
                return PropertyIndex.HurtAdd;
            case "Dodge":
                return PropertyIndex.Dodge;
            case "CritDefence":
                return PropertyIndex.CritDefence;
            case "CritHurtDec":
                return PropertyIndex.CritHurtDec;
            case "BloodRate":
                return PropertyIndex.BloodRate;
            case "ReturnHurtRate":
                return PropertyIndex.ReturnHurtRate;
            case "HPResume":
                return PropertyIndex.HPResume;
            case "CureAdd":
                return PropertyIndex.CureAdd;
            case "CuredAdd":
                return PropertyIndex.CuredAdd;
            case "DebuffTimeDecRate":
                return PropertyIndex.DebuffTimeDecRate;
            case "DodgeRate":
                return PropertyIndex.DodgeRate;
            case "CritDefenceRate":
                return PropertyIndex.CritDefenceRate;
            case "MaxHPScale":
                return PropertyIndex.MaxHPScale;
            case "PhyDefenceScale":
                return PropertyIndex.PhyDefenceScale;
            case "MagDefenceScale":
                return PropertyIndex.MagDefenceScale;
            case "RealHurtDec":
                return PropertyIndex.RealHurtDec;
            case "CommAttackDec":
                return PropertyIndex.CommAttackDec;
            case "SkillDec":
                return PropertyIndex.SkillDec;
            case "PhyAttackDec":
                return PropertyIndex.PhyAttackDec;
            case "MagAttackDec":
                return PropertyIndex.MagAttackDec;
            case "HurtDec":
                return PropertyIndex.HurtDec;
            case "EarthScale":
                return PropertyIndex.EarthScale;
            case "WindScale":
                return PropertyIndex.WindScale;
            case "WaterScale":
                return PropertyIndex.WaterScale;
            case "FireScale":
                return PropertyIndex.FireScale;
            case "EarthDefenceScale":
                return PropertyIndex.EarthDefenceScale;
            case "WindDefenceScale":
                return PropertyIndex.WindDefenceScale;
            case "WaterDefenceScale":
                return PropertyIndex.WaterDefenceScale;
            case "FireDefenceScale":
                return PropertyIndex.FireDefenceScale;
        }
        return PropertyIndex.MaxHP;
    }

    /// 根据属性Index获取属性的后缀
    public static string GetAttriSuffixByPropertyIndex(PropertyIndex index)
    {
        // Returns a format template whose {0} receives the value. Plain counts use the literal
        // "{0}", while rates and speeds read their template from the text table. Any index not
        // listed also gets "{0}".
        switch (index)
        {
            case PropertyIndex.MaxHP:
                return "{0}";
            case PropertyIndex.PhyAttack:
                return "{0}";
            case PropertyIndex.MagAttack:
                return "{0}";
            case PropertyIndex.PhyDefence:
                return "{0}";
            case PropertyIndex.MagDefence:
                return "{0}";
            case PropertyIndex.AttackSpeed:
                return GetTextName(70024);//"{0}/s";
            case PropertyIndex.AttackDistance:
                return GetTextName(70025);//"{0}M";
            case PropertyIndex.MoveSpeed:
                return GetTextName(70026);//"{0}M/s";
            case PropertyIndex.MoveSpeedScale:
                return GetTextName(20131);//"{0}%";
            case PropertyIndex.BreakDefence:
                return "{0}";
            case PropertyIndex.Break:
                return "{0}";
            case PropertyIndex.Hit:
                return "{0}";
            case PropertyIndex.CritVal:
                return "{0}";
            case PropertyIndex.CritHurtAdd:
                return GetTextName(20131);//"{0}%";
            case PropertyIndex.PhyDefenceDec:
                return "{0}";
            case PropertyIndex.MagDefenceDec:
                return "{0}";
            case PropertyIndex.AttackSpeedScale:
                return GetTextName(20131);//"{0}%";
            case PropertyIndex.CDDec:
                return GetTextName(20131);//"{0}%";
            case PropertyIndex.HitRate:
                return GetTextName(20131);//"{0}%";
            case PropertyIndex.CritRate:
                return GetTextName(20131);//"{0}%";
            case PropertyIndex.PhyDefenceDecScale:
                return GetTextName(20131);//"{0}%";
            case PropertyIndex.MagDefenceDecScale:
                return GetTextName(20131);//"{0}%";
            case PropertyIndex.RealHurt:
                return "{0}";
            case PropertyIndex.CommAttackAdd:
                return GetTextName(20131);//"{0}%";
            case PropertyIndex.SkillAdd:
                return GetTextName(20131);//"{0}%";
            case PropertyIndex.PhyAttackAdd:
                return GetTextName(20131);//"{0}%";
            case PropertyIndex.MagAttackAdd:
                return GetTextName(20131);//"{0}%";
            case PropertyIndex.HurtAdd:
                return GetTextName(20131);//"{0}%";
            case PropertyIndex.Dodge:
                return "{0}";
            case PropertyIndex.CritDefence:
                return "{0}";
            case PropertyIndex.CritHurtDec:
                return GetTextName(20131);//"{0}%";
            case PropertyIndex.BloodRate:
                return GetTextName(20131);//"{0}%";
            case PropertyIndex.ReturnHurtRate:
                return GetTextName(20131);//"{0}%";
            case PropertyIndex.HPResume:
                return GetTextName(70027);//"{0}/s";
            case PropertyIndex.CureAdd:
                return GetTextName(20131);//"{0}%";
            case PropertyIndex.CuredAdd:
                return GetTextName(20131);//"{0}%";
            case PropertyIndex.DebuffTimeDecRate:
                return GetTextName(20131);//"{0}%";
            case PropertyIndex.DodgeRate:
                return GetTextName(20131);//"{0}%";
            case PropertyIndex.CritDefenceRate:
                return GetTextName(20131);//"{0}%";
            case PropertyIndex.MaxHPScale:
                return GetTextName(20131);//"{0}%";
            case PropertyIndex.PhyDefenceScale:
                return GetTextName(20131);//"{0}%";
            case PropertyIndex.MagDefenceScale:
                return GetTextName(20131);//"{0}%";
            case PropertyIndex.RealHurtDec:
                return "{0}";
            case PropertyIndex.CommAttackDec:
                return GetTextName(20131);//"{0}%";
            case PropertyIndex.SkillDec:
                return GetTextName(20131);//"{0}%";
            case PropertyIndex.PhyAttackDec:
                return GetTextName(20131);//"{0}%";
            case PropertyIndex.MagAttackDec:
                return GetTextName(20131);//"{0}%";
            case PropertyIndex.HurtDec:
                return GetTextName(20131);//"{0}%";
            case PropertyIndex.EarthScale:
                return GetTextName(20131);//"{0}%";
            case PropertyIndex.WindScale:
                return GetTextName(20131);//"{0}%";
            case PropertyIndex.WaterScale:
                return GetTextName(20131);//"{0}%";
            case PropertyIndex.FireScale:
                return GetTextName(20131);//"{0}%";
            case PropertyIndex.EarthDefenceScale:
                return GetTextName(20131);//"{0}%";
            case PropertyIndex.WindDefenceScale:
                return GetTextName(20131);//"{0}%";
            case PropertyIndex.WaterDefenceScale:
                return GetTextName(20131);//"{0}%";
            case PropertyIndex.FireDefenceScale:
                return GetTextName(20131);//"{0}%";
        }
        return "{0}";

    }
    /// <summary>
    /// Returns the scale factor that goes with each property's display template: 1 for plain
    /// counts, 100 for rates and speeds, and 10000 for BreakDefence and Break. Any unlisted index
    /// returns 1.
    /// </summary>
    public static int GetAttriMultipleByPropertyIndex(PropertyIndex index)
    {
        switch (index)
        {
            case PropertyIndex.MaxHP:
                return 1;
            case PropertyIndex.PhyAttack:
                return 1;
            case PropertyIndex.MagAttack:
                return 1;
            case PropertyIndex.PhyDefence:
                return 1;
            case PropertyIndex.MagDefence:
                return 1;
            case PropertyIndex.AttackSpeed:
                return 100;//"{0}/s";
            case PropertyIndex.AttackDistance:
                return 100;//"{0}M";
            case PropertyIndex.MoveSpeed:
                return 100;//"{0}M/s";
            case PropertyIndex.MoveSpeedScale:
                return 100;//"{0}%";
            case PropertyIndex.BreakDefence:
                return 10000;
            case PropertyIndex.Break:
                return 10000;
            case PropertyIndex.Hit:
                return 1;
            case PropertyIndex.CritVal:
                return 1;
            case PropertyIndex.CritHurtAdd:
                return 100;//"{0}%";
            case PropertyIndex.PhyDefenceDec:
                return 1;
            case PropertyIndex.MagDefenceDec:
                return 1;
            case PropertyIndex.AttackSpeedScale:
                return 100;//"{0}%";
            case PropertyIndex.CDDec:
                return 100;//"{0}%";
            case PropertyIndex.HitRate:
                return 100;//"{0}%";
            case PropertyIndex.CritRate:
                return 100;//"{0}%";
            case PropertyIndex.PhyDefenceDecScale:
                return 100;//"{0}%";
            case PropertyIndex.MagDefenceDecScale:
                return 100;//"{0}%";
            case PropertyIndex.RealHurt:
                return 1;
            case PropertyIndex.CommAttackAdd:
                return 100;//"{0}%";
            case PropertyIndex.SkillAdd:
                return 100;//"{0}%";
            case PropertyIndex.PhyAttackAdd:
                return 100;//"{0}%";
            case PropertyIndex.MagAttackAdd:
                return 100;//"{0}%";
            case PropertyIndex.HurtAdd:
                return 100;//"{0}%";
            case PropertyIndex.Dodge:
                return 1;
            case PropertyIndex.CritDefence:
                return 1;
            case PropertyIndex.CritHurtDec:
                return 100;//"{0}%";
            case PropertyIndex.BloodRate:
                return 100;//"{0}%";
            case PropertyIndex.ReturnHurtRate:
                return 100;//"{0}%";
            case PropertyIndex.HPResume:
                return 1;//"{0}/s";
            case PropertyIndex.CureAdd:
                return 100;//"{0}%";
            case PropertyIndex.CuredAdd:
                return 100;//"{0}%";
            case PropertyIndex.DebuffTimeDecRate:
                return 100;//"{0}%";
            case PropertyIndex.DodgeRate:
                return 100;//"{0}%";
            case PropertyIndex.CritDefenceRate:
                return 100;//"{0}%";
            case PropertyIndex.MaxHPScale:
                return 100;//"{0}%";
            case PropertyIndex.PhyDefenceScale:
                return 100;//"{0}%";
            case PropertyIndex.MagDefenceScale:
                return 100;//"{0}%";
            case PropertyIndex.RealHurtDec:
                return 1;
            case PropertyIndex.CommAttackDec:
                return 100;//"{0}%";
            case PropertyIndex.SkillDec:
                return 100;//"{0}%";
            case PropertyIndex.PhyAttackDec:
                return 100;//"{0}%";
            case PropertyIndex.MagAttackDec:
                return 100;//"{0}%";
            case PropertyIndex.HurtDec:
                return 100;//"{0}%";
            case PropertyIndex.EarthScale:
                return 100;//"{0}%";
            case PropertyIndex.WindScale:
                return 100;//"{0}%";
            case PropertyIndex.WaterScale:
                return 100;//"{0}%";
            case PropertyIndex.FireScale:
                return 100;//"{0}%";
            case PropertyIndex.EarthDefenceScale:
                return 100;//"{0}%";
            case PropertyIndex.WindDefenceScale:
                return 100;//"{0}%";
            case PropertyIndex.WaterDefenceScale:
                return 100;//"{0}%";
            case PropertyIndex.FireDefenceScale:
                return 100;//"{0}%";
        }
        return 1;
    }

    /// ////////根据英雄类型定义得到类型字符串
    public static string GetJobName(int type)
    {
        // Types 0, 1, 3, 4 and 5 have text. Type 2 and any other value return null, not an empty
        // string, so callers must check for null before using the result.
        switch (type)
        {
            case 0://全能          
                return GetTextName(370);
            case 1://防守型
                return GetTextName(15365);
            case 3://法爆型
                return GetTextName(15367);
            case 4://辅助型
                return GetTextName(15368);
            case 5:
                return GetTextName(15369);
        }
        return null;
    }

    ///不足10补0
    public static string SetTimeStr(int i)
    {
        // Pads single digits for clock-style output, so 7 becomes "07" and 10 stays "10".
        if (i < 10)
        {
            return "0" + i.ToString();
        }
        return i.ToString();
    }

    /// 根据条件获取英雄评语（结交英雄使用的）
    public static string GetEstimateInfoRequest(int condition, int conditionPart1, int conditionPart2)
    {
        // The template text is chosen by condition in the EstimateData table; each listed
        // condition then fills its placeholders. Condition 5 divides part 1 by 100 with integer
        // division, so 1999 shows 19. Unlisted conditions return the template unformatted.
        string str = GetTextName(ViSealedXMLHashDB<EstimateData,EstimateDataCollect>.Data(condition).NoteID);
        switch (condition)
        {
            case 3://结交英雄
                str = string.Format(str, GetTextName(ViSealedDB<HeroStruct>.Data(conditionPart1).NameID), conditionPart2);
                break;
            case 5://购买
                str = string.Format(str, conditionPart1 / 100);
                break;
            case 4://打劫
                str = string.Format(str, conditionPart1);
                break;
            case 7://军团挑战
                str = string.Format(str, conditionPart1);
                break;
        }
        return str;
    }


    /// 根据条件获取英雄评语(战力胜利时使用的)
    public static string GetVictoryEstimateInfoRequest(int condition, int conditionPart1, int conditionPart2)
    {
        // This variant keys the same table by condition × 1000, so condition 3 reads row 3000.
        string str = GetTextName(ViSealedXMLHashDB<EstimateData,EstimateDataCollect>.Data(condition * 1000).NoteID);
        switch (condition)
        {
            case 3://战役			击败	关卡名	关卡难度	得分
                str = string.Format(str, ViSealedDB<MonsterBasic>.Data(conditionPart1)._Name, conditionPart2);
                break;
            case 4://打劫			击败	XXX 讨要	XXX 财宝
                str = string.Format(str, conditionPart1);
                break;
            case 7://结交英雄		    以出色	挑战2人XXX或XXX的实力获得全胜	的成绩完成战力挑战
                // Condition 7 always shows the first hero's name. The second name, with a
                // full-width comma before it, is added only when conditionPart2 is non-zero, so
                // the result reads either "A" or "A，B".
                str = string.Format(str,
                    GetTextName(ViSealedDB<HeroStruct>.Data(conditionPart1).NameID),
                    (conditionPart2 == 0) ? string.Empty : "，" + GetTextName(ViSealedDB<HeroStruct>.Data(conditionPart2).NameID));
                break;
        }
        return str;
    }

    /// 获取英雄技能孔情况
    public static void GetSkillOpenState(HeroProperty property, ref bool skill1,
        ref bool skill2, ref bool skill3, ref bool skill4, ref bool skill5)
    {
        //主动
        skill1 = GetSingleSkillState(property, 0);
        // Slots 0 to 4 of the hero's spell list map to skill1 through skill5 in order.
        skill2 = GetSingleSkillState(property, 1);
        skill3 = GetSingleSkillState(property, 2);
        skill4 = GetSingleSkillState(property, 3);
        skill5 = GetSingleSkillState(property, 4);
    }

    private static bool GetSingleSkillState(HeroProperty property, int index)
    {
        // Indices outside 0–7 report the slot as closed without reading SpellList. Inside that
        // range, a slot counts as open when its entry is greater than 0.
        if (index < 0 || index >= 8)
        {
            return false;
        }
        return property.SpellList[index] > 0;
    }

    /// 设置特效颜色
    public static void SetEffcetStaticByRank(GameObject go, int rank)
    {
        // Ranks up to 3 simply hide the effect object. Higher ranks show it and recolor the
        // particle system found at the child path "yidong/1/Liuguang".
        if (rank <= 3)
        {
            go.SetActive(false);
        }
        else
        {
            go.SetActive(true);
            go = go.transform.FindChild("yidong/1/Liuguang").gameObject;
            SetEffectColorByRank(go, rank);
        }
    }

    private static void SetEffectColorByRank(GameObject go, int rank)
    {
        // Does nothing when the object has no ParticleSystem. Rank 4 and every unmatched rank
        // share the same start color.
        ParticleSystem ps = go.GetComponent<ParticleSystem>();
        if (ps == null)
        {
            return;
        }

        switch (rank)
        {
            case 4:
                ps.startColor = new Color(156f, 0, 255f);
                break;
            case 5:
                ps.startColor = new Color(242f, 255, 26);
                break;
            case 6:
                ps.startColor = new Color(255f, 88f, 15f);
                break;
            case 7:
                ps.startColor = new Color(255f, 8f, 74f);
                break;
            default:
                ps.startColor = new Color(156f, 0, 255f);
                break;
        }
    }

    /// 显示说明界面
    /// <param name="tittleId">标题文本ID</param>
    /// <param name="contentId">内容文本ID</param>
    public static void ShowExplain(int tittleId, int contentId)
    {
    }

    /// 显示横幅提示（最常用的）
    public static void ShowMessage(string notice)
    {
        // Activates the resident notice window first and then hands it the text, the same two
        // steps LoadFsm uses on failure.
        cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
        AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, notice);
    }

    /// 显示横幅提示（最常用的）
    public static void ShowMessage(int textID)
    {
        // Looks up the text first. When it is null or empty, no window is activated at all.
        string str = GetTextName(textID);
        if (string.IsNullOrEmpty(str))
        {
            return;
        }
        cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
        AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, str);
    }

    /// 显示确认框
    public static void ShowMessageBox(string content, UIDelegate.Dele OnEnter = null, UIDelegate.Dele Cancel = null,
        bool autoClose = false, int btnNum = 2,
        bool checkBox = false, UIDelegate.Dele OnCheck = null, UIDelegate.Dele OnClose = null,
        string title = null, bool showClose = true, CloseWndType closeWndType = CloseWndType.Critical,
        UIDelegate.Dele waitForCloseCallback = null)
    {

        // Activates the shared tip window, then fills a CommonTipStruct. Each callback is copied
        // only when non-null, so the struct's defaults stay in place for omitted ones.
        cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_COMMOMTIP);

        CommonTipStruct cts = new CommonTipStruct();

        if (OnEnter != null)
        {
            cts.OnOk = OnEnter;
        }
        if (Cancel != null)
        {
            cts.OnCancle = Cancel;
        }
        if (OnCheck != null)
        {
            cts.OnCheck = OnCheck;
        }
        if (OnClose != null)
        {
            cts.OnClose = OnClose;
        }

        cts.Content = content;
        cts.BtnNum = btnNum;
        if (title != null)
        {
            cts.Tittle = title;
        }
        if (btnNum == 2 && OnClose == null)
        {
            cts.ShowCloseBtn = false;
        }
        cts.ShowCloseBtn = showClose;
        cts.CloseWndType = closeWndType;
        cts.OnWaitForCloseCallback = waitForCloseCallback;

        // autoClose and checkBox are not stored in the struct; they go to the window alongside it
        // in SetData.
        AllWndInstance.Instance.ComTipIns.SetData(cts, autoClose, checkBox);

    }

    /// 判断某个系统是否开放
    public static bool IsOpenSystem(int ID)
    {
        // A system counts as open when the player's finished-task map holds its ID, wrapped as a
        // ViStreamInt32 key.
        if (Player.LocalPlayer.Property.FinishTask.Array.ContainsKey(new ViStreamInt32(ID)))
        {
            return true;
        }


        return false;
    }
    /// 判断某个系统是否开放
    public static bool IsOpenSystemByID(int OpenFunctionDataID)
    {
        // Returns true only when the function data reports -1 as its task id; any other value
        // returns false.
        int taskID = UIDataMgr.Ins.OpenFunctionData.GetTaskID(OpenFunctionDataID);
        if (taskID == -1)
        {
            return true;
        }
        else
        {
            return false;
        }

    }

    /// <summary>
    /// 关闭所有玩家手动打开的界面
    /// </summary>
    public static void CloseCustomWin()
    {
        // Destroys six windows. The activity system window is named by string, and the other five
        // by WNDMODULE with the extra true argument.
        cWndManager.Instance.OutCallDestoryResidentWnd("WND_ActivitySystem_Lua");
        cWndManager.Instance.OutCallDestoryResidentWnd(WndModuleDefine.WNDMODULE.WND_UIHeroInfoMain, true);
        cWndManager.Instance.OutCallDestoryResidentWnd(WndModuleDefine.WNDMODULE.WND_HeroShow, true);
        cWndManager.Instance.OutCallDestoryResidentWnd(WndModuleDefine.WNDMODULE.WND_TuPoSuccess, true);
        cWndManager.Instance.OutCallDestoryResidentWnd(WndModuleDefine.WNDMODULE.WND_HeroUpStarSuccess, true);
        cWndManager.Instance.OutCallDestoryResidentWnd(WndModuleDefine.WNDMODULE.WND_UngetHeroInfo, true);
    }

    // 根据阶级ID得到阶级的名称
    public static string GetRankNameByRank(int rank)
    {
        // Ranks 0 to 7 each map to a text id, with ranks 6 and 7 using 80027 and 80026 in that
        // order. Any other rank gives an empty string.
        string rankName = string.Empty;
        switch (rank)
        {
            case 0:
                rankName = GetTextName(80015);
                break;
            case 1:
                rankName = GetTextName(80029);
                break;
            case 2:
                rankName = GetTextName(80022);
                break;
            case 3:
                rankName = GetTextName(80023);
                break;
            case 4:
                rankName = GetTextName(80024);
                break;
            case 5:
                rankName = GetTextName(80025);
                break;
            case 6:
                rankName = GetTextName(80027);
                break;
            case 7:
                rankName = GetTextName(80026);
                break;
        }
        return rankName;
    }

    /// <summary>
    /// 根据英雄startType 计算该星级中获得升星的数量
    /// </summary>
    /// <param name="star"></param>
    /// <returns></returns>
    public static int GetStarCount(int star)
    {
        // Counts set bits among the lowest three bits of star. For example, 5 (binary 101) gives 2
        // and 7 gives 3, while 8 gives 0 because bit 3 is never checked.
        int count = 0;
        for (int i = 0; i < 3; i++)
        {
            int value = 1 << i;
            if ((star & value) == value)
            {
                ++count;
            }
        }

        return count;
    }

    /// 获取红色或者绿色字符串
    public static string GetRedOrGreenColor(bool isGreen)
    {
        // These tags are pure green and pure red, different from the GreenStr and RedStr values.
        if (isGreen)
        {
            return "[00ff00]";
        }
        else
        {
            return "[ff0000]";
        }
    }
    /// 加载顶部的标题
    public static GameObject LoadTopTitle(BaseSubPanelComp comp, ETopType type, string titleSpriteName, UIEventListener.VoidDelegate backClick, UIEventListener.VoidDelegate explainClick = null)
    {
        // The title is loaded or moved only when the panel has a Controller. Either way the shared
        // title object is returned, so without a Controller the result can be a title left over
        // from an earlier screen, or null.
        if (comp.Controller != null)
            LoadTopTitleBySpecifyTrans(comp.gameObject.transform, comp.Controller, type, titleSpriteName, backClick, explainClick);
        return ViewController.TopTitleComp != null ? ViewController.TopTitleComp.gameObject : null;
    }

    /// 加载顶部的标题
    public static GameObject LoadTopTitleBySpecifyTrans(Transform parent, ViewController view_controller, ETopType type, string titleSpriteName, UIEventListener.VoidDelegate backClick, UIEventListener.VoidDelegate explainClick = null)
    {
        // There is a single top title shared through ViewController.TopTitleComp. is_refresh
        // records whether an existing one was reused, which decides whether Refresh runs below.
        bool is_refresh = false;
        if (ViewController.TopTitleComp != null && ViewController.TopTitleComp.gameObject != null)
        {
            // When reusing the title under a new parent, its scale and position are reset so it
            // fits the new parent's layout, and it is toggled off and on right away.
            if (ViewController.TopTitleComp.gameObject.transform.parent != parent)
            {
                ViewController.TopTitleComp.gameObject.transform.parent = parent;
                ViewController.TopTitleComp.gameObject.transform.localScale = Vector3.one;
                ViewController.TopTitleComp.gameObject.transform.localPosition = Vector3.zero;
                ViewController.TopTitleComp.gameObject.SetActive(false);
                ViewController.TopTitleComp.gameObject.SetActive(true);//继续显示，会再调用onenble
            }
            is_refresh = true;
        }
        else
        {
            // First use loads the P_UITopTitleWnd prefab, attaches it under parent at unit scale
            // and zero position, and caches its UITopTitleComp for later calls.
            GameObject temp = ResourceMoudle.LoadGameObject("P_UITopTitleWnd", ResType.T_UIWnd);
            Transform tempT = temp.transform;
            tempT.parent = parent;
            tempT.localScale = Vector3.one;
            tempT.localPosition = Vector3.zero;
            ViewController.TopTitleComp = temp.GetComponent<UITopTitleComp>();
        }
        // Owner and top info are set on every call, so a reused title always reflects the latest
        // caller.
        ViewController.TopTitleComp.Owner = view_controller;
        ViewController.TopTitleComp.SetTopInfo(type, titleSpriteName, backClick, explainClick);
        // Only a reused title needs Refresh; a freshly loaded one gets its first setup from
        // SetTopInfo and the enable toggle below.
        if (is_refresh == true)
        {
            ViewController.TopTitleComp.Refresh();
        }

        ViewController.TopTitleComp.gameObject.SetActive(false);
        ViewController.TopTitleComp.gameObject.SetActive(true);    //必须隐藏至显示，否则不会调用onenble


        return ViewController.TopTitleComp != null ? ViewController.TopTitleComp.gameObject : null;
    }


    /// 加载顶部的标题
    [System.ObsoleteAttribute("最好使用 LoadTopTitle(BaseSubPanelComp comp，或者 LoadTopTitleBySpecifyTrans")]
    public static GameObject LoadTopTitle(Transform parent, ETopType type, string titleSpriteName, UIEventListener.VoidDelegate backClick, UIEventListener.VoidDelegate explainClick = null)
    {
        // This older overload requires a BaseSubPanelComp on parent. Without one it logs an error
        // and returns null instead of loading anything.
        BaseSubPanelComp comp = parent.GetComponent<BaseSubPanelComp>();
        if (comp == null)
        {
            HayUtil.Debug.LogError("LoadTopTitle,传入的 Transform 不包含 BaseSubPanelComp 组件，请使用LoadTopTitleBySpecifyTrans.");
            return null;
        }
        return LoadTopTitle(comp, type, titleSpriteName, backClick, explainClick);
    }

    /// 设置标题的方法
    public static void SetTopTitle(GameObject title, string titleSpriteName)
    {
        // Expects a UITopTitleComp on the given object, such as the one LoadTopTitle returns.
        title.GetComponent<UITopTitleComp>().SetTopSp(titleSpriteName);
    }

    /// 显示战力变化动画(非跳转界面)
    public static void ShowDominateFightEffect()
    {
        // The order matters: the power is read before UpdateDominateAttr recalculates it and again
        // afterwards, and only a rise plays the gain effect. In both branches the open master
        // window gets its fight number refreshed.
        int beforeFight = AttributeControler.Instance.DominateAttr().Get(PropertyIndex.FightPower);
        AttributeControler.Instance.UpdateDominateAttr();
        int afterFight = AttributeControler.Instance.DominateAttr().Get(PropertyIndex.FightPower);
        if (afterFight > beforeFight)
        {
            LoadFightEffect(beforeFight, afterFight);
            if (AllWndInstance.Instance.MasterWndInstance.IsOpen() && AllWndInstance.Instance.MasterWndInstance.Comp != null)
            {
                AllWndInstance.Instance.MasterWndInstance.Comp.RefreshFightNum();
            }
        }
        else
        {
            if (AllWndInstance.Instance.MasterWndInstance.IsOpen() && AllWndInstance.Instance.MasterWndInstance.Comp != null)
            {
                AllWndInstance.Instance.MasterWndInstance.Comp.RefreshFightNum();
            }
        }
    }

    /// <summary>
    /// 切换不同按钮界面
    /// </summary>
    public static void SwitchWnd(ViewController viewController, string uiwnd)
    {
        // Null or empty names are ignored. WND_MasterEquip is handled on its own: after the ZhuZai
        // check it only sets master type 0 and does not call SwitchToChild.
        if (string.IsNullOrEmpty(uiwnd))
            return;
        if (uiwnd == "WND_MasterEquip")
        {
            if (!ReHeroHelper.CheckOpenFunctionState(OpenFunctionType.ZhuZai, true))
            {
                return;
            }
            //先设置模式
            AllWndInstance.Instance.MasterWndInstance.Comp.SetMasterType(0);
        }
        else
        {
            // Enum.Parse throws ArgumentException when uiwnd is not a WNDMODULE member name, so
            // callers must pass exact module names.
            object parsedModule = System.Enum.Parse(typeof(WndModuleDefine.WNDMODULE), uiwnd);//类型转换
            if (parsedModule != null)
            {
                // This first switch runs per-window gates and setup before switching. A locked
                // function returns early, and the window is not opened.
                switch ((WndModuleDefine.WNDMODULE)(parsedModule))
                {
                    case WndModuleDefine.WNDMODULE.WND_Task:
                        break;
                    case WndModuleDefine.WNDMODULE.WND_Shop:
                        {
                            if (!ReHeroHelper.CheckOpenFunctionState(OpenFunctionType.Shop, true))
                            {
                                return;
                            }
                        }
                        break;
                    case WndModuleDefine.WNDMODULE.WND_Beast:
                        {
                            if (!ReHeroHelper.CheckOpenFunctionState(OpenFunctionType.Beast, true))
                            {
                                return;
                            }
                        }
                        break;
                    case WndModuleDefine.WNDMODULE.WND_ReLingZang:
                        {
                            if (!ReHeroHelper.CheckOpenFunctionState(OpenFunctionType.LingZang, true))
                            {
                                return;
                            }
                            // For LingZang, tab one is selected, and the current activity becomes
                            // the first one with XiTong 4 and XiTongType 0. temp is reset to null
                            // on each miss, so CurActivity ends as null when none matches.
                            UIDataMgr.Ins.ActivityDataNew.CurTab = ActivityTab.tabOne;
                            List<Activity> activitys = new List<Activity>();
                            UIDataMgr.Ins.ActivityDataNew.GetActivitys(ref activitys);
                            Activity temp = null;
                            for (int i = 0; i < activitys.Count; i++)
                            {
                                temp = activitys[i];
                                if (temp.XiTong == 4 && temp.XiTongType == 0)
                                {
                                    break;
                                }
                                temp = null;
                            }
                            UIDataMgr.Ins.ActivityDataNew.CurActivity = temp;
                            break;
                        }
                    case WndModuleDefine.WNDMODULE.WND_ReHeroList:
                        {
                            UIDataMgr.Ins.HeroDataMgr.IsShowHeroListDynamicEffect = true;
                            break;
                        }
                    case WndModuleDefine.WNDMODULE.WND_ARENAMAIN:
                        {
                            if (!ReHeroHelper.CheckOpenFunctionState(OpenFunctionType.Arena, true))
                            {
                                return;
                            }
                            // For the arena, tab two is selected and the first activity with
                            // XiTong 2 becomes current. Arena base info is then requested with the
                            // view controller, and the method returns before SwitchToChild, so
                            // this case never switches here.
                            UIDataMgr.Ins.ActivityDataNew.CurTab = ActivityTab.tabTwo;
                            List<Activity> activitys = new List<Activity>();
                            UIDataMgr.Ins.ActivityDataNew.GetActivitys(ref activitys);
                            Activity temp = null;
                            for (int i = 0; i < activitys.Count; i++)
                            {
                                temp = activitys[i];
                                if (temp.XiTong == 2)
                                {
                                    break;
                                }
                                temp = null;
                            }
                            UIDataMgr.Ins.ActivityDataNew.CurActivity = temp;
                            UIDataMgr.Ins.ArenaDataNew.RequestArenaBaseInfo(viewController);
                            return;
                        }
                    case WndModuleDefine.WNDMODULE.WND_Vip:
                        break;
                    case WndModuleDefine.WNDMODULE.WND_MasterSupremacy:
                        {
                            //不满足开启条件则返回
                            if (false == UIDataMgr.Ins.UIMasterData.TryGetZhuZaiZhengBaOperateActivityBase() ||
                                ViTimerInstance.SeverTime < (UIDataMgr.Ins.UIMasterData.ZhuZaiZhengBaOperateActivityBase.StartTime - ConstValue.ZhengBaPreviewTime.Value * ViTickCount.DAY) ||
                                ViTimerInstance.SeverTime > UIDataMgr.Ins.UIMasterData.ZhuZaiZhengBaOperateActivityBase.FinishTime )
                            {
                                viewController.GetParent().Back();
                                return;
                            }

                            // During the preview period parsedModule is rewritten, so the wait screen is
                            // switched to instead of the main one.
                            if (ViTimerInstance.SeverTime < UIDataMgr.Ins.UIMasterData.ZhuZaiZhengBaOperateActivityBase.StartTime)
                            {
                                parsedModule = WndModuleDefine.WNDMODULE.WND_MasterSupremacyWait;
                            }
                            else
                            {
                                parsedModule = WndModuleDefine.WNDMODULE.WND_MasterSupremacy;
                            }
                            break;
                        }
                } // end of switch

                // Switches to the module, possibly rewritten above. The second switch runs after
                // it, and only WND_Rank gets follow-up data, the level ranking.
                viewController.SwitchToChild((WndModuleDefine.WNDMODULE)(parsedModule));
                switch ((WndModuleDefine.WNDMODULE)(parsedModule))
                {
                    case WndModuleDefine.WNDMODULE.WND_Rank:
                        AllWndInstance.Instance.RankWndInstance.Comp.SetData(RankType.RANK_LEVEL);
                        break;
                }
            }
        }
    }

    //加载战力变化特效
    public static void LoadFightEffect(int baseFightNum, int curFightNum)
    {
        // Runs only when power rose; for example, 1000 to 1250 passes an increase of 250. If a
        // power-up window already exists, delayed delegates are reset and the window is destroyed
        // before reopening, so the new numbers start a fresh window.
        if (curFightNum <= baseFightNum)
        {
            return;
        }
        int addNum = curFightNum - baseFightNum;
        if (AllWndInstance.Instance.PowerUpIns.Comp != null)
        {
            DelayedDelegate.Reset();
            cWndManager.Instance.OutCallDestoryResidentWnd(WndModuleDefine.WNDMODULE.WND_PowerUp, true);
        }
        cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_PowerUp);
        AllWndInstance.Instance.PowerUpIns.Comp.SetData(baseFightNum, addNum);
    }

    ///获取文本的长度
    public static int GetTextLength(string strText)
    {
        // Counts characters whose Encoding.Default form takes more than one byte as 2 and all
        // others as 1, so the result depends on the platform's default encoding.
        // GetMixStringLength does the same with UTF-8 fixed.
        int nWordLen = 0;
        for (int i = 0; i < strText.Length; ++i)
        {
            byte[] nLen = System.Text.Encoding.Default.GetBytes(strText.Substring(i, 1));
            if (nLen.Length > 1)
            {
                nWordLen = nWordLen + 2;
            }
            else
            {
                nWordLen = nWordLen + 1;
            }
        }
        return nWordLen;
    }

    ///文本过滤前的一些操作
    public static void InitWordsForCheck()
    {
        // Loads the filter word list only while the checker still accepts words. Each non-empty
        // word gets a mask of asterisks of the same length, so "abc" maps to "***".
        if (WordsCheckInstance.Instance.GetCanAdd())
        {
            WordsCheckInstance.Instance.SetMaxLen(FilterWord.Instace.maxStringLength);
            foreach (FilterWordStruct word in ViSealedDB<FilterWordStruct>.Datas)
            {
                if (!string.IsNullOrEmpty(word.Name))
                {
                    WordsCheckInstance.Instance.AddWord(word.Name, _GetReplaceWord(word.Name.Length));
                }
            }
        }
    }

    //创建指定长度的替换文字
    private static string _GetReplaceWord(int length)
    {
        // Builds a run of asterisks of the given length; zero or a negative length gives an empty
        // string.
        string str = string.Empty;
        for (int i = 0; i < length; i++)
        {
            str = str + "*";
        }
        return str;
    }

    //获取每个中文长度2，英文长度1
    public static int GetMixStringLength(string srcString)
    {
        int count = 0;
        for (int i = 0; i < srcString.Length; ++i)
        {
            // Each UTF-16 char is encoded alone, and anything needing more than one UTF-8 byte
            // counts as 2. For example, "a" plus one CJK character gives 1 + 2 = 3.
            byte[] bytes = Encoding.UTF8.GetBytes(string.Empty + srcString[i]);
            if (bytes.Length > 1)
            {
                count += 2;
            }
            else
            {
                count += 1;
            }
        }
        return count;
    }

    //获取倒计时器
    public static string GetShowTime(long endTime)
    {
        string showTime = string.Empty;
        // The remaining time is endTime minus server time, converted with ViTickCount.Date. Only
        // its hour, minute and second fields are shown, each padded to two digits, as in
        // "01:05:09".
        long dataTime = endTime - ViTimerInstance.SeverTime;  //计算剩余时间  
        System.DateTime dateTime = ViTickCount.Date(dataTime);
        // 把剩余的时间赋给对应的时、分、秒  
        showTime = string.Format("{0}:{1}:{2}",
            GetStringFormat(dateTime.Hour),
            GetStringFormat(dateTime.Minute),
             GetStringFormat(dateTime.Second));
        return showTime;
    }

    /// <summary>
    /// Types 1 and 2 get the JinBi and ZuanShi label styles, types 9, 13, 16 and 21 all get the
    /// DaQianBi style, and any other type leaves the label untouched.
    /// </summary>
    public static void SetResValueLab(UILabel lab, int type)
    {
        if (type == 1)
        {
            SetLabEffectByType(lab, LabType.JinBi);
        }
        else if (type == 2)
        {
            SetLabEffectByType(lab, LabType.ZuanShi);
        }
        else if (type == 9)
        {
            SetLabEffectByType(lab, LabType.DaQianBi);
        }
        else if (type == 13)
        {
            SetLabEffectByType(lab, LabType.DaQianBi);
        }
        else if (type == 16)
        {
            SetLabEffectByType(lab, LabType.DaQianBi);
        }
        else if (type == 21)
        {
            SetLabEffectByType(lab, LabType.DaQianBi);
        }
    }
    public static string GetResValueIcon(int type)
    {
        string icon;
        // Icon sprite name for each resource type. Any unlisted type, including plain items, gives
        // an empty name.
        switch ((ResValueType)type)
        {
            case ResValueType.RES_VALUE_JINBI:
                icon = "JinBi";
                break;
            case ResValueType.RES_VALUE_YUANBAO:
                icon = "ZuanShi";
                break;
            case ResValueType.RES_VALUE_TEAM_EXP:
                icon = "TelvarelYan";
                break;
            case ResValueType.RES_VALUE_DAQIANBI:
                icon = "DaQianBi";
                break;
            case ResValueType.RES_VALUE_TOWER_COIN:
                icon = "JiuTianTiBi_1";
                break;
            case ResValueType.RES_VALUE_EXPEDITION_COIN:
                icon = "LingLuBi_1";
                break;
            case ResValueType.RES_VALUE_SOULSTONE:
                icon = "xuantie";
                break;
            default:
                icon = string.Empty;
                break;
        }
        return icon;
    }

    public static long GetResValue(int type)
    {
        // Returns the local player's balance for the type. Unlisted types, TEAM_EXP among them,
        // fall back to the JinBi balance instead of 0.
        switch ((ResValueType)type)
        {
            case ResValueType.RES_VALUE_JINBI:
                return Player.LocalPlayer.JinBi;
            case ResValueType.RES_VALUE_YUANBAO:
                return Player.LocalPlayer.YuanBao;
            case ResValueType.RES_VALUE_DAQIANBI:
                return Player.LocalPlayer.DaQian;
            case ResValueType.RES_VALUE_TOWER_COIN:
                return Player.LocalPlayer.TowerCoin;
            case ResValueType.RES_VALUE_EXPEDITION_COIN:
                return Player.LocalPlayer.ExpeditionCoin;
            case ResValueType.RES_VALUE_SOULSTONE:
                return Player.LocalPlayer.SoulStone;
        }
        return Player.LocalPlayer.JinBi;
    }

    public static string GetResValueNotEnoughStr(int type)
    {
        // Text shown when a resource runs short, one text id per resource type. Unlisted types
        // give an empty string, which ShowMessage(string) would still display as an empty banner.
        switch ((ResValueType)type)
        {
            case ResValueType.RES_VALUE_JINBI:
                return GetTextName(424);
            case ResValueType.RES_VALUE_YUANBAO:
                return GetTextName(423);
            case ResValueType.RES_VALUE_DAQIANBI:
                return GetTextName(480);
            case ResValueType.RES_VALUE_TOWER_COIN:
                return GetTextName(539);
            case ResValueType.RES_VALUE_EXPEDITION_COIN:
                return GetTextName(540);
            case ResValueType.RES_VALUE_SOULSTONE:
                return GetTextName(541);
        }
        return string.Empty;
    }

    /// <summary>
    /// 设置预制件特效（ParticleSystem）的RenderQueue
    /// </summary>
    /// <param name="go"></param>
    /// <param name="panel"></param>
    /// <param name="value"></param>
    public static void SetPrefabEffectRenderQueue(GameObject go, UIPanel panel, int value)
    {
        //ParticleSystem[] 
        ParticleSystem[] psArr = go.GetComponentsInChildren<ParticleSystem>();
        UIRenderQueue uiRenderQueue;
        GameObject temp;
        for (int i = 0; i < psArr.Length; i++)
        {
            temp = psArr[i].gameObject;
            uiRenderQueue = temp.GetComponent<UIRenderQueue>();
            if (uiRenderQueue == null)
            {
                uiRenderQueue = temp.AddComponent<UIRenderQueue>();
            }
            uiRenderQueue.RenderRoot = panel;
            uiRenderQueue.renderQueue = value;
        }


        //Renderer[]
        Renderer[] rArr = go.GetComponentsInChildren<Renderer>();
        for (int i = 0; i < rArr.Length; i++)
        {
            temp = rArr[i].gameObject;
            uiRenderQueue = temp.GetComponent<UIRenderQueue>();
            if (uiRenderQueue == null)
            {
                uiRenderQueue = temp.AddComponent<UIRenderQueue>();
            }
            uiRenderQueue.RenderRoot = panel;
            uiRenderQueue.renderQueue = value;
        }
    }

    /// <summary>
    /// 设置预制件特效（ParticleSystem）的RenderQueue
    /// </summary>
    /// <param name="go"></param>
    /// <param name="panel"></param>
    public static void SetPrefabEffectRenderQueue(GameObject go, UIPanel panel)
    {
        //ParticleSystem[] 
        ParticleSystem[] psArr = go.GetComponentsInChildren<ParticleSystem>();
        UIRenderQueue uiRenderQueue;
        GameObject temp;
        for (int i = 0; i < psArr.Length; i++)
        {
            temp = psArr[i].gameObject;
            uiRenderQueue = temp.GetComponent<UIRenderQueue>();
            if (uiRenderQueue == null)
            {
                uiRenderQueue = temp.AddComponent<UIRenderQueue>();
            }
            uiRenderQueue.RenderRoot = panel;
        }


        //Renderer[]
        Renderer[] rArr = go.GetComponentsInChildren<Renderer>();
        for (int i = 0; i < rArr.Length; i++)
        {
            temp = rArr[i].gameObject;
            uiRenderQueue = temp.GetComponent<UIRenderQueue>();
            if (uiRenderQueue == null)
            {
                uiRenderQueue = temp.AddComponent<UIRenderQueue>();
            }
            uiRenderQueue.RenderRoot = panel;
        }
    }

    /// 设置label的颜色
    public static void SetLabEffectByType(UILabel lab, LabType type = LabType.None)
    {
        if (lab == null)
        {
            return;
        }
        // The label color is reset to opaque white before styling. applyGradient and effectStyle
        // change only in the cases that set them, so ThirdTittle, BeforeChange and unlisted types
        // keep whatever gradient and effect the label already had.
        lab.color = new Color(1f, 1f, 1f, 1f);
        switch (type)
        {
            case LabType.None:
                lab.applyGradient = false;
                lab.effectStyle = UILabel.Effect.None;
                break;
            case LabType.JinBiGold:     //金币按钮的颜色渐变（金色）
                lab.applyGradient = true;
                lab.gradientTop = new Color(1f, 0.98039216f, 0.64705884f, 1f);     //fffaa5
                lab.gradientBottom = new Color(1f, 0.74509805f, 0.25490198f, 1f);  //ffbe41
                break;
            case LabType.JinBi:     //金币着色(绿色)
                lab.applyGradient = false;
                lab.color = new Color(0.5294118f, 0.9529412f, 0.29411766f, 1f);  //87f34b
                break;
            case LabType.ZuanShi:   //钻石着色(蓝色)
                lab.applyGradient = true;
                lab.gradientTop = new Color(1f, 1f, 1f, 1f);  //ffffff
                lab.gradientBottom = new Color(0f, 0.6117647f, 1f, 1f);   //009cff
                break;
            case LabType.DaQianBi:  //元宝着色(紫色)
                lab.applyGradient = true;
                lab.gradientTop = new Color(1f, 1f, 1f, 1f);     //ffffff
                lab.gradientBottom = new Color(1f, 0f, 1f, 1f);  //ff00ff
                break;
            case LabType.Exp:       //经验
            case LabType.Up:        //加(绿)
                lab.applyGradient = true;
                lab.gradientTop = new Color(0.5019608f, 1f, 0.5372549f, 1f);   //80ff89
                lab.gradientBottom = new Color(0.28235295f, 0.6627451f, 0.16470589f, 1f);  //48a92a
                break;
            case LabType.Down:      //减(红)
                lab.applyGradient = true;
                lab.gradientTop = new Color(1f, 0.21568628f, 0.21568628f, 1f); //ff3737
                lab.gradientBottom = new Color(0.627451f, 0.043137256f, 0.043137256f, 1f); //a00b0b
                break;
            case LabType.FirstTittle:        //日常界面的活动标题
            case LabType.SecondTittle:       //查看英雄面板左边的属性标题
                lab.applyGradient = true;
                lab.gradientTop = new Color(1f, 0.98039216f, 0.64705884f, 1f); //fffaa5
                lab.gradientBottom = new Color(1f, 0.74509805f, 0.25490198f, 1f); //ffbe41
                break;
            case LabType.ThirdTittle:        //无渐变
                break;
            case LabType.FirstContent:       //查看英雄面板属性内容
            case LabType.SecondContent:      //属性改变时的属性数值
                lab.applyGradient = false;
                lab.color = new Color(0.8745098f, 0.74509805f, 0.5254902f, 1f); //dfbe86
                break;
            case LabType.ThirdContent:       //属性改变时的战力
                lab.applyGradient = false;
                lab.color = new Color(1f, 0.92941177f, 0.6666667f, 1f); //ffedaa
                break;
            case LabType.FightPower:
                lab.applyGradient = true;
                lab.gradientTop = new Color(255f / 255, 100 / 255f, 0 / 255f);
                lab.gradientBottom = new Color(230 / 255f, 000 / 255f, 000 / 255f, 255 / 255f);
                break;
            case LabType.UnSelectTab:
                // The tab styles add a drop shadow two units right and down, in black at alpha
                // 80/255 (about 0.31), on top of a white-topped gradient.
                lab.effectStyle = UILabel.Effect.Shadow;
                lab.effectColor = new Color(0f, 0f, 0f, 0.3137255f);
                lab.effectDistance = new Vector2(2f, 2f);
                lab.applyGradient = true;
                lab.gradientTop = new Color(1f, 1f, 1f, 1f);    //ffffff
                lab.gradientBottom = new Color(1f, 0.6509804f, 0.39607844f, 1f);   //ffa665
                break;
            case LabType.SelectTab:
                lab.effectStyle = UILabel.Effect.Shadow;
                lab.effectColor = new Color(0f, 0f, 0f, 0.3137255f);
                lab.effectDistance = new Vector2(2f, 2f);
                lab.applyGradient = true;
                lab.gradientTop = new Color(1f, 1f, 1f, 1f);    //ffffff
                lab.gradientBottom = new Color(1f, 0.8666667f, 0.4f, 1f);  //ffdd66
                break;
            case LabType.Level:
                // Outline8 draws the outline in eight directions, using the same translucent black
                // as the tab shadows.
                lab.effectStyle = UILabel.Effect.Outline8;
                lab.effectColor = new Color(0f, 0f, 0f, 0.3137255f);
                lab.applyGradient = true;
                lab.gradientTop = new Color(1f, 0.9411765f, 0.39215687f, 1f);  //fff064
                lab.gradientBottom = new Color(1f, 0.39215687f, 0f, 1f);  //ff6400
                break;
            case LabType.BeforeChange:
                break;
            case LabType.AfterChage:
                lab.applyGradient = false;
                lab.effectStyle = UILabel.Effect.None;
                lab.color = new Color(0f, 1f, 0f, 1f);
                break;
            case LabType.Button:
                lab.applyGradient = true;
                lab.gradientTop = Color.white;
                lab.gradientBottom = new Color(0.9411765f, 0.8627451f, 0.54901963f, 1f);
                break;
            case LabType.GreyButton:
                lab.applyGradient = true;
                lab.gradientTop = new Color(0.8392157f, 0.8392157f, 0.8392157f, 1f);
                lab.gradientBottom = new Color(0.6627451f, 0.6627451f, 0.6627451f, 1f);
                break;
            case LabType.GreyLabel:
                lab.applyGradient = true;
                lab.gradientTop = new Color(0.7058824f, 0.7058824f, 0.7058824f, 1f);
                lab.gradientBottom = new Color(0.2784314f, 0.22352941f, 0.22352941f, 1f);
                break;
            case LabType.RedLabel:
                lab.applyGradient = false;
                lab.color = new Color(1f, 0.14117648f, 0.14117648f, 1f);
                break;
        }

    }

    public static void SetLabelEffectNewVer(UILabel label, LabType type = LabType.None)
    {
        if (label == null)
        {
            return;
        }
        // Like SetLabEffectByType, this resets the color to white first. Unlisted types keep their
        // previous gradient and effect settings.
        label.color = Color.white;
        switch (type)
        {
            case LabType.None:
                label.applyGradient = false;
                label.effectStyle = UILabel.Effect.None;
                break;
            case LabType.GreyLabelGradient:
                label.applyGradient = true;
                label.gradientBottom = UICommon.GetColorByNum(180, 180, 180);
                label.gradientTop = UICommon.GetColorByNum(235, 235, 235);
                break;
            case LabType.ButtonNoramlLabelGradient:
                label.applyGradient = true;
                label.gradientTop = Color.white;
                label.gradientBottom = UICommon.GetColorByNum(240, 220, 140);
                break;
            case LabType.LabelGradient:
                label.applyGradient = true;
                label.gradientTop = UICommon.GetColorByNum(255, 250, 165);
                label.gradientBottom = UICommon.GetColorByNum(255, 190, 65);
                break;
        }
    }


    /// 按照指定颜色显示字符串
    public static string GetTextBySpecifyColor(string text, string color)
    {
        // The character class covers "[", digits, commas and a–f (any case), followed by "]". So
        // "[ff2424]" matches whole, while "[-]" yields only a lone "]" match, and the loop skips
        // that match.
        Regex re = new Regex(@"([[0-9,a-f]*])", RegexOptions.IgnoreCase);
        MatchCollection mc = re.Matches(text);
        // For example, "[ff2424]abc[-]" with color "[00ff00]" becomes "[00ff00]abc[-]". "abc" has
        // no match, so it is wrapped whole as "[00ff00]abc[-]". "abc[-]" matches only the skipped
        // "]", so it is returned unchanged.
        if (mc != null && mc.SyncRoot != null && mc.Count > 0)
        {
            ArrayList al = (ArrayList)mc.SyncRoot;
            for (int i = 0; i < al.Count; i++)
            {
                string value = al[i].ToString();
                if (value != "]" && value != "[-]")
                {
                    text = text.Replace(value, color);
                }
            }
        }
        else
        {
            text = color + text + "[-]";
        }
        return text;
    }

    /// 删除所有子节点
    public static void DestroyChildren(GameObject target, bool is_immediate = false)
    {
        // Children are visited from the last one down, so a child removed at once by
        // DestroyImmediate does not shift the ones still to be visited.
        for (int i = target.transform.childCount - 1; i >= 0; i--)
        {
            Transform temp = target.transform.GetChild(i);
            if (temp != null && temp.gameObject != null)
            {
                if (is_immediate)
                {
                    GameObject.DestroyImmediate(temp.gameObject);
                }
                else
                {
                    GameObject.Destroy(temp.gameObject);
                }
            }

        }
    }

    /// <summary>
    /// 隐藏空白Q版
    /// </summary>
    /// <param name="txt"></param>
    /// <returns></returns>
    public static string ConvertVIPText(string txt)
    {
        // Only one rule runs. "VIP" is replaced when present; otherwise the localized term
        // 90708350 is replaced; text with neither is returned as is.
        if (txt.Contains("VIP"))
        {
            return txt.Replace("VIP", "Q");
        }

        if (txt.Contains(UICommon.GetTextName(90708350)))
        {
            return txt.Replace(UICommon.GetTextName(90708350), "Q");
        }

        return txt;
    }

    /// 增加等待提示框
    public static void OpenWaitingWnd(float time = 0, UIDelegate.Dele close_dele = null, eWaitingWndStyleType type = eWaitingWndStyleType.ShowIconWithWaitTime, string content = "")
    {
        // Activates the waiting window, shows text 178 with the close callback, and sets the wait
        // time and style. A non-empty content string replaces the description.
        cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_Waiting);
        AllWndInstance.Instance.WaitingWndInstance.ShowMessage(string.Empty, GetTextName(178), close_dele);
        AllWndInstance.Instance.WaitingWndInstance.SetWaitingTime(time, type);
        if (!string.IsNullOrEmpty(content))
        {
            AllWndInstance.Instance.WaitingWndInstance.Comp.SetDesc(content);//用于显示副线任务进行中的提示，该界面关闭不应该break主线任务
        }
    }
    //是否打开当前窗口
    public static bool IsOpenForWaitingWnd()
    {
        return AllWndInstance.Instance.WaitingWndInstance.IsOpen();
    }
    //关闭等待提示框
    public static void CloseWaitingWnd()
    {
        // Destroys the waiting window only when it is open, so calling this with no window shown
        // does nothing.
        if (AllWndInstance.Instance.WaitingWndInstance.IsOpen())
        {
            cWndManager.Instance.OutCallDestoryResidentWnd(WndModuleDefine.WNDMODULE.WND_Waiting, true);
        }
    }

	/// <summary>
	/// 获取一人称"3Dmodel"的资源类型。注意不要直接加载.
	/// </summary>
	public static ResType UIShowModeResType {
		// Always reports the first-person model resource type. QueryUIShowModeResType also checks
		// whether the model exists locally.
		get { return ResType.T_UIShowModel; }
	}

	/// <summary>
	/// 查询一人称"3Dmodel"的资源类型。注意不要直接加载.
	/// 如果本地存在资源，则返回T_UIShowModel,
	/// 否则返回T_NPC
	/// </summary>
	/// <param name="_ModelName">Model name.</param>
	public static ResType QueryUIShowModeResType( string _ModelName )
	{
		// Uses the UI show model when a local copy is verified, and otherwise falls back to the
		// NPC resource type.
		if ( LocalValidResourceDescSerialization.VerifyLocalRes( _ModelName, ResType.T_UIShowModel ) )
			return ResType.T_UIShowModel;
		return ResType.T_NPC;
	}

    /// <summary>
    /// 名字可能和内容不符合
    /// 设置拉霸的数字
    /// </summary>
    /// <param name="Parent"></param>
    /// <param name="value"></param>
    public static void SetTextByLaBa(GameObject Parent, int value)
    {
        // Fills one digit per child label. Short values are left-padded with zeros, and values
        // with more digits than there are children become all nines. With three children, 42 shows
        // "042" and 1234 shows "999".
        float diff = Parent.transform.childCount - value.ToString().Length;
        string str = value.ToString();
        UILabel lab = null;
        if (diff < 0)
        {
            str = string.Empty;
            str = str.PadLeft(Parent.transform.childCount, '9');
        }
        else if (diff > 0)
        {
            str = str.PadLeft(Parent.transform.childCount, '0');
        }
        for (int i = 0; i < Parent.transform.childCount; i++)
        {
            // Children without a UILabel still use up their digit position, which is simply not
            // shown.
            lab = Parent.transform.GetChild(i).GetComponent<UILabel>();
            if (lab != null)
            {
                lab.text = str[i].ToString();
            }
        }

    }


    /// <summary>
    /// 格式化处理图片和文字混合的方法
    ///将各个物体按照0点为初始位置汇聚在中心点,中心位置可偏移
    ///各个子物体需为一个单独的gameObject
    ///pivot中点
    ///长度必须在格子中间
    ///如果在图片和文字中添加碰撞不能点击的话,在UIwidget脚本中添加panel
    /// </summary>
    public static void SetFormatCenterPictureText(GameObject goParent, string Text, float splitDistance = 0, string img = "")
    {
        ///存储字典用于在找到所有的位置后,在放置物体到位置上
        Dictionary<Transform, float> dicTransform = new Dictionary<Transform, float>();
        ///预计总长度
        float totalPlace = 0f;
        ///遍历子物体找到有用的控件
        for (int Num = 0; Num < goParent.transform.childCount; Num++)
        {
            // Only children already active take part. Each is hidden while it is measured and
            // shown again once placed, so inactive children stay hidden and are left out of the
            // layout.
            if (goParent.transform.GetChild(Num).gameObject.activeSelf == false)
            {
                continue;
            }

            goParent.transform.GetChild(Num).gameObject.SetActive(false);
            // Labels are set to resize freely so their width matches the new Text, and sprites
            // take img. An empty Text or img leaves the current content in place.
            if (goParent.transform.GetChild(Num).GetComponent<UILabel>() != null)
            {
                goParent.transform.GetChild(Num).GetComponent<UILabel>().overflowMethod = UILabel.Overflow.ResizeFreely;
                if (!string.IsNullOrEmpty(Text))
                {
                    goParent.transform.GetChild(Num).GetComponent<UILabel>().text = Text;
                }
            }
            else if (goParent.transform.GetChild(Num).GetComponent<UISprite>() != null)
            {
                if (!string.IsNullOrEmpty(img))
                {
                    goParent.transform.GetChild(Num).GetComponent<UISprite>().spriteName = img;
                }
            }
            else if (goParent.transform.GetChild(Num).GetComponent<UITexture>() != null)
            {
            }
            // Every participating child must have a UIWidget. Left pivots let each x position mark
            // the child's left edge; the scaled width is summed and stored per child.
            goParent.transform.GetChild(Num).GetComponent<UIWidget>().pivot = UIWidget.Pivot.Left;
            ///累计增加控件的总长度
            totalPlace += goParent.transform.GetChild(Num).GetComponent<UIWidget>().width * goParent.transform.GetChild(Num).transform.localScale.x;
            ///加入字典用于给位置赋值
            dicTransform.Add(goParent.transform.GetChild(Num), goParent.transform.GetChild(Num).GetComponent<UIWidget>().width * goParent.transform.GetChild(Num).transform.localScale.x);
        }

        ///获取物体隔开总长度
        totalPlace += (dicTransform.Count - 1) * splitDistance;
        float totalHalf = -(totalPlace / 2f);
        foreach (KeyValuePair<Transform, float> goChild in dicTransform)
        {
            goChild.Key.localPosition = new Vector3(totalHalf, goChild.Key.localPosition.y, goChild.Key.localPosition.z);
            totalHalf += goChild.Value + splitDistance;
            goChild.Key.gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// 活动界面，材料评分显示
    /// </summary>
    /// <param name="go">预设</param>
    /// <param name="color">品阶level</param>
    /// <param name="token">颜色Rank</param>
    public static void SetItemEvoToken(GameObject go, int color, int token)
    {
        go.SetActive(true);
        // token is clamped to 0–3 stars. Colors 2 to 7 choose the frame sprite, and any other
        // color leaves the sprite name empty.
        token = Mathf.Clamp(token, 0, 3);
        List<GameObject> objs = UnityAssisstant.GetChildren(go, "Sprite");
        //count:需要打几颗星颜色就为几，0~3
        string spr = string.Empty;
        switch (color)
        {
            case 2:
                spr = "LvKuang5";
                break;
            case 3:
                spr = "LanKuang5";
                break;
            case 4:
                spr = "ZiKuang5";
                break;
            case 5:
                spr = "ChengKuang5";
                break;
            case 6:
                spr = "HongKuang5";
                break;
            case 7:
                spr = "JinKuang5";
                break;
        }
        //backimage:根据底色渲染
        for (int i = 0; i < objs.Count; i++)
        {
            if (i < token)
            {
                objs[i].SetActive(true);
                objs[i].GetComponent<UISprite>().spriteName = spr;
                // x = 9 − 9·token + 18·i centers the visible stars 18 units apart: token 3 gives
                // −18, 0 and 18, token 2 gives −9 and 9, and token 1 gives 0.
                objs[i].transform.localPosition = new Vector3(9 - token * 9 + 18 * i, objs[i].transform.localPosition.y, 0);
            }
            else
            {
                objs[i].SetActive(false);
            }
        }

    }

    #region ---------用于将数据转化成服务器指定格式---------
    /// <summary>
    /// Wraps plain values in the receive-data types used when building server data such as
    /// ReceiveDataInscriptionAttr.
    /// </summary>
    public static ViReceiveDataInt32 ConvertInt32(int value)
    {
        return new ViReceiveDataInt32 { Value = value };
    }

    public static ViReceiveDataInt8 ConvertInt8(SByte value)
    {
        return new ViReceiveDataInt8 { Value = value };
    }

    public static ReceiveDataInscriptionAttr ConvertInscriptionAttr(InscriptionAttr attr)
    {
        // Color, Type and Value use nested object initializers. These set the Value member of the
        // objects those fields already hold rather than replacing them, while StaticConstID is
        // replaced outright.
        ReceiveDataInscriptionAttr data = new ReceiveDataInscriptionAttr()
        {
            Color = { Value = ConvertInt8(attr.Color) },
            Type = { Value = ConvertInt8(attr.Type) },
            Value = { Value = ConvertInt32(attr.Value) },
            StaticConstID = ConvertInt32(attr.StaticConstID)
        };
        return data;
    }
    #endregion

    #region 获取物品对应的数据
    public static void GetItemValueInfo(UIItemTempleteData data, Transform trans, out string name, out int count, out string desc)
    {
        // All outputs are defaulted first, so branches that skip count or desc still return 0 or
        // an empty string.
        name = string.Empty;
        count = 0;
        desc = string.Empty;
        ResValueType type = ItemStruct.GetItemType(data);
        if (type == ResValueType.RES_VALUE_ITEM)
        {
            ItemStruct item = ViSealedDB<ItemStruct>.Data(data.Id);
            name = UIItemTempleteFactory.GetName(trans.gameObject);
            // For a usable item the player is not yet level enough for, count holds the required
            // level instead of the number owned.
            if (item.CanUseItem() && Player.LocalPlayer.Property.Level.Value < item.m_ReqLevel)
            {
                count = item.m_ReqLevel;
            }
            else
            {
                count = Player.LocalPlayer.GetItemCount(data.Id);
            }
            desc = GetTextName(item.NoteLocalID);
        }
        else if (type == ResValueType.RES_VALUE_TREASURE)
        {
            TreasureMapData map = UIDataMgr.Ins.LingZang.GetTreasureMapDataByID(data.OriginId);
            ItemStruct item = ViSealedDB<ItemStruct>.Data(data.Id);
            name = UIItemTempleteFactory.GetName(trans.gameObject);
            // Counts owned treasures that share the map's TriggerID divided by 10000 and its rank.
            // For example, 120305 and 120999 both give 12 and match each other.
            foreach (var treasure in Player.LocalPlayer.Property.TreasureList.Array)
            {
                if (treasure.Value.Property.TriggerID.Value / 10000 == map.TriggerID / 10000 &&
                    treasure.Value.Property.Rank.Value == map.Rank)
                {
                    count++;
                }
            }
            desc = GetTextName(item.NoteLocalID);
        }
        else if (type == ResValueType.RES_VALUE_DOMINATE_STONE)
        {
            // Stone entries fill only name and desc; count stays 0.
            DominateStoneLevelData ds = UIDataMgr.Ins.UIMasterData.DominateStoneLevelDatas[data.Id];
            name = UIItemTempleteFactory.GetName(trans.gameObject);
            desc = GetTextName(ds.Note);
        }
        else if (type == ResValueType.RES_VALUE_MASTER_PLATE)
        {
            IntensifyData ds = UIDataMgr.Ins.NameplateDataMng.GetIntensifyDataByID(data.Id);
            BaseInfoData bi = UIDataMgr.Ins.NameplateDataMng.GetBaseInfoDataByTypeAndRank(ds.Type, ds.Rank);
            // Nameplate entries build the name from base info as a color tag, name and "[-]", and
            // leave count and desc at their defaults.
            name = UICommon.GetNameColorByRank(bi.Rank, SystemType.item) + UICommon.GetTextName(bi.NameID) + "[-]";
        }
        else
        {
            ItemStruct item = ViSealedDB<ItemStruct>.Data(data.Id);
            name = UIItemTempleteFactory.GetName(trans.gameObject);
            // Any other resource type reports the player's balance, narrowed to int, as the count.
            count = (int)Player.LocalPlayer.ResValue(type);
            desc = GetTextName(item.NoteLocalID);
        }
    }
    #endregion

    public static void CopyUITexture(GameObject source, GameObject target)
    {
        if (target != null && source != null)
        {
            // Both searches include inactive children. Textures are paired by array index, so
            // source and target need matching hierarchies for each texture to reach its
            // counterpart.
            UITexture[] uitextureTarget = target.GetComponentsInChildren<UITexture>(true);
            UITexture[] uitextureSource = source.GetComponentsInChildren<UITexture>(true);

            if (uitextureTarget != null && uitextureTarget.Length > 0)
            {
                for (int i = 0; i < uitextureSource.Length; i++)
                {
                    uitextureTarget[i].mainTexture = uitextureSource[i].mainTexture;
                }
            }
        }
    }
    /// <summary>
    /// 显示模型的特效节点
    /// </summary>
    /// <param name="go"></param>
    public static void ShowModelEffect(GameObject go)
    {
        if (go == null)
        {
            return;
        }
        // go must carry a CharacterConfigDataDesc. Only effect dummies that are currently hidden
        // get activated, and null dummies are skipped.
        DummyDesc[] effObjects = go.GetComponent<CharacterConfigDataDesc>().EffectLqObjects;
        if (effObjects != null && effObjects.Length > 0)
        {
            for (int i = 0; i < effObjects.Length; i++)
            {
                if (effObjects[i].DummyObject != null && !effObjects[i].DummyObject.activeSelf)
                {
                    effObjects[i].DummyObject.SetActive(true);
                }
            }
        }
    }

    /// <summary>
    /// 隐藏模型的特效节点
    /// </summary>
    /// <param name="go"></param>
    public static void HideModelEffect(GameObject go)
    {
        if (go == null)
        {
            return;
        }
        // Mirrors ShowModelEffect: only effect dummies that are currently active get hidden.
        DummyDesc[] effObjects = go.GetComponent<CharacterConfigDataDesc>().EffectLqObjects;
        if (effObjects != null && effObjects.Length > 0)
        {
            for (int i = 0; i < effObjects.Length; i++)
            {
                if (effObjects[i].DummyObject != null && effObjects[i].DummyObject.activeSelf)
                {
                    effObjects[i].DummyObject.SetActive(false);
                }
            }
        }
    }

    /// 获取玩家当前 已激活 英雄的战力之和
    public static int GetFightPower()
    {
        // Adds up each owned hero's fight power from the hero data manager into an int.
        int tempVlue = 0;
        for (int i = 0; i < UIDataMgr.Ins.HeroDataMgr.HadHeroList.Count; i++)
        {
            tempVlue += UIDataMgr.Ins.HeroDataMgr.GetMyHeroFightPower(UIDataMgr.Ins.HeroDataMgr.HadHeroList[i]);
        }
        return tempVlue;
    }
}
