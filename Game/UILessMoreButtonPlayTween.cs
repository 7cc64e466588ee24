/*
 * Collapse/expand button that animates the group with NGUI tweens instead of toggling its objects.
 * A click plays playTween, disables it, and blocks clicks for 0.5 seconds through Invoke of
 * SetStatue. A click is accepted only after PlayTweenFinish re-enables playTween and the 0.5
 * seconds have passed. Each accepted click flips m_bLessMore, updates the corner mark and the
 * recharge effect, and passes the new state to the icon action.
 */
using UnityEngine;

public class UILessMoreButtonPlayTween : MonoBehaviour
{
    #region Field
    private ILessMoreButtonAction m_pOnClickAction;
    public GameObject m_pMain;                  //主要显示内容
    public GameObject[] m_pGroup;               //次要显示内容
    public ELessMoreButtonActionType m_eType;   //显示方式
    public bool m_bLessMore = false;            //打散显示
    public GameObject mOnceRedShow;
    public TweenPosition[] twnGroup;
    public UIPlayTween playTween;
    public TweenPosition twnRoot;
    /// <summary>
    /// Cleared on each accepted click and set back by SetStatue through Invoke.
    /// </summary>
    private bool _isCanClick = true;
    #endregion

    #region Method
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

        // With the trigger set to OnActivate, the tween is meant to start through the explicit
        // Play call in OnBtnClick rather than on its own.
        playTween.trigger = AnimationOrTween.Trigger.OnActivate;
    }

    private void SetStatue()
    {
        _isCanClick = true;
    }

    void OnBtnClick(GameObject go)
    {
        SoundManager.Instance.PlayBtnScrollCloseSound();
        // The sound plays even when the click is then ignored.
        if (!playTween.enabled || !_isCanClick)
        {
            return;
        }

        playTween.Play(true);
        playTween.enabled = false;
        _isCanClick = false;
        // Invoke finds the method by its name string, so renaming SetStatue breaks this call
        // without a compile error.
        Invoke("SetStatue", 0.5f);

        m_bLessMore = !m_bLessMore;
        
        // The recharge effect is switched only when mOnceRedShow is set. It is hidden while
        // collapsed and shown while expanded, on the first "ReChargeBtn" found.
        if (mOnceRedShow != null)
        {
            if (m_bLessMore)
            {
                mOnceRedShow.transform.Find("UICornerMark").gameObject.SetActive(true);

                for (int i = 0; i < m_pGroup.Length; i++)
                {
                    if (m_pGroup[i].name == "ReChargeBtn")
                    {
                        m_pGroup[i].transform.Find("Effect_UI_chongzhi").gameObject.SetActive(false);
                        break;
                    }
                }
            }
            else
            {
                mOnceRedShow.transform.Find("UICornerMark").gameObject.SetActive(false);

                for (int i = 0; i < m_pGroup.Length; i++)
                {
                    if (m_pGroup[i].name == "ReChargeBtn")
                    {
                        m_pGroup[i].transform.Find("Effect_UI_chongzhi").gameObject.SetActive(true);
                        break;
                    }
                }
            }
        }
        m_pOnClickAction.OnClick(go, m_bLessMore);
    }


    /// <summary>
    /// Goes through OnBtnClick, so it plays the click sound and is dropped while a tween lock is
    /// held, leaving the state unsynchronised.
    /// </summary>
    public void ShowIcons(bool IsShow)
    {
        if (m_bLessMore == !IsShow)
        {
            return;
        }
        OnBtnClick(m_pMain);
    }

    public void PlayTweenFinish()
    {
        // Collapsed selects root group 3 with no delay. Expanded selects group 1 after 0.4
        // seconds. playTween gets group 3 or 2 in the same way.
        twnRoot.tweenGroup = m_bLessMore ? 3 : 1;
        twnRoot.delay = m_bLessMore ? 0 : 0.4f;
        if(null != playTween)
        {
            playTween.tweenGroup = m_bLessMore ? 3 : 2;
        }
        playTween.enabled = true;
    }
    #endregion
}
