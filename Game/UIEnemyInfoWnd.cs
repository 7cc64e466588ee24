/*
 * Attaches a UIEnemyInfoComponent sub-panel: AddReference takes or adds the component on the
 * Anchors child and registers it. SetData forwards ids to it only once that component exists.
 */
using UnityEngine;



public class UIEnemyInfoWnd : ViewController
{
    private UIEnemyInfoComponent _comp;

    public UIEnemyInfoWnd(WndModuleDefine.WNDMODULE model, string wndName, string prefabName)
        : base(model, wndName, prefabName)
    {

    }

    public UIEnemyInfoComponent Comp
    {
        get { return _comp; }
    }

    public override void Open()
    {
        base.Open();
    }

    public override void AddReference()
    {
        _comp = WndRootGameobject.transform.Find("Anchors").GetComponent<UIEnemyInfoComponent>();
        if (_comp == null)
        {
            _comp = WndRootGameobject.transform.Find("Anchors").gameObject.AddComponent<UIEnemyInfoComponent>();
        }
        AddSubPanel(_comp);
    }
    public void SetData(int[] id)
    {
        if (_comp != null)
        {
            _comp.SetData(id);
        }
    }
}
