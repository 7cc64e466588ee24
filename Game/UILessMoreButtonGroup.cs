/*
 * Collapses and expands a row of secondary buttons, m_pGroup, from a main button. The last element
 * of m_pGroup acts as the background sprite and the others as buttons. Each toggle flips
 * m_bLessMore (true means collapsed), activates or hides the whole group, and then, when expanding
 * with m_IsNeedRefresh, hides buttons whose activity is unavailable and packs the rest leftward.
 * DealWithShowBg counts the same availability conditions to size the background. OnEnable forces a
 * state from the current task ID.
 */
using UnityEngine;

public class UILessMoreButtonGroup : MonoBehaviour
{
    /// <summary>
    /// Chosen in Awake from m_eType and given the new state after every toggle.
    /// </summary>
    private ILessMoreButtonAction m_pOnClickAction;
    public GameObject m_pMain;                  //主要显示内容
    public GameObject[] m_pGroup;               //次要显示内容
    public ELessMoreButtonActionType m_eType;   //显示方式
    /// <summary>
    /// True means collapsed with the group hidden. _OnBtnClick flips this value before applying it,
    /// so set it to the opposite of the wanted result before calling.
    /// </summary>
    public bool m_bLessMore = false;            //打散显示
    /// <summary>
    /// Enables per-activity hiding and repositioning when the group is expanded.
    /// </summary>
    public bool m_IsNeedRefresh = false;
    /// <summary>
    /// Its UICornerMark child is shown while collapsed and hidden while expanded.
    /// </summary>
    public GameObject mOnceRedShow;
    /// <summary>
    /// When set, the width of the last group element's sprite is recomputed before each toggle.
    /// </summary>
    public bool m_IsHaveBg;

    void Awake()
    {
        UIEventListener.Get(m_pMain).onClick += OnBtnClick;

        switch (m_eType)
        {
            case ELessMoreButtonActionType.ELMBAT_RotateTexture:
                m_pOnClickAction = new LMBA_RotateTexture();
                break;
            case ELessMoreButtonActionType.ELMBAT_ShowHide:
                m_pOnClickAction = new LMBA_ShowHideTexture();
                break;
        }
        Refresh();

        if (mOnceRedShow != null)
        {
            if (m_bLessMore)
            {
                mOnceRedShow.transform.Find("UICornerMark").gameObject.SetActive(true);
            }
            else
            {
                mOnceRedShow.transform.Find("UICornerMark").gameObject.SetActive(false);
            }
        }
    }

    void OnEnable()
    {
        // Reads the first current task, so at least one task must exist. Trace: an ID below
        // LessMoreTask sets the state to true, and the toggle then makes it false (expanded). An
        // equal ID sets it to false, and the toggle makes it collapsed. A higher ID leaves the
        // state unchanged. This path plays no click sound.
        if (UIDataMgr.Ins.TaskBusinessData.GetCurrentTask()[0].TableData.ID < ConstValue.LessMoreTask.Value)
        {
            m_bLessMore = true;
            _OnBtnClick(m_pMain);
        }
        else if (UIDataMgr.Ins.TaskBusinessData.GetCurrentTask()[0].TableData.ID == ConstValue.LessMoreTask.Value)
        {
            m_bLessMore = false;
            _OnBtnClick(m_pMain);
        }
    }

    public void Refresh()
    {
        // Filtering only applies while expanded, because a collapsed group is entirely hidden.
        if (m_IsNeedRefresh && !m_bLessMore)
        {
            DealWithShowRefreshIcon();
        }
        if (m_IsHaveBg)
        {
            DealWithShowBg();
        }
    }

    private void DealWithShowBg()
    {
        // The count starts at the full group length, background included, and loses one for each
        // activity slot that DealWithShowRefreshIcon would hide.
        int tempCount = m_pGroup.Length;
        // The next-day slot is unavailable when no table row has ID equal to SecondDayRewardState
        // / 10 + 1. For example, a state of 25 looks for ID 3.
        if (ViSealedXMLDB<TomorrowRewardDatas>.GetData(0).DataList.Find(obj => obj.ID == (Player.LocalPlayer.Property.FestivalInfo.SecondDayRewardState.Value / 10 + 1)) == null)
        {
            tempCount--;
        }
        if (ViTimerInstance.SeverTime > Player.LocalPlayer.Property.FestivalInfo.EightDayEndTime.Value / 100)
        {
            tempCount--;
        }
        // ZhuZaiZhengBa and Element share one button, so the slot is dropped only when neither is
        // inside its window. Each window opens its preview-day count times ViTickCount.DAY before
        // the activity's start.
        if (!UIDataMgr.Ins.UIMasterData.TryGetZhuZaiZhengBaOperateActivityBase() || (ViTimerInstance.SeverTime < UIDataMgr.Ins.UIMasterData.ZhuZaiZhengBaOperateActivityBase.StartTime - ConstValue.ZhengBaPreviewTime.Value * ViTickCount.DAY ||
            ViTimerInstance.SeverTime > UIDataMgr.Ins.UIMasterData.ZhuZaiZhengBaOperateActivityBase.FinishTime))
        {
            if (!UIDataMgr.Ins.UIMasterData.TryGetElementOperateActivityBase() || (ViTimerInstance.SeverTime < UIDataMgr.Ins.UIMasterData.ElementOperateActivityBase.StartTime - ConstValue.ElementPreviewTime.Value * ViTickCount.DAY ||
                ViTimerInstance.SeverTime > UIDataMgr.Ins.UIMasterData.ElementOperateActivityBase.FinishTime))
            {
                tempCount--;
            }
        }
        if (!UIDataMgr.Ins.LuckyWheelMng.IsLuckyWheelOpen())
        {
            tempCount--;
        }
        if (!UIDataMgr.Ins.MonsterRideDataMng.ShowMonsterRideBtn())
        {
            tempCount--;
        }
        if (Player.LocalPlayer.GetControlProperty(ControlType.TYPE_GLOBAL_LEVEL).Flag > 0)
        {
            tempCount--;
        }

        if (!UIDataMgr.Ins.UIMasterData.TryGetJiuGongGeOperateActivityBase() || (ViTimerInstance.SeverTime < UIDataMgr.Ins.UIMasterData.JiuGongGeOperateActivityBase.StartTime ||
            ViTimerInstance.SeverTime > UIDataMgr.Ins.UIMasterData.JiuGongGeOperateActivityBase.FinishTime))
        {
            tempCount--;
        }

        UISprite temptem = m_pGroup[m_pGroup.Length - 1].transform.GetComponent<UISprite>();
        // Each extra visible button adds 85, the same spacing used for button positions. For
        // example, a length of 9 with two slots dropped gives tempCount 7 and a width of 131 + 5 *
        // 85 = 556.
        temptem.SetDimensions(131 + (tempCount - 2) * 85, 86);
    }


    private void DealWithShowRefreshIcon()
    {
        // Counts buttons hidden so far in this pass, so each later visible button shifts left to
        // fill the gaps.
        int tempInt = 0;
        // Stops before the last element, which is the background and is handled separately.
        for (int i = 0; i < m_pGroup.Length - 1; ++i)
        {
            // Every button is first activated and then hidden if its activity is unavailable, so
            // state from an earlier pass never lingers.
            m_pGroup[i].SetActive(true);
            if (m_pGroup[i].name.Equals("BtnCiRiDengLu"))
            {
                if(ViSealedXMLDB<TomorrowRewardDatas>.GetData(0).DataList.Find(obj=>obj.ID == (Player.LocalPlayer.Property.FestivalInfo.SecondDayRewardState.Value / 10 + 1))==null)
                {
                    m_pGroup[i].SetActive(false);
                    tempInt++;
                }
            }
            if (m_pGroup[i].name.Equals("EightDayActivity") && ViTimerInstance.SeverTime > Player.LocalPlayer.Property.FestivalInfo.EightDayEndTime.Value / 100)
            {
                m_pGroup[i].SetActive(false);
                tempInt++;
            }
            if (m_pGroup[i].name.Equals("ZhuZaiZhengBaBtn"))
            {
                bool isZhuZaiZhengBa = UIDataMgr.Ins.UIMasterData.TryGetZhuZaiZhengBaOperateActivityBase() && ViTimerInstance.SeverTime >= UIDataMgr.Ins.UIMasterData.ZhuZaiZhengBaOperateActivityBase.StartTime - ConstValue.ZhengBaPreviewTime.Value * ViTickCount.DAY &&
                    ViTimerInstance.SeverTime <= UIDataMgr.Ins.UIMasterData.ZhuZaiZhengBaOperateActivityBase.FinishTime;
                bool isElement = UIDataMgr.Ins.UIMasterData.TryGetElementOperateActivityBase() && ViTimerInstance.SeverTime >= UIDataMgr.Ins.UIMasterData.ElementOperateActivityBase.StartTime - ConstValue.ElementPreviewTime.Value * ViTickCount.DAY &&
                    ViTimerInstance.SeverTime <= UIDataMgr.Ins.UIMasterData.ElementOperateActivityBase.FinishTime;
                if (!isZhuZaiZhengBa && !isElement)
                {
                    m_pGroup[i].SetActive(false);
                    tempInt++;
                }
                // When both activities are in their windows, the ZhuZaiZhengBa art and corner mark
                // take precedence over Element.
                if (isZhuZaiZhengBa)
                {
                    m_pGroup[i].transform.Find("Icon").GetComponent<UISprite>().spriteName = "ZhuZaiZhengBa";
                    m_pGroup[i].transform.Find("Sprite").GetComponent<UISprite>().spriteName = "ZhuZaiZhengBaZi";
                    var cornerMask = m_pGroup[i].transform.Find("UICornerMark").GetComponent<CornerMaskComp>();
                    cornerMask.targetType = ECornerMark.eZhuZaiZhengBa;
                    cornerMask.SetTargetActive();
                }
                else if (isElement)
                {
                    m_pGroup[i].transform.Find("Icon").GetComponent<UISprite>().spriteName = "YuanSuZhengBa";
                    m_pGroup[i].transform.Find("Sprite").GetComponent<UISprite>().spriteName = "YuanSuZhengBaZi";
                    var cornerMask = m_pGroup[i].transform.Find("UICornerMark").GetComponent<CornerMaskComp>();
                    cornerMask.targetType = ECornerMark.eElement;
                    cornerMask.SetTargetActive();
                }
            }
            if (m_pGroup[i].name.Equals("LuckyWheelBtn") && !UIDataMgr.Ins.LuckyWheelMng.IsLuckyWheelOpen())
            {
                m_pGroup[i].SetActive(false);
                tempInt++;
            }
            if (m_pGroup[i].name.Equals("BtnQuanMinChongCi"))
            {
                if (Player.LocalPlayer.GetControlProperty(ControlType.TYPE_GLOBAL_LEVEL).Flag > 0)
                {
                    m_pGroup[i].SetActive(false);
                    tempInt++;
                }
            }
            if (m_pGroup[i].name.Equals("MonsterRideBtn") && !UIDataMgr.Ins.MonsterRideDataMng.ShowMonsterRideBtn())
            {
                m_pGroup[i].SetActive(false);
                tempInt++;
            }
            if (m_pGroup[i].name.Equals("JiuGongGeBtn"))
            {
                if (!UIDataMgr.Ins.UIMasterData.TryGetJiuGongGeOperateActivityBase() || (ViTimerInstance.SeverTime < UIDataMgr.Ins.UIMasterData.JiuGongGeOperateActivityBase.StartTime ||
                    ViTimerInstance.SeverTime > UIDataMgr.Ins.UIMasterData.JiuGongGeOperateActivityBase.FinishTime))
                {
                    m_pGroup[i].SetActive(false);
                    tempInt++;
                }
            }

            if (!m_bLessMore)
            {
                // Worked example: at i = 3 with one earlier button hidden, x = -660 + 2 * 85 =
                // -490, at y = 428.
                m_pGroup[i].transform.localPosition = new Vector3(-660 + (i - tempInt) * 85F, 428, 0);
            }
        }
        if (!m_bLessMore)
        {
            // If every button ended up hidden, the main button and background are hidden too.
            bool isShowIcon = false;
            for (int i = 0; i < m_pGroup.Length - 1; ++i)
            {
                if (m_pGroup[i].activeSelf)
                {
                    isShowIcon = true;
                }
            }
            m_pMain.SetActive(isShowIcon);
            m_pGroup[m_pGroup.Length - 1].SetActive(isShowIcon);
        }
    }

    /// <summary>
    /// Manual clicks play a sound and then share the toggle logic with OnEnable and ShowIcons,
    /// which skip the sound.
    /// </summary>
    void OnBtnClick(GameObject go)
    {
        SoundManager.Instance.PlayBtnScrollCloseSound();
        _OnBtnClick(go);
    }

    void _OnBtnClick(GameObject go)
    {
        // The background is resized before the toggle, using current activity state.
        if (m_IsHaveBg)
        {
            DealWithShowBg();
        }
        m_bLessMore = !m_bLessMore;
        //对按钮的处理(打散显示)
        for (int i = 0; i < m_pGroup.Length; ++i)
        {
            // This activates or hides the whole group, background included. The refresh that
            // follows must come after it, so unavailable buttons are hidden again after being
            // switched on here.
            m_pGroup[i].SetActive(!m_bLessMore);
        }
        if (m_IsNeedRefresh && !m_bLessMore)
        {
            DealWithShowRefreshIcon();
        }
        if (mOnceRedShow != null)
        {
            if (m_bLessMore)
            {
                mOnceRedShow.transform.Find("UICornerMark").gameObject.SetActive(true);
            }
            else
            { 
                mOnceRedShow.transform.Find("UICornerMark").gameObject.SetActive(false);
            }
        }
        // The icon action receives the new state, after the flip.
        m_pOnClickAction.OnClick(go, m_bLessMore);
        
    }

    //同步显示状态
    public void ShowIcons(bool IsShow)
    {
        // IsShow true means expanded. The method returns when the state already matches and
        // otherwise toggles once. For example, IsShow true with m_bLessMore false returns
        // immediately.
        if(m_bLessMore == !IsShow)
        {
            return;
        }
        _OnBtnClick(m_pMain);
    }
}
