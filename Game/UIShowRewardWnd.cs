/*
 * Window controller that owns the reward popup component and holds two values the component reads
 * back through AllWndInstance: the double-amount flag shown on every slot and a one-shot callback
 * the component runs and clears when it receives rewards. SetData forwards only after AddReference
 * has attached the component; before that it does nothing.
 */
using UnityEngine;

public class UIShowRewardWnd : ViewController
{
	public delegate void FuncCallBack();
	
    private UIShowRewardComponent _comp;

    private bool _doubleAmount;
    public FuncCallBack funcCallBack;

    public UIShowRewardWnd(WndModuleDefine.WNDMODULE model, string wndName, string prefabName) : base(model, wndName, prefabName)
    {
    }

    #region method

    #region public method

    public override void Open()
    {
        base.Open();
      
    }

    public override void AddReference()
    {
        _comp = WndRootGameobject.transform.Find("Anchors").GetComponent<UIShowRewardComponent>();
        if(_comp == null)
        {
            _comp = WndRootGameobject.transform.Find("Anchors").gameObject.AddComponent<UIShowRewardComponent>();
        }
        AddSubPanel(_comp);
    }

	public void SetData(Item[] items)
	{
		if (_comp != null)
		{
			_comp.SetData(items);
		}
	}

    #endregion
    #endregion

    #region AckSet
    /// <summary>
    /// 是否有显示双倍标记
    /// </summary>
    public bool DoubleAmount
    {
        get { return _doubleAmount; }
        set { _doubleAmount = value; }
    }
    #endregion

    public UIShowRewardComponent Comp { get { return _comp; } }

   
}
