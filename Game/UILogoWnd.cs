/*
 * Drives the loading screen's progress through a static counter that runs up to MaxProcessPercent
 * (1000) and is shared by every instance. AddReference finds or adds the UILogoComponent, then
 * AddEventListener hands it _GetResourceNessary so it can poll the fraction done. StartNewLoading
 * zeroes the counter and resets the component.
 */
using UnityEngine;

public class UILogoWnd : ViewController 
{
	private UILogoComponent _logoComp;
	public static readonly float MaxProcessPercent = 1000.0f;
	public static float CurrentProcessPercent = 0.0f;

    /// <summary>
    /// Maps the counter to 0–100, so 250 gives 25.
    /// </summary>
    public static float ProgressPercent
    {
        get { return (float)(CurrentProcessPercent * 100f) / MaxProcessPercent; }
    }

	public UILogoComponent LogoComp {
		get { return _logoComp;}
	}

	public UILogoWnd (WndModuleDefine.WNDMODULE model, string wndName, string prefabName) : base(model, wndName, prefabName) 
    {
		
	}
	
	public override void Open()
	{
		base.Open();
	}

	public override void Close()
	{
		base.Close();
	}

	public override void AddEventListener()
	{
		_logoComp.GetResourceNessary = _GetResourceNessary;
	}

	public override void DeleteEventListener()
	{
		if (_logoComp != null)
		{
			_logoComp.GetResourceNessary = null;
		}
	}

	public override void AddReference()
	{
		_logoComp = WndRootGameobject.transform.Find ("Anchors").GetComponent<UILogoComponent>();
		if (_logoComp == null)
		{
			_logoComp = WndRootGameobject.transform.Find ("Anchors").gameObject.AddComponent<UILogoComponent>();
		}
		AddSubPanel(_logoComp);
		SetPercent(0);
	}

	public void StartNewLoading()
	{
		CurrentProcessPercent = 0;
		if (_logoComp != null)
		{
			_logoComp.Reset();
		}
	}
	
	public void AddPercent(float step)
	{
		CurrentProcessPercent += step;
		// The lower bound is the value itself, so only the upper cap applies: 950 plus 100 stores
		// 1000.
		CurrentProcessPercent = Mathf.Clamp(CurrentProcessPercent, CurrentProcessPercent, MaxProcessPercent);
	}

	public void SetPercent(float process)
	{
		CurrentProcessPercent = process;
	}

	public void SetResLoadDesc(string _desc)
	{
		if (_logoComp != null)
		{
			_logoComp.SetText(_desc);
		}
	}

	/// <summary>
	/// The fraction done, 0 to 1, polled by the component; 250 gives 0.25.
	/// </summary>
	private float _GetResourceNessary()
	{
		float fPercent = CurrentProcessPercent / MaxProcessPercent;
		return fPercent;
	}
}
