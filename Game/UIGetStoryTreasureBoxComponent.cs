/*
 * Popup listing a treasure box's items, for either a story chapter box or a hunter box, with a
 * status sprite and left/right arrows. A SetData overload binds the items and records the box
 * context, and the refresh callbacks draw cells and toggle the arrows. While listening, a
 * ChapterList change opens the reward display, refreshes corner marks for the task type and closes
 * the popup. A HunterBoxReward change marks the monster hunt box open and closes it. The back
 * button, the Shader backdrop and the cancel button each close it at once.
 */
using System.Collections.Generic;
using UnityEngine;

public class UIGetStoryTreasureBoxComponent : BaseSubPanelComp
{
    private GameObject _backBtn;
    private UISprite _sign;
    private GameObject _cancelBtn;
    private GameObject _left;
    private GameObject _right;
    private UIDragPanelOptimise _rewardItemPanel;

    private TaskType _taskType;
    private int _chapterId;

    private List<Item> _itemList;
    private TreasureBoxType _curType;

    private ViAsynCallback<ViReceiveDataNode, object> _getChapterTreasureBoxCallBack = new ViAsynCallback<ViReceiveDataNode, object>();
    private ViAsynCallback<ViReceiveDataNode, object> _hunterRewardBoxCallBack = new ViAsynCallback<ViReceiveDataNode, object>();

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
        base.AddReference();

        _backBtn = transform.Find("AnchorCenter/BackBtn").gameObject;
        _sign = transform.Find("AnchorCenter/Sign").GetComponent<UISprite>();
        _cancelBtn = transform.Find("AnchorCenter/CancelBtn").gameObject;
        _left = transform.Find("AnchorCenter/Left").gameObject;
        _right = transform.Find("AnchorCenter/Right").gameObject;
        _rewardItemPanel = transform.Find("AnchorCenter/RewardItemPanel").GetComponent<UIDragPanelOptimise>();
        _rewardItemPanel.DragEffect = UIDragPanelOptimise.DragEffectType.Momentum;
        _rewardItemPanel.transform.Find("gc").GetComponent<UIGridContainer>().PerCount = 1;
    }

    public override void AddEventListener()
    {
        base.AddEventListener();

        UIEventListener.Get(_backBtn).onClick = _BackBtnOnClick;
        UIEventListener.Get(transform.Find("Shader").gameObject).onClick = _BackBtnOnClick;
        UIEventListener.Get(_cancelBtn).onClick = _BackBtnOnClick;

        Player.LocalPlayer.Property.ChapterList.CallbackList.Attach(_getChapterTreasureBoxCallBack, _OnGetChapterTreasureBoxCallBack);
        Player.LocalPlayer.Property.HunterBoxReward.CallbackList.Attach(_hunterRewardBoxCallBack, _OnHunterRewardBoxCallBack);
    }

    public override void RemoveEventListener()
    {
        base.RemoveEventListener();

        // Ending both handles stops the property callbacks, so changes while hidden neither show
        // rewards nor close the window.
        _getChapterTreasureBoxCallBack.End();
        _hunterRewardBoxCallBack.End();
    }

    /// <summary>
    /// Needs AddReference first, because it uses _rewardItemPanel. _itemList is copied here; the
    /// arrow callback and the reward display read it later, and _taskType picks which corner marks
    /// refresh.
    /// </summary>
    public void SetData(Item[] items, TaskType taskType, int chapterId, bool isAbleToGetChapterReward, bool isAlreadyGet)
    {
        _curType = TreasureBoxType.Type_Chapter;
        _itemList = new List<Item>(items);
        _rewardItemPanel.Begin<Item>(_itemList, _OnRefreshRewardItemCallback, 3, onPosIndexChangeCallBack: _OnRefreshRewardItemIndexCallback);
        _taskType = taskType;
        _chapterId = chapterId;

        // Unavailable gives WeiLingQu, and available and taken gives YiLingQu. Available but not
        // yet taken leaves the sprite as it was.
        if (!isAbleToGetChapterReward)
        {
            _sign.spriteName = "WeiLingQu";
        }
        else
        {
            if (isAlreadyGet)
                _sign.spriteName = "YiLingQu";
        }


        return;
    }

    /// <summary>
    /// Hunter box variant with the same binding and sign rules as the chapter overload.
    /// </summary>
    public void SetData(Item[] items, bool isAbleToGetHunterReward, bool isAlreadyGetHunterReward)
    {
        _curType = TreasureBoxType.Type_Hunter;
        _itemList = new List<Item>(items);
        _rewardItemPanel.Begin<Item>(_itemList, _OnRefreshRewardItemCallback, 3, onPosIndexChangeCallBack: _OnRefreshRewardItemIndexCallback);

        if (!isAbleToGetHunterReward)
        {
            _sign.spriteName = "WeiLingQu";
        }
        else
        {
            if (isAlreadyGetHunterReward)
                _sign.spriteName = "YiLingQu";
        }

        return;
    }

    /// <summary>
    /// Items of type 106 show no count, and the existing icon child is reused. The icon's collider
    /// is disabled so clicks reach the cell, whose handler reads the icon's data.
    /// </summary>
    protected void _OnRefreshRewardItemCallback(UIDragPanelOptimise _itemPanel, int index, GameObject go, object dataElement)
    {
        Item item = dataElement as Item;

        bool haveNumToShow = true;
        if (item.Type == 106) 
        {
            haveNumToShow = false;
        }

        var itemIcon = go.transform.Find("P_UIRoleItemIcon");
        itemIcon = UIItemTempleteFactory.CreateItemTemplete(
                UICommon.GetConsumeItems(item),
                Vector3.one * 0.88f,
                Vector3.zero,
                go.transform, 0, 0, true, string.Empty, string.Empty,
                string.Empty,
                (haveNumToShow) ? item.Num.ToString() : string.Empty,
                itemIcon == null ? null : itemIcon.gameObject).transform;
        itemIcon.GetComponent<BoxCollider>().enabled = false;
        UIEventListener.Get(go).onClick = _ItemInfoOnClick;
    }

    /// <summary>
    /// With 3 or fewer items both arrows hide. Index 0 shows only the right arrow, and an index at
    /// or past Count-3 shows only the left one. Any other index shows both. Example: 5 items, index
    /// 2 gives the left arrow only.
    /// </summary>
    protected void _OnRefreshRewardItemIndexCallback(UIDragPanelOptimise _itemPanel, int index, GameObject go, object dataElement)
    {
        if (_itemList.Count <= 3)
        {
            _left.SetActive(false);
            _right.SetActive(false);
        }
        else
        {
            if (index == 0)
            {
                _left.SetActive(false);
                _right.SetActive(true);
            }
            else if (index >= _itemList.Count - 3)
            {
                _left.SetActive(true);
                _right.SetActive(false);
            }
            else
            {
                _left.SetActive(true);
                _right.SetActive(true);
            }
        }

    }

    private void _BackBtnOnClick(GameObject go)
    {
        SoundManager.Instance.PlayBtnScrollCloseSound();
        cWndManager.Instance.OutCallDestoryResidentWnd(WndModuleDefine.WNDMODULE.WND_GetStoryTreasureBox, true);
    }

    private void _GetBtnOnClick(GameObject go)
    {
    }

    /// <summary>
    /// Fires on any ChapterList change while listening and shows every stored item in the reward
    /// window.
    /// </summary>
    private void _OnGetChapterTreasureBoxCallBack(uint eventID, ViReceiveDataNode node, object oldObject)
    {
        cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_ShowReward);
        AllWndInstance.Instance.ShowRewardWndInstance.SetData(_itemList.ToArray());

        //小红点刷新
        if (_taskType == TaskType.Type_PuTong)
        {
            CornerMaskManager.Instance.SetTargetActive(ECornerMark.eTaskPuTong);
            CornerMaskManager.Instance.SetTargetActive(ECornerMark.eTaskTreasureBox);
        }
        else if (_taskType == TaskType.Type_TelvarelYing)
        {
            CornerMaskManager.Instance.SetTargetActive(ECornerMark.eTaskTelvarelYing);
            CornerMaskManager.Instance.SetTargetActive(ECornerMark.eTaskEliteTreasureBox);
        }
        else if (_taskType == TaskType.Type_EMeng)
        {
            CornerMaskManager.Instance.SetTargetActive(ECornerMark.eTaskEMeng);
            CornerMaskManager.Instance.SetTargetActive(ECornerMark.eTaskNightmareTreasureBox);
        }

        // The close runs 0.1 s later through Invoke; _CloseWnd destroys the resident window.
        Invoke("_CloseWnd", 0.1f);
    }

    private void _OnHunterRewardBoxCallBack(uint eventID, ViReceiveDataNode node, object oldObject)
    {
        // Tells the monster hunt window its box is open, then closes after the same 0.1 s delay.
        AllWndInstance.Instance.MonsterHuntWndInstance.Comp.SetTreasureBoxOpen();

        Invoke("_CloseWnd", 0.1f);
    }

    private void _CloseWnd()
    {
        cWndManager.Instance.OutCallDestoryResidentWnd(WndModuleDefine.WNDMODULE.WND_GetStoryTreasureBox, true);
    }

    private void _EquipInfoOnClick(GameObject go)
    {
    }

    private void _ItemInfoOnClick(GameObject go)
    {
        SoundManager.Instance.PlayButtonClickSound();
        cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_ItemData);
        // The data comes from the icon child that _OnRefreshRewardItemCallback created in this
        // cell.
        var data = go.transform.Find("P_UIRoleItemIcon").GetComponent<UIItemTempleteData>();
        AllWndInstance.Instance.ItemDataWndInstance.SetData(data, go.transform);
    }

    private enum TreasureBoxType
    {
        Type_Chapter,
        Type_Hunter,
    }
}
