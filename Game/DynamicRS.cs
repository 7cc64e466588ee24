/*
 * Drives one activity panel that lists recharge or exchange tasks for the local player and lets
 * them claim rewards. Init stores the CommonActivityDetail and fills the header. SetList then uses
 * the detail's Type to pick a sort comparer and a row-fill callback for ListRS; types 100, 101 and
 * 102 each have their own status rule and row layout. Each row-fill callback reads the player's
 * per-task progress, computes a status of 1, 2 or 3, fills labels and reward icons, and records
 * which task its GetBtn belongs to, so DanChongClick can send the claim. When the server updates
 * activity properties, the handler attached in AddReference rebuilds the list from the stored
 * detail, so Init must have run before the first such rebuild.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Linq;

/// <summary>
/// 全体，单冲界面控制
/// </summary>
public class DynamicRS : ActivityBase
{
    public UILabel lblTime;
    public UISprite teuPicture;
    public UITexture teuTitle;
    public ActivityFontMng fontMng;
    public UIDragPanelOptimise ListRS;
    public UIGridContainer Grid;
    public GameObject DanChongTemp;
    public GameObject exchangeSign;
    public GameObject exchangeIcon;
    public GameObject exchangeAmount;
    public GameObject PromptContainer;
    public UILabel lblPrompt;

    /// <summary>
    /// Set by Init and reused by every later rebuild, click and header lookup; its List is sorted
    /// in place by SetList.
    /// </summary>
    private CommonActivityDetail CurrentData;
    /// <summary>
    /// Maps each row's GetBtn object to the task it currently shows, so a click on a reused row
    /// resolves to the task bound to it last.
    /// </summary>
    private Dictionary<GameObject, CommonActivityInfo> gameobjectManager = new Dictionary<GameObject, CommonActivityInfo>();
    // 充值回调
    private ViAsynCallback<ViStreamInt32, ReceiveDataCommonActivityProperty> DanChongCallback = new ViAsynCallback<ViStreamInt32, ReceiveDataCommonActivityProperty>();
    // 红点回调
    private ViAsynCallback<ViStreamInt32, ReceiveDataOperateActivityBase> RedPointCallBackList = new ViAsynCallback<ViStreamInt32, ReceiveDataOperateActivityBase>();
    /// <summary>
    /// Pool of icon/amount pairs for the exchange-currency strip; the first pair is the scene's own
    /// exchangeIcon and exchangeAmount, and later pairs are clones of them.
    /// </summary>
    private List<KeyValuePair<GameObject, GameObject>> _exchangeSignList;
    private UILabel lblLab;
    private List<Item> items = new List<Item>();

    SumActivityClientData SumActivityTexts;
    /// <summary>
    /// Subscribes the two handlers to the local player's activity arrays; the ViAsynCallback fields
    /// hold the subscriptions so RemoveReference can end them.
    /// </summary>
    public override void AddReference()
    {
        //注册角色充值回调
        Player.LocalPlayer.Property.CommonActivityInfo.UpdateArrayCallbackList.Attach(DanChongCallback, this.DanChongBack);
        Player.LocalPlayer.Property.OperateActivityList.UpdateArrayCallbackList.Attach(RedPointCallBackList, this.OnRedPointCallBack);
    }



    /// <summary>
    /// Pairs with AddReference and ends both subscriptions it created.
    /// </summary>
    public override void RemoveReference()
    {
        DanChongCallback.End();
        RedPointCallBackList.End();
    }


    /// <summary>
    /// Scratch fields shared by the comparers and row-fill callbacks; each call overwrites them, so
    /// they hold only the last computed values.
    /// </summary>
    int statusa, statusb;
    CommonActivityInfo data;
    ReceiveDataCommonActivityProperty statuData;

    /// <summary>
    /// 红点回调
    /// </summary>
    /// <param name="eventID"></param>
    /// <param name="param0"></param>
    /// <param name="param1"></param>
    private void OnRedPointCallBack(uint eventID, ViStreamInt32 param0, ReceiveDataOperateActivityBase param1)
    {
        // Only the corner red-point marks are refreshed; the list itself is not rebuilt on this
        // event.
        CornerMaskManager.Instance.SetTargetActive();
    }

    /// <summary>
    /// 充值领取回调，刷新界面
    /// </summary>
    /// <param name="eventID"></param>
    /// <param name="param0"></param>
    /// <param name="param1"></param>
    private void DanChongBack(uint eventID, ViStreamInt32 param0, ReceiveDataCommonActivityProperty param1)
    {
        //处理单冲红点时机
        CornerMaskManager.Instance.SetTargetActive();
        // The red-point refresh above runs even while the panel is hidden; only the list rebuild
        // is skipped for an inactive panel.
        if (!gameObject.activeSelf)
        {
            return;
        }
        // Rebuilds from the detail stored by Init and re-sorts with fresh statuses, so a row that
        // was just claimed moves to its new place.
        SetList(CurrentData.Type, CurrentData.List);
    }

    int status;
    private int ChangeID = -1;    //兑换操作刷新滚动用的id
    /// <summary>
    /// 单冲
    /// </summary>
    /// <param name="go"></param>
    private void DanChongClick(GameObject go)
    {
        SoundManager.Instance.PlayButtonClickSound();
        // The key is the GetBtn object registered by the row-fill callback; a button missing from
        // the map makes the indexer throw KeyNotFoundException.
        CommonActivityInfo xInfo = gameobjectManager[go];
        // Remembered so the rebuild after the server reply can decide, for exchange lists, whether
        // to jump back to the top.
        ChangeID = xInfo.TaskID;
        // Sends the claim for this task under the activity's index; the rows change only when the
        // property update reaches DanChongBack.
        PlayerClientCellInvoker.GainOperateActivityReward(Player.LocalPlayer, CurrentData.Index, xInfo.TaskID);
    }

    /// <summary>
    /// 数据初始化
    /// </summary>
    /// <param name="data"></param>
    public override void Init(object data)
    {
        // Anything other than a CommonActivityDetail leaves the panel unchanged.
        if (!(data is CommonActivityDetail)) return;
        // Reset before the first SetList, so an exchange list opens scrolled to the top and no
        // button mapping from the previous activity remains.
        ChangeID = -1;
        gameobjectManager.Clear();
        CurrentData = (CommonActivityDetail)data;
        SetTitleInfo(CurrentData.Index);
        SetList(CurrentData.Type, CurrentData.List);
    }


    /// <summary>
    /// For exchange lists, shows each distinct exchange item used as a cost anywhere in the list,
    /// with the player's current count, laid out left to right; other types hide the whole strip.
    /// </summary>
    private void _SetExchangeSign()
    {
        if (CurrentData.Type == 102)
        {
            Dictionary<int, ItemStruct> sDic = new Dictionary<int, ItemStruct>();
            for (int i = 0; i < CurrentData.List.Count; i++)
            {
                for (int j = 0; j < CurrentData.List[i].Consume.RewardList.Count; j++)
                {
                    int itemId = (int)CurrentData.List[i].Consume.RewardList[j].ItemID;
                    // An item ID already in the map is skipped; IDs the DB does not return, or
                    // that are not exchange items, are not stored and may be looked up again later
                    // in the loop.
                    if (!sDic.ContainsKey(itemId))
                    {
                        ItemStruct stru = ViSealedDB<ItemStruct>.Data(itemId);
                        if (stru != null && stru.IsExchangeItem()) sDic[itemId] = stru;
                    }
                }
            }
            // Keys and Values of one unchanged Dictionary enumerate in the same order, so keys[i]
            // and sList[i] describe the same item.
            List<int> keys = new List<int>(sDic.Keys);
            List<ItemStruct> sList = new List<ItemStruct>(sDic.Values);
            exchangeSign.SetActive(true);

            if (_exchangeSignList == null)
            {
                _exchangeSignList = new List<KeyValuePair<GameObject, GameObject>>();
                _exchangeSignList.Add(new KeyValuePair<GameObject, GameObject>(exchangeIcon, exchangeAmount));
            }
            // Walks the larger of the item count and the pool size so spare pool entries get
            // hidden; e.g. 3 items with a pool of 1 clones two pairs, and 1 item with a pool of 3
            // hides pairs 1 and 2.
            int count = Mathf.Max(keys.Count, _exchangeSignList.Count);
            for (int i = 0; i < count; i++)
            {
                if (i < keys.Count)
                {
                    if(i >= _exchangeSignList.Count)
                    {
                        // Clones copy the template's parent and local transform, so they start on
                        // top of it and are moved into place below.
                        GameObject icon = GameObject.Instantiate(exchangeIcon);
                        icon.transform.parent = exchangeIcon.transform.parent;
                        icon.transform.localPosition = exchangeIcon.transform.localPosition;
                        icon.transform.localRotation = exchangeIcon.transform.localRotation;
                        icon.transform.localScale = exchangeIcon.transform.localScale;
                        GameObject count1 = GameObject.Instantiate(exchangeAmount);
                        count1.transform.parent = exchangeAmount.transform.parent;
                        count1.transform.localPosition = exchangeAmount.transform.localPosition;
                        count1.transform.localRotation = exchangeAmount.transform.localRotation;
                        count1.transform.localScale = exchangeAmount.transform.localScale;
                        _exchangeSignList.Add(new KeyValuePair<GameObject, GameObject>(icon, count1));
                    }
                    UISprite iconSprite = _exchangeSignList[i].Key.GetComponent<UISprite>();
                    iconSprite.gameObject.SetActive(true);
                    iconSprite.spriteName = sList[i].m_Icon;
                    // Each icon after the first starts 10 units to the right of the previous
                    // amount label's right edge; e.g. a label at x=50 that is 40 wide puts the
                    // next icon at x=100.
                    if (i != 0)
                    {
                        UILabel preLabel = _exchangeSignList[(i - 1)].Value.GetComponent<UILabel>();
                        iconSprite.transform.localPosition = new Vector3(preLabel.transform.localPosition.x + preLabel.width + 10F, iconSprite.transform.localPosition.y, 0F);
                    }
                    UILabel labl = _exchangeSignList[i].Value.GetComponent<UILabel>();
                    labl.gameObject.SetActive(true);
                    labl.text = string.Format("x{0}", LocalPlayerControler.Instance.GetItemCount(keys[i]));
                    // The amount label sits directly after its icon, at the icon's x plus the
                    // icon's width.
                    labl.transform.localPosition = new Vector3(iconSprite.transform.localPosition.x + iconSprite.width, labl.transform.localPosition.y, 0F);
                }
                else
                {
                    if(i < _exchangeSignList.Count)
                    {
                        _exchangeSignList[i].Key.SetActive(false);
                        _exchangeSignList[i].Value.SetActive(false);
                    }
                }
            }
        }
        else
        {
            exchangeSign.SetActive(false);
        }
    }


    /// <summary>
    /// 重新开始
    /// </summary>
    /// <param name="data"></param>
    public override void ReSetData(object data)
    {

    }

    #region title info

    /// <summary>
    /// 设置头部提示信息
    /// </summary>
    /// <param name="activityid">活动ID</param>
    private void SetTitleInfo(int activityid)
    {
        // Reads the activity's server-side property by index; its FinishTime drives the
        // remaining-time label.
        ReceiveDataOperateActivityBase xProperty = Player.LocalPlayer.Property.OperateActivityList.Array[new ViStreamInt32(activityid)].Property;
        lblTime.text = GetAcitivityEndDateTime(xProperty.FinishTime.Value);
        // The atlas comes from a Lua function that maps the sprite name to an atlas.
        teuPicture.atlas = LuaInterfaceExtension.CallLuaFunction<UIAtlas>(activitySystemView.csComp, "GetAtlasBySpriteName", CurrentData.Icon);
        teuPicture.spriteName = CurrentData.Icon;
        fontMng.Text = CurrentData.Title;
    }

    /// <summary>
    /// 活动结束的日期时间，用来显示
    /// </summary>
    /// <returns></returns>
    private string GetAcitivityEndDateTime(long Endtime)
    {
        // Both times go through ViTickCount.Date, so the difference is a TimeSpan running from
        // server time to the finish time.
        TimeSpan aTimeSpan = ViTickCount.Date(Endtime) - ViTickCount.Date(ViTimerInstance.SeverTime);
        // An activity that has already finished shows zero hours and zero minutes.
        if (aTimeSpan.Ticks < 0)
            return UICommon.GetTextName(90330040) + string.Format(UICommon.GetTextName(90330020), "0") + string.Format(UICommon.GetTextName(90330030), "0");//剩余0小时0分钟

        string result = UICommon.GetTextName(90330040);
        // Days appear only when more than one full day remains. Hours and Minutes are the parts
        // left after whole days; e.g. 2 days 5 hours 30 minutes gives 2, 5 and 30, while 20 hours
        // 15 minutes shows only 20 and 15.
        if (aTimeSpan.TotalDays > 1)
            result += string.Format(UICommon.GetTextName(90330010), (int)aTimeSpan.TotalDays);//剩余X天
        result += string.Format(UICommon.GetTextName(90330020), aTimeSpan.Hours);
        result += string.Format(UICommon.GetTextName(90330030), aTimeSpan.Minutes);
        return result;
    }
    #endregion

    /// <summary>
    /// 设置列表
    /// </summary>
    /// <param name="type"></param>
    /// <param name="infolist"></param>
    private void SetList(int type, List<CommonActivityInfo> infolist)
    {
        // Each type picks its own comparer, row-fill callback and status rule; all three share the
        // DanChongTemp row template.
        switch (type)
        {
            case 100:
                Grid.mTemplate = DanChongTemp;
                // Sorts the caller's list in place, so CurrentData.List itself is reordered by
                // current status.
                infolist.Sort(SortCommonActivityInfo);
                ListRS.Begin(infolist, OnItemCallBack, 2);
                // Every rebuild of this type resets the scroll to the top.
                ListRS.ForceScroll(0);
                break;

            case 101:
                // Finds the client text entry whose condition string and parameter match this
                // activity; when none is found and the result is null, the null checks in
                // OnTotalRechargeCallBack and SetSumStatus leave the name label and the buttons
                // hidden.
                SumActivityTexts = ViSealedXMLDB<SumActivityClientTypes>.GetData(0).DataList.Find(obj =>
                {
                    return obj.Condition == TypeNameControl.Instance.GetConditionStr((TaskConditionType)CurrentData.ConditionType) && obj.Param == CurrentData.ConditionParam;
                });

                Grid.mTemplate = DanChongTemp;
                infolist.Sort(SortTotalRechargeActivityInfo);
                ListRS.Begin(infolist, OnTotalRechargeCallBack, 3);
                ListRS.ForceScroll(0);
                break;

            case 102:
                Grid.mTemplate = DanChongTemp;
                infolist.Sort(SortExChangeActivityInfo);
                ListRS.Begin(infolist, OnExChangeCallBack, 2);
                // Looks up the task last claimed through DanChongClick, so the code below can
                // decide how to scroll.
                CommonActivityInfo info = infolist.Find((obj) => { return obj.TaskID == ChangeID; });
                // -1 means nothing has been claimed since Init, so the list opens at the top.
                // Otherwise it jumps to the top only when the claimed task is now sold out (status
                // 3); in other cases the scroll position is left as it was.
                if (ChangeID == -1)
                {
                    ListRS.ForceScroll(0);
                }
                else if (GetExChangeStatus(Player.LocalPlayer.GetCommonActivity(ChangeID), info.MaxNum, info.Consume.RewardList) == 3)
                {
                    ListRS.ForceScroll(0);
                }
                break;
            default:
                HayUtil.Debug.Log("没有找到对应类型！！");
                break;
        }
        // Runs for every type, so lists that are not exchange lists hide the currency strip.
        _SetExchangeSign();
    }

    /// <summary>
    /// 排序单冲数据
    /// </summary>
    /// <param name="left"></param>
    /// <param name="right"></param>
    /// <returns></returns>
    private int SortCommonActivityInfo(CommonActivityInfo left, CommonActivityInfo right)
    {
        statusa = GetStatus(Player.LocalPlayer.GetCommonActivity(left.TaskID), left.MaxNum);
        statusb = GetStatus(Player.LocalPlayer.GetCommonActivity(right.TaskID), right.MaxNum);
        if (statusa == statusb)
        {
            return left.TaskID - right.TaskID;
        }
        return statusa - statusb;
    }

    /// <summary>
    /// 获取单冲领取状态：1 可领取  2不可领取  3已领完
    /// </summary>
    /// <param name="obj"></param>
    /// <param name="maxCount"></param>
    /// <returns></returns>
    private int GetStatus(ReceiveDataCommonActivityProperty obj, int maxCount)
    {
        if (obj.Flag.Value == maxCount)
        {
            return 3;
        }
        else if (obj.Flag.Value >= obj.Progress.Value)
        {
            return 2;
        }
        else
        {
            return 1;
        }
    }

    /// <summary>
    /// 刷新列表
    /// </summary>
    /// <param name="dragPanel"></param>
    /// <param name="index"></param>
    /// <param name="go"></param>
    /// <param name="dataElement"></param>
    private void OnItemCallBack(UIDragPanelOptimise dragPanel, int index, GameObject go, object dataElement)
    {
        data = (CommonActivityInfo)dataElement;
        if (data.TaskID == 0)
        {
            return;
        }
        go.name = data.TaskID.ToString();

        // Hides every optional child first, because the row may still show another entry's state;
        // the steps below turn back on only what this type uses.
        HideObject(go);
        //填充物品
        statuData = Player.LocalPlayer.GetCommonActivity(data.TaskID);
        status = GetStatus(statuData, data.MaxNum);

        UILabel hint = go.transform.Find("Name").GetComponent<UILabel>();
        hint.gameObject.SetActive(true);
        hint.text = string.Format(UICommon.GetTextName(90330050), data.Param);
        UILabel down = go.transform.Find("lblProgress").GetComponent<UILabel>();
        down.gameObject.SetActive(true);
        // Shows the claims left (MaxNum minus Flag) over MaxNum, in green only when status is 1;
        // e.g. MaxNum 5 and Flag 2 shows 3 of 5.
        down.text = string.Format(UICommon.GetTextName(90330060), status == 1 ? UICommon.GreenStr + (data.MaxNum - statuData.Flag.Value) + "[-]" : (data.MaxNum - statuData.Flag.Value).ToString(), data.MaxNum);
        FillItem(UnityAssisstant.GetChild(go, "Items"), data.Reward);
        // Remove comes before Add because a reused button is already a key, and Dictionary.Add
        // throws on a duplicate key.
        gameobjectManager.Remove(go.transform.Find("GetBtn").gameObject);
        gameobjectManager.Add(go.transform.Find("GetBtn").gameObject, data);
        SetStatus(go, status, DanChongClick);
    }

    /// <summary>
    /// 活动列表
    /// </summary>
    /// <param name="go"></param>
    /// <param name="status">1  可领取     2  不可领取    3  已领取</param>
    /// <param name="OnClick"></param>
    private void SetStatus(GameObject go, int status, UIEventListener.VoidDelegate OnClick)
    {
        GameObject dic = go.transform.Find("GetBtn").gameObject;
        GameObject already = go.transform.Find("YiLing").gameObject;
        UISprite dicSp = dic.transform.Find("Background").GetComponent<UISprite>();
        UILabel dicLabl = dic.transform.Find("Label").GetComponent<UILabel>();
        switch (status)
        {
            case 2:
                dic.SetActive(true);
                dicSp.spriteName = "AnNiuHui";
                UIEventListener.Get(dic).onClick = OnGetNoRewardClick;
                dicLabl.text = UICommon.GetTextName(90300150);
                UICommon.SetLabelEffectNewVer(dicLabl, LabType.GreyLabelGradient);
                break;
            case 1:
                dic.SetActive(true);
                UIEventListener.Get(dic).onClick = OnClick;
                dicSp.spriteName = "LingQuAnNiu";
                dicLabl.text = UICommon.GetTextName(90330080);
                UICommon.SetLabelEffectNewVer(dicLabl, LabType.ButtonNoramlLabelGradient);
                break;
            case 3:
                already.SetActive(true);
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// 刷新列表
    /// </summary>
    /// <param name="dragPanel"></param>
    /// <param name="index"></param>
    /// <param name="go"></param>
    /// <param name="dataElement"></param>
    private void OnTotalRechargeCallBack(UIDragPanelOptimise dragPanel, int index, GameObject go, object dataElement)
    {
        data = (CommonActivityInfo)dataElement;
        if (data.TaskID == 0)
        {
            return;
        }
        go.name = data.TaskID.ToString();

        HideObject(go);
        //填充物品
        statuData = Player.LocalPlayer.GetCommonActivity(data.TaskID);
        status = GetTotalRechargeStatus(Player.LocalPlayer.GetCommonActivity(data.TaskID), data.MaxNum);

        if (SumActivityTexts != null)
        {
            UILabel hint = go.transform.Find("Name").GetComponent<UILabel>();
            hint.gameObject.SetActive(true);
            // The format slots are filled with MaxNum first, then Param.
            hint.text = string.Format(SumActivityTexts.UIText, data.MaxNum, data.Param);
        }
        UILabel down = go.transform.Find("lblProgress").GetComponent<UILabel>();
        down.gameObject.SetActive(true);
        down.text = string.Format(UICommon.GetTextName(143), status == 1 ? UICommon.GreenStr + statuData.Progress.Value + "[-]" : statuData.Progress.Value.ToString(), data.MaxNum);
        FillItem(UnityAssisstant.GetChild(go, "Items"), data.Reward);
        gameobjectManager.Remove(go.transform.Find("GetBtn").gameObject);
        gameobjectManager.Add(go.transform.Find("GetBtn").gameObject, data);
        SetSumStatus(go, status, DanChongClick);
    }

    /// <summary>
    /// 排序充值活动数据
    /// </summary>
    /// <param name="left"></param>
    /// <param name="right"></param>
    /// <returns></returns>
    private int SortTotalRechargeActivityInfo(CommonActivityInfo left, CommonActivityInfo right)
    {
        statusa = GetTotalRechargeStatus(Player.LocalPlayer.GetCommonActivity(left.TaskID), left.MaxNum);
        statusb = GetTotalRechargeStatus(Player.LocalPlayer.GetCommonActivity(right.TaskID), right.MaxNum);
        if (statusa == statusb)
        {
            return left.TaskID - right.TaskID;
        }
        return statusa - statusb;
    }

    /// <summary>
    /// A single claim finishes the task, so any Flag above zero gives 3. Otherwise MaxNum acts as
    /// the threshold; e.g. MaxNum 600 with Progress 450 gives 2, and Progress 600 gives 1.
    /// </summary>
    private int GetTotalRechargeStatus(ReceiveDataCommonActivityProperty obj, int maxCount)
    {
        if (obj.Flag.Value > 0)
        {
            return 3;
        }
        else if (obj.Progress.Value < maxCount)
        {
            return 2;
        }
        else
        {
            return 1;
        }
    }

    /// <summary>
    /// 活动列表
    /// </summary>
    /// <param name="go"></param>
    /// <param name="status">1  可领取     2  不可领取    3  已领取</param>
    /// <param name="OnClick"></param>
    private void SetSumStatus(GameObject go, int status, UIEventListener.VoidDelegate OnClick)
    {
        if (SumActivityTexts == null)
        {
            return;
        }

        GameObject dic = go.transform.Find("GetBtn").gameObject;
        GameObject already = go.transform.Find("YiLing").gameObject;
        UISprite dicSp = dic.transform.Find("Background").GetComponent<UISprite>();
        UILabel dicLabl = dic.transform.Find("Label").GetComponent<UILabel>();
        switch (status)
        {
            case 2:
                dic.SetActive(true);
                dicSp.spriteName = "AnNiuHui";
                UIEventListener.Get(dic).onClick = OnGetNoRewardClick;
                dicLabl.text = SumActivityTexts.ButtonFail;
                UICommon.SetLabelEffectNewVer(dicLabl, LabType.GreyLabelGradient);
                break;
            case 1:
                dic.SetActive(true);
                UIEventListener.Get(dic).onClick = OnClick;
                dicSp.spriteName = "LingQuAnNiu";
                dicLabl.text = SumActivityTexts.ButtonAble;
                UICommon.SetLabelEffectNewVer(dicLabl, LabType.ButtonNoramlLabelGradient);
                break;
            case 3:
                already.SetActive(true);
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// 刷新列表
    /// </summary>
    /// <param name="dragPanel"></param>
    /// <param name="index"></param>
    /// <param name="go"></param>
    /// <param name="dataElement"></param>
    private void OnExChangeCallBack(UIDragPanelOptimise dragPanel, int index, GameObject go, object dataElement)
    {
        data = (CommonActivityInfo)dataElement;
        if (data.TaskID == 0)
        {
            return;
        }
        HideObject(go);
        go.name = data.TaskID.ToString();

        //填充物品
        statuData = Player.LocalPlayer.GetCommonActivity(data.TaskID);
        status = GetExChangeStatus(Player.LocalPlayer.GetCommonActivity(data.TaskID), data.MaxNum, data.Consume.RewardList);
        UILabel down = go.transform.Find("lblProgress").GetComponent<UILabel>();
        down.gameObject.SetActive(true);
        // The progress label shows the exchanges left (MaxNum minus Flag) over MaxNum.
        down.text = string.Format(UICommon.GetTextName(90330070), status == 1 ? UICommon.GreenStr + (data.MaxNum - statuData.Flag.Value) + "[-]" : (data.MaxNum - statuData.Flag.Value).ToString(), data.MaxNum);
        UnityAssisstant.GetChild(go, "RewardsSale").SetActive(true);
        UnityAssisstant.GetChild(go, "To").SetActive(true);
        SetSaleInfo(UnityAssisstant.GetChild(go, "RewardsSale/Sale").GetComponent<UISprite>(), data.Param);
        FillItem(UnityAssisstant.GetChild(go, "Items"), data.Consume);
        // Old reward icons are handed back to activitySystemView before the new one is created at
        // slot 0.
        for (int i = 0; i < UnityAssisstant.GetChild(go, "RewardsSale/Item").transform.childCount; i++)
        {
            activitySystemView.RemoveItemFromWnd(UnityAssisstant.GetChild(go, "RewardsSale/Item").transform.GetChild(i).gameObject);
        }
        CreaterItem(data.Reward.RewardList[0], UnityAssisstant.GetChild(go, "RewardsSale/Item"), 0);

        gameobjectManager.Remove(go.transform.Find("GetBtn").gameObject);
        gameobjectManager.Add(go.transform.Find("GetBtn").gameObject, data);

        SetStatus(go, status, DanChongClick);

    }

    /// <summary>
    /// Sold out (3) once Flag reaches maxCount; otherwise 1 if the player can pay every cost and 2
    /// if not.
    /// </summary>
    private int GetExChangeStatus(ReceiveDataCommonActivityProperty obj, int maxCount, List<ConsumeItems> items)
    {
        if (obj.Flag.Value >= maxCount)
        {
            return 3;
        }
        else
        {
            if(!CanGet(items)) return 2;
            else return 1;
        }
    }

    /// <summary>
    /// Checks every cost entry: types below 100 compare a resource value, type 101 compares the
    /// item count by ItemID, and any other type makes the cost unpayable. An empty cost list counts
    /// as payable.
    /// </summary>
    private bool CanGet(List<ConsumeItems> items)
    {
        for (int i = 0; i < items.Count; i++)
        {
            if (items[i].ItemType < 100)
            {
                if (Player.LocalPlayer.ResValue((ResValueType)items[i].ItemType) < (long)items[i].ItemCount) return false;
            }
            else if (items[i].ItemType == 101)
            {
                if (Player.LocalPlayer.GetItemCount((int)items[i].ItemID) < (long)items[i].ItemCount) return false;
            }
            else
            {
                return false;
            }
        }
        return true;
    }

    /// <summary>
    /// 排序兑换数据
    /// </summary>
    /// <param name="left"></param>
    /// <param name="right"></param>
    /// <returns></returns>
    private int SortExChangeActivityInfo(CommonActivityInfo left, CommonActivityInfo right)
    {
        statusa = GetExChangeStatus(Player.LocalPlayer.GetCommonActivity(left.TaskID), left.MaxNum, left.Consume.RewardList);
        statusb = GetExChangeStatus(Player.LocalPlayer.GetCommonActivity(right.TaskID), right.MaxNum, right.Consume.RewardList);
        if (statusa == statusb)
        {
            return left.TaskID - right.TaskID;
        }
        return statusa - statusb;
    }

    #region 物品相关

    /// <summary>
    /// 设置折扣精灵
    /// </summary>
    /// <param name="sp"></param>
    /// <param name="saleAmount"></param>
    private void SetSaleInfo(UISprite sp, int saleAmount)
    {
        sp.spriteName = string.Empty;
        if (saleAmount == 0)
        {
            return;
        }
        sp.spriteName = saleAmount + string.Empty;
    }

    /// <summary>
    /// 清除所有子物件
    /// </summary>
    /// <param name="goParent"></param>
    private void ClearChild(GameObject goParent)
    {
        for (int i = 0; i < goParent.transform.childCount; i++)
        {
            GameObject.Destroy(goParent.transform.GetChild(i).gameObject);
        }
    }

    /// <summary>
    /// 填充物品
    /// </summary>
    /// <param name="goParent"></param>
    /// <param name="Items"></param>
    private void FillItem(GameObject goParent, RewardProperty Items)
    {
        goParent.SetActive(true);
        for (int i = 0; i < goParent.transform.childCount; i++)
        {
            activitySystemView.RemoveItemFromWnd(goParent.transform.GetChild(i).gameObject);
        }
        for (int i = 0; i < Items.RewardList.Count; i++)
        {
            CreaterItem(Items.RewardList[i], goParent, i);
        }
    }

    /// <summary>
    /// 生成物件
    /// </summary>
    /// <param name="item"></param>
    /// <param name="goConsumeParent"></param>
    /// <param name="icount"></param>
    private void CreaterItem(ConsumeItems item, GameObject goConsumeParent, int icount)
    {
        ConsumeItems xItems = UICommon.GetConsumeItems(new Item() { ID = (int)item.ItemID, Num = (int)item.ItemCount, Type = item.ItemType });
        GameObject itemGameObject = UIItemTempleteFactory.CreateItemTemplete(xItems, Vector3.one * 0.7f, new Vector3(90 * icount, 0, 0),
            goConsumeParent.transform, 0, 0, false, string.Empty, string.Empty, string.Empty, item.ItemType == 106 ? "1" : item.ItemCount.ToString());
        // The icon gets a UIDragPanelOptimiseContent pointing at ListRS, added if the template
        // lacks one, which ties the icon to the list's drag panel.
        UIDragPanelOptimiseContent content = itemGameObject.GetComponent<UIDragPanelOptimiseContent>();
        if (content != null)
        {
            content.uiDragPanelOptimise = ListRS;
        }
        else
        {
            content = itemGameObject.AddComponent<UIDragPanelOptimiseContent>();
            content.uiDragPanelOptimise = ListRS;
        }

        if (item.ItemType == 106)
        {
            UIEventListener.Get(itemGameObject).onClick = _EquipInfoOnClick;
        }
        else
        {
            UIEventListener.Get(itemGameObject).onClick = _ItemInfoOnClick;
        }
    }

    /// <summary>
    /// 隐藏对象
    /// </summary>
    /// <param name="go"></param>
    private void HideObject(GameObject go)
    {
        var tempGo = UnityAssisstant.GetChild(go, "Name");
        if (tempGo != null) tempGo.gameObject.SetActive(false);

        tempGo = UnityAssisstant.GetChild(go, "lblProgress");
        if (tempGo != null) tempGo.gameObject.SetActive(false);

        tempGo = UnityAssisstant.GetChild(go, "Items");
        if (tempGo != null) tempGo.gameObject.SetActive(false);

        tempGo = UnityAssisstant.GetChild(go, "To");
        if (tempGo != null) tempGo.gameObject.SetActive(false);

        tempGo = UnityAssisstant.GetChild(go, "RewardsSale");
        if (tempGo != null) tempGo.gameObject.SetActive(false);

        tempGo = UnityAssisstant.GetChild(go, "GetBtn");
        if (tempGo != null) tempGo.gameObject.SetActive(false);

        tempGo = UnityAssisstant.GetChild(go, "YiLing");
        if (tempGo != null) tempGo.gameObject.SetActive(false);
    }

    /// <summary>
    /// 点击按钮
    /// </summary>
    /// <param name="go"></param>
    private void OnGetNoRewardClick(GameObject go)
    {
        SoundManager.Instance.PlayButtonClickSound();
    }

    /// <summary>
    /// 装备信息
    /// </summary>
    /// <param name="go"></param>
    private void _EquipInfoOnClick(GameObject go)
    {
    }

    /// <summary>
    /// 物品信息
    /// </summary>
    /// <param name="go"></param>
    private void _ItemInfoOnClick(GameObject go)
    {
        SoundManager.Instance.PlayButtonClickSound();
        cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_ItemData);
        UIItemTempleteData itemTempData = go.GetComponent<UIItemTempleteData>();
        AllWndInstance.Instance.ItemDataWndInstance.SetData(itemTempData, go.transform);
    }



    #endregion
}
