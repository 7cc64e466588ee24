/*
 * Window controller for the quest guide. AddReference fetches the NQuestGuideComponent on the
 * MainPanel child, adding one if it is missing, and questGuideComponent exposes it; Open and Close
 * only call the base class.
 */
using UnityEngine;

public class QuestGuideWnd : ViewController {
  private NQuestGuideComponent _questGuideComponent;

  public QuestGuideWnd(WndModuleDefine.WNDMODULE model, string wndName, string prefabName) : base(model, wndName, prefabName) {}

  public NQuestGuideComponent questGuideComponent {
    get {
      return _questGuideComponent;
    }
  }

  public override void Open() {
    base.Open();
  }

  public override void Close() {
    base.Close();
  }

  public override void AddReference() {
    _questGuideComponent = WndRootGameobject.transform.Find("MainPanel").GetComponent<NQuestGuideComponent>();
    if (_questGuideComponent == null) {
      _questGuideComponent = WndRootGameobject.transform.Find("MainPanel").gameObject.AddComponent<NQuestGuideComponent>();  
    }
    
  }
  
}
