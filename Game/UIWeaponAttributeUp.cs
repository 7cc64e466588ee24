/*
 * Weapon upgrade row. _Bind shows the attribute name, the current value and AttributePlusValue.
 * SetData then starts a count-up through UIScaleItemWithParam, after playing a UI sound. The range
 * runs from 0 to the gap between AttributePlusValue and AttributeValue. Each step calls
 * _ChangeValue, which shows AttributeValue plus the step value on the old label and pulses its
 * scale when IsOnUpdateDele returns true. When scaling ends, OnRefleshEnd is raised.
 */
using UnityEngine;
//武器升级的
public class UIWeaponAttributeUp : UIAttributeBase
{
    private UILabel _oldValueLabel;
    private UILabel _plusValueLabel;


    public override void AddReference()
    {
        base.AddReference();
        _oldValueLabel = transform.Find("Label").GetComponent<UILabel>();
        _plusValueLabel = transform.Find("PlusLabel").GetComponent<UILabel>();
    }
    public override void AddEventListener()
    {
        base.AddEventListener();
    }
    public override void RemoveEventListener()
    {
        base.RemoveEventListener();
    }
    public override void Show()
    {
        base.Show();
    }
    public override void Hide()
    {
        base.Hide();
    }
    //传入数据
    public override void SetData(object data)
    {
        base.SetData(data);
        _StartFlow();
    }

    protected override void _Bind()
    {
        base._Bind();

        _caption.text = _GetAttributeName();
        _oldValueLabel.text =( _GetAttributeValue()).ToString();
        _plusValueLabel.text = string.Format("{0}", ((AttributeUpData)_data).AttributePlusValue);
    }

    private void _StartFlow()
    {
        // With AttributeValue 100 and AttributePlusValue 130, the gap of 30 is passed boxed as the
        // end of the count-up.
        _UpdateParamValue(this.gameObject, ((AttributeUpData)_data).AttributePlusValue-((AttributeUpData)_data).AttributeValue);
    }

    private void _UpdateParamValue(GameObject go, object data)
    {
        SoundManager.Instance.PlayUISound(CommonResourceName.UISoundNames[(int)CommonResourceName.EnumClearUISound.HuoBanXinZi], 150, 1f);
        if (_IsUpdate())
        {
            _plusValueLabel.text = ((AttributeUpData)_data).AttributePlusValue.ToString();
        }
        else
        {
            _plusValueLabel.text = ((AttributeUpData)_data).AttributePlusValue.ToString();
        }
        UIScaleItemWithParamBase scaleItemComp = UIScaleItemWithParam.Get(go);
        // The callbacks are hooked before StartScale, so the first step is received.
        scaleItemComp.OnParamScaleIng = _ChangeValue;
        scaleItemComp.OnScaleEnd = _OnRefleshEnd;
        scaleItemComp.StartScale(0, data, 1, 0.1f);
    }

    /// <summary>
    /// Forwards the end of the count-up to the OnRefleshEnd handler, if one is set.
    /// </summary>
    private void _OnRefleshEnd()
    {
        if (OnRefleshEnd != null)
        {
            OnRefleshEnd();
        }
    }
    private bool _IsUpdate()
    {
        bool result = false;
        // Without a delegate, the result stays false.
        if (IsOnUpdateDele != null)
        {
            result = IsOnUpdateDele();
        }
        return result;
    }

    private void _ChangeValue(GameObject go, float value)
    {
        int Oldvalue = ((AttributeUpData)_data).AttributeValue;
        bool res = false;
        if (IsOnUpdateDele != null)
        {
            res = IsOnUpdateDele();
        }
        if (res)
        {
            // The step value is truncated and added: with AttributeValue 100, a step of 15.6 shows
            // 115.
            Oldvalue += (int)value;
            float res2 = ((AttributeUpData)_data).AttributePlusValue - ((AttributeUpData)_data).AttributeValue;
            // With a gap of 30, half is 15. A step of 15 gives 1 minus 0 over 15, times 0.1, plus
            // 1, so a scale of 1.1. Steps of 0 or 30 give 1.0. The label swells mid-count and
            // settles back.
            float scale2 = _getScale(value, res2)+1;

            _oldValueLabel.text = Oldvalue.ToString();
            _oldValueLabel.transform.localScale = new Vector3(scale2, scale2, 0);
        }
        else
        {
            Oldvalue = ((AttributeUpData)_data).AttributeValue;
        }

    }

    private float _getScale(float numerator, float denominator)
    {
        float result = 0;
        float halfValue = denominator / 2;
        float numerator2 = numerator - halfValue;
        // A zero gap returns 0, so the scale stays 1 instead of dividing by zero.
        if (denominator != 0)
        {
            result = 1 - Mathf.Abs(numerator2) / halfValue;
        }
        return result*(0.1f);
    }
}
