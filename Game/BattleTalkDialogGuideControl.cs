/*
 * Window controller for the battle talk guide. AddReference finds the "Anchors" child of the
 * window root, gets or adds its BattleTalkDialogGuideComp and registers it as a sub-panel; Comp
 * returns null until then.
 */
using UnityEngine;

public class BattleTalkDialogGuideControl : ViewController {
    private BattleTalkDialogGuideComp _Comp;

    public BattleTalkDialogGuideControl(WndModuleDefine.WNDMODULE model, string wndName, string prefabName) : base(model, wndName, prefabName) {
    }


    public BattleTalkDialogGuideComp Comp {
        get {
            return _Comp;
        }
    }

    public override void Open() {
        base.Open();
    }

    public override void AddReference() {
        base.AddReference();
        _Comp = WndRootGameobject.transform.Find("Anchors").GetComponent<BattleTalkDialogGuideComp>();
        if (_Comp == null)
            _Comp = WndRootGameobject.transform.Find("Anchors").gameObject.AddComponent<BattleTalkDialogGuideComp>();
        AddSubPanel(_Comp);
    }
}
