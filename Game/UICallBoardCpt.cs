/*
 * Shows the announcement board. Notices come either from the JSON string
 * MiscUpdater.instance.noticeInfo or from a download of ConstValue.NoticesURL; they become
 * CallBoardNoticeData entries and fill a fixed list of tab buttons. AddReference runs Init and
 * reports a NoticeShow statistic, and Init resets the view and picks the source. Both paths end in
 * Refresh, which labels the buttons and shows the first notice. Clicking a tab shows that notice,
 * and the back button destroys the window and reports NoticeClose.
 */
using System.Collections;
using System.Collections.Generic;
using LitJson;
using UnityEngine;

public class CallBoardNoticeData
{
    /// <summary>
    /// Parsed from the notice's "tag" field; GetMarkIconName maps it to the corner sprites.
    /// </summary>
    public int index;
    public string title;
    public string content;

    public CallBoardNoticeData(string title, int index, string content)
    {
        this.title = title;
        this.index = index;
        this.content = content;
    }
}

public class UICallBoardCpt : BaseWinPanel
{
    // member :
    public GameObject m_ObjContent;
    public UILabel m_LabelNotice;
    public List<GameObject> m_ListButtons;
    public GameObject m_ContentTable;
    public UILabel m_TitleName;
    public UISprite m_TitleBg;

    /// <summary>
    /// Filled by Init or requestNoticeInfo and read by Refresh and TableButtonOnClick, whose button
    /// parameter is an index into it.
    /// </summary>
    private List<CallBoardNoticeData> m_ListNotices = new List<CallBoardNoticeData>();

    #region override funcs :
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
        Init();
        cGameChiefDispatcher.Instance.SendStatisticData(eSendStatisticDataType.NoticeShow);
    }

    public override void AddEventListener()
    {
        base.AddEventListener();
    }

    #endregion 
    // Use this for initialization
    private void Init()
    {
        GameObject goBtnCallBord = GetGo(gameObject, "Bg/BackBtn");
        UIEventListener.Get(goBtnCallBord).onClick = OnClickClosed;

        m_LabelNotice.text = string.Empty;
        // Every button starts hidden, and Refresh re-enables one per notice, so after a failed
        // download none are shown.
        for (int i = 0; i < m_ListButtons.Count; i++)
        {
            m_ListButtons[i].SetActive(false);
        }

        if (PublishVersion.OnlyDisplayOutNetServer)
        {
            {
                List<JsonData> jsList = JsonMapper.ToObject<List<JsonData>>(MiscUpdater.instance.noticeInfo);
                if (m_ListNotices == null)
                {
                    m_ListNotices = new List<CallBoardNoticeData>();
                }
                else if (m_ListNotices.Count > 0)
                {
                    m_ListNotices.Clear();
                }

                // An empty or null list only logs an error; Refresh still runs and hides every
                // button.
                if (jsList == null || jsList.Count < 1)
                {
                    Debug.LogError("error,公告消息错误!!，noticeInfo：" + MiscUpdater.instance.noticeInfo);
                }
                else
                {
                    for (int i = 0, imax = jsList.Count; i < imax; ++i)
                    {
                        JsonData data = jsList[i];
                        // Local notices take their title from "name"; a non-numeric "tag" makes
                        // int.Parse throw.
                        CallBoardNoticeData tempData = new CallBoardNoticeData(data["name"].ToString(), int.Parse(data["tag"].ToString()), data["content"].ToString());
                        m_ListNotices.Add(tempData);
                    }
                }
                Refresh();
            }
        }
        else
        {
            string tempStr = ConstValue.NoticesURL.Value;
            StartCoroutine(requestNoticeInfo(tempStr));
        }
    }

    IEnumerator requestNoticeInfo(string url)
    {
        WWWForm wf = new WWWForm();
        WWW www = new WWW(url);
        // Yields until the request finishes. An error string opens the touch notice window with a
        // network failure message, and Refresh is not called.
        yield return www;
        if (!string.IsNullOrEmpty(www.error))
        {
            Debug.LogError(www.error.ToString());
            cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
            AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, "网络异常，公告获取失败！");
            yield return null;
            
        }
        else
        {
            // Any response text that contains "error" anywhere is treated as bad content, not only
            // an error status.
            if (www.isDone && !www.text.Contains("error"))
            {

                List<JsonData> jsList = JsonMapper.ToObject<List<JsonData>>(www.text);
                if (m_ListNotices == null)
                {
                    m_ListNotices = new List<CallBoardNoticeData>();
                }
                else if (m_ListNotices.Count > 0)
                {
                    m_ListNotices.Clear();
                }

                if (jsList == null || jsList.Count < 1)
                {
                    Debug.LogError("error,公告消息错误!!");
                }
                else
                {
                    for (int i = 0, imax = jsList.Count; i < imax; ++i)
                    {
                        JsonData data = jsList[i];
                        // Downloaded notices read their title from "title" where the local string
                        // uses "name"; tag and content are read the same way.
                        CallBoardNoticeData tempData = new CallBoardNoticeData(data["title"].ToString(), int.Parse(data["tag"].ToString()), data["content"].ToString());
                        m_ListNotices.Add(tempData);
                    }
                }
                
                Refresh();
            }
            else
            {
                cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
                AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, "Error, 公告内容异常！");
            }
        }
    }

    private void Refresh()
    {
        for (int i = 0; i < m_ListButtons.Count; i++)
        {
            if (i >= m_ListNotices.Count)
            {
                m_ListButtons[i].SetActive(false);
                continue;
            }

            m_ListButtons[i].SetActive(true);
            // The button index is stored as the listener parameter and read back in
            // TableButtonOnClick.
            UIEventListener.Get(m_ListButtons[i]).onClick = TableButtonOnClick;
            UIEventListener.Get(m_ListButtons[i]).parameter = i;
            // Each label and corner sprite is set under both Background and Checkmark, so the tab
            // shows the same text and icons whether selected or not.
            m_ListButtons[i].transform.Find("Background/Label").GetComponent<UILabel>().text = m_ListNotices[i].title;
            m_ListButtons[i].transform.Find("Checkmark/Label").GetComponent<UILabel>().text = m_ListNotices[i].title;
            m_ListButtons[i].transform.Find("Background/SpriteConnerInfo").GetComponent<UISprite>().spriteName = GetMarkIconName(true, m_ListNotices[i].index);
            m_ListButtons[i].transform.Find("Background/SpriteConnerInfo/SpriteConnerMark").GetComponent<UISprite>().spriteName = GetMarkIconName(false, m_ListNotices[i].index);
            m_ListButtons[i].transform.Find("Checkmark/SpriteConnerInfo").GetComponent<UISprite>().spriteName = GetMarkIconName(true, m_ListNotices[i].index);
            m_ListButtons[i].transform.Find("Checkmark/SpriteConnerInfo/SpriteConnerMark").GetComponent<UISprite>().spriteName = GetMarkIconName(false, m_ListNotices[i].index);

            // The first notice is shown by default and its toggle is selected.
            if (i == 0)
            {
                m_LabelNotice.text = m_ListNotices[i].content;
                m_ListButtons[i].GetComponent<UIToggle>().value = true;
                m_TitleName.text = m_ListNotices[i].title;
                // Narrows the title background by 26 units per character below 6. A 4-character
                // title gives 388 - 2 * 26 = 336, and 6 or more characters give 388.
                m_TitleBg.width = 388 - Mathf.Clamp(6 - m_ListNotices[i].title.Length, 0, int.MaxValue) * 26;
                m_TitleName.text = m_ListNotices[i].title;
                m_TitleBg.width = 388 - Mathf.Clamp(6 - m_ListNotices[i].title.Length, 0, int.MaxValue) * 26;
            }
        }
    }

    /// <summary>
    /// Stacks the active buttons 66 units apart and stops at the first inactive one. Each button
    /// shifts down 13 units per count: 0 before the selected index, 1 at it and 2 after it. With
    /// index 2 the base is 13, so buttons 0 to 3 get y = 13, -53, -132, -211. With index 0 the base
    /// is 0 and each count drops by one, giving 0, -79, -145.
    /// </summary>
    private void CalcUIToggleLocalPosition(int index)
    {
        int selectedIndex = index == 0 ? 0 : 13;
        int count = 0;
        for (int i = 0; i < m_ListButtons.Count; i++)
        {
            if (!m_ListButtons[i].activeSelf)
            {
                break;
            }
            if (index == i)
            {
                count = 1;
            }
            else if (i < index)
            {
                count = 0;
            }
            else if (i > index)
            {
                count = 2;
            }

            if (index == 0)
            {
                count= Mathf.Clamp(count - 1, 0, m_ListButtons.Count);
            }

            int localPosY = selectedIndex - 66 * i - 13 * count;
            m_ListButtons[i].transform.localPosition = new Vector3(0, localPosY, 0);
        }
    }

    public void TableButtonOnClick(GameObject go)
    {
        SoundManager.Instance.PlayButtonClickSound();
        // The parameter is the index set in Refresh; an index past the end of the notice list is
        // ignored.
        var btnOfIndex = int.Parse(UIEventListener.Get(go).parameter.ToString());
        if (btnOfIndex >= m_ListNotices.Count)
        {
            return;
        }
        m_LabelNotice.text = m_ListNotices[btnOfIndex].content;

        SDKManager.Instance.CheckUmengState(UmengAssistEventType.ClickNoticeButton);

        m_TitleName.text = m_ListNotices[btnOfIndex].title;
        m_TitleBg.width = 388-Mathf.Clamp(6- m_ListNotices[btnOfIndex].title.Length,0,int.MaxValue)*26;
    }

    public string GetMarkIconName(bool isIcon,int index)
    {
        // Tag 1 and any tag outside 1 to 4 use the same pair. isIcon true picks the corner
        // background sprite, and false picks the mark sprite drawn on it.
        string name = isIcon ? "LanJiaoBiao" : "GongGao1";
        switch (index)
        {
            case 1:
                name = isIcon ?"LanJiaoBiao":"GongGao1";
                break;
            case 2:
                name = isIcon ? "HongJiaoBiao":"HuoDong";
                break;
            case 3:
                name = isIcon ? "HuangJiaoBiao" : "CuXiao";
                break;
            case 4:
                name = isIcon ? "LvJiaoBiao":"ChongZhi";
                break;
            default:
                break;
        }
        return name;
    }

    #region click_event
    private void OnClickClosed(GameObject go)
    {
        SoundManager.Instance.PlayUISound(CommonResourceName.UISoundNames[33], 150, 1.0f);
        cWndManager.Instance.OutCallDestoryResidentWnd(WndModuleDefine.WNDMODULE.WND_CALLBOARD, true);
        cGameChiefDispatcher.Instance.SendStatisticData(eSendStatisticDataType.NoticeClose);

        // If the login window is open, closing the board also calls its CheckServerListWnd.
        if (AllWndInstance.Instance.LoginWndInstance.IsOpen())
        {
            AllWndInstance.Instance.LoginWndInstance.CheckServerListWnd();
        }
    }
    #endregion

}
