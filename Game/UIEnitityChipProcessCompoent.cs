/*
 * Fragment progress widget. In AddReference it looks up its Label and PlusLabel children, and both
 * must exist because each Find result is used without a null check. The lifecycle overrides only
 * forward to BaseSubPanelComp.
 */
using UnityEngine;

/// <summary>
/// 碎片进度显示组件
/// </summary>
public class UIEnitityChipProcessCompoent:BaseSubPanelComp
{
    private UILabel _oldValueLabel;
    private UILabel _plusValueLabel;//增益值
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
}
