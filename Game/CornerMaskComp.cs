/*
 * Shows a corner marker on a UI element using state from CornerMaskManager. While enabled, the
 * component stays registered with the manager. On each refresh it asks the manager for a
 * CornorMaskData keyed by targetType, item id and type, then turns on the matching child: the
 * plain target, the blue arrow or the green arrow, plus an optional number label. When
 * IsSetTargetActiveWhenOnEnable is set, changing ItemId or TypeX, or calling SetOtherInfo, queries
 * the manager again. Subclasses extend the display by overriding SetTargetActive and HideAll.
 */
using HayUtil;
using UnityEngine;

public class CornerMaskComp : MonoBehaviour
{
    public ECornerMark targetType;

    public GameObject target;
    public GameObject greenArrow;
    public GameObject blueArrow;
    public UILabel numLabel;

    /// <summary>
    /// If nothing is assigned before the first refresh, these defaults are what the manager
    /// receives.
    /// </summary>
    private string mItemId = "-1";
    private int mTypeX = -1;
    private bool mHasEnabled = false;
    public CornorMaskData _maskData;
    public bool IsSetTargetActiveWhenOnEnable = true;

    #region 公有接口
    public string ItemId
    {
        set
        {
            mItemId = value;
            if (IsSetTargetActiveWhenOnEnable)
            {
                SetTargetActive();
            }
        }
        get
        {
            return mItemId;
        }
    }
    public int TypeX
    {
        set
        {
            mTypeX = value;
            if (IsSetTargetActiveWhenOnEnable)
            {
                SetTargetActive();
            }
        }
        get
        {
            return mTypeX;
        }
    }
    public void SetOtherInfo(string itemId, int typeX)
    {
        mItemId = itemId;
        mTypeX = typeX;
        // The setters refresh at once, but this waits until OnEnable has run once. Values passed
        // before the first enable are picked up by OnEnable's own refresh instead.
        if (mHasEnabled && IsSetTargetActiveWhenOnEnable)
        {
            SetTargetActive();
        }
    }
    #endregion

    private void OnEnable()
    {
        // Hiding comes before registration, so nothing from an earlier enable stays visible when
        // the flag below skips the refresh.
        HideAll();
        CornerMaskManager.Instance.RegisterCornerMarkComp(this);

        if (IsSetTargetActiveWhenOnEnable)
        {
            SetTargetActive();
        }

        mHasEnabled = true;
    }

    public virtual void SetTargetActive()
    {
        _maskData = new CornorMaskData();
        // The manager receives a fresh object, and its return value is what is kept in _maskData
        // for overrides to read after the base call.
        _maskData = CornerMaskManager.Instance.GetCornerMarkState(_maskData, targetType, mItemId, mTypeX);

        HideAll();
        if (_maskData.state)
        {
            if (_maskData.type == EcornerType.eNormal)
            {
                if (targetType == ECornerMark.eMainHero || targetType == ECornerMark.eHeroItem)
                {
                    target.SetActive(true);
                }
                else
                {
                    // For other mark types, a normal mark is held back when isShowBoth is set, so
                    // an override such as CornerMaskCompToHero can choose what to show from
                    // SecondType.
                    if (!_maskData.isShowBoth)
                    {
                        target.SetActive(true);
                    }
                }
            }
            else if (_maskData.type == EcornerType.eBlueArrow)
            {
                if (blueArrow != null)
                {
                    blueArrow.SetActive(true);

                }
            }
            else if (_maskData.type == EcornerType.eGreenArrow)
            {
                if (greenArrow != null)
                {
                    greenArrow.SetActive(true);

                }
            }

            // num starts at -1, so the label stays blank (HideAll cleared it) unless the manager
            // reports a positive count. A count of 0 also leaves it blank.
            if (_maskData.num > 0)
            {
                if (numLabel != null)
                {
                    numLabel.text = _maskData.num.ToString();
                }
            }
        }
    }

    protected virtual void HideAll()
    {
        // target has no null check, so it must be assigned. The arrows and the label are optional.
        target.SetActive(false);
        if (blueArrow != null)
            blueArrow.SetActive(false);
        if (greenArrow != null)
            greenArrow.SetActive(false);
        if (numLabel != null)
            numLabel.text = string.Empty;
    }

    private void OnDestroy()
    {
        CornerMaskManager.Instance.UnRegisterCornerMarkComp(this);
    }

    /// <summary>
    /// OnEnable registers again, so registration follows the enabled state. Destroy unregisters as
    /// well.
    /// </summary>
    private void OnDisable()
    {
        CornerMaskManager.Instance.UnRegisterCornerMarkComp(this);
    }
}
