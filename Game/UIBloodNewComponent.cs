/*
 * Lists every fate of one hero in a scrolling panel, ordered as active first, then ready to
 * activate, then lacking heroes. SetHeroId must be called before AddItem. AddItem reads the hero's
 * data, subscribes to hero property updates and hands the sorted list to the drag panel, which
 * calls OnRefresh to fill each UIBloodItem row. Rows reach back through the static _Instance for
 * the grey and normal atlases and to register a one-shot refresh callback, which
 * OnHeroPropertyUpdate runs on the next update. RemoveEventListener destroys any loaded atlases
 * and ends the subscription.
 */
using System;
using System.Collections.Generic;


using UnityEngine;
public class UIBloodNewComponent : BaseSubPanelComp
{
    public UIDragPanelOptimise m_pDragPanel;
    public UIGridContainer m_pContainer;

    public List<UIBloodItem> m_pList;
    public GameObject m_pBtnClose;
    public GameObject m_pBgClose;

    /// <summary>
    /// Highest row index already listed in m_pList; OnRefresh lists a row only for an index above
    /// it, and sets up every row it is given.
    /// </summary>
    private int m_iAddFlag = -1;

    /// <summary>
    /// Blood 标记
    /// </summary>
    private int m_iBloodFlag;
    /// <summary>
    /// Template id of the hero whose fates are listed; set by SetHeroId.
    /// </summary>
    private int m_iHeroId;

    /// <summary>
    /// Rows in display order; OnRefresh indexes it with the panel's row index.
    /// </summary>
    private List<NewFateData> sortedFateDataList;

    /// <summary>
    /// Set in Start. UIBloodItem relies on it for atlases and callbacks, so it stays null until
    /// this component has started.
    /// </summary>
    private static UIBloodNewComponent m_pInstance = null;
    private ViAsynCallback<ViStreamInt32, ReceiveDataHeroProperty> _ServantCallback = new ViAsynCallback<ViStreamInt32, ReceiveDataHeroProperty>();
	public override void AddReference()
	{
		base.AddReference();
	}
    public override void AddEventListener()
    {
        base.AddEventListener();
        UIEventListener.Get(m_pBtnClose).onClick = OnBtnClose;
        UIEventListener.Get(m_pBgClose).onClick = OnBtnClose;
    }
    public override void RemoveEventListener()
    {
        // Atlases are destroyed only if a getter has loaded them.
        if (greyAtlas != null)
        {
            Destroy(_greyAtlas.gameObject);
        }
        if (normalAtlas != null)
        {
            Destroy(_normalAtlas.gameObject);
        }
        base.RemoveEventListener();
        _ServantCallback.End();
    }
    public override void Show()
    {
        base.Show();
    }
    public override void Hide()
    {
        base.Hide();
    }

    /// <summary>
    /// 刷新的时候的回调
    /// </summary>
    private Action m_pRefreshItem;
    /// <summary>
    /// Only the latest callback is kept; a second row registering before an update replaces the
    /// first.
    /// </summary>
    public void SetClickItemCallback(Action pCallback)
    {
        this.m_pRefreshItem = pCallback;
    }

    public static UIBloodNewComponent _Instance
    {
        get { return m_pInstance; }
    }

    /// <summary>
    /// Fight number at the last effect; AddItem sets it before subscribing to updates.
    /// </summary>
    int mLastFightNum;
    /// <summary>
    /// The stored row callback runs at most once and is then cleared, so later updates do not
    /// redraw that row again. After that, while this panel is active, the fight effect plays from
    /// mLastFightNum to the current fight number, and the new number becomes the next baseline.
    /// </summary>
    public void OnHeroPropertyUpdate(uint eventID, ViStreamInt32 Key, ReceiveDataHeroProperty Value)
    {
        if (m_pRefreshItem != null)
        {
            m_pRefreshItem();
            m_pRefreshItem = null;
        }

        if (this != null && gameObject != null && this.gameObject.activeSelf)
        {
            UICommon.LoadFightEffect(mLastFightNum, UIDataMgr.Ins.HeroDataMgr.CurHeroInfo.FightNum);
            mLastFightNum = UIDataMgr.Ins.HeroDataMgr.CurHeroInfo.FightNum;
        }
    }

    private UIAtlas greyAtlas;
    private UIAtlas normalAtlas;

    /// <summary>
    /// Loaded from resources on first access and cached in greyAtlas; _normalAtlas does the same
    /// with normalAtlas.
    /// </summary>
    public UIAtlas _greyAtlas
    {
        get
        {
            if (greyAtlas != null)
                return greyAtlas;

            if (greyAtlas == null)
            {
                greyAtlas = ResourceMoudle.LoadGameObject("UICommonGrayAtlas",ResType.T_UIWnd).GetComponent<UIAtlas>();
            }

            return greyAtlas;
        }
    }
    public UIAtlas _normalAtlas
    {
        get
        {
            if (normalAtlas != null)
                return normalAtlas;

            if (normalAtlas == null)
            {
                normalAtlas = ResourceMoudle.LoadGameObject("UICommonAtlas", ResType.T_UIWnd).GetComponent<UIAtlas>();
            }

            return normalAtlas;
        }
    }

    void Start()
    {
        m_pInstance = this;
    }

    public void SetHeroId(int HeroId)
    {
        this.m_iHeroId = HeroId;
    }

    public void AddItem()
    {
        mLastFightNum = UIDataMgr.Ins.HeroDataMgr.CurHeroInfo.FightNum;

        // Hooks OnHeroPropertyUpdate to hero property changes; RemoveEventListener ends this
        // through _ServantCallback.
        Player.LocalPlayer.Property.HeroPropertyList.UpdateArrayCallbackList.Attach(_ServantCallback, OnHeroPropertyUpdate);

        Dictionary<ViStreamInt32, ViReceiveDataDictionaryNode<ViStreamInt32, ReceiveDataHeroProperty>> heroProperties = Player.LocalPlayer.Property.HeroPropertyList.Array;
        // m_iBloodFlag stays 0 when no hero property has this template id.
        m_iBloodFlag = 0;
        foreach (var item in heroProperties)
        {
            if (item.Value.Property.TemplateId == m_iHeroId)
            {
                m_iBloodFlag = (int)item.Value.Property.FateFlag;
                break;
            }
        }
        List<HeroFateData> heroFateDataList = ViSealedXMLHashDB<HeroFateData, HeroFateDataList>.Datas;
        List<NewFateData> newDataList = ViSealedXMLHashDB<NewFateData, NewFateDataList>.Datas;
        List<NewFateData> allList = new List<NewFateData>();
        int index = 0;

        // Every config entry whose ID matches the hero adds its fate ids in order. _Index counts
        // across all of them and is written onto the matching NewFateData from the database list.
        // That index is the bit UIBloodItem tests in FateFlag and sends when activating, so it
        // follows config order, not the sorted order.
        for (int i = 0; i < heroFateDataList.Count; i++)
        {
            if (heroFateDataList[i].ID == m_iHeroId)
            {
                int[] fateIds = heroFateDataList[i].FateIDs;
                foreach (var fid in fateIds)
                {
                    foreach (var dt in newDataList)
                    {
                        if (fid == dt.ID)
                        {
                            dt._Index = index++;
                            dt.FixState(fid);
                            allList.Add(dt);
                        }
                    }
                }
            }
        }

        // Each entry's _FateState comes from FixState; this second pass runs it with the hero id.
        allList.ForEach((p) => 
        {
            p.FixState(m_iHeroId);
        }
        );

        sortedFateDataList = new List<NewFateData>();

        List<NewFateData> actived = new List<NewFateData>();
        List<NewFateData> enough = new List<NewFateData>();
        List<NewFateData> notEnough = new List<NewFateData>();

        // Grouping keeps config order inside each group; entries in any other state are left out
        // of the list.
        foreach (var item in allList)
        {
            switch (item._FateState)
            {
                case EFateState.EFS_Actived:
                    actived.Add(item);
                    break;
                case EFateState.EFS_Enough:
                    enough.Add(item);
                    break;
                case EFateState.EFS_NotEnough:
                    notEnough.Add(item);
                    break;
                default:
                    break;
            }
        }
        if (actived.Count > 0)
        {
            sortedFateDataList.AddRange(actived);
        }
        if (enough.Count > 0)
        {
            sortedFateDataList.AddRange(enough);
        }
        if (notEnough.Count > 0)
        {
            sortedFateDataList.AddRange(notEnough);
        }

        m_pList = new List<UIBloodItem>();

        // The panel calls OnRefresh for each row it shows, passing the row index into
        // sortedFateDataList.
        m_pDragPanel.Begin<NewFateData>(sortedFateDataList, OnRefresh, 3, 0, 0, null, null, null, true);
    }

    private void OnRefresh(UIDragPanelOptimise dragPanel, int index, GameObject go, object dataElement)
    {
        UIBloodItem item = go.GetComponent<UIBloodItem>();
        if (index > m_iAddFlag)
        {
            m_pList.Add(item);
            m_iAddFlag = index;
        }
        // The row is redrawn from its index whether or not it was just added to m_pList.
        NewFateData fateData = sortedFateDataList[index];
        item.Initial(fateData, m_iHeroId, fateData._FateState == EFateState.EFS_Actived);
    }

    /// <summary>
    /// Plays the close sound, destroys this window and reshows the hero info panel of the hero main
    /// window.
    /// </summary>
    public void OnBtnClose(GameObject go)
    {
        SoundManager.Instance.PlayBtnScrollCloseSound();
        cWndManager.Instance.OutCallDestoryResidentWnd(WndModuleDefine.WNDMODULE.WND_BloodNew, true);
        AllWndInstance.Instance.ReHeroMainIns.Comp._newHeroInfoCpt.Reshow();
    }
}
