/*
 * Popup list for picking one beast. SetData stacks the panel above the beast controller, loads
 * normal and grey common atlases, stores the caller's slot index, callback and already-selected
 * IDs, and fills a drag panel from every DominateBeastBaseData entry. OnRefreshBeastCallback
 * builds each row and greys and disables rows that are taken, have status 2, or fall below
 * UnlockSkill. Enabled rows map their row and icon objects to their data in BeastsData, so OnClick
 * can report the picked ID with the stored index, then close the popup and destroy both atlases.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class UISelectBeast : MonoBehaviour
{
    public GameObject goClose;
    public GameObject goBG;
    public UIDragPanelOptimise DagePanel;

    private ClickBeast OnClickBeast;
    private int Index;
    private List<int> SelectList;

    /// <summary>
    /// Callback that receives the slot index given to SetData and the ID of the chosen beast.
    /// </summary>
    public delegate void ClickBeast(int index, int id);

    private UIAtlas GreyAtlasCommon;
    private UIAtlas AtlasCommon;

    /// <summary>
    /// Maps both a row object and its icon object to that row's data, since either one can receive
    /// the click.
    /// </summary>
    private Dictionary<GameObject, DominateBeastBaseData> BeastsData = new Dictionary<GameObject, DominateBeastBaseData>();

    private DominateBeastBaseData Icondata;
    private GameObject goStatus;
    private UISprite spBackground;
    private UILabel lblName;
    private UILabel lblSkillName;
    private Transform trans;
    private Transform tfIcon;
    private UISprite sp;
    private int status;
    private BoxCollider bx;
    private UIDragPanelOptimiseContent poc;

    private DominateBeastSkillData skilldata;

    private void Awake()
    {
        UIEventListener.Get(goClose).onClick = OnClose;
        UIEventListener.Get(goBG).onClick = OnClose;
    }

    public void SetData(int index, ClickBeast onclickBeast, List<int> selectList)
    {
        transform.GetComponent<UIPanel>().depth = transform.GetComponent<UIPanel>().depth = AllWndInstance.Instance.BeastController.UILogic.transform.parent.GetComponent<UIPanel>().depth+20;
        // The scrolling list sits one depth level above this popup, which itself sits 20 levels
        // above the beast controller's parent panel.
        DagePanel.GetComponent<UIPanel>().depth = transform.GetComponent<UIPanel>().depth + 1;
        // OnClose destroys both atlases, so every opening must go through SetData to load them
        // again.
        GreyAtlasCommon = ResourceMoudle.LoadGameObject("UICommonGrayAtlas", ResType.T_UIWnd).GetComponent<UIAtlas>();
        AtlasCommon = ResourceMoudle.LoadGameObject("UICommonAtlas", ResType.T_UIWnd).GetComponent<UIAtlas>();
        OnClickBeast = onclickBeast;
        Index = index;
        SelectList = selectList;
        DagePanel.Begin<DominateBeastBaseData>(ViSealedXMLHashDB<DominateBeastBaseData, DominateBeastBaseDataCollect>.Datas, OnRefreshBeastCallback);
    }

    private void OnRefreshBeastCallback(UIDragPanelOptimise dragPanel, int index, GameObject go, object dataElement)
    {
        Icondata = (DominateBeastBaseData)dataElement;
        tfIcon = go.transform.Find("Icon");
        goStatus = go.transform.Find("Status").gameObject;
        spBackground = go.transform.Find("Background").GetComponent<UISprite>();
        lblName = go.transform.Find("Name/lblName").GetComponent<UILabel>();
        lblSkillName = go.transform.Find("lblSkillName").GetComponent<UILabel>();

        lblName.text = Icondata.Note;
        skilldata = UIDataMgr.Ins.BeastBusinessData.GetBeastSkill(Icondata.ID, -1);
        lblSkillName.text = skilldata.Note;
        // The status marker shows only for beasts already in the caller's selected list.
        goStatus.SetActive(SelectList.IndexOf(Icondata.ID) == -1 ? false : true);
        status = UIDataMgr.Ins.BeastBusinessData.GetBeastStatus(Icondata.ID);

        trans = tfIcon.Find("P_UIRoleItemIcon");
        // Hands the factory any icon already under Icon, or null for a fresh row.
        trans = UIItemTempleteFactory.CreateItemTemplete(UICommon.GetConsumeItems(Icondata.MonsterID, 105, 0), Vector3.one * 0.7f, Vector3.zero, tfIcon, 0, 0, true, string.Empty, string.Empty, string.Empty, string.Empty, trans == null ? null : trans.gameObject).transform;

        bx = trans.GetComponent<BoxCollider>();
        if (bx != null)
        {
            bx.enabled = true;
        }

        // A row is unselectable when its status is 2, when the beast is already selected, or when
        // its status is 0 or 1 and its star level is below UnlockSkill; e.g. status 1, star level
        // 2, UnlockSkill 3 is greyed.
        if (status == 2 || (SelectList.IndexOf(Icondata.ID) != -1) || ((status == 0 || status == 1) && UIDataMgr.Ins.BeastBusinessData.GetBeastData(Icondata.ID).StarLevel.Value < Icondata.UnlockSkill))
        {
            spBackground.atlas = GreyAtlasCommon;
            lblName.color = new Color(180 / 255f, 180 / 255f, 180 / 255f);
            lblSkillName.color = new Color(180 / 255f, 180 / 255f, 180 / 255f);
            UICommon.SetTextureToGray(UIItemTempleteFactory.GetTexture(trans), true);
            UIItemTempleteFactory.SetFrameGrey(trans.gameObject);
            // Both handlers are cleared because a reused row object may still carry OnClick from
            // an earlier enabled state.
            UIEventListener.Get(go).onClick = null;
            UIEventListener.Get(bx.gameObject).onClick = null;
        }
        else
        {
            spBackground.atlas = AtlasCommon;
            lblName.color = new Color(255 / 255f, 212 / 255f, 35 / 255f);
            lblSkillName.color = new Color(255 / 255f, 232 / 255f, 202 / 255f);
            UICommon.SetTextureToGray(UIItemTempleteFactory.GetTexture(trans), false);
            UIItemTempleteFactory.ResetFrame(trans.gameObject);
            UIEventListener.Get(go).onClick = OnClick;

            // Removing before adding keeps Dictionary.Add from throwing when a reused row object
            // is already a key.
            BeastsData.Remove(go);
            BeastsData.Add(go, Icondata);
            BeastsData.Remove(trans.gameObject);
            BeastsData.Add(trans.gameObject, Icondata);

            UIEventListener.Get(bx.gameObject).onClick = OnClick;
        }
        poc = trans.GetComponent<UIDragPanelOptimiseContent>();
        if (poc == null)
        {
            // The content component is added once per icon and then linked to this drag panel.
            poc = trans.gameObject.AddComponent<UIDragPanelOptimiseContent>();
            poc.uiDragPanelOptimise = DagePanel;
        }
    }

    void OnClick(GameObject go)
    {
        if (OnClickBeast != null)
        {
            // Looks the data up by the clicked object, which is either a row or its icon, as
            // registered in the refresh callback.
            OnClickBeast.Invoke(Index, BeastsData[go].ID);
        }
        OnClose(goClose);
    }

    public void OnClose(GameObject go)
    {
        SoundManager.Instance.PlayBtnScrollCloseSound();

        // Frees the atlases loaded in SetData before the popup is hidden.
        Destroy(GreyAtlasCommon.gameObject);
        Destroy(AtlasCommon.gameObject);
        this.gameObject.SetActive(false);
    }
}
