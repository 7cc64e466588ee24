/*
 * Shows _currentValue/_maxValue as "current/max" in the NumLabel child, or a custom string once
 * one has been set.
 */
using UnityEngine;

public class RoleSPDampTemplete : UIDampTemplate 
{
    string _numLabelString;

    private UILabel _numLabel;
    public override void AddReference()
    {
        base.AddReference();
        _numLabel = base.transform.Find("NumLabel").GetComponent<UILabel>();
    }

    protected override void _BindData()
    {
        base._BindData();
        if (_numLabel != null)
        {
            if (string.IsNullOrEmpty(_numLabelString))
            {
                _numLabel.text = string.Format("{0}/{1}", _currentValue, _maxValue);
            }
            else
            {
                _numLabel.text = _numLabelString;
            }
        }
    }

    /// <summary>
    /// Takes effect at the next bind; null or empty brings back the current/max text.
    /// </summary>
    public void SetNumLabelString(string numLabelString)
    {
        _numLabelString = numLabelString;
    }
}
