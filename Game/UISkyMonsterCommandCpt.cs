/*
 * Drives the battle command panel with three jobs. Command buttons send a numbered group flag
 * request, with a short click cooldown. A hold-to-talk chat button shows a recording countdown and
 * uses the pointer position on release to choose sending or discarding. Per-slot speaking signs
 * stay lit for the length of each received voice clip. Show and Hide subscribe and unsubscribe the
 * voice event, AddReference places the signs and measures the UI size, and Update runs the
 * recording and sign timers every frame.
 */
using UnityEngine;
using System.Collections.Generic;

public class UISkyMonsterCommandCpt : BaseSubPanelComp
{
    /// <summary>
    /// Seconds during which further command clicks are ignored.
    /// </summary>
    float m_fCoolingTime = 1;
    public GameObject m_GoDie;//死亡Go
    public UILabel m_DieTips;
    public GameObject m_CommandParent;//指令父节点
    public GameObject[] m_CommandBtns;//指令按钮
    public GameObject m_ChatBtn;//聊天按钮
    public GameObject m_ChatGo;//聊天状态Go
    public UILabel m_ChatTime;//聊天剩余时间
    public UILabel m_ChatInfo1;//聊天信息
    public UILabel m_ChatInfo2;//聊天信息
    public GameObject[] m_ChatSigns;//聊天信号
    private bool m_bLimitClick;//限制点击
    private bool m_bIsChatting;//正在聊天
    private float m_fChatCountTime;//当前录音计时
    /// <summary>
    /// Seconds each pet slot's speaking sign stays visible; the index matches m_ChatSigns and the
    /// battle HUD pet list.
    /// </summary>
    private float[] m_fChatLengths = new float[4];//聊天长度

    /// <summary>
    /// Pointer position in the chat button's local space, compared against the collider's half size
    /// to decide inside or outside.
    /// </summary>
    Vector2 _dragTotalDelta = Vector2.zero;

    float m_fWidth;//屏幕宽度
    float m_fHeight;//屏幕高度

    float _bgVolume;
    float _effectVolume;
    float _voiceVolume;

    public override void Show()
    {
        base.Show();

        // Paired with the unregister in Hide, so voice events only reach this panel while it is
        // shown.
        StreamVoiceSoundModule.RegisterStreamVoicePlayEvent(VoicePlayEvent);
    }

    public override void Hide()
    {
        base.Hide();

        StreamVoiceSoundModule.UnregisterStreamVoicePlayEvent(VoicePlayEvent);
    }

    public override void AddReference()
    {
        base.AddReference();
        m_ChatInfo1.text = _GetTextName(90112420);
        if (AllWndInstance.Instance.BattleWndInstance.IsOpen())
        {
            List<UIBattlePetComponent> UIBattlePetList = AllWndInstance.Instance.BattleWndInstance.HudComp.PetList;
            for (int i = 0; i < UIBattlePetList.Count; i++)
            {
                // Puts each sign at offset (64,-13) in the local space of the matching pet HUD
                // element.
                m_ChatSigns[i].transform.position = UIBattlePetList[i].transform.TransformPoint(new Vector3(64, -13, 0));
            }
        }

        //计算屏幕宽高
        m_fWidth = UIFrameCheck.GetUICamera().cachedCamera.aspect * cWndManager.mUIRootAgentRef.manualHeight;
        // Both sizes are in UI units; with height 720 and aspect 16/9 the width is 1280, and
        // _OnDragStart uses these to convert touch pixels.
        m_fHeight = cWndManager.mUIRootAgentRef.manualHeight;

        _bgVolume = SoundManager.BGVolume;
        _effectVolume = SoundManager.EffectVolume;
        _voiceVolume = ConstValue.SkyMonsterBGMScale.Value / 100.0f;
    }

    public override void AddEventListener()
    {
        base.AddEventListener();
        for (int i = 0; i < m_CommandBtns.Length; i++)
        {
            // Command ids are 1-based: button i maps to command i+1, and OnClickCommand reads that
            // id back from the listener parameter.
            InstructData data = UIDataMgr.Ins.SkyMonsterModel.GetCommandData(i + 1);
            if (data != null)
            {
                m_CommandBtns[i].transform.Find("Background").GetComponent<UISprite>().spriteName = data.NameID;
            }
            UIEventListener.Get(m_CommandBtns[i]).onClick = OnClickCommand;
            UIEventListener.Get(m_CommandBtns[i]).parameter = i + 1;
        }
        UIEventListener.Get(m_ChatBtn).onPress = ChatBtnOnPress;
        UIEventListener.Get(m_ChatBtn).onDragStart = _OnDragStart;
        UIEventListener.Get(m_ChatBtn).onDrag = _OnDrag;
        UIEventListener.Get(m_ChatBtn).onDragEnd = _OnDragEnd;
    }

    public override void RemoveEventListener()
    {
        base.RemoveEventListener();
    }

    public void OnClickCommand(GameObject go)
    {
        SoundManager.Instance.PlayButtonClickSound();
        // The click sound plays even during the cooldown, but the request does not go out.
        if (m_bLimitClick == true)
            return;
        m_bLimitClick = true;
        string myStr = UIEventListener.Get(go).parameter.ToString();
        int index = int.Parse(myStr);

        UIDataMgr.Ins.SkyMonsterModel.ReqGroupBattleFlag(index);
        // Cancelling first leaves only one pending reset of the click lock.
        CancelInvoke("CanClick");
        Invoke("CanClick", m_fCoolingTime);

    }
    void CanClick()
    {
        m_bLimitClick = false;
    }



    public void ShowPlayerDieTips()
    {
        m_DieTips.text = UICommon.GetTextName(90112370);
        m_GoDie.GetComponent<TweenAlpha>().PlayForward();
    }

    void ChatBtnOnPress(GameObject go, bool isPressed)
    {

        if (isPressed)
        {
            m_ChatGo.SetActive(true);
            m_bIsChatting = true;

            m_ChatTime.text = ((int)StreamVoiceSoundModule.StreamVoiceLenght).ToString();

            HayUtil.Debug.Log("StartRecord");
            m_ChatInfo2.text = _GetTextName(90112430);
        }
        else
        {
            if (m_bIsChatting)
            {
                m_ChatGo.SetActive(false);
                m_bIsChatting = false;

                // Releasing inside the button's collider counts as sending; releasing outside it
                // discards the recording.
                if (_IsInChatBtn())
                {
                    HayUtil.Debug.Log("SendStreamVoice");
                }
                else
                {
                    HayUtil.Debug.Log("CleanLocalStreamVoice");
                }

            }
        }
    }

    void _OnDragStart(GameObject go)
    {
        // Maps pixels to screen-centred UI units, then into button space, e.g. touch x 960 on a
        // 1920-wide screen with width 1280 gives 960*1280/1920 - 640 = 0.
        _dragTotalDelta = go.transform.InverseTransformPoint(UIFrameCheck.GetUICamera().cachedCamera.transform.TransformPoint(new Vector2(UICamera.currentTouch.pos.x * m_fWidth / Screen.width - m_fWidth / 2, UICamera.currentTouch.pos.y * m_fHeight / Screen.height - m_fHeight / 2)));
    }

    void _OnDrag(GameObject go, Vector2 delta)
    {
        // Adding the drag deltas keeps tracking the pointer from that starting offset.
        _dragTotalDelta += delta;
    }

    void _OnDragEnd(GameObject go)
    {
        // Resets to the button centre, which counts as inside for the next press.
        _dragTotalDelta = Vector2.zero;
    }

    bool _IsInChatBtn()
    {
        BoxCollider col = m_ChatBtn.GetComponent<BoxCollider>();
        // Inside means within half the collider size on both axes, e.g. size 100×60 accepts |x|≤50
        // and |y|≤30.
        return Mathf.Abs(_dragTotalDelta.x) <= col.size.x / 2.0f && Mathf.Abs(_dragTotalDelta.y) <= col.size.y / 2.0f;
    }

    void Update()
    {
        if (m_bIsChatting)
        {
            m_fChatCountTime += UnityEngine.Time.deltaTime;
            // Recording stops by itself once elapsed time passes the maximum length; the elapsed
            // time is zeroed on the next non-chatting frame.
            if (m_fChatCountTime > StreamVoiceSoundModule.StreamVoiceLenght)
            {
                m_ChatGo.SetActive(false);
                m_bIsChatting = false;

                HayUtil.Debug.Log("SendStreamVoice");
            }
            else
            {
                m_ChatTime.text = ((int)(StreamVoiceSoundModule.StreamVoiceLenght - m_fChatCountTime)).ToString();
            }
            if (_IsInChatBtn())
            {
                m_ChatInfo2.text = _GetTextName(90112430);
            }
            else
            {
                m_ChatInfo2.text = _GetTextName(90112440);
            }

        }
        else
        {
            m_fChatCountTime = 0;
        }
        // Each sign shows while its time is above zero; its time then drops by the frame time,
        // clamped at zero, and the activeInHierarchy checks skip redundant SetActive calls.
        for (int i = 0; i < m_fChatLengths.Length; i++)
        {
            if (m_fChatLengths[i] <= 0)
            {
                if (m_ChatSigns[i].activeInHierarchy == true)
                {
                    m_ChatSigns[i].SetActive(false);
                }
            }
            else
            {
                if (!m_ChatSigns[i].activeInHierarchy)
                {
                    m_ChatSigns[i].SetActive(true);
                }
            }
            m_fChatLengths[i] -= UnityEngine.Time.deltaTime;
            if (m_fChatLengths[i] < 0)
            {
                m_fChatLengths[i] = 0;
            }
        }


    }

    public void VoicePlayEvent(ulong StreamVoiceMasterID, ulong StreamVoiceMasterManualHostID, byte StreamVoiceType, ulong StreamVoiceTypePara, float _VoiceLenght)
    {
        if (AllWndInstance.Instance.BattleWndInstance.IsOpen())
        {
            List<UIBattlePetComponent> UIBattlePetList = AllWndInstance.Instance.BattleWndInstance.HudComp.PetList;
            for (int i = 0; i < UIBattlePetList.Count; i++)
            {
                // The speaker is matched to a HUD slot by player id, and the first match ends the
                // search.
                if (UIBattlePetList[i].GetPlayerId() == (long)StreamVoiceMasterID)
                {
                    if (AllWndInstance.Instance.SkyMonsterCommandWnd.IsOpen())
                    {
                        SetChatLength(i, _VoiceLenght);
                    }
                    break;
                }
            }
        }

    }

    void SetChatLength(int index, float voiceLength)
    {
        // Overwrites rather than adds, so a new clip restarts that slot's sign time.
        m_fChatLengths[index] = voiceLength;
    }
}
