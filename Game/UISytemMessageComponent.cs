/*
 * Shows system broadcasts as a scrolling marquee and manages the request tip buttons of a UI
 * window. SetMessage looks a notice up by ID in the notice table and fills its text from a
 * '|'-separated argument string. It posts that text to chat, then either queues the notice at once
 * or parks it in a delay list, and two one-second coroutines started in AddReference count down
 * those delays and the waiting time. Queued notices are kept sorted by Type, highest first;
 * _CreateMessageLabel, _LoopMessage and _GetMessage clone a label, slide it across and pull the
 * next text until the queue is spent, when the background fades out. The rest drives a static and
 * a sliding button from TipMessageMgr's current entry, with countdowns and message boxes that
 * answer friend, team and sky monster requests, and UISystemMessageWnd finds or adds the component
 * and forwards SetMessage to it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;


/// <summary>
/// 系统广播组件
/// </summary>
public class UISystemMessageComponent : BaseSubPanelComp
{
    private GameObject _background;
    /// <summary>
    /// The label now scrolling; null means the marquee is idle, which SetMessage checks to decide
    /// whether to start it.
    /// </summary>
    private UILabel _curMessageLabel;
    private int _curMessageResidenceTime;
    /// <summary>
    /// Notices ready to show, sorted by descending Type; _GetMessage always reads index 0.
    /// </summary>
    private List<NoticeData> _messages = new List<NoticeData>();
    /// <summary>
    /// Notices whose DelayTime was above zero; _DelayTime moves each one into _messages once its
    /// delay reaches zero.
    /// </summary>
    private List<NoticeData> _delayMessages = new List<NoticeData>();

    private GameObject MessageRoot;
    private GameObject MessageStaticBtn;
    private GameObject MessageDynamicBtn;
    /// <summary>
    /// Tween that slides the dynamic button in; OnMesTPositionFinished runs when it ends.
    /// </summary>
    private TweenPosition MessageDynamicTposition;

    private GameObject SkyMonsterTips;
    private MessageTimer messageTimer;
    public override void Show()
    {
        base.Show();
    }

    public override void Hide()
    {
        base.Hide();
        StopCoroutine(_DeleteMessage());
        StopCoroutine(_DelayTime());
    }

    public override void AddReference()
    {
        base.AddReference();
        _background = this.transform.Find("AnchorTop/Background").gameObject;
        // Both coroutines tick once a second: one ages queued notices and drops expired ones, the
        // other releases delayed ones.
        StartCoroutine(_DeleteMessage());

        StartCoroutine(_DelayTime());

        SkyMonsterTips = GetGo(gameObject, "AnchorCenter/SkyMonsterTipsRoot/SkyMonsterTips");
        messageTimer = SkyMonsterTips.GetComponent<MessageTimer>();
        MessageRoot = GetGo(gameObject, "AnchorCenter/MessageTips");
        MessageStaticBtn = GetGo(gameObject, "AnchorCenter/MessageTips/StaticBtn");
        MessageDynamicBtn = GetGo(gameObject, "AnchorCenter/MessageTips/DynamicBtn");
        MessageDynamicTposition = MessageDynamicBtn.GetComponent<TweenPosition>();
        // If the button has no tween, one is added that starts at x 640 and stays disabled until
        // StartDynamicBtn enables it.
        if (MessageDynamicTposition == null)
        {
            MessageDynamicTposition = MessageDynamicBtn.AddComponent<TweenPosition>();
            MessageDynamicTposition.from = new Vector3(640, 0, 0);
            MessageDynamicTposition.enabled = false;
        }
        //公共提示界面ui动画结束回调事件添加
        MessageDynamicTposition.AddOnFinished(new EventDelegate(OnMesTPositionFinished));
        //给静态按钮贴图添加事件监听
        UIEventListener.Get(GetGo(MessageStaticBtn, "Sprite")).onClick = OnClickStaticBtn;
    }

    public override void AddEventListener()
    {
        base.AddEventListener();
    }

    public override void RemoveEventListener()
    {
        base.RemoveEventListener();
    }

    /// <summary>
    /// 设置消息
    /// </summary>
    /// <param name="id"></param>
    /// <param name="text"></param>
    public void SetMessage(int id,string text)
    {
        // Outside the big space the notice is dropped entirely: it is neither queued nor posted to
        // chat.
        if (!GameWorld.Instance.IsInBigSpace())
        {
            //六界之内
            return;
        }

        // Linear search of the notice table; only the first row with a matching ID is used,
        // because of the break at the end.
        for (int i = 0; i < ViSealedXMLDB<NoticeDatalist>.GetData(0).list.Count; i++)
        {
            if (id == ViSealedXMLDB<NoticeDatalist>.GetData(0).list[i].ID)
            {
                // A fresh copy is filled so that counting down Times, TimeLimit and DelayTime
                // never changes the table row, which _DeleteMessage compares against.
                NoticeData noticeData = new NoticeData();
                NoticeData temData = ViSealedXMLDB<NoticeDatalist>.GetData(0).list[i];
                noticeData.ID = temData.ID;
                noticeData.Type = temData.Type;
                noticeData.Text = temData.Text;
                string content = temData.Text;
                string[] param = text.Split('|');

                //公告拼接装备，不能替换颜色代码
                if (temData.ID == 21)
                {
                    //公告拼接装备，不能替换颜色代码
                    int param_len = param.Length / 2;
                    // Notice 21 reads the arguments as one leading value followed by pairs of rank
                    // key and item name. For "A|3|Sword|5|Shield" the length 5 gives two pairs:
                    // j=1 reads param[1]=3 and param[2]=Sword, and j=2 reads param[3]=5 and
                    // param[4]=Shield. Each name gets its StarUp rank colour, is closed by [-],
                    // and the names are joined by commas.
                    string equip_color_text = string.Empty;
                    for (int j = 1; j <= param_len; j++)
                    {
                        int temp = 0;
                        // A rank key that fails to parse skips that item, name included.
                        if (Int32.TryParse(param[2 * j - 1], out temp))
                        {

                                //装备品阶
                                StarUp starup = ViSealedXMLHashDB<StarUp, StarUpCollect>.GetData(temp);
                                //公告拼接装备，不能替换颜色代码
                                equip_color_text = equip_color_text + UICommon.GetNameColorByRank(starup.Rank, SystemType.item) + param[2 * j] + "[-]";
                                // The comma goes only between items, so none follows the last
                                // pair.
                                if (j < param_len)
                                    equip_color_text += ",";

                        }
                    }
                    // Here the template goes through string.Format, so it takes {0} for the
                    // leading value and {1} for the coloured item list.
                    noticeData.Text = string.Format(content, param[0], equip_color_text);
                    //意外兼容处理！可能GM工具使用双斜杠
                    noticeData.Text = noticeData.Text.Replace("\\n", string.Empty);
                    // Both the two-character backslash-n sequence and real newlines are stripped,
                    // so the notice stays on one line for the marquee and chat.
                    noticeData.Text = noticeData.Text.Replace("\n", string.Empty);
                    //将信息添加进公告,并隐去界面文字
                    UIDataMgr.Ins.ChatData.ReceiveSystemMsg(noticeData.Text);

                }
                else
                {
                    for (int j = 0; j < param.Length; j++)
                    {
                        // Other notices replace each {j} placeholder by plain text substitution
                        // rather than string.Format, so a placeholder with no matching argument is
                        // left as written.
                        noticeData.Text = noticeData.Text.Replace("{" + j + "}", param[j]);
                    }
                    //意外兼容处理！可能GM工具使用双斜杠
                    noticeData.Text = noticeData.Text.Replace("\\n", string.Empty);
                    noticeData.Text = noticeData.Text.Replace("\n", string.Empty);

                    //将信息添加进公告,并隐去界面文字
                    UIDataMgr.Ins.ChatData.ReceiveSystemMsg(noticeData.Text);
                }
                noticeData.TimeLimit = temData.TimeLimit;
                noticeData.Times = temData.Times;
                noticeData.DelayTime = temData.DelayTime;
                noticeData.ResidenceTime = temData.ResidenceTime;
                // A zero delay queues the notice at once and starts the marquee if no label is
                // scrolling; the text has already gone to chat above, whatever the delay.
                if (noticeData.DelayTime == 0)
                {
                    _messages.Add(noticeData);
                    _SortMessageList(_messages);

                    if (_curMessageLabel == null)
                    {
                        _CreateMessageLabel();
                        _ShowMessage();
                    }
                }
                else
                {
                    _delayMessages.Add(noticeData);
                }

                break;
            }
        }
    }

    /// <summary>
    /// Queues a notice that is ready to show; _DelayTime calls this for delayed notices, and it
    /// repeats the immediate branch of the public overload.
    /// </summary>
    private void SetMessage(NoticeData noticeData)
    {
        _messages.Add(noticeData);
        _SortMessageList(_messages);

        if (_curMessageLabel == null)
        {
            _CreateMessageLabel();
            _ShowMessage();
        }
    }

    private void _SortMessageList(List<NoticeData> list)
    {
        // Higher Type sorts first, so a new notice with a higher Type moves ahead of index 0 and
        // is picked by the next _GetMessage. List.Sort is not stable, so notices of equal Type may
        // not stay in arrival order.
        list.Sort((t1, t2) =>
        {
            return t2.Type - t1.Type;
        });
    }
    // 显示消息（马上调用下面的循环消息函数）
    private void _ShowMessage()
    {
        if (_background.activeInHierarchy != true)
        {
            _background.SetActive(true);
        }
        // Fades the background in; _HideMessage plays the same tween backwards.
        _background.GetComponent<TweenAlpha>().PlayForward();

        Invoke("_LoopMessage", 0.5f);//加上0.5秒延时，公告从渐显到滚动，提高可视性
        
    }

    // 隐藏消息
    private void _HideMessage()
    {
        _background.GetComponent<TweenAlpha>().PlayReverse();
    }

    // 循环消息
    private void _LoopMessage()
    {
        // A label starts at 334 + width/2 and each pass moves it 640 + 2*(width/2), so it ends at
        // -306 - width/2. Width 200 ends at -406, below -334, and is replaced on the next call.
        // Width 40 ends at -326, so it gets a second pass to -1006 before it is replaced.
        if (_curMessageLabel.transform.localPosition.x < -334)
        {
            _DestroyMessageLabel();
            _CreateMessageLabel();
            // _CreateMessageLabel leaves the field null when _GetMessage returns empty, which is
            // the signal that the queue is spent.
            if (_curMessageLabel == null)
            {
                CancelInvoke("_LoopMessage");
                _HideMessage();

                return;
            }
            else
            {
                // Recursing starts the new label's scroll at once instead of waiting for another
                // Invoke.
                _LoopMessage();
                return;
            }
        }

        // Stopping any running tween first keeps two moves from acting on the same label.
        iTween.Stop(_curMessageLabel.gameObject);
        // The distance is 2 * (320 + width/2) local units at 0.015 s per unit; width 200 gives 840
        // units over 12.6 s. The Invoke below fires again after that same time.
        iTween.MoveTo(_curMessageLabel.gameObject,
                                      iTween.Hash("position", _curMessageLabel.transform.parent.TransformPoint(_curMessageLabel.transform.localPosition + new Vector3((float)(-(320 + _curMessageLabel.width / 2) * 2), 0, 0)),
                                           "time", 0.015f * (320 + _curMessageLabel.width / 2) * 2f,
                                          "easetype", iTween.EaseType.linear));
        Invoke("_LoopMessage", 0.015f * (320 + _curMessageLabel.width / 2) * 2f);
    }
    // 创建消息的Label
    private void _CreateMessageLabel()
    {
        // Pulling the text also spends one of that notice's Times.
        string message = _GetMessage();
        if (message == string.Empty)
        {
            return;
        }

        GameObject messageObject = this.transform.Find("AnchorTop/MessagePanel/Message").gameObject;
        // The scene's Message object serves as a template; each shown notice gets its own clone
        // under the same parent, and the clone is destroyed once it has scrolled off.
        GameObject copyObject = GameObject.Instantiate(messageObject) as GameObject;

        copyObject.SetActive(true);
        copyObject.transform.parent = messageObject.transform.parent;
        copyObject.transform.localRotation = messageObject.transform.localRotation;
        copyObject.transform.localScale = messageObject.transform.localScale;

        UILabel newMessageLabel = copyObject.GetComponent<UILabel>();
        newMessageLabel.text = message;
        // The label starts just right of the strip, using the width measured after its text is
        // set; width 200 puts it at 320 + 100 + 14 = 434.
        copyObject.transform.localPosition = new Vector3((float)(320 + newMessageLabel.width / 2 + 14), -1, 0);

        _curMessageLabel = newMessageLabel;
    }
    // 删除消息的UILabel
    private void _DestroyMessageLabel()
    {
        GameObject.Destroy(_curMessageLabel.gameObject);
        // Clearing the field matters, because SetMessage treats null as an idle marquee.
        _curMessageLabel = null;
    }
    // 获取下一条消息
    private string _GetMessage()
    {
        if (_messages.Count == 0)
        {
            return string.Empty;
        }

        // A notice whose Times are spent is dropped and the next one tried, repeating until one
        // has Times left or the queue is empty.
        if (_messages[0].Times <= 0)
        {
            _messages.RemoveAt(0);
            if (_messages.Count == 0)
            {
                return string.Empty;
            }

            return _GetMessage();
        }


        _curMessageResidenceTime = _messages[0].ResidenceTime;
        _messages[0].Times -= 1;          // 滚动一次条数减一
        return _messages[0].Text;
    }

    IEnumerator _DeleteMessage()
    {
        while (true)
        {
            yield return new WaitForSeconds(1);

            // A queued notice loses one second of TimeLimit only while its Times still equal the
            // table row's, that is, before _GetMessage has shown it once. For example, a notice
            // with Times 2 and TimeLimit 5 that waits behind others is dropped after five seconds
            // without showing.
            for (int i = 0; i < _messages.Count; i++)
            {
                for (int j = 0; j < ViSealedXMLDB<NoticeDatalist>.GetData(0).list.Count; j++)
                {
                    if (_messages[i].ID == ViSealedXMLDB<NoticeDatalist>.GetData(0).list[j].ID)
                    {
                        if (_messages[i].Times == ViSealedXMLDB<NoticeDatalist>.GetData(0).list[j].Times)
                        {
                            _messages[i].TimeLimit -= 1;          // 剩余时间减一
                        }
                        break;
                    }
                }
            }

            // Removal happens after the loop so the indexes used above stay valid.
            _messages.RemoveAll(_TimeLimitOver);
        }
    }

    static bool _TimeLimitOver(NoticeData data)
    {
        if (data.TimeLimit <= 0)
        {
            return true;
        }
        return false;
    }

    IEnumerator _DelayTime()
    {
        while (true)
        {
            yield return new WaitForSeconds(1);

            // All delays are lowered first, then every due notice is queued, and only then are
            // they removed from this list. This keeps the middle loop's indexes valid and queues
            // each due notice once.
            for (int i = 0; i < _delayMessages.Count; i++)
            {
                _delayMessages[i].DelayTime -= 1;
            }

            for (int i = 0; i < _delayMessages.Count; i++)
            {
                if (_delayMessages[i].DelayTime <= 0)
                {
                    SetMessage(_delayMessages[i]);
                }
            }

            _delayMessages.RemoveAll(_DelayTimeOver);
        }
    }

    static bool _DelayTimeOver(NoticeData data)
    {
        if (data.DelayTime <= 0)
        {
            return true;
        }
        return false;
    }




    public  void RemoveAll()
    {
        // Clears the countdowns on both buttons.
        MessageCutDown SprCutDown =this.GetElement<MessageCutDown>(MessageDynamicBtn, "Circle");
        MessageCutDown SprCutDown2 = this.GetElement<MessageCutDown>(MessageStaticBtn, "Circle");
        SprCutDown.RemoveCutDownAll();
        SprCutDown2.RemoveCutDownAll();
        // The common tip window is closed only if OnReceiveFriendApply opened it and it is still
        // active.
        if (tipsOpen && AllWndInstance.Instance.ComTipIns.IsActive())
        {
            cWndManager.Instance.OutCallDestoryResidentWnd(WndModuleDefine.WNDMODULE.WND_COMMOMTIP, true);
        }
        tipsOpen = false;
    }
    public void HideMessage()
    {
        MessageRoot.SetActive(false);
    }
    public  void ShowMessage()
    {
        MessageRoot.SetActive(true);
    }
    public void HadNewMesTip(TipMessageData data)
    {
    }

    void OnRecelveDuel(GameObject go)
    {
    }


    /// <summary>
    /// Sets the sliding button's sprite and label for the tip type and restarts its countdown, then
    /// enables the slide tween; any other type changes no visuals but still starts the slide.
    /// </summary>
    void StartDynamicBtn(MesTipType type)
    {
        UISprite sprite = this.GetElement<UISprite>(MessageDynamicBtn, "Sprite");
        MessageCutDown SprCutDown = this.GetElement<MessageCutDown>(MessageDynamicBtn, "Circle");
        UILabel Label = this.GetElement<UILabel>(MessageDynamicBtn, "Label");
        switch (type)
        {
            case MesTipType.JueDou:
                sprite.spriteName = "JueDouShenQingAnNiu";
                Label.text = _GetTextName(15594);
                SprCutDown.EndCutDown();
                SprCutDown.StartCutDown();
                break;
            case MesTipType.HaoYou:
                sprite.spriteName = "YaoQingHaoYou";

                Label.text = _GetTextName(15596);

                SprCutDown.EndCutDown();
                SprCutDown.StartCutDown();
                break;
            case MesTipType.ZuDui:
                sprite.spriteName = "HaoYouTianJia";
                Label.text = _GetTextName(15595);
                SprCutDown.EndCutDown();
                SprCutDown.StartCutDown();
                break;
        }
        MessageDynamicTposition.enabled = true;
    }
    /// <summary>
    /// Removes a tip from TipMessageMgr; when it is the current tip, the static button is also
    /// rebuilt for whichever tip becomes current.
    /// </summary>
    public void CancleApply(MesTipType type, long startime)
    {
        if (TipMessageMgr.Ins.CurData == null)
            return;
        if (type == TipMessageMgr.Ins.CurData.MesType && startime == TipMessageMgr.Ins.CurData.StartTime)
        {
            TipMessageMgr.Ins.Remove(type, startime);
            MessageCutDown SprCutDown = this.GetElement<MessageCutDown>(MessageStaticBtn, "Circle");
            if (SprCutDown != null)
            {
                SetStaticBtn();
            }
        }
        else
            TipMessageMgr.Ins.Remove(type, startime);
    }
    void OnMesTPositionFinished()
    {
        // The tween is rewound and the button parked back at x 640, matching the tween's start, so
        // the next slide begins off to the side; the static button then takes over.
        MessageDynamicTposition.ResetToBeginning();
        MessageDynamicTposition.enabled = false;
        MessageDynamicBtn.transform.localPosition = new Vector3(640, 0, 0);
        SetStaticBtn();
    }
    void SetStaticBtn()
    {
        MessageStaticBtn.SetActive(true);
        // Add() runs before CurData is read; if there is still no current tip, the button is
        // hidden again.
        TipMessageMgr.Ins.Add();
        if (TipMessageMgr.Ins.CurData == null)
        {
            MessageStaticBtn.SetActive(false);
            return;
        }
        UISprite sprite = this.GetElement<UISprite>(MessageStaticBtn, "Sprite");
        MessageCutDown SprCutDown = this.GetElement<MessageCutDown>(MessageStaticBtn, "Circle");
        UILabel Label = this.GetElement<UILabel>(MessageStaticBtn, "Label");
        // The sprite follows the tip type, the label is cleared and the countdown restarts from
        // the tip's StartTime; only ZuDui gets CutDownFinish as its end callback.
        switch (TipMessageMgr.Ins.CurData.MesType)
        {
            case MesTipType.JueDou:
                sprite.spriteName = "JueDouShenQingAnNiu";

                Label.text = string.Empty;
                SprCutDown.EndCutDown();
                SprCutDown.StartCutDown(TipMessageMgr.Ins.CurData.StartTime);
                break;
            case MesTipType.HaoYou:
                sprite.spriteName = "YaoQingHaoYou";
                Label.text = string.Empty;

                SprCutDown.EndCutDown();

                SprCutDown.StartCutDown(TipMessageMgr.Ins.CurData.StartTime);
                break;
            case MesTipType.ZuDui:
                sprite.spriteName = "HaoYouTianJia";
                Label.text = string.Empty;
                SprCutDown.EndCutDown();
                SprCutDown.StartCutDown(TipMessageMgr.Ins.CurData.StartTime,CutDownFinish);
                break;
        }
    }


    void CutDownFinish()
    {
        // When a ZuDui countdown expires, the team request is answered with AgreeGroup and 0, the
        // same value the sky monster box sends on cancel or close.
        if (TipMessageMgr.Ins.CurData.MesType == MesTipType.ZuDui)
        {
            Player player = Player.LocalPlayer;
            FriendBaseProperty friendProperty = TipMessageMgr.Ins.CurData.FriendProperty;
            PlayerClientCellInvoker.AgreeGroup(player, (long)friendProperty.Info.PlayerID,0);
        }
    }
    /// <summary>
    /// Set when OnReceiveFriendApply opens its box, so RemoveAll knows whether to close the common
    /// tip window.
    /// </summary>
    private bool tipsOpen = false;
    void OnClickStaticBtn(GameObject go)
    {
        

        // The current tip decides what a click does, and the button hides afterwards.
        TipMessageMgr.Ins.CurData.ClickEvent(null);
        MessageStaticBtn.SetActive(false);

    }

    public void OnReceiveFriendApply(GameObject go)
    {
        // data is captured here, so both answers target the player from this request. CancleApply
        // afterwards uses whichever tip is current at that moment.
        TipMessageData data = TipMessageMgr.Ins.CurData;
        string txt = _GetTextName(75040);
        FriendBaseProperty friendProperty = data.FriendProperty;
        // Any literal backslash-n in the text is turned into a real newline for the box.
        UICommon.ShowMessageBox(string.Format(txt, friendProperty.Info.Name).Replace("\\n", "\n")
            , delegate
            {
                // Agree returns early if no tip is current any more.
                if (TipMessageMgr.Ins.CurData == null)
                    return;
                //同意
                FriendProcessProperty baseProperty = new FriendProcessProperty();
                FriendBaseProperty temp = data.FriendProperty;
                baseProperty.TargetPlayerID = (long)temp.Info.PlayerID;
                baseProperty.ProcessType = (int)TipMsgReturnType.Agree;
                Player player = Player.LocalPlayer;
                List<FriendProcessProperty> property = new List<FriendProcessProperty>();
                property.Add(baseProperty);
                PlayerClientCellInvoker.FriendProcessApply(player, property);
                if (TipMessageMgr.Ins.CurData != null)
                    CancleApply(TipMessageMgr.Ins.CurData.MesType, TipMessageMgr.Ins.CurData.StartTime);
            }
            , delegate
            {
                FriendProcessProperty baseProperty = new FriendProcessProperty();
                FriendBaseProperty temp = data.FriendProperty;
                baseProperty.TargetPlayerID = (long)temp.Info.PlayerID;
                baseProperty.ProcessType = (int)TipMsgReturnType.Reject;
                Player player = Player.LocalPlayer;
                List<FriendProcessProperty> property = new List<FriendProcessProperty>();
                property.Add(baseProperty);
                PlayerClientCellInvoker.FriendProcessApply(player, property);
                if (TipMessageMgr.Ins.CurData != null)
                    CancleApply(TipMessageMgr.Ins.CurData.MesType, TipMessageMgr.Ins.CurData.StartTime);
            }, false, 2, false, null, null, null, true, CloseWndType.None, null);
        // Marks the common tip window as opened from here for RemoveAll.
        tipsOpen = true;
    }



    public void OnReceiveSkyMonsterInviteApply(GameObject go)
    {
        
        TipMessageData data = TipMessageMgr.Ins.CurData;

        string txt = string.Format(_GetTextName(90112620), data.FriendProperty.Info.Name);
        if (txt.Contains("\\n"))
        {
            // A literal backslash-n in the text becomes a real newline.
            txt = txt.Replace("\\n", "\n");
        }
        // Sky monster team data is cleared before the box opens.
        UIDataMgr.Ins.SkyMonsterModel.ClearTeamData();

        UICommon.ShowMessageBox(txt, () =>
        {
            // Confirm sends AgreeGroup with 1 and clears bIsSingle only when sky monster matching
            // is possible. Otherwise it sends 0, as do the cancel callback and the later callback
            // in the argument list.
            if (UIDataMgr.Ins.SkyMonsterModel.CanMatchingSkyMonster())
            {
                Player player = Player.LocalPlayer;
                PlayerClientCellInvoker.AgreeGroup(player, (long)data.FriendProperty.Info.PlayerID,1);
                UIDataMgr.Ins.SkyMonsterModel.bIsSingle = false;
            }
            else
            {
                
                Player player = Player.LocalPlayer;
                PlayerClientCellInvoker.AgreeGroup(player, (long)data.FriendProperty.Info.PlayerID,0);
            }
        },
            () =>
            {
                Player player = Player.LocalPlayer;
                PlayerClientCellInvoker.AgreeGroup(player, (long)data.FriendProperty.Info.PlayerID,0);
            }, false, 2, false, null, () =>
            {
                Player player = Player.LocalPlayer;
                PlayerClientCellInvoker.AgreeGroup(player, (long)data.FriendProperty.Info.PlayerID, 0);
            },null,true,CloseWndType.None);
    }
    public void HideSkyMonsterMessage()
    {
        if (messageTimer != null)
        {
            // Rewinding the timer's tween returns the sky monster tip to its start position.
            TweenPosition temp = messageTimer.gameObject.GetComponent<TweenPosition>();
            if (temp != null)
                temp.ResetToBeginning();
        }
    }
    public void ShowSkyMonsterMessage(TipMessageData data)
    {
        // Hands the tip to the sky monster timer to show.
        messageTimer.SetData(data);
    }
}

public class UISystemMessageWnd : ViewController
{
    private UISystemMessageComponent _comp;

    public UISystemMessageWnd(WndModuleDefine.WNDMODULE model, string wndName, string prefabName)
        : base(model, wndName, prefabName)
    {

    }

    public UISystemMessageComponent Comp
    {
        get
        {
            return _comp;
        }
    }

    public override void Open()
    {
        base.Open();
    }

    public override void AddReference()
    {
        // Reuses the component on the Anchors child or adds one, then registers it as a sub panel.
        _comp = this.WndRootGameobject.transform.Find("Anchors").GetComponent<UISystemMessageComponent>();
        if (_comp == null)
        {
            _comp = this.WndRootGameobject.transform.Find("Anchors").gameObject.AddComponent<UISystemMessageComponent>();
        }
        AddSubPanel(_comp);
    }

    public void SetMessage(int id,string text)
    {
        // Notices sent before AddReference has found the component are dropped.
        if (_comp != null)
        {
            _comp.SetMessage(id,text);
        }
    }
}
