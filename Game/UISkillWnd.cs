/*
 * Window wrapper for the skill page. AddReference finds the UISkillCompoent on the "Anchors"
 * child, adds one if it is absent, and registers it as a sub panel. SetData forwards a hero id to
 * the component and does nothing before AddReference has run.
 */
using System;

public class UISkillWnd : ViewController
{
    UISkillCompoent _comp;
    public UISkillWnd(WndModuleDefine.WNDMODULE model, string wndName, string prefabName) : base(model, wndName, prefabName)
    {

    }

    public UISkillCompoent Comp
    {
        get
        {
            return _comp;
        }
    }
    public override void Open()
    {
        base.Open();
    }

    public override void AddReference()
    {
        _comp = WndRootGameobject.transform.Find("Anchors").GetComponent<UISkillCompoent>();
        if(_comp == null)
        {
            _comp = WndRootGameobject.transform.Find("Anchors").gameObject.AddComponent<UISkillCompoent>();
        }
        AddSubPanel(_comp);
    }

    public void SetData(UInt64 id)
    {
        if(_comp != null)
        {
            _comp.SetData(id);
        }
    }
}
