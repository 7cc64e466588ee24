/*
 * Drives one stone-slot widget in three modes: a beast slot, an equipment slot, or a display entry
 * for a single stone. Each public Init method stores its arguments in fields and then redraws the
 * widget through the matching Contents method. That redraw toggles the lock, unlock, icon and
 * red-point child objects, looks stones up through UIDataMgr's stone manager, and binds one of
 * three click handlers or none. Every click handler hands its action to ControlCenter, so that
 * window must be set before any slot is clicked.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class StoneItem : MonoBehaviour
{
    public MasterStoneWnd ControlCenter;

    // 装备的信息
    private DominateEquipSoltInfo SelfInfo;
    // 玩家自己身上背的宝兽信息
    private DominateBeastProperty SelfBeast;
    // 石头自身信息
    private DominateStoneProperty SelfPro;

    // 自己的解锁等级
    private int SelfLockLevel = 0;
    // 自己的格子
    private int SelfSolt = 0;
    // 要安装石头类型
    private int SelfStoneType;

    /// <summary>
    /// Draws the slot at once after storing its data. Here SelfLockLevel is compared with the
    /// equipment's RankLevel, and SelfSolt also serves as the first key into the equipment table
    /// when the slot is locked.
    /// </summary>
    public void InitEquip(DominateEquipSoltInfo info, int UnlockLevel, int Solt, int StoneType)
    {
        SelfLockLevel = UnlockLevel;
        SelfInfo = info;
        SelfSolt = Solt;
        SelfStoneType = StoneType;
        InitEquipContents();
    }

    /// <summary>
    /// Follows the same flow for a beast slot. SelfLockLevel is checked against the beast's
    /// StarLevel, and SelfInfo is left as it was.
    /// </summary>
    public void InitBeast(DominateBeastProperty info, int UnLockLevel, int Solt, int StoneType)
    {
        SelfBeast = info;
        SelfLockLevel = UnLockLevel;
        SelfSolt = Solt;
        SelfStoneType = StoneType;
        InitBeastContents();
    }

    /// <summary>
    /// In display mode the stone is given directly rather than looked up, and no lock level or
    /// stone type is stored.
    /// </summary>
    public void InitTone(DominateStoneProperty info, int Solt)
    {
        SelfPro = info;
        SelfSolt = Solt;
        InitToneContents();
    }

    /// <summary>
    /// Reads SelfBeast, so InitBeast must have run first. The slot is unlocked when StarLevel &gt;=
    /// SelfLockLevel: star 3 with lock level 3 unlocks, star 2 does not.
    /// </summary>
    public void InitBeastContents()
    {
        if (SelfBeast.StarLevel >= SelfLockLevel)
        {
            transform.Find("lock").gameObject.SetActive(false);
            transform.Find("unlock").gameObject.SetActive(true);

            // 查看这一格子的是否已安装了石头
            SelfPro = UIDataMgr.Ins.StoneListManager.GetStoneProperty(2, SelfBeast.TemplateID, SelfStoneType, SelfSolt);

            // 石头存在
            if (SelfPro.ID != 0)
            {
                // The lookup above passes 2 with the beast's TemplateID, where the equipment path
                // passes 1 with its Type. A returned ID of 0 marks an empty slot. A filled slot
                // shows its level in the label, and its icon and background come from the
                // level-table row for its type and level.
                transform.FindChild("unlock/text").GetComponent<UILabel>().text = string.Format(UICommon.GetTextName(15643), SelfPro.Level.ToString());
                DominateStoneLevelData data = UIDataMgr.Ins.UIMasterData.GetDominateStoneLevelDatasByTypeAndLevel(SelfPro.Type, SelfPro.Level);
                transform.FindChild("unlock/Icon").GetComponent<UISprite>().spriteName = data.Stone_ICON;
                transform.FindChild("unlock/Icon").gameObject.SetActive(true);
                transform.FindChild("unlock/CanInstall").gameObject.SetActive(false);
                transform.FindChild("unlock/Effect_UI_StoneFlash").gameObject.SetActive(true);
                transform.Find("Bg").GetComponent<UISprite>().spriteName = getSpriteName(data.Color);
                // The manager is given the slot minus one, so slot 1 is recorded under 0. The
                // red-point check below uses the same offset.
                UIDataMgr.Ins.StoneListManager._SetEquipBeastStoneItemList(SelfSolt-1, SelfPro);

                // Clicking a filled slot opens the display page instead of trying to install.
                UIEventListener.Get(gameObject).onClick = ChangePageClick;
            }
            // 石头不存在
            else
            {
                // An empty slot gets a grey background and a hint naming the stone type it
                // accepts. Clicking it then tries to install a stone.
                transform.Find("Bg").GetComponent<UISprite>().spriteName = "Hui";
                transform.FindChild("unlock/Icon").gameObject.SetActive(false);
                transform.FindChild("unlock/CanInstall").gameObject.SetActive(true);
                transform.FindChild("unlock/text").GetComponent<UILabel>().text = string.Empty;
                transform.FindChild("unlock/Effect_UI_StoneFlash").gameObject.SetActive(false);
                transform.FindChild("unlock/CanInstall/Install").GetComponent<UILabel>().text = GetColorNameByStoneType(SelfStoneType);

                UIEventListener.Get(gameObject).onClick = InstallClick;
            }
            if (UIDataMgr.Ins.StoneListManager.ControlFourRedPointShow(SelfSolt-1))
            {
                transform.Find("Point").gameObject.SetActive(true);
            }
            else
            {
                transform.Find("Point").gameObject.SetActive(false);
            }
        }
        else
        {
            // The click handler is cleared here so that a handler bound by an earlier unlocked
            // draw of this same item no longer fires.
            transform.Find("Point").gameObject.SetActive(false);
            transform.Find("Bg").GetComponent<UISprite>().spriteName = "Hui";
            transform.FindChild("unlock/Icon").gameObject.SetActive(false);
            transform.Find("lock").gameObject.SetActive(true);
            transform.Find("unlock").gameObject.SetActive(false);
            // The lock text is the star data's Note for the required level, followed by a fixed
            // text entry.
            DominateBeastStarUpData data = UIDataMgr.Ins.BeastBusinessData.GetBeastStarData(SelfLockLevel);
            transform.FindChild("lock/text").GetComponent<UILabel>().text = data.Note + UICommon.GetTextName(90100709);
            UIEventListener.Get(gameObject).onClick = null;
        }
    }

    /// <summary>
    /// This is the equipment counterpart of InitBeastContents. It reads SelfInfo, so InitEquip must
    /// run first, and it unlocks when RankLevel &gt;= SelfLockLevel.
    /// </summary>
    public void InitEquipContents()
    {
        if (SelfInfo.RankLevel >= SelfLockLevel)
        {
            transform.Find("lock").gameObject.SetActive(false);
            transform.Find("unlock").gameObject.SetActive(true);

            // 装备的格子
            SelfPro = UIDataMgr.Ins.StoneListManager.GetStoneProperty(1, SelfInfo.Type, SelfStoneType, SelfSolt);

            if (SelfPro.ID != 0)
            {
                transform.FindChild("unlock/text").GetComponent<UILabel>().text = string.Format(UICommon.GetTextName(15643), SelfPro.Level.ToString());
                DominateStoneLevelData data = UIDataMgr.Ins.UIMasterData.GetDominateStoneLevelDatasByTypeAndLevel(SelfPro.Type, SelfPro.Level);
                transform.FindChild("unlock/Icon").GetComponent<UISprite>().spriteName = data.Stone_ICON;
                transform.FindChild("unlock/Icon").gameObject.SetActive(true);
                transform.FindChild("unlock/CanInstall").gameObject.SetActive(false);
                transform.FindChild("unlock/Effect_UI_StoneFlash").gameObject.SetActive(true);
                transform.Find("Bg").GetComponent<UISprite>().spriteName = getSpriteName(data.Color);
                UIDataMgr.Ins.StoneListManager._SetEquipBeastStoneItemList(SelfSolt - 1, SelfPro);

                UIEventListener.Get(gameObject).onClick = ChangePageClick;
            }
            else
            {
                transform.FindChild("unlock/Icon").gameObject.SetActive(false);
                transform.Find("Bg").GetComponent<UISprite>().spriteName = "Hui";
                transform.FindChild("unlock/CanInstall").gameObject.SetActive(true);
                transform.FindChild("unlock/text").GetComponent<UILabel>().text = string.Empty;
                transform.FindChild("unlock/Effect_UI_StoneFlash").gameObject.SetActive(false);
                transform.FindChild("unlock/CanInstall/Install").GetComponent<UILabel>().text = GetColorNameByStoneType(SelfStoneType);

                UIEventListener.Get(gameObject).onClick = InstallClick;
            }
            if (UIDataMgr.Ins.StoneListManager.ControlFourRedPointShow(SelfSolt-1))
            {
                transform.Find("Point").gameObject.SetActive(true);
            }
            else
            {
                transform.Find("Point").gameObject.SetActive(false);
            }
        }
        else
        {
            transform.Find("Point").gameObject.SetActive(false);
            transform.Find("Bg").GetComponent<UISprite>().spriteName = "Hui";
            transform.Find("lock").gameObject.SetActive(true);
            transform.Find("unlock").gameObject.SetActive(false);
            // The table is indexed by slot, then by unlock level: slot 2 with lock level 5 reads
            // DominateEquipDatas[2][5], so both keys must be present. The row's Color picks the
            // lock label through GetNameByRankColor.
            DominateEquip data = UIDataMgr.Ins.UIMasterData.DominateEquipDatas[SelfSolt][SelfLockLevel];
            transform.FindChild("lock/text").GetComponent<UILabel>().text = GetNameByRankColor(data.Color);
            UIEventListener.Get(gameObject).onClick =  null;
        }
    }

    // ************** 展示页面 ***************
    public void InitToneContents()
    {
        // The show object is fetched up front because both branches toggle it. This mode never
        // touches the lock and unlock objects, the red point or the stone-type hint.
        GameObject showObj = transform.FindChild("unlock/show").gameObject;
        if (SelfPro.ID != 0)
        {
            showObj.SetActive(true);
            // This view shows the stone's Count, where the slot views show its level.
            showObj.transform.Find("num").GetComponent<UILabel>().text = SelfPro.Count.ToString();
            DominateStoneLevelData data = UIDataMgr.Ins.UIMasterData.GetDominateStoneLevelDatasByTypeAndLevel(SelfPro.Type, SelfPro.Level);
            transform.FindChild("unlock/Icon").GetComponent<UISprite>().spriteName = data.Stone_ICON;
            transform.Find("Bg").GetComponent<UISprite>().spriteName = getSpriteName(data.Color);
            transform.FindChild("unlock/Icon").gameObject.SetActive(true);
            // A shown stone opens the removal view when clicked, while an empty entry gets no
            // handler.
            UIEventListener.Get(gameObject).onClick = DeleteStoneClick;
        }
        else
        {
            showObj.SetActive(false);
            transform.Find("Bg").GetComponent<UISprite>().spriteName = "Hui";
            transform.FindChild("unlock/Icon").gameObject.SetActive(false);
            UIEventListener.Get(gameObject).onClick =null;
        }
    }

    // ******************* 按钮点击事件 *******************
    // 镶嵌按钮点击事件
    private void InstallClick(GameObject go)
    {
        // The manager fills temp only when it returns true. Only temp.ID is then sent, paired with
        // this item's slot.
        DominateStoneProperty temp;
        temp = new DominateStoneProperty();
        if (UIDataMgr.Ins.StoneListManager.ControlInsTallToTheSoltPosition(ref temp, SelfStoneType))
        {
            SoundManager.Instance.PlayBtnScrollOpenSound();
            DominateStonePutOnInfo t;
            t = new DominateStonePutOnInfo();
            t.ID = temp.ID;
            // The slot is narrowed to sbyte, so it must lie within -128..127 to arrive unchanged.
            t.Slot =  (sbyte)SelfSolt;
            List<DominateStonePutOnInfo> list = new List<DominateStonePutOnInfo>();
            list.Add(t);
            // 镶嵌宝兽石头
            if (UIDataMgr.Ins.StoneListManager.GetCurrentType() == StonePageType.AnimalUp)
            {
                ControlCenter._DominateStonePutOnBeast(SelfBeast.TemplateID, list);
            }
            // 龙晶装备石头
            else if (UIDataMgr.Ins.StoneListManager.GetCurrentType() == StonePageType.Equip)
            {
                ControlCenter._DominateStonePutOnEquip(SelfInfo.Type, list);
            }
        }
        else
        {
            //弹出石头库界面
             SoundManager.Instance.PlayButtonClickSound();
            // When the manager returns false, the window is asked to open its other screen with
            // the stone type this slot needs.
            ControlCenter.ShowBoghtScreen(SelfStoneType);
        }
    }

    // 顿悟塔界面切换到展示界面
    private void ChangePageClick(GameObject go)
    {
        // The manager's stone item list is initialised before the display page receives this slot
        // and its stone.
        SoundManager.Instance.PlayButtonClickSound();
        UIDataMgr.Ins.StoneListManager.InitStoneItemList();
        ControlCenter.ShowToneScreenPage(SelfSolt, SelfPro);
    }
    // 删除选项出来
    private void DeleteStoneClick(GameObject go)
    {
        // Uses SelfPro as it stood at the last draw, so it shows the stone that was on screen when
        // clicked.
        SoundManager.Instance.PlayButtonClickSound();
        ControlCenter.ShowItemShowScreen(true, SelfPro, true, SelfSolt);
    }

    // 根据颜色获取底框图标
    private string getSpriteName(int colors)
    {
        // Maps the level table's Color values 1..7 to a background sprite. Value 1 gives the same
        // grey used for empty and locked slots, 6 and 7 share one sprite, and any other value
        // yields string.Empty.
        string name = string.Empty;
        switch (colors)
        {
            case 1:
                name = "Hui";
                break;
            case 2:
                name = "Lv.PNG";
                break;
            case 3:
                name = "Lan.PNG";
                break;
            case 4:
                name = "Zi.PNG";
                break;
            case 5:
                name = "ShengHuang";
                break;
            case 6:
                name = "Hong";
                break;
            case 7:
                name = "Hong";
                break;
        }
        return name;
    }

    /// <summary> 還未裝備時底下的淺灰色文字 </summary>
    public string GetColorNameByStoneType(int type)
    {
        // Only types 1..8 are matched. Type 7 and any unmatched type, such as 0 or 9, share one
        // text entry.
        string name = string.Empty;
        switch (type)
        {
            case 8:
                name = UICommon.GetTextName(90100701);
                break;
            case 5:
                name = UICommon.GetTextName(90100702);
                break;
            case 4:
                name = UICommon.GetTextName(90100704);
                break;
            case 2:
                name = UICommon.GetTextName(90100703);
                break;
            case 3:
                name = UICommon.GetTextName(90100705);
                break;
            case 1:
                name = UICommon.GetTextName(90100706);
                break;
            case 6:
                name = UICommon.GetTextName(90100707);
                break;
            case 7:
                name = UICommon.GetTextName(90100708);
                break;
            default:
                name = UICommon.GetTextName(90100708);
                break;
        }
        return name;
    }

    /// <summary>
    /// Called with the equipment row's Color. Value 1 and any unmatched value share the first text
    /// entry, so 8 shows the same label as 1.
    /// </summary>
    public string GetNameByRankColor(int rank)
    {
        string name = string.Empty;

        switch (rank)
        {
            case 1:
                name = UICommon.GetTextName(90100726);
                break;
            case 2:
                name = UICommon.GetTextName(90100727);
                break;
            case 3:
                name = UICommon.GetTextName(90100728);
                break;
            case 4:
                name = UICommon.GetTextName(90100729);
                break;
            case 5:
                name = UICommon.GetTextName(90100730);
                break;
            case 6:
                name = UICommon.GetTextName(90100731);
                break;
            case 7:
                name = UICommon.GetTextName(90100732);
                break;
            default:
                name = UICommon.GetTextName(90100726);
                break;
        }
        return name;
    }
}
