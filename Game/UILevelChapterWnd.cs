/// <summary>
/// Window controller for the level chapter list. AddReference runs the base setup, then finds or
/// adds the UILevelChapterWndComponent on the Anchors child and registers it as a sub panel. It
/// also carries the entry space type and the last level's ID and star count as plain settable
/// values. Open, Back and PopChild add nothing to the base behaviour.
/// </summary>
public class UILevelChapterWnd : ViewController
{
    private UILevelChapterWndComponent _comp;
    private SpaceType _enterFromSpaceType;

    private uint _lastLevelId;
    private int _lastLevelStar;

    public SpaceType EnterFromSpaceType
    {
        get { return _enterFromSpaceType; }
        set { _enterFromSpaceType = value; }
    }

    public uint LastLevelId
    {
        get { return _lastLevelId; }
        set { _lastLevelId = value; }
    }

    public int LastLevelStar
    {
        get { return _lastLevelStar; }
        set { _lastLevelStar = value; }
    }

	public UILevelChapterWnd(WndModuleDefine.WNDMODULE model, string wndName, string prefabName)
        : base(model, wndName, prefabName)
	{
    }

    #region interface
    public UILevelChapterWndComponent Comp
    {
        get { return _comp; }
    }

    #endregion

    #region override

	/**
    * 打开界面的时候应该做什么操作
    */
    public override void Open()
    {
        base.Open();
    }

    public override void Back()
    {
        base.Back();
    }

    public override void PopChild(WndModuleDefine.WNDMODULE type)
    {
        base.PopChild(type);
    }

	/**
	* 添加组件
	*/
	public override void AddReference()
	{
	    base.AddReference();
	    _comp = WndRootGameobject.transform.Find("Anchors").GetComponent<UILevelChapterWndComponent>();
		// Adding the component when the prefab lacks it keeps Comp non-null once AddReference has
		// run.
		if (_comp == null) _comp = WndRootGameobject.transform.Find("Anchors").gameObject.AddComponent<UILevelChapterWndComponent>();
        AddSubPanel(_comp);
    }
    #endregion
}
