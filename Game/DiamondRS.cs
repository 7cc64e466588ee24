/*
 * Shows the diamond-mine festival (type 35) as a horizontally scrolling list of task cards and
 * handles claiming their rewards. Init stores the FestivalData, and LoadData then sets the poster
 * and rebuilds the list. The first load is delayed by a coroutine, and the first load that runs
 * slides the cards in from the right while their colliders stay off. Clicking a claimable card
 * sends a reward request and stores the card in mGoClick as a lock. OnRewardProperty then plays
 * the reward effect, and ShowReward opens the reward window one second later and rebuilds the
 * list. Self-state updates from the player property also rebuild the list, but not while a claim
 * is pending.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class DiamondRS : ActivityBase
{
    /// <summary>
    /// Receive status codes as returned by GetReceiveStatue: Normal makes a card clickable, and
    /// Highly rows are left out of the list. A status of 0 shows the progress label instead.
    /// </summary>
    private enum DiamonState
    {
        Normal = 1,
        Highly = 2,
    };

    public UISprite teuPicture;//海报
    public UIDragPanelOptimise ListRS;//钻石矿活动列表
    public UILabel lblTitleTips;
    public GameObject effectGo;
    public UIAtlas commonAtlas;
    public UIAtlas activitySystemAtlas;

    public GameObject WhiteGo;
    public GameObject GoldGo;
    public GameObject RewardGo;

    /// <summary>
    /// Set by Init; SetBackground and SetList both switch on its Type.
    /// </summary>
    private FestivalData CurrentData = null;

    private UIDragPanelOptimiseContent optimiseContentTemp = null;

    /// <summary>
    /// Held from OnRewardProperty until ShowReward hands it to the reward window.
    /// </summary>
    private RewardProperty mResult;

    /// <summary>
    /// The card whose claim is in flight; while non-null it blocks further clicks and list rebuilds
    /// from state updates, and ShowReward clears it.
    /// </summary>
    private GameObject mGoClick = null;

    /// <summary>
    /// Overwritten for each card that OnDiamonCallBack fills.
    /// </summary>
    private ReceiveDataFestivalSelfStateProperty StatusData = null;

    /// <summary>
    /// Makes the slide-in animation run only for the first load that reaches LoadData.
    /// </summary>
    private bool _once = true;

    /// <summary>
    /// True until the first FestivalData Init, which loads through the delayed coroutine.
    /// </summary>
    private bool _first = true;

    private GameObject itemTemplete;

    private Dictionary<GameObject, FestivalInfoStruct> ButtonManager = new Dictionary<GameObject, FestivalInfoStruct>();
    private Dictionary<GameObject, FestivalSelf> SelfUpManager = new Dictionary<GameObject, FestivalSelf>();
    private ViAsynCallback<ViReceiveDataNode, object> RewardCallback = new ViAsynCallback<ViReceiveDataNode, object>();
    private ViAsynCallback<ViStreamInt32, ReceiveDataFestivalSelfStateProperty> ServantCallback = new ViAsynCallback<ViStreamInt32, ReceiveDataFestivalSelfStateProperty>();
    private ViAsynCallback<ViReceiveDataNode, object> ShareCallback = new ViAsynCallback<ViReceiveDataNode, object>();
    /// <summary>
    /// Maps each card GameObject to the config row it currently shows, so the click handler can
    /// find the row ID even though the list reuses cards.
    /// </summary>
    private Dictionary<GameObject, CrazyDiamondData> DiamondManager = new Dictionary<GameObject, CrazyDiamondData>();
    /// <summary>
    /// Rebuilt for each card from its up to three item slots.
    /// </summary>
    private List<Item> items = new List<Item>();
    private Item item = new Item();

    public override void AddReference()
    {
        // Changes to FestivalSelfStateList call OnFestivalSelfState; RemoveReference ends this
        // callback.
        Player.LocalPlayer.Property.FestivalSelfStateList.UpdateArrayCallbackList.Attach(ServantCallback, OnFestivalSelfState);
    }

    public override void RemoveReference()
    {
        RewardCallback.End();
        ServantCallback.End();
        ShareCallback.End();
    }

    public override void Init(object data)
    {
        ButtonManager.Clear();

        // Null or non-FestivalData input does nothing beyond clearing ButtonManager.
        if (data == null)
            return;
        if (data is FestivalData)
        {
            CurrentData = (FestivalData)data;
            // Only the first call defers by 0.12 s; later calls stop pending coroutines, including
            // a delayed load or a running tween, and load immediately.
            if (_first)
            {
                StartCoroutine(AsycLoadData());
                _first = false;
            }
            else
            {
                StopAllCoroutines();
                LoadData();
                if (_once)
                {
                    _once = false;
                    ResetTweenPosition();
                    StartCoroutine(TweenEffect());
                }
            }
        }
    }

    IEnumerator AsycLoadData()
    {
        yield return new WaitForSeconds(0.12f);

        // Stopping here clears any other coroutine before TweenEffect starts. The rest of this
        // method still runs because no yield follows.
        StopAllCoroutines();
        LoadData();
        if (_once)
        {
            _once = false;
            ResetTweenPosition();
            StartCoroutine(TweenEffect());
        }
    }

    void LoadData()
    {
        SetBackground();
        SetList();
    }

    public override void ReSetData(object data)
    {

    }

    private void SetBackground()
    {
        string picturename = string.Empty;
        // Hidden here and shown again only when SetDiamondText runs.
        lblTitleTips.gameObject.SetActive(false);
        //钻石矿的活动海报为一张背景图
        switch (CurrentData.Type)
        {
            // Only type 35 has a poster; every other type clears the atlas so no sprite is drawn.
            case 35:
                picturename = "ZuanShiKuangSongBg";
                break;
            default:
                break;
        }

        if (!string.IsNullOrEmpty(picturename))
        {
            LuaViewController lvc = ViLua.GetLuaView("ActivitySystemWnd");
            // The atlas holding the sprite is looked up by sprite name through a Lua function on
            // the ActivitySystemWnd view.
            teuPicture.atlas = lvc.csComp.CallLuaFunction<UIAtlas>("GetAtlasBySpriteName", picturename);
            teuPicture.spriteName = picturename;
        }
        else
        {
            teuPicture.atlas = null;
        }
    }

    /// <summary>
    /// 复位
    /// </summary>
    private void ResetTweenPosition()
    {
        // Camera aspect times the UI root's manual height gives the visible width in UI units,
        // e.g. 16/9 × 720 = 1280.
        float width = UIFrameCheck.GetUICamera().GetComponent<Camera>().aspect * cWndManager.mUIRootAgentRef.manualHeight;
        for (int i = 0; i < ListRS.Gc.controlList.Count; i++)
        {
            GameObject go = ListRS.Gc.controlList[i];
            // Cards rest 195 units apart, and the width offset places each one a full screen to
            // the right so it starts off-screen.
            Vector3 tempPos = new Vector3(0f + 195 * i, 0.0f, 0);
            go.transform.localPosition = tempPos + new Vector3(width, 0, 0); ;
        }
    }

    /// <summary>
    /// 动画
    /// </summary>
    IEnumerator TweenEffect()
    {
        yield return new WaitForSeconds(0.03f);
        float width = UIFrameCheck.GetUICamera().GetComponent<Camera>().aspect * cWndManager.mUIRootAgentRef.manualHeight;
        for (int i = 0; i < ListRS.Gc.controlList.Count; i++)
        {
            GameObject go = ListRS.Gc.controlList[i];
            Vector3 tempPos = go.transform.localPosition - new Vector3(width, 0, 0);
            // ResetTweenPosition left each card one screen width right of its resting spot
            // tempPos; iTween moves it back there in world space, 0.1 s after the previous card.
            iTween.MoveTo(go, iTween.Hash("position", go.transform.parent.TransformPoint(tempPos), "time", 0.3f, "delay", i * 0.1f));
            // Colliders stay off while cards are moving so a card can't be clicked mid-flight.
            go.GetComponent<BoxCollider>().enabled = false;
        }
        CancelInvoke("InvokeEnableBoxCollider");
        // The last card starts after (n−1)×0.1 s and moves for 0.3 s, so waiting 0.3 + n×0.1 s
        // covers it; with 5 cards motion ends at 0.7 s and clicks return at 0.8 s. CancelInvoke
        // drops an earlier pending enable.
        Invoke("InvokeEnableBoxCollider", 0.3f + ListRS.Gc.controlList.Count * 0.1f);
    }
    void InvokeEnableBoxCollider()
    {
        for (int i = 0; i < ListRS.Gc.controlList.Count; i++)
        {
            GameObject go = ListRS.Gc.controlList[i];
            go.GetComponent<BoxCollider>().enabled = true;
        }
    }

    /// <summary>
    /// 刷新显示钻石活动的钻石文本
    /// </summary>
    private void SetDiamondText()
    {
        // Adds up the diamonds still to be claimed. For every row with status 0 or 1, each reward
        // slot whose type is 2 adds its count; a row with Num1 = 100 and Num3 = 50 in type-2 slots
        // adds 150.
        int giftNum = 0;
        List<CrazyDiamondData> datas = ViSealedXMLDB<CrazyDiamondDatas>.GetData(0).DataList;

        for (int j = 0; j < datas.Count; j++)
        {
            int status = UIDataMgr.Ins.PrefectSelf.GetReceiveStatue(datas[j].ID);

            //查找未领取的活动
            if (status == 0 || status == 1)
            {
                if (datas[j].Type1 == 2)
                {
                    giftNum = giftNum + datas[j].Num1;
                }
                if (datas[j].Type2 == 2)
                {
                    giftNum = giftNum + datas[j].Num2;
                }
                if (datas[j].Type3 == 2)
                {
                    giftNum = giftNum + datas[j].Num3;
                }
            }
        }

        lblTitleTips.text = string.Format(UICommon.GetTextName(90330090), giftNum);
        lblTitleTips.gameObject.SetActive(true);
    }

    /// <summary>
    /// 创建节点列表
    /// </summary>
    private void SetList()
    {
        switch (CurrentData.Type)
        {
            case 35:
                //刷新钻石文本
                SetDiamondText();

                // Turns on overlap detection so OnRectDetect toggles each card's Effect child as
                // it enters or leaves the clip area.
                ListRS.mRectDetect = true;
                ListRS.onRectDetect = OnRectDetect;
                ListRS.SetSoftClipRect();
                // Each visible card is filled by OnDiamonCallBack from the sorted, capped rows.
                ListRS.Begin(GetDiamonData(), OnDiamonCallBack, 3, 0, 0, null, null, null, true);
                // Returns the list to its start after each rebuild.
                ListRS.ForceScroll(0);
                break;
            default:
                HayUtil.Debug.Log("没有找到对应类型！！");
                break;
        }
    }

    /// <summary>
    /// Walks the config rows in order, leaves out rows in the Highly state, and stops once 5 rows
    /// are kept. The cap counts only kept rows, so claimed rows earlier in the config do not use up
    /// slots.
    /// </summary>
    private List<CrazyDiamondData> GetDiamonData()
    {
        List<CrazyDiamondData> DiamondDatas = ViSealedXMLDB<CrazyDiamondDatas>.GetData(0).DataList;

        List<CrazyDiamondData> newDatas = new List<CrazyDiamondData>();
        for (int i = 0; i < DiamondDatas.Count; i++)
        {
            if (newDatas.Count == 5)
                break;

            int status = UIDataMgr.Ins.PrefectSelf.GetReceiveStatue(DiamondDatas[i].ID);

            //已领取的不展示，保留的放到新集合
            if (status != (int)DiamonState.Highly)
                newDatas.Add(DiamondDatas[i]);
        }

        newDatas.Sort(SortDiamond);
        return newDatas;
    }

    /// <summary>
    /// Remaps status so claimable (1) sorts first, 0 second (as 2) and Highly last (as 3), with
    /// ties broken by ascending ID. For example, row A with status 0 and ID 5 against row B with
    /// status 1 and ID 9 compares 2 with 1, so B comes first.
    /// </summary>
    int SortDiamond(CrazyDiamondData x, CrazyDiamondData y)
    {
        int x_status = UIDataMgr.Ins.PrefectSelf.GetReceiveStatue(x.ID);
        int y_status = UIDataMgr.Ins.PrefectSelf.GetReceiveStatue(y.ID);

        if (x_status == 0)
            x_status = 2;
        else if (x_status == (int)DiamonState.Highly)
            x_status = 3;

        if (y_status == 0)
            y_status = 2;
        else if (y_status == (int)DiamonState.Highly)
            y_status = 3;

        if (x_status == y_status)
        {
            return x.ID - y.ID;
        }
        else
        {
            return x_status - y_status;
        }
    }

    /// <summary>
    /// Cards are reused as the list scrolls, so every visual state below is set explicitly rather
    /// than assumed from a fresh card.
    /// </summary>
    private void OnDiamonCallBack(UIDragPanelOptimise dragPanel, int index, GameObject go, object dataElement)
    {
        Transform effect = go.transform.Find("LblDesc");
        if (effect != null)
            effect.gameObject.SetActive(false);

        CrazyDiamondData data = (CrazyDiamondData)dataElement;

        go.SetActive(true);
        DiamondRSTemplateView view = go.GetComponent<DiamondRSTemplateView>();
        view.Di.transform.parent.gameObject.SetActive(true);

        view.lblText.text = data.Note;

        StatusData = UIDataMgr.Ins.PrefectSelf.GetReceiveStatueData(data.ID);

        view.lblInfo.text = string.Empty;
        if (data.Progress > 0)
            view.lblInfo.text = string.Format("(" + UICommon.GetTextName(15007) + ")", StatusData.State.Value == (int)DiamonState.Normal ? UICommon.GreenStr + StatusData.Progress.Value + "[-]" : StatusData.Progress.Value + string.Empty, data.Progress);

        // The badge shows the total of all three slot counts, whatever their types.
        view.lblCount.text = string.Format("{0}", data.Num1 + data.Num2 + data.Num3);

        items.Clear();
        SetItem(data.Item1, data.Type1, data.Num1);
        SetItem(data.Item2, data.Type2, data.Num2);
        SetItem(data.Item3, data.Type3, data.Num3);
        // The reward-burst clone from an earlier claim is hidden before the glow is chosen.
        EffectGameObjectHide(RewardGo, view);
        
        // TaskType 1 uses the white glow and TaskType 2 the gold one, shown only while claimable.
        // The other glow is always hidden so a reused card can't keep it, and other TaskType
        // values leave the previous sprites in place.
        if (data.TaskType == 1)
        {
            view.Di.spriteName = "WuShuangYueKa";
            view.Title.spriteName = "PuTongRenWu";
            view.Icon.spriteName = "ZuanShiKuangSong_1";
            view.Icon.MakePixelPerfect();
            EffectGameObjectHide(GoldGo, view);
            if (StatusData.State.Value == (int)DiamonState.Normal)
            {
                EffectGameObjectEnable(WhiteGo, true, view);
            }
            else EffectGameObjectHide(WhiteGo, view);
        }
        else if (data.TaskType == 2)
        {
            view.Di.spriteName = "ZhiZunYueKa";
            view.Title.spriteName = "TelvarelYingRenWu";
            view.Icon.spriteName = "ZuanShiKuangSong_2";
            view.Icon.MakePixelPerfect();
            EffectGameObjectHide(WhiteGo, view);
            if (StatusData.State.Value == (int)DiamonState.Normal)
            {
                EffectGameObjectEnable(GoldGo, true, view);
            }
            else EffectGameObjectHide(GoldGo, view);
        }

        GameObject btnObj = go;
        // Cleared first so a reused card that is no longer claimable loses the earlier click
        // handler.
        UIEventListener.Get(btnObj).onClick = null;
        if (StatusData.State.Value == (int)DiamonState.Normal)
        {
            UIEventListener.Get(btnObj).onClick = OnGetDiamondRewardClick;
            view.Result.gameObject.SetActive(true);
            view.lblInfo.gameObject.SetActive(false); ;
        }
        else if (StatusData.State.Value == 0)
        {
            view.Result.gameObject.SetActive(false);
            view.lblInfo.gameObject.SetActive(true);
        }
        else
        {
            view.Result.gameObject.SetActive(false);
        }

        // Remove before Add replaces the mapping for a reused card, which Add alone would reject
        // as a duplicate key.
        DiamondManager.Remove(btnObj);
        DiamondManager.Add(btnObj, data);

        // Rectangle that overlap detection tests for this card.
        go.GetComponent<UIDragPanelOptimiseContent>().detectRect = new Rect(-90, 74, 205, 148);
    }

    public void OnRectDetect(UIDragPanelOptimiseContent content)
    {
        Transform effect = content.transform.Find("Effect");
        if (effect != null)
        {
            effect.gameObject.SetActive(content.overlapping);
        }
    }

    private void SetItem(int id, int type, int num)
    {
        if (id != 0)
        {
            item.ID = id;
            item.Num = num;
            item.Type = type;
            items.Add(item);
        }
    }

    /// <summary>
    /// Always stores the result. Only when a claim is pending does it swap the card's glow for the
    /// reward burst, hide the card's base, and schedule ShowReward one second later.
    /// </summary>
    public void OnRewardProperty(RewardProperty result)
    {
        mResult = result;
        if (mGoClick != null)
        {
            DiamondRSTemplateView view = mGoClick.GetComponent<DiamondRSTemplateView>();
            if (view != null)
            {
                EffectGameObjectHide(GoldGo, view);
                EffectGameObjectHide(WhiteGo, view);

                EffectGameObjectEnable(RewardGo, true, view);
                view.Di.transform.parent.gameObject.SetActive(false);

                CancelInvoke("ShowReward");
                Invoke("ShowReward", 1.0f);
            }
        }
    }

    /// <summary>
    /// 关闭光圈
    /// </summary>
    /// <param name="go"></param>
    /// <param name="view"></param>
    /// <returns></returns>
    private bool EffectGameObjectHide(GameObject go, DiamondRSTemplateView view)
    {
        if (view.EffectObj != null)
        {
            Transform tr = view.EffectObj.transform.FindChild(go.name + "(Clone)");
            if (tr != null)
            {
                tr.gameObject.SetActive(false);
                return true;
            }
        }
        return false;
    }
    /// <summary>
    /// 刷新光圈
    /// </summary>
    /// <param name="go"></param>
    /// <param name="view"></param>
    private void EffectGameObjectEnable(GameObject go, bool ret, DiamondRSTemplateView view)
    {
        if (view.EffectObj != null)
        {
            Transform tr = view.EffectObj.transform.FindChild(go.name + "(Clone)");
            if (tr != null)
            {
                tr.gameObject.SetActive(ret);
            }
            else
            {
                GameObject temp = Instantiate(go) as GameObject;
                temp.transform.parent = view.EffectObj.transform;
                temp.transform.localScale = Vector3.one;
                temp.transform.localPosition = Vector3.zero;
                temp.SetActive(ret);
            }
        }
    }

    /// <summary>
    /// Opens the resident reward window with the stored result, releases the claim lock, and
    /// rebuilds the list 0.1 s later.
    /// </summary>
    private void ShowReward()
    {
        cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_ShowReward);
        AllWndInstance.Instance.ShowRewardWndInstance.Comp.SetData(mResult);
        mGoClick = null;
        CancelInvoke("SetList");
        Invoke("SetList", 0.1f);
    }

    private void OnFestivalReceivedCallback(uint eventID, ViReceiveDataNode param0, object param1)
    {
        // Marks the festival receive state as 1 and rebuilds the list at once.
        CornerMaskManager.Instance.SetTargetActive();
        UIDataMgr.Ins.AcitivityBusiness.SetFestivalReceiveState(1);
        SetList();
    }

    private void OnFestivalSelfState(uint eventID, ViStreamInt32 param0, ReceiveDataFestivalSelfStateProperty param1)
    {
        CornerMaskManager.Instance.SetTargetActive();

        // While a claim is pending the rebuild is skipped, because ShowReward rebuilds after the
        // reward animation.
        if (mGoClick == null)
            SetList();

    }

    private void OnGetDiamondRewardClick(GameObject go)
    {
        // A second click while a claim is in flight only shows a message.
        if (mGoClick != null)
        {
            UICommon.ShowMessage("奖励领取中");
            return;
        }

        SoundManager.Instance.PlayButtonClickSound();
        PlayerClientCellInvoker.FestivalSelfGetReward(Player.LocalPlayer, DiamondManager[go].ID);
        // The lock is set after the request is sent and stays until ShowReward runs.
        mGoClick = go;
    }

    void _EquipInfoOnClick(GameObject go)
    {
    }

    /// <summary>
    /// Opens the resident item-info window for the clicked item's template data, anchored at its
    /// transform.
    /// </summary>
    private void _ItemInfoOnClick(GameObject go)
    {
        SoundManager.Instance.PlayButtonClickSound();
        cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_ItemData);
        UIItemTempleteData data = go.GetComponent<UIItemTempleteData>();
        AllWndInstance.Instance.ItemDataWndInstance.SetData(data, go.transform);
    }
}

/// <summary>
/// References for one diamond card. Di's parent is hidden during the reward burst and shown again
/// by OnDiamonCallBack, and EffectObj hosts the glow copies.
/// </summary>
public class DiamondRSTemplateView : MonoBehaviour
{
    public UISprite Di;
    public UISprite Title;
    public UISprite Icon;
    public UILabel lblText;
    public UISprite spDiamonds;
    public UILabel lblCount;
    public UILabel lblInfo;
    public UISprite Result;
    public GameObject EffectObj;
}
