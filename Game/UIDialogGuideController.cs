/*
 * Opens the guide dialogue window. AddReference takes the UIDialogGuideComp on the Anchors child,
 * adding one if none exists, and registers it as a sub panel; Comp is null until then.
 */
using UnityEngine;
using HutongGames.PlayMaker;

public class UIDialogGuideController:ViewController 
{
	/// <summary>
	/// 引导对话控制器。
	/// </summary>


    UIDialogGuideComp _Comp;
    public UIDialogGuideComp Comp { get { return _Comp; } }

    public UIDialogGuideController(WndModuleDefine.WNDMODULE model, string wndName, string prefabName)
        : base(model, wndName, prefabName)
    {
       
    }

    public override void Open()
    {
        base.Open();
    }

    public override void AddReference()
    {
        base.AddReference();
        _Comp = WndRootGameobject.transform.Find("Anchors").GetComponent<UIDialogGuideComp>();
        if (_Comp == null)
        {
            _Comp = WndRootGameobject.transform.Find("Anchors").gameObject.AddComponent<UIDialogGuideComp>();
        }
        AddSubPanel(_Comp);

    }
}
