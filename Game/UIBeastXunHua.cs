/*
 * Shows a beast's star-up panel. SetData reads the beast's current star data, next star data and
 * per-star detail, then fills either a max-star layout when no next level exists or a before/after
 * comparison with the cost. _SetAttrName writes up to two attribute names and returns their values
 * padded to two entries, shown as +N beside each name. CreateItems builds a cost slot for each
 * required item, greyed and linked to its source window when the player holds too few. OnPeiYang
 * checks gold and item counts before requesting the star-up, and SetStar sets the star sprites.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class UIBeastXunHua : MonoBehaviour
{
    public UILabel lblBeforStar;
    public UILabel lblBeforeAttr1;        // “‘…À¡¶÷µŒ™÷˜
    public UILabel lblBeforBaoJi;        // ±¨ª˜÷µŒ™÷˜
    public UILabel lblBeforeAttr2;    	 // …À¡¶º±÷µŒ™÷˜
    public UILabel lblBeforMingZhong;    // √¸÷–≤Œ ˝»°◊Ó¥Û÷µ
    public UILabel lblAfterStar;
    public UILabel lblAfterAttr1;        // “‘…À¡¶÷µŒ™÷˜
    public UILabel lblAfterBaoJi;        // ±¨ª˜÷µŒ™÷˜
    public UILabel lblAfterAttr2;    	 // …À¡¶º±÷µŒ™÷˜
    public UILabel lblAfterMingZhong;    // √¸÷–≤Œ ˝»°◊Ó¥Û÷µ
    public Transform tfStar;
    public Transform tfItemParent;

    public UILabel lblCount;

    //Ω«…´–«º∂
    private DominateBeastStarUpData CurrentStarData;                    //µ±«∞–«º∂
    /// <summary>
    /// Detail row for the beast's current star level; its cost fields drive CreateItems and
    /// OnPeiYang, so both depend on SetData having run first.
    /// </summary>
    private DominateBeastStarUpDetailData curStarLevelData;             //–«º∂œÍœ∏
    private ReceiveDataDominateBeastProperty property;
    /// <summary>
    /// itemGo and itemIcon hold only the most recently created slot; each CreateItem call
    /// overwrites them, as it does lblAmount and tfIconParent.
    /// </summary>
    private GameObject itemGo;
    private GameObject itemIcon;

    private UILabel lblAmount;
    private Transform tfIconParent;

    /// <summary>
    /// Scratch reference to each star's first child effect object, reassigned on every loop step in
    /// OnEnable and SetStar.
    /// </summary>
    private GameObject goStarUpEffect;

    //œ˚∫ƒÕ≠∆∆
    public GameObject goGetItem;
    public GameObject goArrow;
    public GameObject goPeiYang;
    public UILabel lblGlodAmount;

    // “—¬˙–« ¡¶Œ™◊Ó¥Û
    public GameObject goNoMax, goMax;
    public UILabel lblMaxStar;
    public UILabel lblMaxAttr1;        // “‘…À¡¶÷µŒ™÷˜
    public UILabel lblMaxBaoJi;        // ±¨ª˜÷µŒ™÷˜
    public UILabel lblMaxAttr2;        // …À¡¶º±÷µŒ™÷˜
    public UILabel lblMaxMingZhong;    // √¸÷–≤Œ ˝»°◊Ó¥Û÷µ

    private void Awake()
    {
        // Registered once in Awake, so the handler survives the object being disabled and enabled
        // again.
        UIEventListener.Get(goPeiYang).onClick = OnPeiYang;
    }

    void OnEnable()
    {
        // Rebuilds the cost slots from the last stored data; before the first SetData this does
        // nothing, because CurrentStarData is still null.
        InitItemIcon();
        //«Âø’
        for (int i = 0; i < tfStar.childCount; i++)
        {
            // Each star child's first child is its effect object; all of them are hidden so no
            // effect is left showing when the panel is enabled again.
            goStarUpEffect = tfStar.GetChild(i).GetChild(0).gameObject;
            goStarUpEffect.SetActive(false);
        }
    }

    public void SetData(int ID, bool IsFristLoad)
    {
        // The beast is fetched by ID, and its StarLevel.Value then keys the current star data, the
        // next star data and the detail row.
        property = UIDataMgr.Ins.BeastBusinessData.GetBeastData(ID);
        CurrentStarData = UIDataMgr.Ins.BeastBusinessData.GetBeastStarData(property.StarLevel.Value);
        // Null here means the beast has no further star level, which selects the max layout below.
        DominateBeastStarUpData nextdata = UIDataMgr.Ins.BeastBusinessData.GetNextBeastStarData(property.StarLevel.Value);
        curStarLevelData = UIDataMgr.Ins.BeastBusinessData.GetBeastStarUpDetailData(ID, property.StarLevel.Value);

        // Shared by both branches; _SetAttrName appends to valueList, so the comparison branch
        // clears both lists before reusing them.
        List<UILabel> nameList = new List<UILabel>();
        List<int> valueList = new List<int>();
        if(nextdata == null)
        {                
            goMax.SetActive(true);
            goNoMax.SetActive(false);

            lblMaxStar.text = CurrentStarData.Note;
            
            nameList.Add(lblMaxAttr1);
            nameList.Add(lblMaxAttr2);
            
            // After this call valueList holds exactly two entries, so indexes 0 and 1 are safe to
            // read.
            _SetAttrName(curStarLevelData, nameList, ref valueList);

            lblMaxBaoJi.text = valueList[0] > 0 ? "+" + valueList[0] : string.Empty;
            // Places the value label directly after its name label, offset by the name label's
            // current pixel width.
            lblMaxBaoJi.transform.localPosition = lblMaxAttr1.transform.localPosition + new Vector3(lblMaxAttr1.width, 0, 0);

            lblMaxMingZhong.text = valueList[1] > 0 ? "+" + valueList[1] : string.Empty;
            lblMaxMingZhong.transform.localPosition = lblMaxAttr2.transform.localPosition + new Vector3(lblMaxAttr2.width, 0, 0);

            // With a second attribute the first line moves to the fixed spot (-130, -40); with
            // only one it is centred on its combined width, e.g. name width 80 and value width 40
            // give x = -(120)/2 = -60, using integer division.
            if (valueList[1] > 0)
            {
                lblMaxAttr1.transform.localPosition = new Vector3(-130, -40, 0);
                lblMaxBaoJi.transform.localPosition = lblMaxAttr1.transform.localPosition + new Vector3(lblMaxAttr1.width, 0, 0);
            }
            else 
            {
                lblMaxAttr1.transform.localPosition = new Vector3(-(lblMaxAttr1.width + lblMaxBaoJi.width) / 2, lblMaxAttr1.transform.localPosition.y, 0);
                lblMaxBaoJi.transform.localPosition = lblMaxAttr1.transform.localPosition + new Vector3(lblMaxAttr1.width, 0, 0);
            }

        }
        else
        {

            //œ¬“ª…˝–«º∂
            DominateBeastStarUpDetailData nextStarLevelData = UIDataMgr.Ins.BeastBusinessData.GetBeastStarUpDetailData(ID, property.StarLevel.Value + 1);

            // The comparison shows the detail for the current level on the before side and the
            // detail for StarLevel + 1 on the after side.
            goMax.SetActive(false);
            goNoMax.SetActive(true);

            lblBeforStar.text = CurrentStarData.Note;
            nameList.Add(lblBeforeAttr1);
            nameList.Add(lblBeforeAttr2);
            _SetAttrName(curStarLevelData, nameList, ref valueList);

            // With two attributes the first line sits at y -33 above the second; with one
            // attribute it moves to y -47, keeping its x.
            if (valueList[1] > 0)
            {
                lblBeforeAttr1.transform.localPosition = new Vector3(lblBeforeAttr1.transform.localPosition.x, -33, 0);
            }
            else
            {
                lblBeforeAttr1.transform.localPosition = new Vector3(lblBeforeAttr1.transform.localPosition.x, -47, 0);
            }

            lblBeforBaoJi.text = valueList[0] > 0 ? "+" + valueList[0] : string.Empty;
            lblBeforBaoJi.transform.localPosition = lblBeforeAttr1.transform.localPosition + new Vector3(lblBeforeAttr1.width, 0, 0);
            lblBeforMingZhong.text = valueList[1] > 0 ? "+" + valueList[1] : string.Empty;
            lblBeforMingZhong.transform.localPosition = lblBeforeAttr2.transform.localPosition + new Vector3(lblBeforeAttr2.width, 0, 0);

            // Without this clear the after side would read the before values at indexes 0 and 1,
            // because _SetAttrName only appends.
            nameList.Clear();
            valueList.Clear();


            lblAfterStar.text = nextdata.Note;
            nameList.Add(lblAfterAttr1);
            nameList.Add(lblAfterAttr2);
            _SetAttrName(nextStarLevelData, nameList, ref valueList);

            if (valueList[1] > 0)
            {
                lblAfterAttr1.transform.localPosition = new Vector3(lblAfterAttr1.transform.localPosition.x, -33, 0);
            }
            else
            {
                lblAfterAttr1.transform.localPosition = new Vector3(lblAfterAttr1.transform.localPosition.x, -47, 0);
            }

            lblAfterBaoJi.text = valueList[0] > 0 ? "+" + valueList[0] : string.Empty;
            lblAfterBaoJi.transform.localPosition = lblAfterAttr1.transform.localPosition + new Vector3(lblAfterAttr1.width, 0, 0);
            lblAfterMingZhong.text = valueList[1] > 0 ? "+" + valueList[1] : string.Empty;
            lblAfterMingZhong.transform.localPosition = lblAfterAttr2.transform.localPosition + new Vector3(lblAfterAttr2.width, 0, 0);

            // The gold shown is the current level's CostGold, the same figure OnPeiYang compares
            // against the player's JinBi.
            UICommon.SetLabEffectByType(lblGlodAmount, LabType.JinBi);
            UICommon.SetFormatCenterPictureText(lblGlodAmount.transform.parent.gameObject, curStarLevelData.CostGold.ToString(), 3f);
            // Rebuilds the cost slots now that curStarLevelData points at this beast's current
            // level; the max branch leaves the slots untouched.
            InitItemIcon();
        }
        // The lit star count comes from the current star data; when IsFristLoad is true the star
        // effects stay hidden.
        SetStar(CurrentStarData.Star, IsFristLoad);
    }

    //…Ë÷√Ù‰–‘√˚◊÷
    private void _SetAttrName(DominateBeastStarUpDetailData data, List<UILabel> name, ref List<int> value)
    {
        // Blanks every name label first, so a label with no matching attribute ends up showing
        // nothing.
        for(int i=0;i<name.Count;i++)
        {
            name[i].text = string.Empty;
        }
        // i1 is the next free label. Stats are tried in the fixed order CritDefence, CritVal,
        // Dodge, Hit, MagDefenceDecScale, PhyDefenceDecScale, only positive ones are taken, and
        // filling stops at two; e.g. Dodge 5 and Hit 3 give values [5, 3], while only CritVal 8
        // gives [8] before padding.
        int i1 = 0;
        if (data.CritDefence > 0)
        {
            name[i1].text = UICommon.GetAttriNameByPropertyIndex(PropertyIndex.CritDefence);
            value.Add(data.CritDefence);
            i1++;
            if (i1 == 2)
                return;
        }
        if (data.CritVal > 0)
        {
            name[i1].text = UICommon.GetAttriNameByPropertyIndex(PropertyIndex.CritVal);
            value.Add(data.CritVal);
            i1++;
            if (i1 == 2)
                return;
        }
        if (data.Dodge > 0)
        {
            name[i1].text = UICommon.GetAttriNameByPropertyIndex(PropertyIndex.Dodge);
            value.Add(data.Dodge);
            i1++;
            if (i1 == 2)
                return;
        }
        if (data.Hit > 0)
        {
            name[i1].text = UICommon.GetAttriNameByPropertyIndex(PropertyIndex.Hit);
            value.Add(data.Hit);
            i1++;
            if (i1 == 2)
                return;
        }
        if (data.MagDefenceDecScale > 0)
        {
            name[i1].text = UICommon.GetAttriNameByPropertyIndex(PropertyIndex.MagDefenceDec);
            value.Add(data.MagDefenceDecScale);
            i1++;
            if (i1 == 2)
                return;
        }
        if (data.PhyDefenceDecScale > 0)
        {
            name[i1].text = UICommon.GetAttriNameByPropertyIndex(PropertyIndex.PhyDefenceDec);
            value.Add(data.PhyDefenceDecScale);
            i1++;
            if (i1 == 2)
                return;
        }

        // Pads to two values so callers can always read indexes 0 and 1; this relies on value
        // being empty on entry, e.g. [8] becomes [8, 0].
        while (value.Count < 2)
        {
            value.Add(0);
        }
    }

    /// <summary>
    /// ¿∑ªØ
    /// </summary>
    /// <param name="go"></param>
    void OnPeiYang(GameObject go)
    {
        SoundManager.Instance.PlayBtnScrollOpenSound();
        // Checks run in the order gold, piece item, evolve material, and the first shortfall stops
        // the request; too little gold shows a message box whose confirm switches the beast
        // controller to the WND_Bank child.
        if (Player.LocalPlayer.JinBi < curStarLevelData.CostGold)
        {
            UICommon.ShowMessageBox(UICommon.GetTextName(90095450), () =>
            {
                AllWndInstance.Instance.BeastController.SwitchToChild(WndModuleDefine.WNDMODULE.WND_Bank);
            },null);
            return;
        }
        // A zero PieceID skips this check entirely; the same holds for EvolveMaterial below.
        if (curStarLevelData.PieceID != 0)
        {
            if (Player.LocalPlayer.GetItemCount(curStarLevelData.PieceID) < curStarLevelData.NeedPieceNum)
            {
                // Opens the item source window for the missing item instead of sending the
                // request.
                ShowItem(curStarLevelData.PieceID);
                return;
            }
        }
        if (curStarLevelData.EvolveMaterial != 0)
        {
            if (Player.LocalPlayer.GetItemCount(curStarLevelData.EvolveMaterial) < curStarLevelData.EvolveNum)
            {
                ShowItem(curStarLevelData.EvolveMaterial);
                return;
            }
        }
        // Reached only when every check passes; sends the star-up request with the beast's
        // template ID.
        PlayerClientCellInvoker.DominateBeastStarUp(Player.LocalPlayer, (int)property.TemplateID);
    }

    #region ÀÑº˛

    void OnGetItem(GameObject go)
    {
        SoundManager.Instance.PlayButtonClickSound();
        // The clicked icon carries its item ID in UIItemTempleteData; only icons for items the
        // player holds too few of are wired to this handler.
        UIItemTempleteData info = go.GetComponent<UIItemTempleteData>();
        ShowItem(info.Id);
    }

    private void ShowItem(int itemid)
    {
        // Opens the item source window first, then gives it the item template and the beast
        // controller.
        ItemStruct item  = ViSealedDB<ItemStruct>.Data(itemid);
        cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_ItemSourceWnd);
        AllWndInstance.Instance.ItemSourceWndInstance.Comp.SetItemData(item, AllWndInstance.Instance.BeastController);
    }

    #endregion

    /// <summary>
    /// …Ë÷√–«º∂œ‘ æ
    /// </summary>
    /// <param name="amount"></param>
    void SetStar(int amount, bool isFristLoad)
    {
        string starName = getStarName();
        for (int i = 0; i < tfStar.childCount; i++)
        {
            goStarUpEffect = tfStar.GetChild(i).GetChild(0).gameObject;
            goStarUpEffect.SetActive(false);
            // Children 1 to amount get the tier sprite and, unless this is the first load, their
            // effect; the rest get HuiXing. E.g. amount 3 with five children sets indexes 0, 1 and
            // 2 to the tier sprite.
            if (i + 1 <= amount)
            {
                tfStar.GetChild(i).GetComponent<UISprite>().spriteName = starName;
                if(!isFristLoad)
                    goStarUpEffect.SetActive(true);
            }
            else
                tfStar.GetChild(i).GetComponent<UISprite>().spriteName = "HuiXing";
        }
        
    }

    /// <summary>
    /// ª Ò»°–«π“√˚◊÷
    /// </summary>
    /// <returns></returns>
    string getStarName()
    {
        // Maps CurrentStarData.Type 1 to 6 to a sprite name; any other type falls back to the type
        // 1 sprite, LvXing.
        switch (CurrentStarData.Type)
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
    /// ≥ı ºªØ Icons
    /// </summary>
    public void InitItemIcon()
    {
        // CurrentStarData is set only in SetData, so this guard skips the rebuild when the panel
        // is enabled before any data exists.
        if (CurrentStarData != null)
        {
            LoadIcon();
        }
    }

    /// <summary>
    /// º”‘ÿIcons
    /// </summary>
    void LoadIcon()
    {
        // goGetItem is the template cloned for each slot; the template itself stays hidden and
        // only its clones are activated.
        goGetItem.SetActive(false);
        // Destroy is deferred until the end of the frame, so childCount stays fixed while this
        // loop runs; each old icon is first handed to the beast controller's RemoveItemFromWnd and
        // the pool's discards are processed.
        for (int j = 0; j < tfItemParent.childCount; j++)
        {
            Transform item = tfItemParent.GetChild(j).Find("P_UIRoleItemIcon");
            if (item != null)
            {
                AllWndInstance.Instance.BeastController.RemoveItemFromWnd(item.gameObject);
                NGUIGameObjectPoolManager.Instance.ProcessAllDiscardGameObject(); 
            }
            Destroy(tfItemParent.GetChild(j).gameObject);
        }
        CreateItems();
    }

    /// <summary>
    /// Ã˘º”Items
    /// </summary>
    void CreateItems()
    {
        // evolveCount counts only the evolve material. With both items present the row shifts to x -70, so
        // the two slots at 0 and 140 centre on 0.
        int evolveCount = 0;
        if (curStarLevelData.PieceID != 0)
        {
            CreateItem(curStarLevelData.PieceID, curStarLevelData.NeedPieceNum, 0);
        }

        if (curStarLevelData.EvolveMaterial != 0)
        {
            CreateItem(curStarLevelData.EvolveMaterial, curStarLevelData.EvolveNum, 1);
            evolveCount++;
        }

        // With only a piece item the row stays at x 0; any evolve material shifts it to x -70, and
        // y is always -98.
        tfItemParent.transform.localPosition = new Vector3(evolveCount * -70, -98, 0);
    }

    /// <summary>
    /// Ã˘º”Items
    /// </summary>
    /// <param name="ItemID"></param>
    /// <param name="Amount"></param>
    /// <param name="index"></param>
    void CreateItem(int ItemID, int Amount, int index)
    {
        // Clones the hidden template under tfItemParent; index 0 sits at x 0 and index 1 at x 140,
        // both scaled to 0.9.
        itemGo = Instantiate(goGetItem) as GameObject;
        itemGo.transform.parent = tfItemParent;
        itemGo.transform.localPosition = new Vector3(index * 140, 0, 0);
        itemGo.transform.localScale = Vector3.one * 0.9f;
        itemGo.SetActive(true);
        tfIconParent = itemGo.transform.Find("Icon");
        tfIconParent.localScale = Vector3.one * 0.9f;

        lblAmount = itemGo.transform.Find("lblCount").GetComponent<UILabel>();

        itemIcon = UIItemTempleteFactory.CreateItemTemplete(
                                                        UICommon.GetConsumeItems(ItemID, 101, 0)
                                                        , Vector3.one * 0.8f
                                                        , Vector3.zero
                                                        , itemGo.transform);
        ItemStruct item = ViSealedDB<ItemStruct>.Data(ItemID);
        // When the held count is below Amount the count gets one colour tag, the add icon shows,
        // texture, frame and base are greyed, and a click opens the item source window; otherwise
        // another colour tag is used, the add icon hides, the normal look is restored and a click
        // opens item details.
        if (Player.LocalPlayer.GetItemCount(ItemID) < Amount)
        {
            lblAmount.text = "[ff2424]" + Player.LocalPlayer.GetItemCount(ItemID) + "[-]/" + Amount;
            itemGo.transform.Find("AddIcon").gameObject.SetActive(true);
            UIItemTempleteFactory.GetTexture(itemIcon.transform).shader = Shader.Find("Unlit/Transparent Greyed");
            UIItemTempleteFactory.SetFrameGrey(itemIcon);
            UIItemTempleteFactory.SetDiGrey(itemIcon);
            // Items with viewType 3 or type 26 switch the GetSuiPianIcon sprite's atlas, those
            // with viewType 1 or type 22 switch the GetIcon sprite's atlas, and any other item
            // keeps its atlas.
            if (item.m_viewType == 3 || item.m_Type.Value == 26)
            {
                UIItemTempleteFactory.GetSuiPianIcon(itemIcon).atlas = AllWndInstance.Instance.BeastController.UILogic.CommonGreyAtlas;
            }
            else if (item.m_viewType == 1 || item.m_Type.Value == 22)
            {
                UIItemTempleteFactory.GetIcon(itemIcon).atlas = AllWndInstance.Instance.BeastController.UILogic.ItemGreyAtlas;
            }

            UIEventListener.Get(itemIcon).onClick = OnGetItem;
        }
        else
        {
            lblAmount.text = "[87f34b]" + Player.LocalPlayer.GetItemCount(ItemID) + "[-]/" + Amount;
            itemGo.transform.Find("AddIcon").gameObject.SetActive(false);
            UIItemTempleteFactory.GetTexture(itemIcon.transform).shader = Shader.Find("Unlit/Transparent Colored");
            UIItemTempleteFactory.ResetFrame(itemIcon);
            UIItemTempleteFactory.ResetDi(itemIcon);
            if (item.m_viewType == 3 || item.m_Type.Value == 26)
            {
                UIItemTempleteFactory.GetSuiPianIcon(itemIcon).atlas = AllWndInstance.Instance.BeastController.UILogic.CommonAtlas;
            }
            else if (item.m_viewType == 1|| item.m_Type.Value == 22)
            {
                UIItemTempleteFactory.GetIcon(itemIcon).atlas = AllWndInstance.Instance.BeastController.UILogic.ItemAtlas;
            }
            UIEventListener.Get(itemIcon).onClick = _ItemInfoOnClick;
        }
    }

    /// <summary>
    /// µ„ª˜ª˘÷°icon
    /// </summary>
    /// <param name="go"></param>
    void _ItemInfoOnClick(GameObject go)
    {
        SoundManager.Instance.PlayButtonClickSound();
        // Opens the item data window, then passes it the clicked icon's data and transform.
        UIItemTempleteData info = go.GetComponent<UIItemTempleteData>();
        cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_ItemData);
        AllWndInstance.Instance.ItemDataWndInstance.SetData(info, go.transform);
    }
}
