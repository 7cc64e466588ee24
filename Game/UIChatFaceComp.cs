/*
 * Drives the chat insert panel: the player picks a tab, and the chosen face code or equipment link
 * string is passed to a callback. ShowView stores the callback, shows the panel and runs InitView,
 * which on first use labels the tab toggles and opens the remembered tab through DoSV. DoSV swaps
 * which scroll view in svs is active and fills it with pages. SetPagePoint and ChangePagePoint
 * keep the page dots in step with the scrolled page. HideView saves the open tab to the shared
 * chat data and deactivates the object after a delay.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class UIChatFaceComp : MonoBehaviour
{

    /// <summary>
    /// Receives the text to insert; each item click passes exactly one string.
    /// </summary>
    public delegate void InputInsertValue(string value);

    /// <summary>
    /// Set only by the first ShowView call, so later calls keep the first callback; while it is
    /// null, item clicks insert nothing.
    /// </summary>
    private InputInsertValue inputInsert;


    public GameObject closeBtn;

    public UIGridContainer titleGc;

    public UIDragPanelDOptimiseContent dragContent;

    /// <summary>
    /// Indexed by the integer value of EInsertTitleType, with one scroll view per tab.
    /// </summary>
    public List<UIDragPanelDOptimise> svs;

    public UIGridContainer pagePointGc;

    public TweenPosition mainTp;

    public GameObject sharderObj;

    /// <summary>
    /// eNone means InitView has not yet run its setup; DoSV replaces it with the open tab, and
    /// nothing in this class sets it back to eNone.
    /// </summary>
    private EInsertTitleType mCurTitleType = EInsertTitleType.eNone;

    private int mPageCount = 0;

    private int mCurPageIndex = 0;

    /// <summary>
    /// Base position of the page dots; SetPagePoint shifts it left by half the dots' total width.
    /// </summary>
    private Vector3 originPagePointGcPosi;

    #region 表情部分

    /// <summary>
    /// Each inner list is one page of faces, so this holds one page of four. Each entry pairs a
    /// sprite name with codes, and only the first code is inserted on click.
    /// </summary>
    List<List<FaceData>> faceDatas = new List<List<FaceData>>()
    {
        new List<FaceData>()
        {
            new FaceData("AiXin4",new string[]{"/a0"}),
            new FaceData("GANGA",new string[]{"/a2"}),
            new FaceData("HUAJI",new string[]{"/a3"}),
            new FaceData("KU1",new string[]{"/a4"}),
        },
    };

    #endregion

    void Start()
    {
        // Both the close button and the shadow object route to HideView.
        UIEventListener.Get(closeBtn).onClick = HideView;

        UIEventListener.Get(sharderObj).onClick = HideView;
    }

    /// <summary>
    /// 初始化界面
    /// </summary>
    private void InitView()
    {
        // Setup runs only while no tab is open, so later ShowView calls keep the tab, page and
        // labels from the previous opening.
        if (mCurTitleType == EInsertTitleType.eNone)
        {
            originPagePointGcPosi = new Vector3(707, 43, 0);
            // Because mCurTitleType is still eNone here, DoSV does not return early and activates
            // the remembered tab's scroll view; the assignment after it matches what DoSV already
            // set.
            DoSV(UIDataMgr.Ins.ChatData.LastTitleType);
            mCurTitleType = UIDataMgr.Ins.ChatData.LastTitleType;
            List<GameObject> list = titleGc.controlList;
            for (int i = 0, len = list.Count; i < len; i++)
            {
                GameObject go = list[i];
                UILabel label = go.GetComponentInChildren<UILabel>();
                // Tab labels come from consecutive text ids, so tab i uses 80097 + i; tabs 1 and 3
                // get no letter spacing and the rest get 5.
                label.text = UICommon.GetTextName(80097 + i);

                if (i == 1 || i == 3)
                {
                    label.spacingX = 0;
                }
                else
                {
                    label.spacingX = 5;
                }

                UIToggle toggle = go.GetComponent<UIToggle>();
                // Only the toggle whose index equals the open tab is switched on.
                if (i == (int)mCurTitleType)
                {
                    toggle.value = true;
                }
                else
                {
                    toggle.value = false;
                }

                UIEventListener.Get(go).onClick = OnTitleClick;
                // The tab index is stored on the object so OnTitleClick can read it back and cast
                // it to EInsertTitleType.
                UIBindData.AddData(go, i);
            }
        }
    }

    private void DoSV(EInsertTitleType curType)
    {
        UIDragPanelDOptimise tempSV = null;
        // Picking the tab that is already open does nothing, so its pages and scroll position are
        // not rebuilt.
        if (mCurTitleType == curType)
        {
            return;
        }
        // The previous tab's scroll view is hidden before the new one is shown, so only one is
        // active at a time.
        if (mCurTitleType != EInsertTitleType.eNone)
        {
            tempSV = svs[(int)mCurTitleType];
            tempSV.gameObject.SetActive(false);
        }

        mCurTitleType = curType;
        tempSV = svs[(int)mCurTitleType];
        tempSV.gameObject.SetActive(true);

        // The shared drag input is pointed at the newly active view.
        dragContent.uiDragPanelOptimise = tempSV;

        // Only the face and equipment tabs fill their scroll view; the other tabs show theirs with
        // no content.
        switch (mCurTitleType)
        {
            case EInsertTitleType.eFace:
                InitFaceSV();
                break;
            case EInsertTitleType.eTextFace:

                break;
            case EInsertTitleType.eProp:

                break;
            case EInsertTitleType.eInputHistory:

                break;
            case EInsertTitleType.eHero:

                break;
            case EInsertTitleType.eBeast:

                break;
            case EInsertTitleType.eEquip:
                InitEquipSV();
                break;
            case EInsertTitleType.eMagic:

                break;
            default:

                break;
        }
    }

    /// <summary>
    /// 初始化表情面板
    /// </summary>
    private void InitFaceSV()
    {
        UIDragPanelDOptimise faceSV = svs[0];
        // Each page of faceDatas becomes one scroll item filled by OnFaceRefresh. The panel's
        // current ScrollValue is passed in, and OnITweenFinish runs when a page flip ends.
        faceSV.Begin(faceDatas, OnFaceRefresh, 1, "1", faceSV.ScrollValue,
         null, null, null, true, false, null, OnITweenFinish, false);
        SetPagePoint(faceSV, faceDatas.Count);
    }

    /// <summary>
    /// 刷新表情页
    /// </summary>
    /// <param name="dragPanel"></param>
    /// <param name="index"></param>
    /// <param name="go"></param>
    /// <param name="dataElement"></param>
    private void OnFaceRefresh(UIDragPanelDOptimise dragPanel, int index, GameObject go, object dataElement)
    {
        List<FaceData> data = dataElement as List<FaceData>;
        UIGridContainer dgc = go.GetComponentInChildren<UIGridContainer>();
        // The grid is sized to the page length first, so controlList has a child for each entry
        // read below.
        dgc.MaxCount = data.Count;
        List<GameObject> gos = dgc.controlList;
        for (int i = 0, size = data.Count; i < size; i++)
        {
            FaceData itemData = data[i];
            GameObject itemGo = gos[i];
            UIEventListener.Get(itemGo).onClick = OnFaceItemClick;
            // Binding the FaceData lets OnFaceItemClick recover it from the clicked object.
            UIBindData.AddData(itemGo, itemData);
            UISprite spr = itemGo.GetComponentInChildren<UISprite>();
            spr.spriteName = itemData.spriteName;
        }
    }

    /// <summary>
    /// 初始化装备的面板
    /// </summary>
    private void InitEquipSV()
    {
        UIDragPanelDOptimise equipSV = svs[6];
        // Equipment pages come from the chat data as a list of lists, with one inner list per
        // page.
        List<List<EquipData>> equips = UIDataMgr.Ins.ChatData.GetEquips();
        equipSV.Begin(equips, OnEquipRefresh, 1, "1", equipSV.ScrollValue,
                 null, null, null, true, false, null, OnITweenFinish, false);
        SetPagePoint(equipSV, equips.Count);
    }

    private void OnEquipRefresh(UIDragPanelDOptimise dragPanel, int index, GameObject go, object dataElement)
    {
        List<EquipData> data = dataElement as List<EquipData>;
        UIGridContainer dgc = go.GetComponentInChildren<UIGridContainer>();
        dgc.MaxCount = data.Count;
        List<GameObject> gos = dgc.controlList;
        for (int i = 0, size = data.Count; i < size; i++)
        {
            EquipData itemData = data[i];
            GameObject itemGo = gos[i];
            UIEventListener.Get(itemGo).onClick = OnEquipItemClick;
            UIBindData.AddData(itemGo, itemData);
            // A temporary Item carries only the id and rank from EquipData. Num is 0 and Type is
            // 106, which RefreshItem turns into the factory's boolean flag.
            Item item = new Item();
            item.ID = itemData.ID;
            item.Num = 0;
            item.Rank = itemData.Rank;
            item.Type = 106;

            RefreshItem(item, itemGo.transform);
        }
    }

    /// <summary>
    /// 翻页动画完成之后
    /// </summary>
    /// <param name="dragPanel"></param>
    private void OnITweenFinish(UIDragPanelDOptimise dragPanel)
    {
        // The panel's position index after the flip becomes the selected page dot.
        mCurPageIndex = dragPanel.CurPosIndex;
        ChangePagePoint();
    }

    private void SetPagePoint(UIDragPanelDOptimise sv, int count)
    {
        int tempCount = count;
        mPageCount = tempCount;
        // A negative CurPosIndex is clamped to 0, so the first dot is selected.
        mCurPageIndex = Mathf.Max(sv.CurPosIndex, 0);
        pagePointGc.MaxCount = mPageCount;

        // Centres the dots on the origin: with 3 pages and a HorMargin of 20, x is 707 - 1.5 * 20
        // = 677, while y and z stay at 43 and 0.
        pagePointGc.transform.localPosition = new Vector3(originPagePointGcPosi.x - mPageCount * 1.0f / 2.0f * pagePointGc.HorMargin, originPagePointGcPosi.y, originPagePointGcPosi.z);
        ChangePagePoint();
    }

    /// <summary>
    /// 刷新页码点的选中状态
    /// </summary>
    private void ChangePagePoint()
    {
        List<GameObject> gos = pagePointGc.controlList;
        for (int i = 0, size = gos.Count; i < size; i++)
        {
            // Inactive dots are left as they are; only shown dots have their toggle set.
            if (!gos[i].activeSelf)
            {
                continue;
            }
            UIToggle toggle = gos[i].GetComponent<UIToggle>();
            if (i == mCurPageIndex)
            {
                toggle.value = true;
            }
            else
            {
                toggle.value = false;
            }
        }
    }

    private void RefreshItem(Item data, Transform parent)
    {
        int rank = data.Rank;
        // An existing icon child is found and passed to the factory, so it can be reused instead
        // of adding a second icon.
        Transform iconParentTf = parent.Find("P_UIRoleItemIcon");
        iconParentTf = UIItemTempleteFactory.CreateItemTemplete(UICommon.GetConsumeItems(data),
                Vector3.one * 0.8f,
                            Vector3.zero,
                             parent,
                                 0,
                                       -1,
                                                 data.Type == 106,//卡片类型是106定义
                                                 string.Empty, string.Empty, string.Empty, string.Empty,
                                                 iconParentTf == null ? null : iconParentTf.gameObject,
                                                 false).transform;

        // The icon's collider is turned off, so the icon itself takes no clicks.
        iconParentTf.GetComponent<BoxCollider>().enabled = false;

        iconParentTf.gameObject.SetActive(true);
    }

    #region 磨人需要的通用界面

    /// <summary>
    /// 页签点击
    /// </summary>
    /// <param name="go"></param>
    private void OnTitleClick(GameObject go)
    {
        // Reads back the tab index bound in InitView.
        EInsertTitleType curType = (EInsertTitleType)UIBindData.GetData(go);
        bool isConfirm = false;
        // Tabs other than face and equipment only show message 74 and do not open.
        switch (curType)
        {
            case EInsertTitleType.eFace:

                break;
            case EInsertTitleType.eTextFace:
                isConfirm = true;
                UICommon.ShowMessage(74);
                break;
            case EInsertTitleType.eProp:
                isConfirm = true;
                UICommon.ShowMessage(74);
                break;
            case EInsertTitleType.eInputHistory:
                isConfirm = true;
                UICommon.ShowMessage(74);
                break;
            case EInsertTitleType.eHero:
                isConfirm = true;
                UICommon.ShowMessage(74);
                break;
            case EInsertTitleType.eBeast:
                isConfirm = true;
                UICommon.ShowMessage(74);
                break;
            case EInsertTitleType.eEquip:

                break;
            case EInsertTitleType.eMagic:
                isConfirm = true;
                UICommon.ShowMessage(74);
                break;
            default:
                break;
        }

        if (isConfirm)
        {
            // Switches the open tab's toggle back on so the selection stays on it, then returns
            // without calling DoSV.
            titleGc.controlList[(int)mCurTitleType].GetComponent<UIToggle>().value = true;
            return;
        }

        DoSV(curType);
    }

    private void OnFaceItemClick(GameObject go)
    {
        String content = string.Empty;
        FaceData item = UIBindData.GetData(go) as FaceData;
        // Only the first code of the face is inserted.
        content = item.dynamicTextCodes[0];
        if (inputInsert != null)
        {
            inputInsert(content);
        }

    }

    private void OnEquipItemClick(GameObject go)
    {
        if (inputInsert != null)
        {
            EquipData item = UIBindData.GetData(go) as EquipData;
            // For ID 1001 this gives [url=6,1001][u]name[/u][/url], with the name looked up from
            // NameID.
            string format = "[url={0},{1}][u]{2}[/u][/url]";
            String content = string.Format(format, 6, item.ID, UICommon.GetTextName(item.NameID));
            inputInsert(content);
        }
    }

    #endregion


    public void ShowView(InputInsertValue inputInsert)
    {
        if (this.inputInsert == null)
        {
            this.inputInsert = inputInsert;
        }
        gameObject.SetActive(true);
        sharderObj.SetActive(true);
        InitView();
        // The panel's tween plays forward after InitView has filled it.
        mainTp.PlayForward();
    }

    private void HideView(GameObject go)
    {
        sharderObj.SetActive(false);
        mainTp.PlayReverse();
        // Saves the open tab so that a fresh instance's InitView opens it again.
        UIDataMgr.Ins.ChatData.LastTitleType = mCurTitleType;
        // Deactivation waits 0.4 s, so the reverse tween runs while the object is still active.
        DelayedDelegate.RegisterNoArgs(0.4f, CloseView);
    }

    private void CloseView()
    {
        gameObject.SetActive(false);
    }


}
