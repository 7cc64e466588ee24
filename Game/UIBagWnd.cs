/// <summary>
/// A window controller that finds or attaches a UIBagComponent on the root's "Anchors" child during
/// AddReference and registers it as a sub-panel. Every other public method only forwards to that
/// component after a null check, so calls made before AddReference runs do nothing instead of
/// throwing.
/// </summary>
public class UIBagWnd : ViewController
{
    private UIBagComponent _comp;

	public UIBagWnd(WndModuleDefine.WNDMODULE model, string wndName, string prefabName)
			: base(model, wndName, prefabName)
	{
	}

    public UIBagComponent Comp
    {
        get { return _comp; }
    }

    public override void Open()
    {
        base.Open();
    }

	public override void AddReference()
	{
        // 派生继承节点挂载组件
        _comp = WndRootGameobject.transform.Find("Anchors").GetComponent<UIBagComponent>();
        // Adding the component when the prefab lacks it guarantees AddSubPanel and the forwarding
        // methods have a target; Find("Anchors") itself is expected to succeed.
        if (_comp == null)
        { _comp = WndRootGameobject.transform.Find("Anchors").gameObject.AddComponent<UIBagComponent>(); } 

        AddSubPanel(_comp);
	}

    /// <summary>
    /// 根据动画播放完毕开启出售和使用按钮
    /// </summary>
    public void SetSellUseBtnState()
    {
        if (_comp != null)
        {
            _comp.SetSellUseBtnState();
        }
    }

    public void ShowYuanBaoEffect()
    { 
        if(_comp != null)
        {
            _comp.ShowYuanBaoEffect();
        }
    }

    public void ShowJinBiEffect()
    {
        if (_comp != null)
        {
            _comp.ShowJinBiEffect();
        }
    }

    public void ShowTiLiEffect()
    {
        if (_comp != null)
        {
            _comp.ShowTiLiEffect();
        }
    }

    public void DoShowEffectUntilShowRewardOver()
    {
        if (_comp != null)
        {
            _comp.DoShowEffectUntilShowRewardOver();
        }
    }

    public void DoNotShowEffectUntilShowRewardOver()
    {
        if (_comp != null)
        {
            _comp.DoNotShowEffectUntilShowRewardOver();
        }
    }

    public void ShowEffectUntilShowRewardOver()
    {
        if (_comp != null)
        {
            _comp.ShowEffectUntilShowRewardOver();
        }
    }
}
