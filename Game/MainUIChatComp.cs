/*
 * Shows the main-screen chat preview, keeping one item object per chat id under a UITable. The
 * items are rebuilt from ChatData's main-UI list when the panel is shown or when a chat arrives
 * while it is shown, and items whose ids ChatData reports as deleted are dropped. The panel also
 * slides up or down, opens the full chat window on click, and edits per-channel on/off settings
 * stored in PlayerPrefs. Listeners registered in AddEventListener are removed in
 * RemoveEventListener.
 */
using UnityEngine;
using System.Collections.Generic;

public class MainUIChatComp : BaseSubPanelComp
{
    public GameObject Templete_Msg;
    public GameObject Templete_Body;
    public GameObject upArrowObj;
    public GameObject selChannelObj;
    public GameObject panelContainer;
    public UIScrollView sv;
    public UITable table;
    public UIDragScrollView dsv;

    // v 打开聊天界面 点击事件
    public GameObject talk0;
    // ^ 帮派 点击事件
    public GameObject talk1;
    // < 世界 点击事件
    public GameObject talk2;
    // > 队伍 点击事件
    public GameObject talk3;

    // 背景  点击事件
    public GameObject bgObj;
    public GameObject ChannelObj;
    public UIToggle worldTog;
    public UIToggle sceneTog;
    public UIToggle armyTog;
    public UIToggle factionTog;
    public UIToggle privateTog;
	public UIToggle systemTog;
    public GameObject closeSelChannelObj;
    public GameObject sureSelChannelObj;

    public GameObject sign;

    /// <summary>
    /// Records whether the container tween was last played forward; OnUpDownClick flips it.
    /// </summary>
    private bool isUp = false;
    /// <summary>
    /// True between Show or ShowSelf and Hide or HideSelf; ReceiveChatCallBack refreshes only while
    /// it is set.
    /// </summary>
    private bool isShowSelf = false;

    /// <summary>
    /// Ids queued by DelChatCallBack. Their items are destroyed at the start of the next
    /// RefreshCurChannelView, not at once.
    /// </summary>
    private List<ulong> mDelItemIds = new List<ulong>();
    /// <summary>
    /// Maps chat id to its item object, so a refresh reuses existing items and only creates new
    /// ones.
    /// </summary>
    private Dictionary<ulong, GameObject> mChatItemDic = new Dictionary<ulong, GameObject>();

    public override void Show()
    {
        base.Show();
        isShowSelf = true;
        RefreshCurChannelView();
        UICommon.InitWordsForCheck();

        // The new-message sign mirrors ChatData.HaveNewMsg each time the panel is shown.
        sign.SetActive(UIDataMgr.Ins.ChatData.HaveNewMsg);
    }

    public override void Hide()
    {
        isShowSelf = false;
        base.Hide();
    }

    public override void AddReference()
    {
        base.AddReference();

       
    }

    public override void AddEventListener()
    {
        base.AddReference();

        UIEventListener.Get(talk0).onClick = OnSendMsgClick;
        UIEventListener.Get(talk1).onClick = OnFactionTalkClick;
        UIEventListener.Get(talk2).onClick = OnWorldTalkClick;
        UIEventListener.Get(talk3).onClick = OnTeamTalkClick;

        UIEventListener.Get(upArrowObj).onClick = OnUpDownClick;
        UIEventListener.Get(bgObj).onClick = _ChatMainOpenClick;
        UIEventListener.Get(selChannelObj).onClick = OnSelChannelClick;

        UIEventListener.Get(closeSelChannelObj).onClick = OnCloseSelChannelView;

        UIEventListener.Get(sureSelChannelObj).onClick = OnSureSelChannelView;

        // Removed again in RemoveEventListener; the two must stay in step, or ChatData keeps
        // calling back into this panel.
        UIDataMgr.Ins.ChatData.RegisterChatCallBack(ReceiveChatCallBack);
        UIDataMgr.Ins.ChatData.RegisterDelChatCallBack(DelChatCallBack);
    }

    public override void RemoveEventListener()
    {
        base.RemoveEventListener();
        UIDataMgr.Ins.ChatData.UnRegisterChatCallBack(ReceiveChatCallBack);
        UIDataMgr.Ins.ChatData.UnRegisterDeChatCallBack(DelChatCallBack);
    }

    public void RefreshCurChannelView()
    {
        // Queued ids that have no item are simply dropped when the queue is cleared below.
        foreach (var id in mDelItemIds)
        {
            GameObject delObj = null;
            if (mChatItemDic.TryGetValue(id, out delObj))
            {
                mChatItemDic.Remove(id);
                Destroy(delObj);
            }
        }

        mDelItemIds.Clear();

        var ChannleList = UIDataMgr.Ins.ChatData.GetMainUIChatInfos();
        // Walks the list from its last entry to its first, so new items are added as table
        // children in that order.
        for (int i = ChannleList.Count - 1; i >= 0; i--)
        {
            ChatInfo info = ChannleList[i];

            GameObject chatItem = null;
            // An existing item is kept as is, and only its content is updated below.
            if (mChatItemDic.TryGetValue(info.chatId, out chatItem))
            {
                
            }
            else
            {
                GameObject template = null;
                if (info.EItemType == EChatItemType.eMsg)
                {
                    template = Templete_Msg;
                }
                else if (info.EItemType == EChatItemType.eBody || info.EItemType == EChatItemType.eOwn)
                {
                    template = Templete_Body;
                }

                // The template is activated just for the clone so the new child starts active. It
                // is then switched back off so the template itself stays hidden.
                template.SetActive(true);
                chatItem = NGUITools.AddChild(table.gameObject, template);
                mChatItemDic.Add(info.chatId, chatItem);
                template.SetActive(false);
                chatItem.SetActive(true);
            }

            UIChatItemComp chatComp = chatItem.GetComponent<UIChatItemComp>();
            chatComp.SetContent(info);
        }

        // Reposition lays the table out after items are added or removed, and ResetPosition moves
        // the scroll view back to its start.
        table.Reposition();
        sv.ResetPosition();
    }

    public void ReceiveChatCallBack(EChatChannel channel )
    {
        if (isShowSelf)
            RefreshCurChannelView();
    }

    /// <summary>
    /// Only queues the id; the item stays on screen until the next refresh.
    /// </summary>
    public void DelChatCallBack(ulong id)
    {
        mDelItemIds.Add(id);
    }


    public void OnSendMsgClick(GameObject go)
    {
        _ChatMainOpenClick(go);
    }

    public void OnWorldTalkClick(GameObject go)
    {
        // 屏蔽 表情快捷聊天

        SoundManager.Instance.PlayButtonClickSound();
        // Each of the three quick-chat handlers does only this: a click sound and message 74.
        UICommon.ShowMessage(74);
    }

    public void OnFactionTalkClick(GameObject go)
    {
        // 屏蔽 表情快捷聊天
        SoundManager.Instance.PlayButtonClickSound();
        UICommon.ShowMessage(74);
    }

    public void OnTeamTalkClick(GameObject go)
    {
        // 屏蔽 表情快捷聊天
        SoundManager.Instance.PlayButtonClickSound();
        UICommon.ShowMessage(74);
    }

    public void OnUpDownClick(GameObject go)
    {
        SoundManager.Instance.PlayBtnScrollOpenSound();
        TweenPosition tweenPos = panelContainer.GetComponent<TweenPosition>();
        TweenRotation tweenRot = upArrowObj.GetComponent<TweenRotation>();
        TweenPosition tweenArrowPos = upArrowObj.GetComponent<TweenPosition>();
        // Playing forward expands the panel and points drag input at sv, so dragging scrolls the
        // chat list. Playing in reverse collapses it and clears dsv.scrollView, so drags stop
        // scrolling it.
        if (!isUp)
        {
            tweenPos.PlayForward();
            tweenRot.PlayForward(); 
            tweenArrowPos.PlayForward();
            dsv.scrollView = sv;
            isUp = true;
            CheckIsShowJoy();
        }
        else
        {
            tweenPos.PlayReverse();
            tweenRot.PlayReverse();
            tweenArrowPos.PlayReverse();
            dsv.scrollView = null;
            isUp = false;
            CheckIsShowJoy();
        }
    }

    //跳到选择聊天频道的界面
    public void OnSelChannelClick(GameObject go)
    {
        SoundManager.Instance.PlayBtnScrollOpenSound();
        ChannelObj.SetActive(true);
        // The joystick is disabled while the channel selector is open, and both the close and the
        // confirm handlers re-enable it.
        JoystickSystem.SetJoystickActive(false);
        InitChannelView();
    }

    private void InitChannelView()
    {
        // A missing key reads as 0, so every channel starts checked. 0 means shown and 1 means
        // hidden, matching what OnSureSelChannelView writes.
        worldTog.value = PlayerPrefs.GetInt(ChatDataMgr.WorldNamePre, 0) == 0;
        sceneTog.value = PlayerPrefs.GetInt(ChatDataMgr.SceneNamePre, 0) == 0;
        armyTog.value = PlayerPrefs.GetInt(ChatDataMgr.ArmyNamePre, 0) == 0;
        factionTog.value = PlayerPrefs.GetInt(ChatDataMgr.FactionNamePre, 0) == 0;
        privateTog.value = PlayerPrefs.GetInt(ChatDataMgr.PrivateNamePre, 0) == 0;
        systemTog.value = PlayerPrefs.GetInt(ChatDataMgr.SystemNamePre, 0) == 0;
    }

    private void OnCloseSelChannelView(GameObject go)
    {
        SoundManager.Instance.PlayBtnScrollCloseSound();
        // Closing without confirming writes nothing, so toggle changes are discarded and
        // InitChannelView reloads the saved values next time.
        ChannelObj.SetActive(false);
        JoystickSystem.SetJoystickActive(true);
    }

    private void OnSureSelChannelView(GameObject go)
    {
        SoundManager.Instance.PlayBtnScrollCloseSound();
        PlayerPrefs.SetInt(ChatDataMgr.WorldNamePre, (worldTog.value == true) ? 0 : 1);
        PlayerPrefs.SetInt(ChatDataMgr.SceneNamePre, (sceneTog.value == true) ? 0 : 1);
        PlayerPrefs.SetInt(ChatDataMgr.ArmyNamePre, (armyTog.value == true) ? 0 : 1);
        PlayerPrefs.SetInt(ChatDataMgr.FactionNamePre, (factionTog.value == true) ? 0 : 1);
        PlayerPrefs.SetInt(ChatDataMgr.PrivateNamePre, (privateTog.value == true) ? 0 : 1);
        PlayerPrefs.SetInt(ChatDataMgr.SystemNamePre, (systemTog.value == true) ? 0 : 1);
        ChannelObj.SetActive(false);
        JoystickSystem.SetJoystickActive(true);
    }

    private void _ChatMainOpenClick(GameObject go)
    {
        SoundManager.Instance.PlayBtnScrollOpenSound();

        // Defaults to the world channel, but opens the army channel when SkyMonsterTeamWnd is
        // open.
        UIDataMgr.Ins.ChatData.OpenChannel = EChatChannel.eWorld;
        if (AllWndInstance.Instance.SkyMonsterTeamWnd.IsOpen())
        {
           UIDataMgr.Ins.ChatData.OpenChannel = EChatChannel.eArmy;
        }
        cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_ChatMain);
    }

    public void HideSelf()
    {
        isShowSelf = false;
        // Unlike Hide, this switches the game object directly instead of going through base.Hide.
        gameObject.SetActive(false);
    }

    public void ShowSelf()
    {
        isShowSelf = true;
        gameObject.SetActive(true);
        RefreshCurChannelView();

        sign.SetActive(UIDataMgr.Ins.ChatData.HaveNewMsg);
    }

    private void CheckIsShowJoy()
    {
    }

    public void ShowSign()
    {
        sign.SetActive(true);
    }
}
