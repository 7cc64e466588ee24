/*
 * Attribute row that shows a name, the current value and AttributePlusValue. Both numbers are
 * formatted through AttributeDicManager.GetAttValue by attribute type. SetData binds through the
 * base class, then _StartFlow writes the formatted plus value again. The data must be an
 * AttributeUpData, or the casts throw InvalidCastException.
 */
using UnityEngine;

public class UIAttributeUpBase : UIAttributeBase
{
    private UILabel _oldValueLabel;
    private UILabel _plusValueLabel;


    public override void AddReference()
    {
        base.AddReference();
        // Child names "Label" and "PlusLabel" must exist in the row prefab.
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
        _oldValueLabel.text = AttributeDicManager.Instance().GetAttValue(_GetAttributeType(),_GetAttributeValue());
        _plusValueLabel.text =AttributeDicManager.Instance().GetAttValue(_GetAttributeType(),((AttributeUpData)_data).AttributePlusValue);
    }

    private void _StartFlow()
    {
        _UpdateParamValue(this.gameObject, AttributeDicManager.Instance().GetAttValue(_GetAttributeType(), ((AttributeUpData)_data).AttributePlusValue));
    }

    private void _UpdateParamValue(GameObject go, object data)
    {
        // The value passed in comes from GetAttValue, whose result is assigned to label text
        // elsewhere, so it is a string.
        _plusValueLabel.text = (string)data;
    }
    private void _ChangeValue(GameObject go, float value)
    {
        // Truncates toward zero: 12.9 becomes "12".
        _plusValueLabel.text = ((int)value).ToString();
    }
}
