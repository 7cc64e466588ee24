/*
 * A buff name popup that shows itself on a buff and hides itself afterwards. SetData ignores the
 * buff ID and starts a two-second scale run on its own object through UIScaleItemN3. Both scale
 * ends are Vector3.one, so the size stays the same, and the end callback hides the popup.
 */
using UnityEngine;

public class UIBuffNameTemplete : BaseSubPanelComp 
{
    public UIBuffNameTemplete()
    {
        
    }

    public override void Show()
    {
        base.Show();
    }

    public override void Hide()
    {
        base.Hide();
    }
    public override void AddReference()
    {
        base.AddReference();

    }

    public override void AddEventListener()
    {
        base.AddEventListener();
    }

    public override void RemoveEventListener()
    {
        base.RemoveEventListener();
    }

    public void SetData(uint data)
    {
        _StartBuff();
    }


    private void _StartBuff()
    {
        UIScaleItemN3 item = UIScaleItemN3.Get(gameObject);
        item.OnScaleIng = _OnScaleing;
        item.OnScaleEnd = _OnScaleEnd;
        // Both ends are Vector3.one, so the 2-second run only sets how long the popup stays before
        // _OnScaleEnd hides it.
        item.StartScale(Vector3.one, Vector3.one, 2f, 0.0f);
    }

    /// <summary>
    /// 大小变化
    /// </summary>
    /// <param name="value"></param>
    private void _OnScaleing(float value)
    {
        
    }

    /// <summary>
    /// 大小恢复起效
    /// </summary>
    private void _OnScaleEnd()
    {
        Hide();
    }
}
