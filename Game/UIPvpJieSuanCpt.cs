/*
 * Result panel component whose lifecycle overrides only call the base class; Init is called from
 * AddReference but sets nothing up.
 */
using UnityEngine;
public class UIPvpJieSuanCpt : BaseSubPanelComp
{
    #region =====继承
    public override void AddReference()
    {
        base.AddReference();
        Init();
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
    #endregion

    void Init()
    { 
    
    }
    
}
