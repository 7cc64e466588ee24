/*
 * A panel component that only forwards to its base class, and the controller that attaches it to
 * the window's Anchors child and registers it as a sub panel. The controller adds the component
 * when the prefab has none.
 */
using UnityEngine;
using System.Security;

/// <summary>
/// 内容面板视图
/// </summary>
public class UIZiWoXiuXingComp : BaseSubPanelComp
{
    public UIZiWoXiuXingComp()
        : base()
    {

    }

    public override void AddReference()
    {
        base.AddReference();
    }

    public override void Show()
    {
        base.Show();
    }

    public override void AddEventListener()
    {
        base.AddEventListener();
    }

    public override void RemoveEventListener()
    {
        base.RemoveEventListener();
    }
}

/// <summary>
/// UIZiWoXiuXingController
/// </summary>
public class UIZiWoXiuXingController : ViewController
{
    private UIZiWoXiuXingComp _Comp;

    public UIZiWoXiuXingController(WndModuleDefine.WNDMODULE model, string wndName, string prefabName)
        : base(model, wndName, prefabName)
    {
    }

    public UIZiWoXiuXingComp Comp
    {
        get
        {
            return _Comp;
        }
    }

    public override void Open()
    {
        base.Open();
    }

    public override void AddReference()
    {
      // The component is added when Anchors has none, so Comp returns a component once
      // AddReference has finished.
      base.AddReference();
      _Comp = WndRootGameobject.transform.Find("Anchors").
            GetComponent<UIZiWoXiuXingComp>();
      if (_Comp == null)
      {
        _Comp = WndRootGameobject.transform.Find("Anchors").
              gameObject.AddComponent<UIZiWoXiuXingComp>();
      }
      AddSubPanel(_Comp);
    }
}
