/*
 * A window controller for monster tips that hands its work to one UIMonsterTipComponent on the
 * "Anchors" child. AddReference gets or creates that component and registers it as a sub panel,
 * and the show and hide methods then forward to it. Until AddReference has run, the component
 * field is null and those calls do nothing.
 */
using UnityEngine;

public class UIBattleMonsterTipWnd : ViewController
{
    private UIMonsterTipComponent _hudComp;

    public UIBattleMonsterTipWnd(WndModuleDefine.WNDMODULE model, string wndName, string prefabName)
        : base(model, wndName, prefabName)
    {

    }

    public UIMonsterTipComponent Comp
    {
        get { return _hudComp; }
    }

    public override void AddReference()
    {
        // Reuses a UIMonsterTipComponent already on "Anchors" and adds one only when none is
        // found, so the property and the tip calls always have a component to work with.
        _hudComp = WndRootGameobject.transform.Find("Anchors").GetComponent<UIMonsterTipComponent>();
        if (_hudComp == null)
        {
            _hudComp = WndRootGameobject.transform.Find("Anchors").gameObject.AddComponent<UIMonsterTipComponent>();
            
        }

        // Registering it as a sub panel places the tip component under this window's panel
        // handling.
        AddSubPanel(_hudComp);
    }

    /// <summary>
    /// 显示怪物tips
    /// </summary>
    public void ShowTips()
    {
        if (_hudComp != null)
        {
            _hudComp.Show();
  
        }
    }

    /// <summary>
    /// Does the same as HideTips: hides the component only when AddReference has set it.
    /// </summary>
    public void HidTips()
    {
        if (_hudComp != null)
        {
            _hudComp.Hide(); 
 
        }
    }

    /// <summary>
    /// 删除怪物tip
    /// </summary>
    /// <param name="id"></param>
    public void RemoveMonostersTip(ulong id)
    {
        if (_hudComp != null)
        {
   
        }
    }

    /// <summary>
    /// 隐藏怪物tips
    /// </summary>
    public void HideTips()
    {
        if (_hudComp != null)
        {
            _hudComp.Hide(); 
        }
    }
}
