/*
 * Window controller that binds UIGetStoryTreasureBoxComponent to the prefab's "Anchors" child and
 * registers it as a sub-panel. It adds the component when the prefab lacks it, and callers reach
 * SetData through Comp after AddReference.
 */
using UnityEngine;

public class UIGetStoryTreasureBoxWnd : ViewController
{
    private UIGetStoryTreasureBoxComponent _comp;
    public UIGetStoryTreasureBoxWnd(
            WndModuleDefine.WNDMODULE model,
            string wndName,
            string prefabName)
          : base(model, wndName, prefabName)
    {
    }

    public UIGetStoryTreasureBoxComponent Comp 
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
        _comp = WndRootGameobject.transform.Find("Anchors").GetComponent<UIGetStoryTreasureBoxComponent>();

        if (_comp == null)
        {
            _comp = WndRootGameobject.transform.Find("Anchors").gameObject.AddComponent<UIGetStoryTreasureBoxComponent>();
        }

        AddSubPanel(_comp);
    }
}
