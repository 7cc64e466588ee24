/// <summary>
/// Resident window for the expedition screen. It binds a UIExpeditionComp found on, or added to,
/// "Anchors". RefreshByFlag redraws the map and closes the challenge and mysterious box panels if
/// either is showing.
/// </summary>
public class UIExpeditionWnd : ViewController
{
    private UIExpeditionComp _comp;

    public UIExpeditionWnd(WndModuleDefine.WNDMODULE model, string wndName, string prefabName) : base(model, wndName, prefabName)
    {
    
  }

    public UIExpeditionComp GetComp()
    {
        return _comp;
    }

    public override void AddReference()
    {
        // Resets the mystery box selection each time the window binds its references.
        UIDataMgr.Ins.ExpeditionModel.mMysteryBoxID = 0;
        _comp = WndRootGameobject.transform.Find("Anchors").GetComponent<UIExpeditionComp>();
        if(null == _comp)
        {
            _comp = WndRootGameobject.transform.Find("Anchors").gameObject.AddComponent<UIExpeditionComp>();
        }
        AddSubPanel(_comp);
    }

    /// <summary>
    /// Does nothing until AddReference has set _comp.
    /// </summary>
    public void RefreshByFlag()
    { 
    	if(_comp != null)
		{
			_comp.RefreshMapView();

			if(_comp.ChallengeComp.gameObject.activeSelf)
			{
				_comp.ChallengeComp.Hide();
			}

			if(_comp.MysteriousBoxComp.gameObject.activeSelf)
			{
				_comp.MysteriousBoxComp.Hide();
			}
		}
	}
}
