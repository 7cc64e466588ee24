/*
 * Drives a stone-socketing panel that works in two modes, equipment and beast, chosen by
 * StoneListManager's current type. GetEquipContentsShow or GetAnimalContentsAndShow fills a keyed
 * dictionary, makes the entry at mPreFrame current and renders it through the matching Dealwith
 * method. InitEquipOrAnimalsShows then passes the dictionary's values to a scrolling panel, whose
 * callbacks draw each cell and toggle the left and right arrows. Clicking a cell stores its index
 * in mPreFrame and re-renders that item's four holes and the filtered bag. A second view,
 * mToneShow, shows the stone being upgraded, its slot list and its experience bars. Put-off and
 * level-up requests go out through PlayerClientCellInvoker, while ControlCenter holds the page and
 * synthesis flags.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class StoneEquipBeastControl : MonoBehaviour
{
    /// <summary>
    /// Index of the selected cell, shared by both modes. The Get methods compare it with their loop
    /// index, EquipAndToneClick sets it from the cell name's number, and the refresh callback
    /// compares it with the panel index, so all three numberings must agree.
    /// </summary>
    int mPreFrame = 0;
    /// <summary>
    /// Equipment data keyed by DominateEquip.Type, rebuilt on every GetEquipContentsShow call. Its
    /// values, in enumeration order, feed the scrolling panel, and its Count bounds the arrow
    /// scrolling.
    /// </summary>
    Dictionary<int, DominateEquip> GodToneEquipList = new Dictionary<int, DominateEquip>();
    /// <summary>
    /// Beast base data keyed by ID, rebuilt by GetAnimalContentsAndShow. It holds every beast in
    /// the table, owned or not.
    /// </summary>
    Dictionary<int, DominateBeastBaseData> GodToneAnimalList = new Dictionary<int, DominateBeastBaseData>();

    public MasterStoneWnd ControlCenter;
    public BagStoneControl mBagStoneControl;
    public GameObject mLeftBtn;
    public GameObject mRightBtn;
    public GameObject EquipAndAnimalShow;
    public Transform mListTrans;
    public UIDragPanelOptimise EquipAndAnimalPanelOptise;
	public GameObject mToneShow;
    public Transform mToneListTrans;

    public GameObject mEquipBtn;
    public GameObject mAnimalBtn;
    public GameObject mAllPower;
    public GameObject mShowPowerScreen;
    public GameObject StarupBtn;
	public GameObject DownBtn;
    public GameObject mReturnBtn;
    public UISlider mProcessBar;
    public UISlider mProcessBar2;

    public Transform mShowItem;

    public Transform mHeChengTeXiao;

	/// <summary>
	/// Both arrows share one handler, and both tabs share another; each handler tells its buttons
	/// apart by GameObject name. StarupBtn is not bound here, because RefeshCurrentTonePutInScreen
	/// assigns or removes its handler according to the stone's level.
	/// </summary>
	void Awake()
	{
        UIEventListener.Get(mLeftBtn).onClick = ControlEquipAndAnimalPanelMoveClick;
        UIEventListener.Get(mRightBtn).onClick = ControlEquipAndAnimalPanelMoveClick;
        UIEventListener.Get(mEquipBtn).onClick = ControlEquipAndAnimalPanelShowClick;
        UIEventListener.Get(mAnimalBtn).onClick = ControlEquipAndAnimalPanelShowClick;
        UIEventListener.Get(mReturnBtn).onClick = ReturnBtnClick;
        UIEventListener.Get(DownBtn).onClick = DownBtnClick;
        UIEventListener.Get(mAllPower).onClick = mAllPowerClick;
    }
    /// <summary>
    /// Returns the selection to the first cell. When called before a Get method, this makes the
    /// first entry the one that method sets as current.
    /// </summary>
    public void SetPreFrameIndex()
    {
        mPreFrame = 0;
    }
    /// <summary>
    /// 御魔装备过滤显示数据
    /// </summary>
    public void GetEquipContentsShow()
    {
        GodToneEquipList.Clear();
        for (int i = 0; i < 8; i++)
        {
            // Made fresh each pass, so a slot found on one pass cannot leak its values into the
            // default used on the next.
            DominateEquipSoltInfo DominateInfo = new DominateEquipSoltInfo();
            //如果取不到type和index对应的对象，给定一个默认值
            if (!this.TryGetDominateEquipSlotInfo(ref DominateInfo, (i + 1)))
            {
                DominateInfo.Type = (sbyte)(i + 1);
                DominateInfo.RankLevel = 0;
                DominateInfo.StrengthLevel = 0;
                DominateInfo.StarLevel = 0;
                DominateInfo.StrengthBreak = 0;
            }
            // Indexed first by type and then by rank level, so the cell shows the equipment data
            // for the player's current rank.
            DominateEquip currentDominateEquipdata = UIDataMgr.Ins.UIMasterData.DominateEquipDatas[(i + 1)][DominateInfo.RankLevel];
            // Dictionary.Add throws if two types resolve to data with the same Type.
            GodToneEquipList.Add(currentDominateEquipdata.Type, currentDominateEquipdata);
            if (i == mPreFrame)
            {                          
                UIDataMgr.Ins.StoneListManager.SetmCurrentDominateEquip(currentDominateEquipdata);
                DealwithDonimateEquipShow();              
            }
        }
        InitEquipOrAnimalsShows();
    }
    /// <summary>
    /// 御用 显示
    /// </summary>
    public void GetAnimalContentsAndShow()
    {
        GodToneAnimalList.Clear();
        List<DominateBeastBaseData> DominateBeastBaseDataCollectList = new List<DominateBeastBaseData>();
        // Replaces the empty list from the line above with a reference to the table's own Datas
        // list.
        DominateBeastBaseDataCollectList = ViSealedXMLHashDB<DominateBeastBaseData, DominateBeastBaseDataCollect>.Datas;
        for (int i = 0; i < DominateBeastBaseDataCollectList.Count; i++)
        {
            // The current beast is set before it is added to the dictionary; only the manager's
            // copy is needed for rendering.
            if (i == mPreFrame)
            {
                UIDataMgr.Ins.StoneListManager.SetmCurrentBeastBaseData(DominateBeastBaseDataCollectList[i]);
                DealwithDonimateAnimalShow();
            }
            GodToneAnimalList.Add(DominateBeastBaseDataCollectList[i].ID, DominateBeastBaseDataCollectList[i]);
        }
        InitEquipOrAnimalsShows();
    }
    /// <summary>
    /// 处理御魔装备显示
    /// </summary>
    public void DealwithDonimateEquipShow()
    {
        Transform currentShowItem = EquipAndAnimalShow.transform.Find("ShowItem");
        GameObject starss = currentShowItem.Find("Stars").gameObject;
        starss.SetActive(false);
        Transform currentIconTrans = currentShowItem.Find("P_UIRoleItemIcon");
        DominateEquip currentDominateEquip = UIDataMgr.Ins.StoneListManager.GetmCurrentDominateEquip();
        GameObject evoLevelSprite = currentShowItem.Find("Evo").gameObject;
        evoLevelSprite.SetActive(true);
        UICommon.SetItemEvoToken(evoLevelSprite, currentDominateEquip.Color, currentDominateEquip.EvoToken);
        //4个孔位置显示
        DominateEquipStoneUnlockData DominateEquipStoneDatas = UIDataMgr.Ins.UIMasterData.GetDominateEquipStoneUnlockDataByEquipType(currentDominateEquip.Type);
        if(DominateEquipStoneDatas != null)
        {
            
            // The stone type each hole accepts, by hole order. It is paired index for index with
            // the unlock values below, and it also filters the bag list.
            List<int> StoneTypeList = new List<int>();
            StoneTypeList.Add(DominateEquipStoneDatas.Hole_Type_1);
            StoneTypeList.Add(DominateEquipStoneDatas.Hole_Type_2);
            StoneTypeList.Add(DominateEquipStoneDatas.Hole_Type_3);
            StoneTypeList.Add(DominateEquipStoneDatas.Hole_Type_4);
            // Resets the manager's slot item list before the four hole items are initialised.
            UIDataMgr.Ins.StoneListManager.InitEquipBeastStoneItemList();
            DominateEquipSoltInfo DominateInfo = new DominateEquipSoltInfo();
            List<int> TypeList = new List<int>();
            TypeList.Add(DominateEquipStoneDatas.Hole_Unlock_1);
            TypeList.Add(DominateEquipStoneDatas.Hole_Unlock_2);
            TypeList.Add(DominateEquipStoneDatas.Hole_Unlock_3);
            TypeList.Add(DominateEquipStoneDatas.Hole_Unlock_4);
            // Both branches make the same calls. The owned case passes the player's slot info; the
            // other passes empty info with only Type set. Either way, the first four children of
            // mListTrans receive slot numbers 1 to 4.
            if (TryGetDominateEquipSlotInfo(ref DominateInfo, currentDominateEquip.Type))
            {
                for (int i = 0; i < TypeList.Count; ++i)
                {
                    Transform battleProperties = mListTrans.GetChild(i);
                    battleProperties.GetComponent<StoneItem>().InitEquip(DominateInfo, TypeList[i], i+1, StoneTypeList[i]);
                }
            }
            else
            {

                DominateInfo.Type = (sbyte)currentDominateEquip.Type;
                for (int i = 0; i < TypeList.Count; ++i)
                {
                    Transform battleProperties = mListTrans.GetChild(i);
                    battleProperties.GetComponent<StoneItem>().InitEquip(DominateInfo, TypeList[i], i+1, StoneTypeList[i]);
                }
            }
            //头像显示
            currentIconTrans = UIItemTempleteFactory.CreateItemTemplete(UICommon.GetConsumeItems(currentDominateEquip.Type, (ulong)RoleItemType.BossItem),
                    Vector3.one * 0.81f, Vector3.zero, currentShowItem, currentDominateEquip.EquipRank, 0, false, "", "", "",
                    DominateInfo.StrengthLevel != 0 ? "+"+DominateInfo.StrengthLevel.ToString() : string.Empty, currentIconTrans == null ? null : currentIconTrans.gameObject).transform;
            // Turning off the icon's collider keeps it from taking NGUI clicks.
            currentIconTrans.GetComponent<BoxCollider>().enabled = false;
            // The bag shows only stones whose types match this item's holes.
            mBagStoneControl.ShowBagItemContentsShow(StoneTypeList, UIDataMgr.Ins.StoneListManager.GetStoneList(), UIDataMgr.Ins.StoneListManager.GetCurretnIsStonePage());
        }
        mBagStoneControl.SetBoughtText(false);
    }
    /// <summary>
    /// 设置当前御魔装备和御兽显示
    /// </summary>
    /// <param name="IsTrue"></param>
    public void SetCurrentEquipAndBeaset(bool IsTrue)
    {
        EquipAndAnimalShow.SetActive(!IsTrue);
		mToneShow.SetActive(IsTrue);
    }
    /// <summary>
    /// 刷新当前元素槽位数据显示
    /// </summary>
    public void RefeshCurrentTonePutInScreen()
    {
        int CanBeUseExpAll = 0;
        List<DominateStoneProperty> strList = UIDataMgr.Ins.StoneListManager._GetStoneItemList();
        for (int i = 0; i < strList.Count; ++i)
        {
            // mToneListTrans needs at least as many children as the slot list has entries.
            Transform item2 = mToneListTrans.GetChild(i);
            CanBeUseExpAll += strList[i].Exp * strList[i].Count;
            item2.GetComponent<StoneItem>().InitTone(strList[i], i + 1);
        }
        // The current stone comes from the stored stone base data ID. Its type and level then
        // select the level data that supplies the icon, color, MaxExp and attributes.
        DominateStoneProperty currentStoneProperty = UIDataMgr.Ins.StoneListManager.GetStonePropertys(UIDataMgr.Ins.StoneListManager.GetmCureentStoneBaseDataID());
        DominateStoneLevelData CurrentStoneLevelDataByTypeAndLevel = UIDataMgr.Ins.UIMasterData.GetDominateStoneLevelDatasByTypeAndLevel(currentStoneProperty.Type, currentStoneProperty.Level);
        //头像显示处理
        mShowItem.Find("Icon").GetComponent<UISprite>().spriteName = CurrentStoneLevelDataByTypeAndLevel.Stone_ICON;
        mShowItem.Find("Icon/text").GetComponent<UILabel>().text = string.Format(UICommon.GetTextName(15643), currentStoneProperty.Level.ToString());
        mShowItem.Find("Bg").GetComponent<UISprite>().spriteName = GetSpriteName(CurrentStoneLevelDataByTypeAndLevel.Color);
        // mProcessBar shows the stone's own progress, and mProcessBar2 shows its progress after
        // the offered experience is added. Example: Exp 20, offered 40 and MaxExp 100 give bars of
        // 0.2 and 0.6 and the label "60/100".
        float CurrentValue = (currentStoneProperty.Exp * 1.0f) / (CurrentStoneLevelDataByTypeAndLevel.MaxExp * 1.0f);
        float CurrentValue2 = ((CanBeUseExpAll + currentStoneProperty.Exp) * 1.0f) / (CurrentStoneLevelDataByTypeAndLevel.MaxExp * 1.0f);
        mProcessBar.transform.Find("Label").GetComponent<UILabel>().text = (CanBeUseExpAll + currentStoneProperty.Exp).ToString() + "/" + CurrentStoneLevelDataByTypeAndLevel.MaxExp.ToString();
        mProcessBar2.value = CurrentValue2;
        mProcessBar.value = CurrentValue;
        // The first attribute row is written only when its value is above 0 and is never hidden
        // here. The second row is shown or hidden according to its value.
        if (CurrentStoneLevelDataByTypeAndLevel.AttrValue_1 > 0)
        {
            PropertyIndex kugu = UICommon.GetPropertyIndexByAttriName(CurrentStoneLevelDataByTypeAndLevel.AttrType_1);
            string first = UICommon.GetAttriNameByPropertyIndex(kugu);
            mToneShow.transform.Find("ShowJiaCheng/first/text").GetComponent<UILabel>().text = first + ":";
            mToneShow.transform.Find("ShowJiaCheng/first/show").GetComponent<UILabel>().text = "+" + CurrentStoneLevelDataByTypeAndLevel.AttrValue_1;
        }
        if (CurrentStoneLevelDataByTypeAndLevel.AttrValue_2 > 0)
        {
            PropertyIndex kugu = UICommon.GetPropertyIndexByAttriName(CurrentStoneLevelDataByTypeAndLevel.AttrType_2);
            string second = UICommon.GetAttriNameByPropertyIndex(kugu);
            mToneShow.transform.Find("ShowJiaCheng/second").gameObject.SetActive(true);
            mToneShow.transform.Find("ShowJiaCheng/second/text").GetComponent<UILabel>().text = second + ":";
            mToneShow.transform.Find("ShowJiaCheng/second/show").GetComponent<UILabel>().text = "+" + CurrentStoneLevelDataByTypeAndLevel.AttrValue_2;
        }
        else
        {
            mToneShow.transform.Find("ShowJiaCheng/second").gameObject.SetActive(false);
        }
        
        // At level 10 the progress label is hidden, the click handler is removed and the button
        // gets the "AnNiuHui" sprite. Below level 10 the handler and the "LingQuAnNiu" sprite are
        // restored, so the button always follows the stone now shown.
        if (currentStoneProperty.Level == 10) {
            mToneShow.transform.Find("ShowItem/ProcessBar/Label").gameObject.SetActive(false);
            UIEventListener.Get(StarupBtn).onClick = null;
            StarupBtn.transform.Find("Background").GetComponent<UISprite>().spriteName = "AnNiuHui";
        }
        else
        {
            mToneShow.transform.Find("ShowItem/ProcessBar/Label").gameObject.SetActive(true);
            UIEventListener.Get(StarupBtn).onClick = StarupBtnClick;
            StarupBtn.transform.Find("Background").GetComponent<UISprite>().spriteName = "LingQuAnNiu";
        }
        // Clears the synthesis flag that StarupBtnClick sets when it sends a level-up.
        ControlCenter.SetIsHeCheng(false);
    }
    /// <summary>
    /// 获取spriteName
    /// </summary>
    /// <param name="color"></param>
    /// <returns></returns>
    private string GetSpriteName(int color)
    {
        string SpriteName = string.Empty;
        switch (color)
        {
            case 1:
                break;
            case 2:
                break;
            case 3:
                SpriteName = "GodToneBlueDi";
                break;
            case 4:
                SpriteName = "ZiYuan";
                break;
            case 5:
                SpriteName = "ChengYuan";
                break;
            case 6:
                break;
            case 7:
                break;
            default:
                SpriteName = "GodToneBlueDi";
                break;
        }
        return SpriteName;
    }
	/// <summary>
	/// Puts a stone into a slot or clears one. A put first looks for a slot with the same ID, then
	/// for the first slot with ID 0. Example: with slot IDs [7,0,0], ID 7 goes to slot 0 and ID 9
	/// to slot 1. If no slot matches, nothing changes, but ShowToneConetents still runs.
	/// </summary>
	public void ShowToneList (DominateStoneProperty str ,bool IsPut, int Solt)
	{
        List<DominateStoneProperty> strList_Temp =  UIDataMgr.Ins.StoneListManager._GetStoneItemList();
        if (IsPut)
        {
            int CurrentPutIn = -1;
            //同类型填充
            for (int i = 0; i < strList_Temp.Count; ++i)
            {
                if (strList_Temp[i].ID == str.ID)
                {
                    CurrentPutIn = i;
                    break;
                }
            }
            //不同类型重新填充
            if (CurrentPutIn == -1)
            {
                for (int i = 0; i < strList_Temp.Count; ++i)
                {
                    if (strList_Temp[i].ID == 0)
                    {
                        CurrentPutIn = i;
                        break;
                    }
                }
            }
            if (CurrentPutIn != -1)
            {
                UIDataMgr.Ins.StoneListManager._SetStoneItemList(CurrentPutIn, str);
                Transform item = mToneListTrans.GetChild(CurrentPutIn);
                // StoneItem slots are numbered from 1, so the 0-based list index is passed plus
                // one.
                item.GetComponent<StoneItem>().InitTone(str, CurrentPutIn + 1);
            }
        }
        else
        {
            // An emptied slot is marked by ID 0, the same marker the put search and
            // DealWithHeChengTeXiao check for.
            DominateStoneProperty Ds = new DominateStoneProperty();
            Ds.ID = 0;
            Ds.Count = 0;
            // Solt is 1-based. It is converted to a 0-based index for both the manager list and
            // the child transform.
            UIDataMgr.Ins.StoneListManager._SetStoneItemList(Solt - 1, Ds);
            Transform item = mToneListTrans.GetChild(Solt - 1);
            item.GetComponent<StoneItem>().InitTone(Ds, Solt);
        }
        ControlCenter.ShowToneConetents();	
	}
    /// <summary>
    /// 处理御兽显示
    /// </summary>
    public void DealwithDonimateAnimalShow()
    {
        Transform currentShowItem = EquipAndAnimalShow.transform.Find("ShowItem");
        GameObject evoLevelSprite = currentShowItem.Find("Evo").gameObject;
        evoLevelSprite.SetActive(false);
        Transform currentIconTrans = currentShowItem.Find("P_UIRoleItemIcon");
        DominateBeastBaseData currentDominateBeasetBase = UIDataMgr.Ins.StoneListManager.GetCurrentBeastBaseData();
        DominateBeastProperty DominateBeastInfo = new DominateBeastProperty();
        if (TryGetDominateBeastSlotInfo(ref DominateBeastInfo, currentDominateBeasetBase.ID))
        {
            Transform currentStarLevel = currentShowItem.Find("Stars");
            currentStarLevel.gameObject.SetActive(true);
            // The player's StarLevel selects star-up data, which supplies both the number of stars
            // and the type that picks the star sprite.
            DominateBeastStarUpData currentStarValue = UIDataMgr.Ins.BeastBusinessData.GetBeastStarData(DominateBeastInfo.StarLevel);
            string starName = getStarName(currentStarValue.Type);
            int currentStar = currentStarValue.Star;
            // The star children are named "0", "1" and so on. Those below currentStar are shown
            // with the sprite; the rest are hidden.
            for (int i = 0; i < currentStarLevel.childCount; ++i)
            {
                if (i < currentStar)
                {
                    currentStarLevel.Find(string.Empty + i).gameObject.SetActive(true);
                    currentStarLevel.Find(string.Empty + i).GetComponent<UISprite>().spriteName = starName;
                }
                else
                {
                    currentStarLevel.Find(string.Empty + i).gameObject.SetActive(false);
                }
            }
            // Star counts of 2 and 4 place the row at x 19; all other counts use x 13.
            if (currentStar == 2 || currentStar == 4)
            {
                currentStarLevel.localPosition = new Vector3(19, -41, 0);
            }
            else
            {
                currentStarLevel.localPosition = new Vector3(13, -41, 0);
            }
            // The shader is set on the existing icon's texture, before the icon is rebuilt below.
            UIItemTempleteFactory.GetTexture(currentIconTrans).shader = ControlCenter.GetmyTransparentShader();
        }
        else
        {
            UIItemTempleteFactory.GetTexture(currentIconTrans).shader = ControlCenter.GetmyGeytransparentShader();
            currentShowItem.Find("Stars").gameObject.SetActive(false);
        }

        // The icon is built as a HeroItem from the beast's MonsterID at 0.78 scale, reusing the
        // existing icon object.
        currentIconTrans = UIItemTempleteFactory.CreateItemTemplete(
            UICommon.GetConsumeItems(currentDominateBeasetBase.MonsterID, (ulong)RoleItemType.HeroItem),
            Vector3.one * 0.78f, Vector3.zero, currentShowItem, 0, 0, false, "", "", "",
            string.Empty, currentIconTrans == null ? null : currentIconTrans.gameObject).transform;
        currentIconTrans.GetComponent<BoxCollider>().enabled = false;
        DominateBeastStoneUnlockData DominateBeastStoneDatas = UIDataMgr.Ins.UIMasterData.GetDominateBeastStoneUnlockDatasByBeastType(currentDominateBeasetBase.ID);
        if(DominateBeastStoneDatas != null)
        {
            List<int> StoneTypeList = new List<int>();
            StoneTypeList.Add(DominateBeastStoneDatas.Hole_Type_1);
            StoneTypeList.Add(DominateBeastStoneDatas.Hole_Type_2);
            StoneTypeList.Add(DominateBeastStoneDatas.Hole_Type_3);
            StoneTypeList.Add(DominateBeastStoneDatas.Hole_Type_4);
            UIDataMgr.Ins.StoneListManager.InitEquipBeastStoneItemList();
            List<int> TypeList = new List<int>();
            TypeList.Add(DominateBeastStoneDatas.Hole_Unlock_1);
            TypeList.Add(DominateBeastStoneDatas.Hole_Unlock_2);
            TypeList.Add(DominateBeastStoneDatas.Hole_Unlock_3);
            TypeList.Add(DominateBeastStoneDatas.Hole_Unlock_4);
            // temp stays default when the beast is not owned. Both branches then make the same
            // InitBeast calls on the first four children of mListTrans.
            DominateBeastProperty temp = new DominateBeastProperty();
            if (TryGetDominateBeastSlotInfo(ref temp, currentDominateBeasetBase.ID))
            {
                for (int i = 0; i < TypeList.Count; ++i)
                {
                    Transform battleProperties = mListTrans.GetChild(i);
                    battleProperties.GetComponent<StoneItem>().InitBeast(temp, TypeList[i], i+1, StoneTypeList[i]);
                }
            }
            else
            {
                for (int i = 0; i < TypeList.Count; ++i)
                {
                    Transform battleProperties = mListTrans.GetChild(i);
                    battleProperties.GetComponent<StoneItem>().InitBeast(temp, TypeList[i], i + 1, StoneTypeList[i]);
                }
            }
            // Unlike the equipment path, the bag here is filtered by the manager's beast unlock
            // type list rather than by the local StoneTypeList.
            mBagStoneControl.ShowBagItemContentsShow(UIDataMgr.Ins.StoneListManager.GetBeastStoneJieSuoTypeList(), UIDataMgr.Ins.StoneListManager.GetStoneList(), UIDataMgr.Ins.StoneListManager.GetCurretnIsStonePage());
        }
        mBagStoneControl.SetBoughtText(false);
    }
    /// <summary>
    /// Maps a star type to a sprite name. Types 1 to 6 each have a sprite; any other value falls
    /// back to the type 1 sprite.
    /// </summary>
    private string getStarName(int type)
    {
        switch (type)
        {
            case 1:
                return "LvXing";
            case 2:
                return "LanXing";
            case 3:
                return "ZiXing";
            case 4:
                return "ChengXing";
            case 5:
                return "HongXing";
            case 6:
                return "JinXing";
            default:
                return "LvXing";
        }
    }
    /// <summary>
    /// Feeds a copy of the current mode's values to the scrolling panel and scrolls back to
    /// position 0. The 4 passed to Begin matches the step used by the arrow buttons. An empty
    /// dictionary returns early, which leaves the panel with its earlier content, and other page
    /// types do nothing.
    /// </summary>
    private void InitEquipOrAnimalsShows()
    {
        //左右侧装备显示  
        if (UIDataMgr.Ins.StoneListManager.GetCurrentType() == StonePageType.Equip)
        {
            if(GodToneEquipList == null || GodToneEquipList.Count == 0)
            {
                return;
            }
            List<DominateEquip> equipList = new List<DominateEquip>();
            equipList.AddRange(GodToneEquipList.Values);
            EquipAndAnimalPanelOptise.Begin(equipList, _OnRefreshFunctionViewCallback, 4, 0, 0, null, _OnItemIndexChangeCallback);
            EquipAndAnimalPanelOptise.ForceScroll(0);
        }
        else if (UIDataMgr.Ins.StoneListManager.GetCurrentType() == StonePageType.AnimalUp)
        {
            if (GodToneAnimalList == null || GodToneAnimalList.Count == 0)
            {
                return;
            }
            List<DominateBeastBaseData> animalList = new List<DominateBeastBaseData>();
            animalList.AddRange(GodToneAnimalList.Values);
            EquipAndAnimalPanelOptise.Begin(animalList, _OnRefreshFunctionViewCallback, 4, 0, 0, null, _OnItemIndexChangeCallback);
            EquipAndAnimalPanelOptise.ForceScroll(0);
        }
    }
    /// <summary>
    /// 元素和装备的单个item点击
    /// </summary>
    /// <param name="go"></param>
    private void EquipAndToneClick(GameObject go)
    {
        SoundManager.Instance.PlayButtonClickSound();
        // The stone page flag is set first and cleared again only when the cell name parses.
        ControlCenter.SetIsStonePage(true);
        string key = go.name.Substring(5);
        int keyValue = 0;
        if (int.TryParse(key, out keyValue))
        {
            // Every selection frame under "gc" is hidden before the clicked cell's frame is shown,
            // so only one frame is visible.
            SetAllClosenFrame(EquipAndAnimalPanelOptise.transform.Find("gc"));
            mPreFrame = keyValue;
            go.transform.FindChild("ChosenFrame").gameObject.SetActive(true);
            ControlCenter.SetIsStonePage(false);
            string tString =  go.transform.Find("Text").GetComponent<UILabel>().text;
            int tKey = 0;
            if (int.TryParse(tString, out tKey))
            {
                if (UIDataMgr.Ins.StoneListManager.GetCurrentType() == StonePageType.Equip)
                {
                    if (GodToneEquipList.ContainsKey(tKey))
                    {
                        UIDataMgr.Ins.StoneListManager.SetmCurrentDominateEquip(GodToneEquipList[tKey]);
                        DealwithDonimateEquipShow();
                    }
                }
                else if (UIDataMgr.Ins.StoneListManager.GetCurrentType() == StonePageType.AnimalUp)
                {
                    if (GodToneAnimalList.ContainsKey(tKey))
                    {
                        UIDataMgr.Ins.StoneListManager.SetmCurrentBeastBaseData(GodToneAnimalList[tKey]);
                        DealwithDonimateAnimalShow();
                    }
                }
            }
        }
    }
    /// <summary>
    /// The tab checkmarks flip only when ControlCenter accepts the page change. The synthesis flag
    /// is cleared in every case.
    /// </summary>
    private void ControlEquipAndAnimalPanelShowClick(GameObject go)
    {
        SoundManager.Instance.PlayButtonClickSound();
        if (go.name.Equals("AnimalBtn"))
        {
            if (ControlCenter.ChangeCurrentStonePageAndType(StonePageType.AnimalUp, true, false))
            {
                go.transform.Find("Checkmark").gameObject.SetActive(true);
                mEquipBtn.transform.Find("Checkmark").gameObject.SetActive(false);
            }
        }
        else if (go.name.Equals("EquipBtn"))
        {
            if (ControlCenter.ChangeCurrentStonePageAndType(StonePageType.Equip, true, false))
            {
                go.transform.Find("Checkmark").gameObject.SetActive(true);
                mAnimalBtn.transform.Find("Checkmark").gameObject.SetActive(false);
            }
        }   
        ControlCenter.SetIsHeCheng(false);       
    }
    /// <summary>
    /// Puts the tabs in their starting state: equipment checked, beast unchecked.
    /// </summary>
    public void InitBtnShow()
    {
        mEquipBtn.transform.Find("Checkmark").gameObject.SetActive(true);
        mAnimalBtn.transform.Find("Checkmark").gameObject.SetActive(false);
    }

    /// <summary>
    /// 返回按钮事件---------------------
    /// </summary>
    /// <param name="go"></param>

    private void ReturnBtnClick(GameObject go)
    {
        SoundManager.Instance.PlayBtnScrollCloseSound();
        if (UIDataMgr.Ins.StoneListManager.GetCurrentType() == StonePageType.Equip)
        {
            ControlCenter.ChangeCurrentStonePageAndType(StonePageType.Equip, false, true);
        }
        else if (UIDataMgr.Ins.StoneListManager.GetCurrentType() == StonePageType.AnimalUp)
        {
            ControlCenter.ChangeCurrentStonePageAndType(StonePageType.AnimalUp, false, true);
        }
    }
	/// <summary>
	///  一键下装.
	/// </summary>
	/// <param name="go"></param>
	private void DownBtnClick(GameObject go)
	{
        SoundManager.Instance.PlayButtonClickSound();
		if (UIDataMgr.Ins.StoneListManager.GetCurrentType () == StonePageType.AnimalUp) {
			ControlCenter.SetIsDown (true);
			PlayerClientCellInvoker.DominateStonePutOff (Player.LocalPlayer, 2, UIDataMgr.Ins.StoneListManager.GetmCureentStoneBaseDataID ());
		} else if (UIDataMgr.Ins.StoneListManager.GetCurrentType () == StonePageType.Equip) {
			ControlCenter.SetIsDown (true);
			PlayerClientCellInvoker.DominateStonePutOff (Player.LocalPlayer, 1, UIDataMgr.Ins.StoneListManager.GetmCureentStoneBaseDataID ());
		}
	}
    /// <summary>
    /// Upgrades only when the manager's stone list is not empty. It sends that list for the current
    /// stone and sets the synthesis flag, which the next RefeshCurrentTonePutInScreen clears; an
    /// empty list shows a text message instead.
    /// </summary>
    private void StarupBtnClick(GameObject go)
    {
        List<int> IndexList = UIDataMgr.Ins.StoneListManager.GetStoneList();
        if (IndexList.Count > 0)
        {
            SoundManager.Instance.PlayUISound(CommonResourceName.UISoundNames[15], 150, 1f);
            PlayerClientCellInvoker.DominateStoneLevelUp(Player.LocalPlayer, UIDataMgr.Ins.StoneListManager.GetmCureentStoneBaseDataID(), IndexList);
            ControlCenter.SetIsHeCheng(true);
        }
        else
        {
            SoundManager.Instance.PlayButtonClickSound();
            UICommon.ShowMessage(UICommon.GetTextName(90100719));
        }
    }
    /// <summary>
    /// Opens the power screen above the main panel. When its depth is not already higher, the
    /// parent's depth is added to it; e.g. 5 under a parent at 10 becomes 15.
    /// </summary>
    private void mAllPowerClick(GameObject go)
    {
        SoundManager.Instance.PlayButtonClickSound();
        mShowPowerScreen.SetActive(true);
        UIPanel tempShowPowerScreen =  mShowPowerScreen.transform.GetComponent<UIPanel>();
        if (tempShowPowerScreen.depth <= ControlCenter.SelfPanel.depth)
        {
            tempShowPowerScreen.depth = tempShowPowerScreen.depth + ControlCenter.SelfPanel.depth;
        }
        mShowPowerScreen.transform.GetComponent<ShowPowerScreen>().InitPowerDatas();
    }
    /// <summary>
    /// 左右侧移动按钮
    /// </summary>
    /// <param name="go"></param>
	private void ControlEquipAndAnimalPanelMoveClick(GameObject go)
    {
        SoundManager.Instance.PlayButtonClickSound();
        if (go.name.Equals("Left"))
        {
            int tempCurrentPosIndex = EquipAndAnimalPanelOptise.CurPosIndex - 4;
            if (tempCurrentPosIndex < 0)
            {
                tempCurrentPosIndex = 0;
            }
            EquipAndAnimalPanelOptise.ForceScroll(tempCurrentPosIndex);
        }
        else if (go.name.Equals("Right"))
        {
            int tempCurrentPosIndex = EquipAndAnimalPanelOptise.CurPosIndex + 4;
            if (UIDataMgr.Ins.StoneListManager.GetCurrentType() == StonePageType.Equip)
            {
                if (tempCurrentPosIndex > (GodToneEquipList.Count - 4))
                {
                    tempCurrentPosIndex = GodToneEquipList.Count - 4;
                }
                EquipAndAnimalPanelOptise.ForceScroll(tempCurrentPosIndex);
            }
            else if (UIDataMgr.Ins.StoneListManager.GetCurrentType() == StonePageType.AnimalUp)
            {
                if (tempCurrentPosIndex > (GodToneAnimalList.Count - 4))
                {
                    tempCurrentPosIndex = GodToneAnimalList.Count - 4;
                }
                EquipAndAnimalPanelOptise.ForceScroll(tempCurrentPosIndex);
            }
        }       
    }
    /// <summary>
    /// 恢复为闭幕状态
    /// </summary>
    /// <param name="PanelTransform"></param>
    private void SetAllClosenFrame(Transform PanelTransform)
    {
        int i = PanelTransform.childCount;
        for (int k = 0; k < i; k++)
        {
            PanelTransform.GetChild(k).Find("ChosenFrame").gameObject.SetActive(false);
        }
    }
    /// <summary>
    /// 获取SotneType的信息
    /// </summary>
	public bool TryGetDominateEquipSlotInfo(ref DominateEquipSoltInfo info, int key)
    {
        if (Player.LocalPlayer.Property.DominateEquipSoltInfoList.Array.ContainsKey(new ViStreamInt32(key)))
        {
            info = (DominateEquipSoltInfo)Player.LocalPlayer.Property.DominateEquipSoltInfoList.Array[new ViStreamInt32(key)].Property;
            return true;
        }
        return false;
    }
    /// <summary>
    /// 获取御兽装备的信息
    /// </summary>
    private bool TryGetDominateBeastSlotInfo(ref DominateBeastProperty info, int key)
    {
        if (Player.LocalPlayer.Property.DominateBeastList.Array.ContainsKey(new ViStreamInt32(key)))
        {
            info = (DominateBeastProperty)Player.LocalPlayer.Property.DominateBeastList.Array[new ViStreamInt32(key)].Property;
            return true;
        }
        return false;
    }
    /// <summary>
    /// Sets the arrow buttons when the panel's index changes. The right arrow is hidden once index
    /// reaches Count minus 4, and index 0 then overrides to hide the left arrow and show the right.
    /// Example: with 8 items, index 4 hides the right arrow, and index 0 shows only the right
    /// arrow, even when there are 4 items or fewer.
    /// </summary>
    protected void _OnItemIndexChangeCallback(UIDragPanelOptimise _itemPanel, int index, GameObject go, System.Object dataElement)
    {       
        if (UIDataMgr.Ins.StoneListManager.GetCurrentType() == StonePageType.AnimalUp)
        {
            if (index >= (GodToneAnimalList.Count - 4))
            {
                mLeftBtn.SetActive(true);
                mRightBtn.SetActive(false);
            }
            else
            {
                mLeftBtn.SetActive(true);
                mRightBtn.SetActive(true);
            }
        }
        else if (UIDataMgr.Ins.StoneListManager.GetCurrentType() == StonePageType.Equip)
        {
            if (index >= (GodToneEquipList.Count - 4))
            {
                mLeftBtn.SetActive(true);
                mRightBtn.SetActive(false);
            }
            else
            {
                mLeftBtn.SetActive(true);
                mRightBtn.SetActive(true);
            }
        }

        if (index == 0)
        {
            mLeftBtn.SetActive(false);
            mRightBtn.SetActive(true);
        }
    }
    /// <summary>
    /// Draws one cell each time the panel refreshes it. It rebuilds the icon, writes the Type or ID
    /// into the Text label that EquipAndToneClick and DealWithRedShow parse, and sets the red
    /// point. The click handler is rebound on every draw, and ChosenFrame is shown only when index
    /// equals mPreFrame.
    /// </summary>
    protected void _OnRefreshFunctionViewCallback(UIDragPanelOptimise _itemPanel, int index, GameObject go, System.Object dataElement)
    {
        Transform tempTr = go.transform.Find("P_UIRoleItemIcon");

        GameObject evo = go.transform.Find("Evo").gameObject;
        if (UIDataMgr.Ins.StoneListManager.GetCurrentType() == StonePageType.Equip)
        {
            DominateEquip _data = (DominateEquip)dataElement;
            tempTr = UIItemTempleteFactory.CreateItemTemplete(UICommon.GetConsumeItems(_data.Type, (ulong)(RoleItemType.BossItem)),
                    Vector3.one * 0.81f, Vector3.zero, go.transform, _data.EquipRank, 0, false, "", "", "",
                    string.Empty, tempTr == null ? null : tempTr.gameObject).transform;
            go.transform.Find("Text").GetComponent<UILabel>().text = _data.Type.ToString();
            if (UIDataMgr.Ins.StoneListManager.ControlSingleRedEquip2(_data))
            {
                go.transform.Find("Point").gameObject.SetActive(true);
            }
            else
            {
                go.transform.Find("Point").gameObject.SetActive(false);
            }
            tempTr.GetComponent<BoxCollider>().enabled = false;
            UIEventListener.Get(go).onClick = EquipAndToneClick;
            evo.SetActive(true);
            UICommon.SetItemEvoToken(evo, _data.Color, _data.EvoToken);
        }
        else if (UIDataMgr.Ins.StoneListManager.GetCurrentType() == StonePageType.AnimalUp)
        {
            evo.SetActive(false);
            DominateBeastBaseData _data = (DominateBeastBaseData)dataElement;
            tempTr = UIItemTempleteFactory.CreateItemTemplete(
                UICommon.GetConsumeItems(_data.MonsterID, (ulong)(RoleItemType.HeroItem)),
                Vector3.one * 0.78f, Vector3.zero, go.transform, 0, 0, false, "", "", "",
                string.Empty, tempTr == null ? null : tempTr.gameObject).transform;
            go.transform.Find("Text").GetComponent<UILabel>().text = _data.ID.ToString();
            tempTr.GetComponent<BoxCollider>().enabled = false;            
            // Only owned beasts get the normal shader and a red-point check; unowned ones get the
            // grey shader and no point.
            if (Player.LocalPlayer.Property.DominateBeastList.Array.ContainsKey(new ViStreamInt32(_data.ID)))
            {
                UIItemTempleteFactory.GetTexture(tempTr).GetComponent<UITexture>().shader = ControlCenter.GetmyTransparentShader();
                DominateBeastProperty tempDominateBeasetDataProperty = (DominateBeastProperty)Player.LocalPlayer.Property.DominateBeastList.Array[new ViStreamInt32(_data.ID)].Property;
                if (UIDataMgr.Ins.StoneListManager.ControlSingleRedBeast(tempDominateBeasetDataProperty))
                {
                    go.transform.Find("Point").gameObject.SetActive(true);
                }
                else
                {
                    go.transform.Find("Point").gameObject.SetActive(false);
                }
            }
            else
            {
                go.transform.Find("Point").gameObject.SetActive(false);
                UIItemTempleteFactory.GetTexture(tempTr).GetComponent<UITexture>().shader = ControlCenter.GetmyGeytransparentShader();
            }
            UIEventListener.Get(go).onClick = EquipAndToneClick;
        }
        if (index == mPreFrame)
        {
            go.transform.Find("ChosenFrame").gameObject.SetActive(true);
        }
        else
        {
            go.transform.Find("ChosenFrame").gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Rechecks the red points on the cells under "gc", starting from its second child. Each cell's
    /// Text number N leads to cell "Item_" plus N minus 1 and to list entry N minus 1; e.g. Text 3
    /// gives Item_2 and index 2. This relies on keys running 1, 2, 3 in list order. The three
    /// corner marks are refreshed at the end.
    /// </summary>
    public void DealWithRedShow()
    {

        Transform tempTr = null;
        if (UIDataMgr.Ins.StoneListManager.GetCurrentType() == StonePageType.Equip)
        {
            if (GodToneEquipList == null || GodToneEquipList.Count == 0)
            {
                return;
            }
            List<DominateEquip> equipList = new List<DominateEquip>();
            equipList.AddRange(GodToneEquipList.Values);
            Transform parentTransform = EquipAndAnimalPanelOptise.transform.Find("gc");
            string key = string.Empty;
            int keyValue = 0;
            for (int i = 0; i < parentTransform.childCount - 1; ++i)
            {
                key = parentTransform.GetChild(i + 1).Find("Text").GetComponent<UILabel>().text;
                if (int.TryParse(key, out keyValue))
                {
                    tempTr = parentTransform.Find("Item_" + (keyValue - 1).ToString());
                    if (tempTr != null)
                    {
                        if (UIDataMgr.Ins.StoneListManager.ControlSingleRedEquip2(equipList[keyValue - 1]))
                        {
                            tempTr.Find("Point").gameObject.SetActive(true);
                        }
                        else
                        {
                            tempTr.Find("Point").gameObject.SetActive(false);
                        }
                    }
                }
            }
        }
        else if (UIDataMgr.Ins.StoneListManager.GetCurrentType() == StonePageType.AnimalUp)
        {
            if (GodToneAnimalList == null || GodToneAnimalList.Count == 0)
            {
                return;
            }
            List<DominateBeastBaseData> animalList = new List<DominateBeastBaseData>();
            animalList.AddRange(GodToneAnimalList.Values);
            Transform parentTransform = EquipAndAnimalPanelOptise.transform.transform.Find("gc");
            string key = string.Empty;
            int keyValue = 0;
            for (int i = 0; i < parentTransform.childCount - 1; ++i)
            {
                key = parentTransform.GetChild(i + 1).Find("Text").GetComponent<UILabel>().text;
                if (int.TryParse(key, out keyValue))
                {
                    tempTr = parentTransform.Find("Item_" + (keyValue - 1).ToString());
                    if (tempTr != null)
                    {
                        if (Player.LocalPlayer.Property.DominateBeastList.Array.ContainsKey(new ViStreamInt32(animalList[keyValue - 1].ID)))
                        {
                            DominateBeastProperty tempDominateBeasetDataProperty = (DominateBeastProperty)Player.LocalPlayer.Property.DominateBeastList.Array[new ViStreamInt32(animalList[keyValue - 1].ID)].Property;
                            if (UIDataMgr.Ins.StoneListManager.ControlSingleRedBeast(tempDominateBeasetDataProperty))
                            {
                                tempTr.Find("Point").gameObject.SetActive(true);
                            }
                            else
                            {
                                tempTr.Find("Point").gameObject.SetActive(false);
                            }
                        }
                        else
                        {
                            tempTr.Find("Point").gameObject.SetActive(false);
                        }
                    }
                }
            }
        }

        CornerMaskManager.Instance.SetTargetActive(ECornerMark.eStoneBeastBtn);
        CornerMaskManager.Instance.SetTargetActive(ECornerMark.eStoneEquipBtn);
        CornerMaskManager.Instance.SetTargetActive(ECornerMark.eStoneBtn);
    }

    /// <summary>
    /// Resets the synthesis effect, then shows child i of both "1" and "flash" for each slot i
    /// whose ID is not 0. Example: slot IDs [5,0,8,0] show children 0 and 2. The effect root
    /// becomes visible only when at least one slot is filled.
    /// </summary>
    public void DealWithHeChengTeXiao()
    {
        mHeChengTeXiao.gameObject.SetActive(false);
        Transform showTransform = mHeChengTeXiao.Find("1");
        int countN = showTransform.childCount;
        for (int i = 0; i < countN; ++i)
        {
            showTransform.GetChild(i).gameObject.SetActive(false);
        }
        Transform Flash = mHeChengTeXiao.Find("flash");
        int countJ = Flash.childCount;
        for (int j = 0; j < countJ; ++j)
        {
            Flash.GetChild(j).gameObject.SetActive(false);
        }
        

        List<DominateStoneProperty> tempStoneItemList = UIDataMgr.Ins.StoneListManager._GetStoneItemList();
        List<int> IndexList = new List<int>();
        for (int i = 0; i < tempStoneItemList.Count; ++i)
        {
            if (tempStoneItemList[i].ID != 0)
            {
                IndexList.Add(i);
            }
        }
        if (IndexList.Count != 0)
        {
            for (int i = 0; i < IndexList.Count; ++i)
            {
                showTransform.GetChild(IndexList[i]).gameObject.SetActive(true);
                Flash.GetChild(IndexList[i]).gameObject.SetActive(true);

            }
            mHeChengTeXiao.gameObject.SetActive(true);
        }
        else
        {
            mHeChengTeXiao.gameObject.SetActive(false);
        }
    }
    /// <summary>
    /// Performs the same reset as DealWithHeChengTeXiao, hiding the root and every child of "1" and
    /// "flash", without showing anything afterwards.
    /// </summary>
    public void InitHeChengTeXiao()
    {
        mHeChengTeXiao.gameObject.SetActive(false);
        Transform showTransform = mHeChengTeXiao.Find("1");
        int countN = showTransform.childCount;
        for (int i = 0; i < countN; ++i)
        {
            showTransform.GetChild(i).gameObject.SetActive(false);
        }
        Transform Flash = mHeChengTeXiao.Find("flash");
        int countJ = Flash.childCount;
        for (int j = 0; j < countJ; ++j)
        {
            Flash.GetChild(j).gameObject.SetActive(false);
        }
    }
}
