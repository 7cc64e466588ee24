/*
 * Runs the mailbox panel. It copies the local player's mail list into _mails, sorts it, and feeds
 * it to a drag panel whose item callback fills each row. The row, get and delete-confirm buttons
 * send DealMail requests with types 1, 2 and 3. _curDealMailType records the last request sent.
 * _OnMailCallBack is attached to the mail list's callback list, and when that list changes it
 * rebuilds _mails and uses that record to finish the request. The get, delete and confirm handlers
 * all read _mails. MailData rides on each row's button to hand its MailProperty to the click
 * handler.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using ProtoBuf;

/// <summary>
/// Component placed on a row's MailBtn so that _MailBtnOnClick can recover which MailProperty the
/// clicked row shows.
/// </summary>
public class MailData : MonoBehaviour
{
    private MailProperty _mail;
    public MailProperty Mail
    {
        get
        {
            return _mail;
        }
        set
        {
            _mail = value;
        }
    }

}
public class UINewMailComponent : BaseSubPanelComp
{
    private GameObject _backBtn;
    private GameObject _getBtn;
    private GameObject _deleteBtn;
    private GameObject _tipPanel;
    private GameObject _tipConfirmBtn;
    private GameObject _tipCancelBtn;
    private GameObject _tipBackBtn;
    private GameObject _mDeleteShader;
    protected UIDragPanelOptimise _mailPanel;
    /// <summary>
    /// Holds 1, 2 or 3 after the matching DealMail request and -1 once _OnMailCallBack has handled
    /// the reply; 0 before any request.
    /// </summary>
    private int _curDealMailType;
    private UILabel _emptyTipLabel;
    private GameObject _emptySign;
    private GameObject mShader;
    private UITopTitleComp _title;

    /// <summary>
    /// Handle attached in AddEventListener and ended in RemoveEventListener, bounding how long mail
    /// list changes reach _OnMailCallBack.
    /// </summary>
    private ViAsynCallback<ViReceiveDataNode, object> _MailCallback = new ViAsynCallback<ViReceiveDataNode, object>();
    /// <summary>
    /// Sorted copy of the player's mail properties; rows, button states and deal lists are all
    /// built from it.
    /// </summary>
    private List<MailProperty> _mails = new List<MailProperty>();
    /// <summary>
    /// Reward totals keyed by item ID cast to int, whatever the item type; filled by
    /// _GetRewardMailList and cleared only in _OnMailCallBack after a type-2 deal.
    /// </summary>
    private Dictionary<int, ConsumeItems> _rewardItems = new Dictionary<int, ConsumeItems>();

    public override void Show()
    {
        base.Show();
       
    }

    public override void Hide()

    {
        base.Hide();
    }
    /// <summary>
    /// Finds every widget before the first _Refresh and RefreshBtnBg, which already read
    /// _mailPanel, the empty markers and _getBtn; AddEventListener also uses the buttons found
    /// here.
    /// </summary>
    public override void AddReference()
    {
        base.AddReference();

        _title = UICommon.LoadTopTitle(transform, ETopType.E_Diamond_Gold,"YouXiang", OnClickExit ).GetComponent<UITopTitleComp>();

        _backBtn = transform.Find("AnchorCenter/BackBtn").gameObject;
        _getBtn = transform.Find("AnchorCenter/GetBtn").gameObject;
        _deleteBtn = transform.Find("AnchorCenter/DeleteBtn").gameObject;
        _tipPanel = transform.Find("AnchorCenter/TipPanel").gameObject;
        _tipConfirmBtn = transform.Find("AnchorCenter/TipPanel/ConfirmBtn").gameObject;
        _tipCancelBtn = transform.Find("AnchorCenter/TipPanel/CancelBtn").gameObject;
        _tipBackBtn = transform.Find("AnchorCenter/TipPanel/BackBtn").gameObject;
        mShader = transform.Find("Shader").gameObject;
        _mDeleteShader = transform.Find("AnchorCenter/TipPanel/Shader").gameObject;
        _mailPanel = transform.Find("AnchorCenter/MailPanel").GetComponent<UIDragPanelOptimise>();
        _mailPanel.DragEffect = UIDragPanelOptimise.DragEffectType.Momentum;

        // One item per grid row, so mails lay out as a single column.
        _mailPanel.transform.Find("gc").GetComponent<UIGridContainer>().PerCount = 1;
        _emptyTipLabel = _mailPanel.transform.Find("Label").GetComponent<UILabel>();
        _emptySign = _mailPanel.transform.Find("Sprite").gameObject;
        _Refresh();
        RefreshBtnBg();

        _title.ShowTitleMove(0.5f, 0.1f);
        var wnd = transform.Find("AnchorCenter").gameObject;
        var v3 = wnd.transform.localPosition;
        // Drops the centre anchor 1000 units below its resting place; the tween below brings it
        // back. TransformPoint is needed because iTween's "position" is in world space by default,
        // while v3 is local.
        wnd.transform.localPosition = v3 + new Vector3(0, -1000, 0);
        iTween.MoveTo(wnd, iTween.Hash("position", wnd.transform.parent.TransformPoint(v3), "time", 0.6f, "delay", 0.1f));

    }
    /// <summary>
    /// Switches the get button between its two looks depending on whether any mail still has a
    /// claimable reward. It uses the same test as _GetBtnOnClick, so the button looks enabled
    /// exactly when a click would send a request.
    /// </summary>
    private void RefreshBtnBg()
    {
        var tList = new List<long>();
        _GetRewardMailList(ref tList);
        if (tList.Count == 0)
        {
            _getBtn.transform.Find("Background").GetComponent<UISprite>().spriteName = "AnNiuHui";
            _getBtn.transform.Find("Label").gameObject.SetActive(false);
            _getBtn.transform.Find("HuiLabel").gameObject.SetActive(true);

        }
        else
        {
            _getBtn.transform.Find("Background").GetComponent<UISprite>().spriteName = "LingQuAnNiu";
            _getBtn.transform.Find("Label").gameObject.SetActive(true);
            _getBtn.transform.Find("HuiLabel").gameObject.SetActive(false);
        }
    }
    public override void AddEventListener()
    {
        base.AddEventListener();
        UIEventListener.Get(_getBtn).onClick = _GetBtnOnClick;
        UIEventListener.Get(_deleteBtn).onClick = _DeleteBtnOnClick;
        UIEventListener.Get(_tipConfirmBtn).onClick = _TipConfirmBtnOnClick;
        UIEventListener.Get(_tipCancelBtn).onClick = _TipCancelBtnOnClick;
        UIEventListener.Get(_tipBackBtn).onClick = _TipCancelBtnOnClick;
        UIEventListener.Get(_mDeleteShader).onClick = _TipCancelBtnOnClick;
        // Every change to the mail list now reaches _OnMailCallBack until _MailCallback.End runs.
        Player.LocalPlayer.Property.MailList.CallbackList.Attach(_MailCallback, _OnMailCallBack);
    }

    public override void RemoveEventListener()
    {
        base.RemoveEventListener();
        _MailCallback.End();
    }

    //btn
    private void _BackBtnOnClick(GameObject go)
    {
        cWndManager.Instance.OutCallDestoryResidentWnd(WndModuleDefine.WNDMODULE.WND_Mail, true);
    }

    /// <summary>
    /// Adds to list the index of each mail with ReadState below 2 and a non-empty RewardStr, and
    /// also adds its items into _rewardItems. RewardStr is read as "type,id,count" entries joined
    /// by ';'. Entries whose type and ID map to item 0 are logged and skipped, but the mail index
    /// is still listed. Counts for the same ID are summed: "1,7,5;1,7,3" on an empty dictionary
    /// gives ID 7 with count 8. A non-numeric field makes Convert throw a FormatException, and an
    /// entry with fewer than three fields throws IndexOutOfRangeException.
    /// </summary>
    private List<long> _GetRewardMailList(ref List<long> list)
    {
        for (int i = 0; i < _mails.Count; i++)
        {
            if (_mails[i].ReadState < 2)
            {
                if (_mails[i].RewardStr != string.Empty)
                {
                    list.Add(_mails[i].MailIndex);

                    string[] strItems = _mails[i].RewardStr.Split(';');
                    for (int index = 0; index < strItems.Length; index++)
                    {
                        string[] strField = strItems[index].Split(',');
                        if (ItemStruct.GetItemIdByType(Convert.ToInt32(strField[1]), Convert.ToByte(strField[0])) == 0)
                        {
                            HayUtil.Debug.LogWarning(String.Format("无法显示，ID：{0}，Type：{1}", strField[1], (int)Convert.ToByte(strField[0])));
                            continue;
                        }

                        ConsumeItems item = new ConsumeItems();
                        item.ItemType = Convert.ToByte(strField[0]);
                        item.ItemID = Convert.ToUInt64(strField[1]);
                        item.ItemCount = Convert.ToUInt32(strField[2]);



                        if (_rewardItems.ContainsKey((int)item.ItemID))
                        {
                            item.ItemCount += _rewardItems[(int)item.ItemID].ItemCount;
                            _rewardItems[(int)item.ItemID] = item;
                        }
                        else
                        {
                            _rewardItems[(int)item.ItemID] = item;
                        }
                    }
                }
            }
        }

        return list;
    }

    private void _GetBtnOnClick(GameObject go)
    {
        SoundManager.Instance.PlayButtonClickSound();
        List<long> list = new List<long>();
        _GetRewardMailList(ref list);
        // No claimable mail: show notice text 435 and send nothing.
        if (list.Count == 0)
        {
            cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
            AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, _GetTextName(435));
            return;
        }

        // Recorded before the request so the mail list callback knows to clear _rewardItems.
        _curDealMailType = 2;
        PlayerClientCellInvoker.DealMail(Player.LocalPlayer, 2, list);
    }
    private void _DeleteBtnOnClick(GameObject go)
    {
        SoundManager.Instance.PlayButtonClickSound();
        // Counts mails that are either ReadState 1 with no reward or ReadState 2;
        // _TipConfirmBtnOnClick must keep this same test so the number shown matches the mails
        // sent.
        int deleteNum = 0;
        for (int i = 0; i < _mails.Count; i++)
        {
            if ((_mails[i].ReadState == 1 && _mails[i].RewardStr == string.Empty) || _mails[i].ReadState == 2)
            {
                deleteNum++;
            }
        }
        if (deleteNum == 0)
        {
            cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
            AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, _GetTextName(433));
            return;
        }

        var label = _tipPanel.transform.Find("Info/Label").GetComponent<UILabel>();
        label.text = _GetTextName(432);
        // Text 432 is a template whose {0} becomes the count, e.g. 4 matching mails gives the text
        // with "4" in its place.
        label.text = label.text.Replace("{0}", deleteNum.ToString());
        _tipPanel.SetActive(true);
    }
    /// <summary>
    /// Sends type 3 with the indices of every mail passing the delete test; the tip panel stays
    /// open until _OnMailCallBack hides it.
    /// </summary>
    private void _TipConfirmBtnOnClick(GameObject go)
    {
        SoundManager.Instance.PlayButtonClickSound();
        List<long> list = new List<long>();
        for (int i = 0; i < _mails.Count; i++)
        {
            if ((_mails[i].ReadState == 1 && _mails[i].RewardStr == string.Empty) || _mails[i].ReadState == 2)
            {
                list.Add(_mails[i].MailIndex);
            }
        }

        _curDealMailType = 3;
        PlayerClientCellInvoker.DealMail(Player.LocalPlayer, 3, list);
    }

    private void _TipCancelBtnOnClick(GameObject go)
    {
        SoundManager.Instance.PlayUISound(CommonResourceName.UISoundNameIndicator.UISound_scroll_close);
        _tipPanel.SetActive(false);
    }

    /// <summary>
    /// Opens the mail detail window for the clicked row, then sends a type-1 request only when the
    /// mail's ReadState is 0. _curDealMailType is set to 1 even when no request follows.
    /// </summary>
    private void _MailBtnOnClick(GameObject go)
    {
        SoundManager.Instance.PlayUISound(CommonResourceName.UISoundNameIndicator.UISound_UI_Click);
        _curDealMailType = 1;
        cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_MailData);
        AllWndInstance.Instance.MailDataWndInstance.SetMailData(go.GetComponent<MailData>().Mail);
        if (go.GetComponent<MailData>().Mail.ReadState >= 1)
            return;

        List<long> list = new List<long>();
        list.Add(go.GetComponent<MailData>().Mail.MailIndex);

        PlayerClientCellInvoker.DealMail(Player.LocalPlayer, 1, list);
    }

    /// <summary>
    /// Rebuilds _mails from scratch, so rows always mirror the player's current mail list, then
    /// shows the empty label and sign only when no mail is left.
    /// </summary>
    private void _Refresh()
    {
        _mails.Clear();

        _LoadMails();
        _ShowMails();
        if (_mails.Count == 0)
        {
            _emptyTipLabel.gameObject.SetActive(true);
            _emptySign.SetActive(true);
        }
        else
        {
            _emptyTipLabel.gameObject.SetActive(false);
            _emptySign.SetActive(false);
        }
    }

    private void _LoadMails()
    {
        foreach (KeyValuePair<ViStreamInt64, ViReceiveDataDictionaryNode<ViStreamInt64, ReceiveDataMailProperty>> mail in Player.LocalPlayer.Property.MailList.Array)
        {
            _mails.Add((MailProperty)(mail.Value.Property));
        }
        _SortMails(_mails);
    }

    private void _SortMails(List<MailProperty> mails)
    {
        // With states 2, 0, 1 the order becomes 0, 1, 2; ties on state keep ascending SendTime.
        mails.Sort(delegate (MailProperty t1, MailProperty t2)
        {
            // Same read state: older first. Different states: lower read state first.
            if (t1.ReadState == t2.ReadState)
            {
                return t1.SendTime.CompareTo(t2.SendTime);
            }
            return t1.ReadState.CompareTo(t2.ReadState);
        });
    }

    private void _ShowMails()
    {
        // The panel calls _OnRefreshMailCallback for each element it places.
        _mailPanel.Begin<MailProperty>(_mails, _OnRefreshMailCallback, 3, 0, 0, null, null, null, true);
        var tNum = transform.Find("AnchorCenter/MailNum").GetComponent<UILabel>();
        // Text 429 is filled with "50" for {1} and the size of the player's mail list for {0}; 12
        // mails gives its {0} as "12".
        tNum.text = _GetTextName(429);
        tNum.text = tNum.text.Replace("{1}", "50");
        var tAlertNum = transform.Find("AnchorCenter/MailNumAlert").GetComponent<UILabel>();
        int nowNum = Player.LocalPlayer.Property.MailList.Array.Count;
        tNum.text = tNum.text.Replace("{0}", nowNum.ToString());

    }

    /// <summary>
    /// Resets the grid's x to 0 each frame, leaving only its y free to move.
    /// </summary>
    private void LateUpdate()
    {
        if (_mailPanel.transform.Find("gc").localPosition.x != 0)
        {
            _mailPanel.transform.Find("gc").localPosition = new Vector3(0, _mailPanel.transform.Find("gc").localPosition.y, 0);

        }
    }
    //刷新回调
    protected void _OnRefreshMailCallback(UIDragPanelOptimise _itemPanel, int index, GameObject go, System.Object dataElement)
    {
        var mailProperty = (MailProperty)(dataElement);
        UIEventListener.Get(go.transform.Find("MailBtn").gameObject).onClick = _MailBtnOnClick;
        var Md = go.transform.Find("MailBtn").GetComponent<MailData>();
        if (Md == null)
        {
            go.transform.Find("MailBtn").gameObject.AddComponent<MailData>().Mail = mailProperty;
        }
        else
        {
            Md.Mail = mailProperty;
        }


        UISprite mailSprite = go.transform.Find("MailBtn/MailSign").GetComponent<UISprite>();

        if (mailProperty.ReadState == 0)
        {
            mailSprite.gameObject.transform.localScale = Vector3.one;
            mailSprite.spriteName = "WeiKaiYouJian";
            mailSprite.MakePixelPerfect();
                
        }
        else
        {
            mailSprite.gameObject.transform.localScale = new Vector3(1.08f, 1.08f, 1.08f);
            mailSprite.spriteName = "YiKaiYouJian";
            mailSprite.MakePixelPerfect();
        }
        // Context holds '|'-separated values. Each value replaces {0}, {1}, … in "title|sender"
        // from the mail template, and the result is split on '|' again. Example: title "Got {0}",
        // sender "{1}", Context "5|Guild" gives "Got 5" and "Guild".
        string[] vStr = (mailProperty.Context.Split('|'));
        string totalStr = MailDataManager.Instance.GetData((uint)mailProperty.MailID).MailTitle + "|" + MailDataManager.Instance.GetData((uint)mailProperty.MailID).Sender;
        for (int pos = 0; pos < vStr.Length; ++pos)
        {
            totalStr = totalStr.Replace("{" + pos + "}", vStr[pos]);
        }

        string[] vTempStr = totalStr.Split('|');

        //标题
        UILabel titleLabel = go.transform.Find("MailBtn/Title").GetComponent<UILabel>();
        titleLabel.text = vTempStr[0];
        //发送者
        UILabel senderLabel = go.transform.Find("MailBtn/SenderContent").GetComponent<UILabel>();
        senderLabel.text = vTempStr[1];
        //时间倒数
        long curTime = ViTimerInstance.SeverTime;
        DateTime curDate = ViTickCount.Date(curTime);//现在的日期
        // Adds ViTickCount.GetCount(30, 0, 0) to the send time and subtracts the server time; only
        // the day part of that difference goes into text 428.
        long sendTime = ViTickCount.GetCount(30, 0, 0) + (long)mailProperty.SendTime;//邮件来的日期
        long tempTime = sendTime - curTime;
        int day, hour, minute, second;
        ViTickCount.GetTime(tempTime, out day, out hour, out minute, out second);
        UILabel timeLabel = go.transform.Find("MailBtn/TimeCount").GetComponent<UILabel>();
        timeLabel.text = _GetTextName(428);
        timeLabel.text = timeLabel.text.Replace("{0}", "[ff2424]" + day + "[-]");

        //附件奖励Sprite
        UISprite sprite = go.transform.Find("MailBtn/RewardSign").GetComponent<UISprite>();
        string[] vItemStrs = mailProperty.RewardStr.Split(';');

        // The reward icons show whenever RewardStr is non-empty; the branch below only picks the
        // chest sprite and whether the countdown shows.
        go.transform.Find("MailBtn/RewardSign").gameObject.SetActive(!String.IsNullOrEmpty(mailProperty.RewardStr));
        go.transform.Find("MailBtn/RewardSignbg").gameObject.SetActive(!String.IsNullOrEmpty(mailProperty.RewardStr));
        go.transform.Find("MailBtn/RewardSignbg (1)").gameObject.SetActive(!String.IsNullOrEmpty(mailProperty.RewardStr));
        // Closed chest and countdown only while a reward exists and ReadState is not 2; otherwise
        // open chest and no countdown.
        if (mailProperty.RewardStr != string.Empty && mailProperty.ReadState != 2)
        {
            sprite.spriteName = "DaBaoXiang";
            timeLabel.gameObject.SetActive(true);
            sprite.MakePixelPerfect();
        }
        else
        {
            sprite.spriteName = "DaBaoXiangKaiQi";
            sprite.MakePixelPerfect();
            timeLabel.gameObject.SetActive(false);

        }


        CancelInvoke("_ResetPosition");
        Invoke("_ResetPosition", 0);
        
    }

    private void _ResetPosition()
    {
    }

    /// <summary>
    /// Runs on every mail list change. It rebuilds the rows first, because the type-specific steps
    /// and RefreshBtnBg read the new _mails. It then clears the reward totals after a type-2 deal
    /// or hides the delete tip after a type-3 deal, and resets the deal type to -1 so the next
    /// change is not treated as a reply.
    /// </summary>
    private void _OnMailCallBack(uint eventID, ViReceiveDataNode node, object oldObject)
    {
        _Refresh();
        if (_curDealMailType == 2)
        {
            _rewardItems.Clear();
        }
        else if (_curDealMailType == 3)
        {
            _tipPanel.SetActive(false);
        }

        _curDealMailType = -1;
        RefreshBtnBg();
        CornerMaskManager.Instance.SetTargetActive(ECornerMark.eMail);
    }

    private void OnClickExit(GameObject go)
    {
        _GetController().GetParent().Back();
    }
}
