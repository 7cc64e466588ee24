/*
 * Runs the reward popup: it turns a reward list into icons in a pooled drag panel and reveals them
 * one at a time before the player can dismiss it. Either SetData overload fills _itemList and
 * starts the panel; the panel's RefreshEnd callback then runs SetLayout once, which picks a
 * single-row layout for up to four items or a scrolling grid for more. The background grows in
 * after the mask fades. _ShowItem, _MoveLine and _ShowRewardsOver chain through Invoke, and a tap
 * on either cover skips straight to the finished state. The once flag separates the staged reveal
 * from that finished state, and only after it can a mask click close the window and fire the
 * confirm callbacks.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
public class UIShowRewardComponent : BaseSubPanelComp
{
    public UILabel LblPrompt;
    public TweenPosition LblPromptTwPos;
    public UISprite ContentBg;
    public UIDragPanelOptimise PanelOptimise;
    public GameObject Mask;
    public TweenAlpha MaskTwAlpha;
    public GameObject[] PanelOptimiseCovers;
    public GameObject BgContainer;
    public TweenScale BgContainerTwScale;
    public GameObject PanelOptimiseOutline;

    //奖励发光
    public GameObject Effect_Fuguang;

    //上下的光线
    public GameObject effectUp;

    public GameObject effectDown;
    public delegate void ConfirmCallBack();
    public ConfirmCallBack OnConfirmCallBack;
    public ConfirmCallBack OnConfirmCallBackII;

    /// <summary>
    /// True for more than four items; it turns on each slot's collider and the panel outline.
    /// </summary>
    private bool mIsEnableBox = false;
    /// <summary>
    /// Time of the last skip tap; _ConfirmBtnOnClick ignores mask clicks within
    /// mMaskClickIntervalFromSoon seconds of it. With that interval at 0, the check never blocks a
    /// click.
    /// </summary>
    private float mShowSoonStartTime = 0;

    private float mMaskClickIntervalFromSoon = 0;

    private GameObject[] _rewardGroup;

    private int _rewardGroupCount = 0;

    private int _rewardCount = 0;

    private Dictionary<int, List<GameObject>> _rewards = new Dictionary<int, List<GameObject>>();

    private List<GameObject> _rewardList = new List<GameObject>();

    /// <summary>
    /// Index of the next slot _ShowItem reveals, used in the child name Item_N under gc.
    /// </summary>
    private int _itemCount = 0;

    /// <summary>
    /// True during the staged reveal. _ShowRewardsOver clears it and no code here sets it back, so
    /// later refreshes show every slot at once.
    /// </summary>
    private bool once = true;

    private List<Item> _itemList = new List<Item>();

    /// <summary>
    /// Items per grid row; it is also the grid's PerCount and the row size used for scrolling
    /// during the reveal.
    /// </summary>
    private int mColumnNum = 4;

    public override void Show()
    {
        base.Show();

        UICommon.SetLabFormate(gameObject);
      
    }

    public override void Hide()
    {
        base.Hide();
    }

    public override void AddReference()
    {
        base.AddReference();
        mShowSoonStartTime = 0;
        // Returns before any setup while audio is still loading, leaving covers, prompt and tweens
        // untouched.
        if (AudioClipManager.AudioClipManagerIsWaitReady)
        {
            return;
        }
        SoundManager.Instance.PlayUISound(CommonResourceName.UISoundNames[40], 150, 1);
        Effect_Fuguang.SetActive(false);
        // The covers stay up during the reveal; they catch skip taps, and while they are active a
        // mask click does nothing.
        PanelOptimiseCovers[0].gameObject.SetActive(true);
        PanelOptimiseCovers[1].gameObject.SetActive(true);
        PanelOptimise.DragEffect = UIDragPanelOptimise.DragEffectType.ConstrainGC;
        PanelOptimise.coroutineUpdateData = false;
        PanelOptimise.Gc.PerCount = mColumnNum;
        LblPrompt.text = UICommon.GetTextName(90021390);
        BgContainerTwScale.enabled = false;
        // Fades the mask in; SetLayout later uses this tween's duration as the delay before the
        // background scales.
        MaskTwAlpha.from = 0f;
        MaskTwAlpha.to = 1f;
        MaskTwAlpha.ResetToBeginning();
        MaskTwAlpha.enabled = true;
    }
    void OnSetOptimiseState()
    {
        // Runs after a skip: with four or fewer items it disables the panel again and hides the
        // outline, so the fixed row cannot be dragged.
        int itemCount = _itemList.Count;
        if (itemCount <= 4)
        {
            PanelOptimise.enabled = false;
            PanelOptimiseOutline.SetActive(false);
        }
    }
    void SetLayout()
    {
        // Chooses between a short single-row box for up to four items and a taller scrolling box
        // for more.
        int itemCount = _itemList.Count;
        if (itemCount <= 4)
        {
            ContentBg.height = 256;
            ContentBg.transform.localPosition = new Vector3(132, 0, 0);
            LblPrompt.transform.localPosition = new Vector3(128.5f, 66f, 0f);
            PanelOptimise.SelfPanel.baseClipRegion = new Vector4(197.5f, 0f, 576f, 250f);
            // Moves the grid 65 units further for each item below four: 4 gives x 0, 3 gives 65, 2
            // gives 130, and 1 or 0 gives 195.
            if (itemCount == 4)
            {
                PanelOptimise.Gc.transform.localPosition = new Vector3(0, -12, 0);
            }
            else if (itemCount == 3)
            {
                PanelOptimise.Gc.transform.localPosition = new Vector3(65, -12, 0);
            }
            else if (itemCount == 2)
            {
                PanelOptimise.Gc.transform.localPosition = new Vector3(130, -12, 0);
            }
            else
            {
                PanelOptimise.Gc.transform.localPosition = new Vector3(195, -12, 0);
            }


            PanelOptimise.enabled = false;
            BgContainer.transform.localPosition = new Vector3(0, 3, 0);
            PanelOptimiseOutline.SetActive(false);
            Effect_Fuguang.transform.localPosition = new Vector3(0, -170, Effect_Fuguang.transform.localPosition.z);

            #region 重构
            LblPromptTwPos.from = new Vector3(128.5f, 0f, 0f);
            LblPromptTwPos.to = new Vector3(128.5f, 63, 0);
            #endregion
        }
        else
        {
            ContentBg.height = 380;
            ContentBg.transform.localPosition = new Vector3(132, -8.5f, 0);
            LblPrompt.transform.localPosition = new Vector3(128.5f, 131f, 0f);
            PanelOptimise.SelfPanel.baseClipRegion = new Vector4(197.5f, -14f, 576f, 260f);
            BgContainer.transform.localPosition = new Vector3(0, 8.5f, 0);
            PanelOptimiseOutline.SetActive(true);
            Effect_Fuguang.transform.localPosition = new Vector3(0, -150, Effect_Fuguang.transform.localPosition.z);

            #region 重构
            LblPromptTwPos.from = new Vector3(128.5f, 0, 0);
            LblPromptTwPos.to = new Vector3(128.5f, 122.5f, 0);
            //描点会根据不同屏幕进行位移，为了让特效始终贴着边缘
            effectUp.transform.localPosition += new Vector3(0, 40, 0);
            effectDown.transform.localPosition -= new Vector3(0, 100, 0);
            #endregion
        }

        // The grow-in starts after the mask fade ends, and only the y scale goes from 0 to 1.
        BgContainerTwScale.delay = MaskTwAlpha.duration;
        BgContainerTwScale.from = new Vector3(1f, 0f, 1f);
        BgContainerTwScale.to = new Vector3(1f, 1f, 1f);
        BgContainerTwScale.ResetToBeginning();
        BgContainerTwScale.enabled = true;
        // The true argument registers the handler as one-shot, so it runs once per scale and is
        // then removed.
        EventDelegate.Add(BgContainerTwScale.onFinished, OnBgContainerTwScaleFinished, true);
        // The prompt stays hidden until OnBgContainerTwScaleFinished shows it and plays its slide.
        LblPromptTwPos.gameObject.SetActive(false);
    }
    void OnBgContainerTwScaleFinished()
    {
        LblPromptTwPos.gameObject.SetActive(true);
        LblPromptTwPos.ResetToBeginning();
        LblPromptTwPos.enabled = true;
        Effect_Fuguang.SetActive(true);
    }

    public override void AddEventListener()
    {
        base.AddEventListener();
        // A mask tap tries to close the window, and a tap on either cover skips the reveal.
        UIEventListener.Get(Mask).onClick = _ConfirmBtnOnClick;
        UIEventListener.Get(PanelOptimiseCovers[0].gameObject).onClick = _ShowSoonBtnOnClick;
        UIEventListener.Get(PanelOptimiseCovers[1].gameObject).onClick = _ShowSoonBtnOnClick;
        PanelOptimise.DragStart = _DragStart;
    }

    public override void RemoveEventListener()
    {
        base.RemoveEventListener();
        // Only the drag handler is detached; the click handlers assigned with = are replaced on
        // the next AddEventListener.
        PanelOptimise.DragStart -= _DragStart;
    }
    
    #region SetData
    public void SetData(RewardProperty rewardProperty)
    {

        // A pending funcCallBack on the reward window runs once here and is cleared before the
        // rewards are built.
        if (AllWndInstance.Instance.ShowRewardWndInstance.funcCallBack != null)
        {
            AllWndInstance.Instance.ShowRewardWndInstance.funcCallBack();
            AllWndInstance.Instance.ShowRewardWndInstance.funcCallBack = null;
        }

        // Copies the count, id and type of each reward into an Item, casting count and id to int.
        Item[] items = new Item[rewardProperty.RewardList.Count];
        for (int i = 0; i < rewardProperty.RewardList.Count; i++)
        {
            Item item = new Item();
            item.Num = (int)rewardProperty.RewardList[i].ItemCount;
            item.ID = (int)rewardProperty.RewardList[i].ItemID;
            item.Type = rewardProperty.RewardList[i].ItemType;
            items[i] = item;
        }

        SetData(items);
    }

    public void SetTitle(int uiTextureId)
    {
        LblPrompt.text = _GetTextName(uiTextureId);
    }
    public void SetData(Item[] items)
    {
        // Passes the items to the chat data before they are displayed.
        UIDataMgr.Ins.ChatData.ReceiveRewardMsg(items);
        _itemList.Clear();
        _itemList.AddRange(items);
        // More than four items means a scrolling grid whose slots take clicks.
        if (_itemList.Count > 4)
        {
            mIsEnableBox = true;
        }
        else
        {
            mIsEnableBox = false;
        }
        PanelOptimiseOutline.SetActive(mIsEnableBox);
        PanelOptimise.enabled = true;
        PanelOptimise.autoConstrainToBounds = _itemList.Count > 4 ? true : false;
        PanelOptimise.RefreshEnd = OnRefreshEndCallback;
        // Starts the panel with the item list and the per-slot callback; the RefreshEnd set above
        // then runs SetLayout.
        PanelOptimise.Begin(_itemList, _OnRefreshItemCallback, 2, 0);
        // Drops any pending reveal so a repeated SetData does not start a second chain; a new
        // chain starts only while once is still true.
        CancelInvoke("_ShowItem");
        if (once)
        {
            Invoke("_ShowItem", 0.5f);
        }

    }

    void OnRefreshEndCallback()
    {
        SetLayout();
        // Clears itself after one use, so later refreshes, such as the one a skip triggers, do not
        // redo the layout.
        PanelOptimise.RefreshEnd = null;
    }

    protected void _OnRefreshItemCallback(UIDragPanelOptimise _itemPanel, int index, GameObject go, System.Object dataElement)
    {
        Item item = (Item)dataElement;
        bool showNum;
        // Types 106 and 107 get no count label.
        if (item.Type == 106 || item.Type == 107)
        {
            showNum = false;
        }
        else
        {
            showNum = true;
        }

        ShowRewardTemplateView view = go.GetComponent<ShowRewardTemplateView>();
        view.BoxCollider.enabled = mIsEnableBox;
        Transform trans = view.ItemContainer.transform;

        // An icon left in the slot from an earlier refresh is passed to CreateItemTemplete as the
        // last argument.
        Transform iter = go.transform.Find("Icon/P_UIRoleItemIcon");
       
        iter = UIItemTempleteFactory.CreateItemTemplete(UICommon.GetConsumeItems(item), new Vector3(0.8f, 0.8f, 1f), Vector3.zero, trans, 0, 0, true, string.Empty, string.Empty, string.Empty, showNum ? item.Num.ToString() : string.Empty, iter == null ? null : iter.gameObject).transform;
        UIDragPanelOptimiseContent dragContent = iter.GetComponent<UIDragPanelOptimiseContent>();
        if (dragContent == null)
        {
            dragContent = iter.gameObject.AddComponent<UIDragPanelOptimiseContent>();
        }
        // Links the icon back to this panel.
        dragContent.uiDragPanelOptimise = _itemPanel;
        iter.gameObject.SetActive(true);
        iter.parent.localScale = Vector3.one;
        UILabel label = iter.Find("Label").GetComponent<UILabel>();
        // Moves the icon's Label child to y -73.
        label.gameObject.transform.localPosition = new Vector3(0, -73, 0);

        // Type 106 taps go to _EquipInfoOnClick, whose body is empty; every other type opens the
        // item-data window.
        if (item.Type == 106)
        {
            UIEventListener.Get(iter.gameObject).onClick = _EquipInfoOnClick;
        }
        else
        {
            UIEventListener.Get(iter.gameObject).onClick = _ItemInfoOnClick;
        }

        // During the staged reveal, slots start hidden so _ShowItem can pop them in. Afterwards
        // they are shown directly and any iTween on the container is stopped.
        if (once)
        {
            iter.parent.gameObject.SetActive(false);
        }
        else
        {
            iter.parent.gameObject.SetActive(true);
            iTween.Stop(trans.gameObject);
        }

        // Each slot's double marker follows the reward window's DoubleAmount flag.
        view.DoubleIcon.gameObject.SetActive(AllWndInstance.Instance.ShowRewardWndInstance.DoubleAmount);

    }

    public void SetMapData(List<TreasureMapData> mapDataList)
    {
    }
    #endregion

    public void _ConfirmBtnOnClick(GameObject go)
    {
        // Ignores taps while the background is still scaling or the covers are up, that is, until
        // the reveal has finished or been skipped.
        if (BgContainerTwScale.enabled)
        {
            return;
        }
        if (PanelOptimiseCovers[0].gameObject.activeSelf)
        {
            return;
        }

        if (Time.realtimeSinceStartup - mShowSoonStartTime < mMaskClickIntervalFromSoon)
        {
        }
        else
        {
            MaskTwAlpha.from = 1f;
            MaskTwAlpha.to = 0f;
            MaskTwAlpha.ResetToBeginning();
            MaskTwAlpha.enabled = true;
            // Hides the glow once the mask fade-out ends.
            Invoke("OnHideEffect_Fuguang", MaskTwAlpha.duration);

            // Collapses the background in 0.15s with no delay; OnCloseBgContainerTwScaleFinished
            // then closes the window.
            BgContainerTwScale.duration = 0.15f;
            BgContainerTwScale.delay = 0f;
            BgContainerTwScale.from = new Vector3(1f, 1f, 1f);
            BgContainerTwScale.to = new Vector3(1f, 0f, 1f);
            BgContainerTwScale.ResetToBeginning();
            BgContainerTwScale.enabled = true;

            EventDelegate.Add(BgContainerTwScale.onFinished, OnCloseBgContainerTwScaleFinished, true);
           
            // OnConfirmCallBackII runs at click time and is cleared. OnConfirmCallBack runs only
            // after the close animation and is kept.
            if (OnConfirmCallBackII != null)
            {
                OnConfirmCallBackII();
                OnConfirmCallBackII = null;
            }
        }
    }
    void OnHideEffect_Fuguang()
    {
        Effect_Fuguang.SetActive(false);
    }
    void OnCloseBgContainerTwScaleFinished()
    {
        SoundManager.Instance.PlayBtnScrollCloseSound();
        // Resets the double flag so the next reward window starts without the marker.
        AllWndInstance.Instance.ShowRewardWndInstance.DoubleAmount = false;
        if (AllWndInstance.Instance.BagWndInstance.IsOpen())
        {
            AllWndInstance.Instance.BagWndInstance.ShowEffectUntilShowRewardOver();
        }
        // The window is destroyed before OnConfirmCallBack runs and before the main window popup
        // is shown.
        cWndManager.Instance.OutCallDestoryResidentWnd(WndModuleDefine.WNDMODULE.WND_ShowReward, true);

        if (OnConfirmCallBack != null)
        {
            OnConfirmCallBack();
        }

        if (AllWndInstance.Instance.MainWndInstance.IsActive())
        {
            AllWndInstance.Instance.MainWndInstance.Comp.ShowPopup();
        }
    }

    private void _ShowSoonBtnOnClick(GameObject go)
    {
        // Skipping acts only during the staged reveal; later taps fall through.
        if (once)
        {
            mShowSoonStartTime = Time.realtimeSinceStartup;
            _ShowRewardsOver();
            CancelInvoke("_MoveLine");
            CancelInvoke("_ShowItem");
            PanelOptimise.enabled = true;
            PanelOptimise.Begin(_itemList, _OnRefreshItemCallback, 2, 0);
            // With more than ten items, scrolls so the last two rows show. For example, 13 items
            // give ceil(13/4) = 4 rows, so the scroll target is (4 - 2) * 4 = 8.
            PanelOptimise.ForceScroll((_itemList.Count > 10) ? (Mathf.CeilToInt((float)_itemList.Count / (float)mColumnNum) - 2) * mColumnNum : 0);
            // Calls OnSetOptimiseState 0.1s later to turn the panel off again for short lists.
            Invoke("OnSetOptimiseState", 0.1f);
        }
    }

    private void _ShowItem()
    {
        SoundManager.Instance.PlayUISound(CommonResourceName.UISoundNameIndicator.UISound_Pickup_Coins_06, 150, 1);
        // Each reveal starts the icon at 2.5x and springs it to 1x in 0.3s.
        GameObject iter = PanelOptimise.transform.Find("gc/Item_" + _itemCount + "/Icon").gameObject;

        iter.SetActive(true);
        iter.transform.localScale = UnityEngine.Vector3.one * 2.5f;
        iTween.ScaleTo(iter, iTween.Hash("scale", UnityEngine.Vector3.one, "time", 0.3f, "easetype", iTween.EaseType.spring));

        _itemCount++;

        // Ends after the last item. At each full row from the second on (items 8, 12, ...), it
        // scrolls one row before continuing; otherwise it reveals the next item 0.3s later.
        if (_itemCount == _itemList.Count)
        {
            Invoke("_ShowRewardsOver", 0.3f);
        }
        else if (_itemCount % mColumnNum == 0 && _itemCount / mColumnNum >= 2)
        {
            Invoke("_MoveLine", 0.3f);
        }
        else
        {
            Invoke("_ShowItem", 0.3f);
        }
    }

    private void _MoveLine()
    {
        Transform _compTransform = PanelOptimise.Gc.transform;

        // Moves the grid up by the grid's VerMargin, one row step, then resumes the reveal.
        PanelOptimise.MoveTarget(new Vector3(_compTransform.localPosition.x
                , _compTransform.localPosition.y + _compTransform.GetComponent<UIGridContainer>().VerMargin, 0), false, false, false);

        Invoke("_ShowItem", 0.3f);
    }

    public void StarShowRewardAgain()
    {
        // Resumes the chain from the current _itemCount, which is not reset here.
        Invoke("_ShowItem", 0.1f);
    }

    private void ShowNewEquip()
    {
    }

    private void _ShowRewardsOver()
    {
        // The guard makes repeated calls, from the chain and from a skip, do the work only once.
        if (once)
        {
            once = false;
            PanelOptimiseCovers[0].gameObject.SetActive(false);
            PanelOptimiseCovers[1].gameObject.SetActive(false);
        }
    }

    private void _EquipInfoOnClick(GameObject go)
    {
    }

    private void _ItemInfoOnClick(GameObject go)
    {
        SoundManager.Instance.PlayButtonClickSound();
        // The tapped icon's template data fills the item-data window, which is opened at the
        // icon's transform.
        UIItemTempleteData data = go.GetComponent<UIItemTempleteData>();
        
        cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_ItemData);
        AllWndInstance.Instance.ItemDataWndInstance.SetData(data, go.transform);

    }

    private void _DragStart()
    {
        //need 先关闭Panel
        if (AllWndInstance.Instance.ItemDataWndInstance.IsOpen())
        {
            cWndManager.Instance.OutCallDestoryResidentWnd(WndModuleDefine.WNDMODULE.WND_ItemData, true);
        }
    }
}
