using UnityEngine;

/// <summary>
/// 流动过半时即触发 OnFlowEnd, 结束时不再触发
/// </summary>
public class UIFlowIndexItemN : UIFlowIndexItem {
	
	/// <summary>
	/// Set once the midpoint fires and cleared when progress is back at or below the midpoint, so a
	/// later flow on the same component fires OnFlowEnd again.
	/// </summary>
	private bool _isFlowNext =  false;
	
	public static new UIFlowIndexItem Get(GameObject go)
	{
		UIFlowIndexItem item = go.transform.GetComponent<UIFlowIndexItemN>();
		if(item == null)
		{
			item = go.AddComponent<UIFlowIndexItemN>();						
		}
		
		return item;
	}
	
	
	
	
	/// <summary>
	/// 在中间触发
	/// </summary>
	/// <param name="value"></param>
	protected override void _FlowIn (float value)
	{
		base._FlowIn(value);
		// Fires OnFlowEnd once when progress passes 0.5; a list using this item therefore starts
		// its next object halfway through the current one.
		if(!_isFlowNext && value > 0.5f)
		{
			if(OnFlowEnd != null)
			{
				HayUtil.Debug.LogWarning("OnFlowEnd");
				OnFlowEnd(_index);
				_isFlowNext = true;
			}
		}
		else if(value <= 0.5f)
		{
			_isFlowNext = false;
		}
	}
	
	/// <summary>
	/// Ends the flow.
	/// </summary>
	public override void EndFlow()
	{
	}
}
