/// <summary>
/// Bank window controller: after base setup it finds or adds a UIBankComp on the "Anchors" child,
/// exposes it through Comp and registers it as a sub-panel.
/// </summary>
public class UIBankController : ViewController
{
    private UIBankComp _BankComp;

	public UIBankController(WndModuleDefine.WNDMODULE model, string wndName, string prefabName)
			: base(model, wndName, prefabName)
	{
	}

    public UIBankComp Comp
    {
        get { return _BankComp; }
    }

    public override void Open()
    {
        base.Open();
    }

	public override void AddReference()
	{
        base.AddReference();
        // 派生继承节点挂载组件
        _BankComp = WndRootGameobject.transform.Find("Anchors").GetComponent<UIBankComp>();
        if (_BankComp == null)
        { _BankComp = WndRootGameobject.transform.Find("Anchors").gameObject.AddComponent<UIBankComp>(); } 

        AddSubPanel(_BankComp);
	}

  
}
