/*
 * Runs the UIFlowListBase sequence with one extra value per object, which is handed to
 * OnParamItemEnd when that object's flow ends. paramList is read by the same index as the objects.
 */
using UnityEngine;
using System.Collections.Generic;

public class UIFlowListWithCallback : UIFlowListBase 
{
	public UIDelegate.Dele<GameObject, object> OnParamItemEnd;
	
	private List<object> _paramList = new List<object>();
	
	/// <summary>
	/// The result is typed as UIFlowListBase, so callers must cast it to reach the overload that
	/// takes paramList.
	/// </summary>
	public static new UIFlowListBase Get(GameObject go)
	{
		UIFlowListBase item = go.transform.GetComponent<UIFlowListWithCallback>();
		if(item == null)
		{
			item = go.AddComponent<UIFlowListWithCallback>();						
		}		
		return item;
	}
	
	public virtual void StartFlow(List<GameObject> list, 
	                              List<Vector3> startPosList, 
	                              List<Vector3> endPosList, 
	                       		 List<object> paramList, 
	                              float lastTime, float delayTime)
	{
		base.StartFlow(list, startPosList, endPosList, lastTime, delayTime);
		_paramList = paramList;
	}
	
	/// <summary>
	/// Only the first item starts with no delay; each later item waits _delayTime.
	/// </summary>
	protected override float _getDelayTime (int index)
	{
		if(index == 0)
		{
			return 0f;
		}
		return _delayTime;
	}
	
	protected override void _EndItem (int index)
	{
		base._EndItem (index);
		if(OnParamItemEnd != null)
		{
			OnParamItemEnd(_objList[index].gameObject, _paramList[index]);
		}
	}
}
