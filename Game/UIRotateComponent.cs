using UnityEngine;

public class UIRotateComponent : UIDampBase
{
    public UIDelegate.Dele<int> OnValueUpdated;

    public static UIRotateComponent Get(GameObject go)
    {
        UIRotateComponent comp = go.transform.GetComponent<UIRotateComponent>();
        if (comp == null)
        {
            comp = go.AddComponent<UIRotateComponent>();
        }
        return comp;
    }

    protected override void _BindData()
    {
        base._BindData();
    }

    /// <summary>
    /// Sends the current value when the drag step changes the whole part. Example: 2.7 + 0.5
    /// becomes 3, a step of 1, so it fires; 2.7 - 0.5 gives a step of 0 and it does not fire.
    /// </summary>
    protected override void _ProcessDeltaLength(float deltaLength)
    {
        int newFloatValue = (int) (_currentFloatValue + deltaLength);
        int deltaValue = newFloatValue - (int) _currentFloatValue;
        if (OnValueUpdated != null && deltaValue != 0)
        {
            OnValueUpdated(_currentValue);
        }
    }
}
