/*
 * Full chat panel that shows messages for each channel in its own scroll view, sends typed input
 * to the server and lets the player lock scrolling. Chat data raises the callbacks registered in
 * AddEventListener. New messages either rebuild the current channel's view or, while locked, only
 * raise an unread counter, and deletions wait until the next rebuild. Show runs Init, which picks
 * the channel and calls RefreshCurChannelView, which re-runs InitTab to set the toggles, the
 * visible scroll view and the input state. Update compares the scroll view's Y with the position
 * recorded after each rebuild to lock or unlock on its own.
 */
using UnityEngine;
using System.Collections.Generic;

public class UIChatMainComp : BaseSubPanelComp
{
    public GameObject mainObj;
    public GameObject shaderObj;
    public GameObject talkObj;
    public GameObject inputContainer;
    public UIInput faceInput;
    public GameObject faceBtn;
    public GameObject sendBtn;
    public UIGridContainer tabGc;

    public GameObject lockObj;
    public UILabel lockLabel;
    public UISprite lockBg;
    public UISprite lockMark;

    public GameObject closeBtn;

    public GameObject newMessageObj;
    public GameObject newMessageClickObj;
    public UILabel newMessageLabel;

    public UIDragScrollView dragScrollView; 

    public GameObject Template_Others;
    public GameObject Template_Own;
    public GameObject Template_Msg;
    public List<UIScrollView> scrollViews;

    public GameObject InputTipObj;
    public UILabel InputTipLabel;

    /// <summary>
    /// mIsLock freezes the view so incoming messages are counted instead of shown. mIsForceLock
    /// marks a lock the player made at the resting position, which Update must not undo.
    /// </summary>
    private bool mIsLock = false;
    private bool mIsForceLock = false;

    private EChatChannel mCurChatChannel;
    /// <summary>
    /// Message objects keyed by chat id and reused across rebuilds, so only new messages are
    /// instantiated.
    /// </summary>
    private Dictionary<ulong, GameObject> mChatItemDic = new Dictionary<ulong, GameObject>();
    /// <summary>
    /// Ids waiting to be destroyed at the next rebuild.
    /// </summary>
    private List<ulong> mDelItemIds = new List<ulong>(); 
    private int mUnReadMsgNum = 0;
    /// <summary>
    /// Local Y of the current scroll view right after the last rebuild; it is the baseline for the
    /// lock checks in Update.
    /// </summary>
    private int mOriginScrollViewY;

    /// <summary>
    /// PlayerPrefs key for the last chosen channel.
    /// </summary>
    private string LastChatChannel = "_LastChatChannel";
    /// <summary>
    /// How far below the baseline a drag must go to release the lock.
    /// </summary>
    private int DragOffsetY = 50;

    public UIChatFaceComp faceComp;
    public UIChatMainComp()
    {

    }

    /// <summary>
    /// mIsHideSelf lets ShowSelf reactivate only a panel hidden by HideSelf. mIsCheckValue blocks a
    /// second send while one is being processed.
    /// </summary>
    bool mIsHideSelf = false;
    bool mIsCheckValue = false;
    public override void Show()
    {
        base.Show();
        UIDataMgr.Ins.ChatData.ShowChatView(true);
        Init();
        mIsHideSelf = false;
        // Plays the slide-in tween; OnCloseClick plays it in reverse.
        TweenPosition pos = mainObj.GetComponent<TweenPosition>();
        pos.PlayForward();
        UIDataMgr.Ins.ChatData.HaveNewMsg = false;
    }

    public override void Hide()
    {
        base.Hide();
    }

    public override void AddReference()
    {
        base.AddReference();
        UIEventListener.Get(lockObj).onClick = OnLockClick;
        UIEventListener.Get(shaderObj).onClick = OnCloseClick;
        UIEventListener.Get(closeBtn).onClick = OnCloseClick;
        UIEventListener.Get(talkObj).onClick = OnTalkClick;
        UIEventListener.Get(faceBtn).onClick = OnFaceClick;
        UIEventListener.Get(sendBtn).onClick = OnSendClick;
        UIEventListener.Get(newMessageClickObj).onClick = OnNewMessageClick;
    }

    public override void AddEventListener()
    {
        base.AddEventListener();
        UIDataMgr.Ins.ChatData.RegisterChatCallBack(ReceiveChatCallBack);
        UIDataMgr.Ins.ChatData.RegisterDelChatCallBack(DelChatCallBack);
    }

    public override void RemoveEventListener()
    {
        base.RemoveEventListener();
        UIDataMgr.Ins.ChatData.UnRegisterChatCallBack(ReceiveChatCallBack);
        UIDataMgr.Ins.ChatData.UnRegisterDeChatCallBack(DelChatCallBack);
        // Clears the private-chat target, so a later open starts without one.
        PlayerDataID = 0;
    }

    /// <summary>
    /// Switches the lock on its own, always measured against mOriginScrollViewY. Each branch
    /// presets mIsLock so that OnLockClick takes the opposite path. If locked, returning to the
    /// baseline (unless force-locked) or dragging DragOffsetY or more below it unlocks. If
    /// unlocked, moving more than 5 above it locks. With a baseline of 100, the lock is released at
    /// 50 or below and taken above 105.
    /// </summary>
    private void Update()
    {
        UIScrollView curScrollView = scrollViews[(int)mCurChatChannel];
        if (mIsLock)
        {
            if ((int)(curScrollView.transform.localPosition.y) == mOriginScrollViewY && !mIsForceLock)
            {
                mIsLock = true;
                OnLockClick(null);
                return;
            }
        }
        if (mIsLock)
        {
            if ((int)(curScrollView.transform.localPosition.y) <= mOriginScrollViewY - DragOffsetY)
            {
                mIsLock = true;
                OnLockClick(null);
                return;
            }
        }
        if (!mIsLock)
        {
            if ((int)(curScrollView.transform.localPosition.y) > mOriginScrollViewY + 5)
            {
                mIsLock = false;
                OnLockClick(null);
                return;
            }
        }
    }

    void Init()
    {  
        // A channel requested through ChatData.OpenChannel wins once: the request is reset to eAll
        // and the channel is saved as the last one. Otherwise the saved channel is used, with 1 as
        // the default value.
        if (UIDataMgr.Ins.ChatData.OpenChannel != EChatChannel.eAll)
        {
            mCurChatChannel = UIDataMgr.Ins.ChatData.OpenChannel;
            UIDataMgr.Ins.ChatData.OpenChannel = EChatChannel.eAll;
            PlayerPrefs.SetInt(LastChatChannel, (int)mCurChatChannel);
        }
        else
        {
            mCurChatChannel = (EChatChannel)(PlayerPrefs.GetInt(LastChatChannel, 1));
        }
        // NGUI calls this validator for each typed character.
        faceInput.onValidate = OnInputUpdate;
        RefreshCurChannelView();
        UICommon.InitWordsForCheck();
        lockLabel.text = _GetTextName(80080);
    }

    private void InitTab()
    {
        // Tab i is treated as channel i, so the tab order, the scrollViews list and the
        // EChatChannel integer values must line up. Tab labels use text ids from 80081 upward.
        List<GameObject> tabList = tabGc.controlList;
        for(int i = 0, count = tabList.Count; i < count; i++)
        {
            GameObject go = tabList[i];
            UIChatTabComp comp = go.GetComponent<UIChatTabComp>();
            comp.unSelLabel.text = _GetTextName(80081 + i);
            comp.selLabel.text = _GetTextName(80081 + i);
            // The index is bound to the tab object so OnTabClick can read the channel back.
            UIBindData.AddData(go, i);
            UIEventListener.Get(go).onClick = OnTabClick;
            UIToggle toggle = go.GetComponent<UIToggle>();
            if(i == (int)mCurChatChannel)
            {
                toggle.value = true;
                scrollViews[i].gameObject.SetActive(true);
            }
            else
            {
                toggle.value = false;
                scrollViews[i].gameObject.SetActive(false);
            }
        }
        dragScrollView.scrollView = scrollViews[(int)mCurChatChannel];
        ShowOrHideInput();
    }

    private void OnTabClick(GameObject go)
    {
        SoundManager.Instance.PlayButtonClickSound();
        EChatChannel channel = (EChatChannel)((int)UIBindData.GetData(go));
        dragScrollView.scrollView = scrollViews[(int)channel];
        // Only the old view is hidden here; RefreshCurChannelView re-runs InitTab, which shows the
        // new one and updates the toggles.
        scrollViews[(int)mCurChatChannel].gameObject.SetActive(false);
        mCurChatChannel = channel;
        RefreshCurChannelView();
        PlayerPrefs.SetInt(LastChatChannel, (int)mCurChatChannel);
        ShowOrHideInput();
    }

    private void OnTabChangeChatChannel(EChatChannel channels)
    {
        // Same switch as OnTabClick without the click sound, used when code selects the channel.
        EChatChannel channel = channels;
        dragScrollView.scrollView = scrollViews[(int)channel];
        scrollViews[(int)mCurChatChannel].gameObject.SetActive(false);
        mCurChatChannel = channel;
        RefreshCurChannelView();
        PlayerPrefs.SetInt(LastChatChannel, (int)mCurChatChannel);
        ShowOrHideInput();
    }

    private void ShowOrHideInput()
    {
        // Team and army channels never show the input here; a tip label takes its place.
        if (mCurChatChannel == EChatChannel.eTeam)
        {
            InputTipObj.SetActive(true);
            inputContainer.SetActive(false);
            InputTipLabel.text = _GetTextName(80106);
        }
        else if (mCurChatChannel == EChatChannel.eArmy)
        {
            InputTipObj.SetActive(true);
            inputContainer.SetActive(false);
            InputTipLabel.text = _GetTextName(80105);
        }
        else if (mCurChatChannel == EChatChannel.eWorld && Player.LocalPlayer.Property.Level.Value < ConstValue.WorldChatLimit.Value[0] && Player.LocalPlayer.Property.VIPLevel.Value < ConstValue.WorldChatLimit.Value[1])
        {
            // World chat is blocked only when the level is below WorldChatLimit[0] and the VIP
            // level is also below WorldChatLimit[1]. With limits of 20 and 3, level 15 with VIP 2
            // is blocked, but VIP 3 is enough.
            InputTipObj.SetActive(true);
            inputContainer.SetActive(false);
            InputTipLabel.text = string.Format(_GetTextName(90703210), ConstValue.WorldChatLimit.Value[0], ConstValue.WorldChatLimit.Value[1]);
        }
        else
        {
            InputTipObj.SetActive(false);
            inputContainer.SetActive(true);
        }
    }

    public void RefreshCurChannelView()
    {
        InitTab();
        UIScrollView scrollView = scrollViews[(int)mCurChatChannel];
        scrollView.gameObject.SetActive(true);
        UITable table = scrollView.GetComponentInChildren<UITable>();
        // Deletions queued by DelChatCallBack are applied only here. An id with no object is
        // simply dropped from the queue.
        foreach(var id in mDelItemIds)
        {
            GameObject curMsg = null;
            if(mChatItemDic.TryGetValue(id, out curMsg))
            {
                mChatItemDic.Remove(id);
                GameObject.Destroy(curMsg);
            }
        }
        mDelItemIds.Clear();
        List<ChatInfo> chatInfoList = UIDataMgr.Ins.ChatData.GetChatInfosByChannel(mCurChatChannel);
        // Walks the channel's list from its last entry to its first. Existing objects keep their
        // place, and every entry gets SetContent again, so changed data is redrawn too.
        for(int i = chatInfoList.Count - 1; i >= 0 ; i--)
        {
            ChatInfo chatInfo = chatInfoList[i];
            GameObject curMsg = null;
            if(mChatItemDic.TryGetValue(chatInfo.chatId, out curMsg))
            {
                
            }
            else
            {
                GameObject template = null;
                if(chatInfo.EItemType == EChatItemType.eMsg)
                {
                    template = Template_Msg;
                }
                else if(chatInfo.EItemType == EChatItemType.eOthers)
                {
                    template = Template_Others;
                }
                else if(chatInfo.EItemType == EChatItemType.eOwn)
                {
                    template = Template_Own;
                }
                // The template is briefly activated so the clone comes out active, then
                // deactivated again so the template itself stays hidden.
                template.SetActive(true);
                curMsg = NGUITools.AddChild(table.gameObject, template);
                mChatItemDic.Add(chatInfo.chatId, curMsg);
                template.SetActive(false);
                curMsg.SetActive(true);
            }
            UIChatItemComp comp = curMsg.GetComponent<UIChatItemComp>();
            comp.SetContent(chatInfo);
        }
        table.Reposition();
        scrollView.ResetPosition();
        // Taken after Reposition and ResetPosition so the baseline matches the rebuilt layout.
        mOriginScrollViewY = (int)(scrollView.transform.localPosition.y);
        if (mCurChatChannel == EChatChannel.ePrivate)
        {
            // With no private target, the previous default text is left as it was.
            if (PlayerDataID != 0)
            {
                // Builds the hint as "对" + name + "说：" followed by text 80066.
                faceInput.defaultText = "对" + PlayerNameShow + "说：" + _GetTextName(80066);
            }
        }
        else
        {
            faceInput.defaultText = _GetTextName(80066);
        }
    }

    public void ReceiveChatCallBack(EChatChannel channel)
    {
        // Messages for other channels are ignored here; the rebuild picks them up once that
        // channel is shown.
        if(channel == mCurChatChannel)
        {
            if (mIsLock)
            {
                mUnReadMsgNum++;
                ShowUnReadMsgView();
            }
            else
            {
                RefreshCurChannelView();
            }
        }
    }

    public void ShowUnReadMsgView()
    {
        newMessageObj.SetActive(true);
        // Text 80067 is formatted with the unread count.
        newMessageLabel.text = string.Format(_GetTextName(80067), mUnReadMsgNum);
    }

    public void HideUnReadMsgView()
    {
        newMessageObj.SetActive(false);
        mUnReadMsgNum = 0;
    }

    public void DelChatCallBack(ulong id)
    {
        mDelItemIds.Add(id);
    }

    private void OnLockClick(GameObject go)
    {
        SoundManager.Instance.PlayButtonClickSound();
        TweenPosition tp = lockMark.GetComponent<TweenPosition>();
        // Unlocking rebuilds the view to bring in the messages held back while locked, then hides
        // the unread notice and resets its count.
        if(mIsLock)
        {
            mIsLock = false;
            mIsForceLock = false;
            lockBg.spriteName = "JieSuo";
            lockLabel.text = _GetTextName(80080);
            tp.PlayReverse();
            RefreshCurChannelView();
            HideUnReadMsgView();
        }
        else
        {
            mIsLock = true;
            // Only a click (non-null go) at the baseline sets the force flag; without it, Update
            // would see the baseline and unlock on the next frame. Locks from Update pass null and
            // can still be released by Update.
            if(go != null)
            {
                if((int)(scrollViews[(int)mCurChatChannel].transform.localPosition.y) == mOriginScrollViewY)
                {
                    mIsForceLock = true;
                }
            }
            lockBg.spriteName = "SuoPing";
            lockLabel.text = _GetTextName(80108);
            tp.PlayForward();
        }
    }

    private void OnTalkClick(GameObject go)
    {
        SoundManager.Instance.PlayButtonClickSound();
        UICommon.ShowMessage(74);
    }

    private void OnFaceClick(GameObject go)
    {
        SoundManager.Instance.PlayButtonClickSound();           
        
        UICommon.ShowMessage(74);
    }

    private void InputInsertValue(string value)
    {
        faceInput.value += value;
    }
 
    private void OnNewMessageClick(GameObject go)
    {
        SoundManager.Instance.PlayButtonClickSound();
        // Forcing the locked state makes OnLockClick take the unlock path, which rebuilds the view
        // and clears the notice.
        mIsLock = true;
        OnLockClick(go);
    }

    private void OnSendClick(GameObject go)
    {
        SoundManager.Instance.PlayButtonClickSound();
        // The checks run in order, and the first failure shows a message and returns.
        if(mIsCheckValue)
        {
            return;
        }
        // Army chat requires one of the two SkyMonster windows to be open and a mixed length of at
        // most 36.
        if (mCurChatChannel == EChatChannel.eArmy)
        {
            if (!AllWndInstance.Instance.SkyMonsterShangZhenWnd.IsOpen() && !AllWndInstance.Instance.SkyMonsterTeamWnd.IsOpen())
            {
                UICommon.ShowMessage(80070); 
                return;
            }
            if (UICommon.GetMixStringLength(faceInput.value) > 36)
            {
                UICommon.ShowMessage(UICommon.GetTextName(90112310));
                return;
            }
        }
        if (mCurChatChannel == EChatChannel.eFaction && !UIDataMgr.Ins.ChatData.IsInFaction)
        {
            UICommon.ShowMessage(80069);
            return;
        }

        // Private chat needs a target set by SetPrivateOtherData that is not on the shield list.
        if (mCurChatChannel == EChatChannel.ePrivate)
        {
            if (PlayerDataID == 0)
            {
                UICommon.ShowMessage(90310081);
                return;
            }
            else if (UIDataMgr.Ins.ChatData.IsShield((ulong)PlayerDataID))
            {
                UICommon.ShowMessage(90310080);
                return;
            }
        }

        if(string.IsNullOrEmpty(faceInput.value))
        {
            UICommon.ShowMessage(80073);
            return;
        }
        // A positive value means the channel is still cooling down; it is shown with the channel
        // name in text 80075.
        int serverChannel = UIDataMgr.Ins.ChatData.GetChannelInCooling(mCurChatChannel);
        if (serverChannel > 0)
        {
            UICommon.ShowMessage(string.Format(_GetTextName(80075), UIDataMgr.Ins.ChatData.GetChatChannelName(mCurChatChannel), serverChannel));
            return;
        }
        // Set before filtering and cleared in CheckInvalidWordsCallBack, which runs synchronously
        // in both branches here.
        mIsCheckValue = true;
        if(WordsCheckInstance.Instance.IsFiltered(faceInput.value))
        {
            // When a filtered word is found, the filtered text is sent in place of the original.
            string validString = WordsCheckInstance.Instance.Filter(faceInput.value);
            CheckInvalidWordsCallBack(validString);
        }
        else
        {
            CheckInvalidWordsCallBack(faceInput.value);
        }
       
    }

    char OnInputUpdate(string text, int charIndex, char addedChar)
    {
        // A characterLimit of 0 means no limit. Otherwise the mixed length of the text plus the
        // new character is checked, and returning '\0' rejects the character.
        if (faceInput.characterLimit != 0 && UICommon.GetMixStringLength(text + addedChar) > faceInput.characterLimit)
        {
            UICommon.ShowMessage(80072);
            return '\0';
        }
        return addedChar;
    }

    private void CheckInvalidWordsCallBack(string validString)
    {
        mIsCheckValue = false;
        faceInput.value = string.Empty;

        // The cooldown starts when the message is sent; GetChannelInCooling later checks it.
        UIDataMgr.Ins.ChatData.SetChannelInCooling(mCurChatChannel);

        sbyte serverChannel = UIDataMgr.Ins.ChatData.GetServerChannel(mCurChatChannel);

        // Server channel 4 goes through the room connection when one exists; without it, the
        // message goes to the cell invoker on channel 4. Channel 3 carries the private target id,
        // and the other channels send 0.
        if (serverChannel == 4 && GameApplication.Instance.IsRoomConnect())
        {
            PlayerClientRoomInvoker.ReqChat(Player.LocalPlayer, validString);            
        }
        else if (serverChannel == 3)
        {
            PlayerClientCellInvoker.ReqChat(Player.LocalPlayer, (ulong)PlayerDataID, serverChannel, validString);
        }
        else
        {
            PlayerClientCellInvoker.ReqChat(Player.LocalPlayer, 0, serverChannel, validString);
        }
    }

    private void OnCloseClick(GameObject go)
    {
        SoundManager.Instance.PlayBtnScrollCloseSound();
        shaderObj.SetActive(false);
        TweenPosition pos = mainObj.GetComponent<TweenPosition>();
        pos.PlayReverse();
        // Closing waits 0.5 seconds so the reverse tween can play before the window is destroyed.
        DelayedDelegate.RegisterNoArgs(0.5f, CloseView);
    }

    public void CloseView()
    {
        // Destroys the resident chat window and reports the view as hidden to ChatData.
        cWndManager.Instance.OutCallDestoryResidentWnd(WndModuleDefine.WNDMODULE.WND_ChatMain, true);
        UIDataMgr.Ins.ChatData.ShowChatView(false);
    }

    public void HideSelf()
    {
        mIsHideSelf = true;
        this.gameObject.SetActive(false);
        
    }

    public void ShowSelf()
    {
        if (mIsHideSelf)
        {
            mIsHideSelf = false;
            this.gameObject.SetActive(true);
        }
    }

    long PlayerDataID = 0;
    string PlayerNameShow = null;
    /// <summary>
    /// Stores the private target, caches its name in ChatData and switches to the private channel,
    /// whose rebuild then sets the hint for that name.
    /// </summary>
    public void SetPrivateOtherData(long PlayerData, string Names)
    {
        PlayerDataID = PlayerData;
        PlayerNameShow = Names;
        UIDataMgr.Ins.ChatData.CachePrivateName(PlayerDataID, PlayerNameShow);
        OnTabChangeChatChannel(EChatChannel.ePrivate);
    }
}
