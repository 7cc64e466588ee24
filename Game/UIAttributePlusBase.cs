/*
 * Extends the attribute row with a base-value label and an optional bonus label. _Bind first runs
 * the parent's colored caption, then overwrites the caption with the bare name and fills the value
 * labels from AttributeDicManager. The bonus label appears only when AttributePlusValue is
 * non-zero.
 */
using UnityEngine;
/// <summary>
/// 属性模板
/// if you want to get info with some ID you can overwrite improtant function beginning with _Get***
/// </summary>
public class UIAttributePlusBase : UIAttributeBase {

    private UILabel _oldValueLabel; //旧值
	private UILabel _plusValueLabel;//增益值

	public override void AddReference()
	{
		base.AddReference();

	    _oldValueLabel = transform.Find("Label").GetComponent<UILabel>();
        // PlusLabel is optional. When it is absent, _plusValueLabel stays null and _Bind skips the
        // bonus part.
        if(transform.Find("PlusLabel") != null)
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


	public override void SetData(object data)
	{
        base.SetData(data);
    }

	protected override void _Bind()
	{
	    base._Bind();
        // Replaces the colored name-plus-value caption written by base._Bind with the name alone.
        _caption.text = _GetAttributeName();

	    string name = _GetAttributeName();
		string value = string.Format("{0}",AttributeDicManager.Instance().GetAttValue(_GetAttributeType(), _GetAttributeValue()));
	    // The base value has no color tags, e.g. display value 12 shows as 12.
	    _oldValueLabel.text = value;

        if (_plusValueLabel != null)
        {
            int plusValue = (_data as AttributePlusData).AttributePlusValue;
            // A zero bonus hides the label instead of showing +0.
            if (plusValue == 0)
            {
                _plusValueLabel.enabled = false;
            }
            else
            {
                _plusValueLabel.enabled = true;
                _plusValueLabel.text = string.Format("[00fe2a]+{0}[-]", AttributeDicManager.Instance().GetAttValue(_GetAttributeType(), plusValue));
            }
        }   
	}
}
