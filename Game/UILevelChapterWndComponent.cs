/*
 * Lists every SpaceData row as a button in a draggable grid and starts the chosen level. Each
 * item's labels are filled from its row, and a click reads the level ID back from the item's Id
 * label. If the player has heroes, the formation window opens in battle-test mode for that level;
 * otherwise the space is entered directly and this window backs out.
 */
using System;
using UnityEngine;


public class UILevelChapterWndComponent : BaseWinPanel
{
	#region member
	private GameObject       _backBtn;    
    protected UIDragPanelOptimise _levelPanel;
	
	#endregion
    #region interface

    #endregion

    #region member functions

    public override void Show()
    {
        base.Show();

    }
    public override void Hide()
    {
        base.Hide();
    }

    public override void AddReference()
	{
		// Call the base class's AddReferences():
		base.AddReference();
	    _backBtn = transform.Find("AnchorCenter/BackBtn").gameObject;
        _levelPanel = transform.Find("AnchorCenter/LevelPanel").GetComponent<UIDragPanelOptimise>() as UIDragPanelOptimise;
        _levelPanel.DragEffect = UIDragPanelOptimise.DragEffectType.ConstrainGC;
        _levelPanel.transform.Find("gc").GetComponent<UIGridContainer>().PerCount = 5;
        // Hands the whole SpaceData table to the panel, which calls _OnRefreshItemCallback with
        // the row for each item it fills.
        _levelPanel.Begin(ViSealedXMLHashDB<SpaceData, SpaceDataCollect>.Datas, _OnRefreshItemCallback, 6, 0, 0f, null, null, null, true);
    }

    public override void AddEventListener()
    {
		// Call the base class's AddEventListener( ):
		base.AddEventListener();

        UIEventListener.Get(_backBtn).onClick = _BackBtnOnClick;
    }

    public override void RemoveEventListener()
    {
		// Call the base class's RemoveEventListener />:
		base.RemoveEventListener();
    }

    protected void _OnRefreshItemCallback(UIDragPanelOptimise _itemPanel, int index, GameObject go, System.Object dataElement)
    {
        go.transform.Find("LevelBtn/Id").GetComponent<UILabel>().text = (dataElement as SpaceData).ID.ToString();
        go.transform.Find("LevelBtn/Name").GetComponent<UILabel>().text = (dataElement as SpaceData).Name.ToString();
        go.transform.Find("LevelBtn/Note").GetComponent<UILabel>().text = (dataElement as SpaceData).Note.ToString();
        // The click handler receives the LevelBtn object, so its lookup of Id under that object
        // finds the label written at the top of this method.
        UIEventListener.Get(go.transform.Find("LevelBtn").gameObject).onClick = _LevelBtnOnClick;
    }
    private void _BackBtnOnClick(GameObject go)
    {
        _GetController().GetParent().Back();
    }

    private void _LevelBtnOnClick(GameObject go)
    {
        // Convert.ToUInt32 throws unless the label holds a non-negative integer in range; the
        // refresh callback writes this label from SpaceData.ID.
        uint levelId = Convert.ToUInt32(go.transform.Find("Id").GetComponent<UILabel>().text);
      
        var hasHeroData =
            LocalPlayerControler.Instance.LocalPlayer.Property.HeroPropertyList.Array.Count > 0;
        if (hasHeroData)
        {
            FormationBaseData data = new FormationBaseData();
            data.FormationType = IntercationType.BATTLE_TEST;
            data.LevelID = levelId;
            data.FormationID = 1;
            AllWndInstance.Instance.FormationWndInstance.SetData(data);
            _GetController().SwitchToChild(WndModuleDefine.WNDMODULE.WND_FORMATION);
            return;
        }
        PlayerClientCellInvoker.GotoSpace(Player.LocalPlayer, levelId);
        // Without hero data, the level is entered at once and this window goes back through its
        // parent, just as the back button does.
        _BackBtnOnClick(null);
    }
	#endregion 
}
