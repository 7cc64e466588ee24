/*
 * Base class for pooled floating combat labels. UIDamageTextItem adds it to a pooled object,
 * copies from and to out of the prefab's tween, then calls Init. Init collects the UITweeners and
 * the TweenPositionBaseWorldPosition found on the object or on its "TextProfab" child. Each time
 * the object is enabled, a coroutine hands it back to DamageTextWnd after 3 seconds. Reset rewinds
 * the tweens and restores the path before the label is reused. While m_objSelf is set, Update pins
 * the label to that object's position converted to NGUI space.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class DamageBaseController : MonoBehaviour
{
    /// <summary>
    /// Set by UIDamageTextItem once from and to have been copied from the tween. It is separate
    /// from _mIsInitialized, which Init sets.
    /// </summary>
    public bool IsInit = false;
    private bool _mIsInitialized = false;

    protected TweenPositionBaseWorldPosition mTweenPositionAgent;
    public GameObject m_objSelf;
    /// <summary>
    /// Start and end of the position tween captured from the prefab. Reset writes them back, so
    /// each reuse moves along the same path.
    /// </summary>
    public Vector3 from;
    public Vector3 to;
    public Color mDefaultTintColor;

    private List<UITweener> mUITweenerList =new List<UITweener>();

    /// <summary>
    /// Seconds a label stays up after being enabled before it returns to its pool.
    /// </summary>
    static readonly float mAutoDiscardTime = 3f;
    public virtual void SetFrom(Vector3 vFrom)
    {
        from = new Vector3(vFrom.x, vFrom.y, vFrom.z);
    }

    public virtual void SetTo(Vector3 vTo)
    {
        to = new Vector3(vTo.x, vTo.y, vTo.z);
    }

    public virtual void SetColor(Color vColor)
    {
        mDefaultTintColor = vColor;
    }

    public virtual bool IsInited()
    {
        return IsInit;
    }

    public virtual void SetInited(bool bActive)
    {
        IsInit = bActive;
    }


    void Update()
    {
        SetPos();
    }

    public void SetPos()
    {
        if (null != m_objSelf)
        {
            // Converts the followed object's world position into NGUI coordinates every frame,
            // overriding the localPosition set on pickup.
            Vector3 vClacWorldPostionToNGUI = cWndManager.CalcWorldPositionToNGUI(m_objSelf.transform.position);
            gameObject.transform.localPosition = vClacWorldPostionToNGUI;
        }
    }

    /// <summary>
    /// Write-only. It forwards to the tween agent, so Init must have run first.
    /// </summary>
    public Vector3 WorldPositionParent
    {
        set
        {
            mTweenPositionAgent.ParentPos = value;
        }
    }

    public Camera WorldCamera
    {
        set
        {
        }
    }

    public Vector3 WorldPosition
    {
        set
        {
            mTweenPositionAgent.World = value;
        }
    }

    void Awake()
    {
        if (_mIsInitialized)
        {
            return;
        }
    }

    public virtual void Init()
    {
        //Init begin
        UITweener[] UITweenerArr = gameObject.GetComponents<UITweener>();
        // Falls back to the "TextProfab" child when the root has no tweeners; that child must then
        // exist.
        if (UITweenerArr == null || UITweenerArr.Length == 0)
        {
            UITweenerArr = gameObject.transform.Find("TextProfab").GetComponents<UITweener>();
        }

        if (UITweenerArr != null && UITweenerArr.Length > 0)
        {
            for (int i = 0; i < UITweenerArr.Length; ++i)
            {
                // Entries are only appended; this class never clears the list.
                mUITweenerList.Add(UITweenerArr[i]);
            }
        }

        // Runs before the tween agent lookup, so overrides of _InitTempleteObj cannot use
        // mTweenPositionAgent.
        _InitTempleteObj();
        mTweenPositionAgent = gameObject.GetComponent<TweenPositionBaseWorldPosition>();

        if (null == mTweenPositionAgent)
        {
            mTweenPositionAgent = gameObject.transform.Find("TextProfab").GetComponent<TweenPositionBaseWorldPosition>();
        }

        _mIsInitialized = true;
    }

    protected virtual void _InitTempleteObj()
    {

    }

    void OnEnable()
    {
        // A new timer starts on every enable, including when GetLable reactivates a pooled label.
        StartCoroutine(AutoDiscard());
    }

    void OnDestroy()
    {
        StopCoroutine(AutoDiscard());
    }

    public virtual void Reset()
    {

        if (mUITweenerList.Count > 0)
        {
            // Rewinds every tween and re-enables it so the next activation plays from the start.
            for (int i = mUITweenerList.Count - 1; i >= 0; --i)
            {
                mUITweenerList[i].ResetToBeginning();

                if (mUITweenerList[i].enabled != true)
                {
                    mUITweenerList[i].enabled = true;
                }
            }
        }

        // Restores the path captured at creation, so the next pickup starts from the prefab's
        // original path.
        mTweenPositionAgent.from = from;
        mTweenPositionAgent.to = to;
    }

    public virtual void SetText(string text)
    { 
    
    }
    
    /// <summary>
    /// Hands the label to DamageTextWnd, which picks the pool by the label's runtime type.
    /// </summary>
    public virtual void Discard()
    {
        DamageTextWnd.Instance.Discard(this);
    }

    IEnumerator AutoDiscard()
    {
        yield return new WaitForSeconds(mAutoDiscardTime);
        Discard();
    }
}
