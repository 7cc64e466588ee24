/*
 * Moves every object in a list at the same time, using one iTween progress tween on this
 * component's own object, each from its start position toward its end position. StartFlow stores
 * the lists, places each object at its start position, and then starts the tween. _FlowIn runs on
 * each update and EndFlow runs once at completion. Both position lists need at least as many
 * entries as the object list.
 */
using UnityEngine;
using System.Collections.Generic;

//整体动画
public class UIFlowListBase2 : MonoBehaviour 
{
	public UIDelegate.Dele OnEnd;
	public UIDelegate.Dele<float> OnItemFlowIng;
	
	protected float _delayTime;
	protected List<GameObject> _objList = new List<GameObject>();
	protected List<Vector3> _startPosList = new List<Vector3>();
	protected List<Vector3> _endPosList = new List<Vector3>();
	protected iTween.EaseType _flowType =  iTween.EaseType.spring;
	protected float _lastTime = 1f;
	
	public static UIFlowListBase2 Get(GameObject go)
	{
		UIFlowListBase2 item = go.transform.GetComponent<UIFlowListBase2>();
		if(item == null)
		{
			item = go.AddComponent<UIFlowListBase2>();						
		}		
		return item;
	}
	
	public virtual void StartFlow(List<GameObject> list, 
	                              List<Vector3> startPosList, 
	                              List<Vector3> endPosList, 
	                              float lastTime, float delayTime, iTween.EaseType flowType)
	{
		_objList = list;
		_startPosList = startPosList;
		_endPosList = endPosList;
		_lastTime = lastTime;
		_delayTime = delayTime;
		_flowType = flowType;
		
		// 初始化坐标
		_InitStartObj();
		
		// Stopping first keeps a restart from running two tweens that both drive _FlowIn.
		iTween.Stop(gameObject);
		iTween.ValueTo (gameObject, iTween.Hash ("from", 0f, "to", 1f, "time", _lastTime, "delay", delayTime, "easetype", flowType,
			"onupdatetarget", gameObject, "onupdate", "_FlowIn",
			"oncompletetarget", gameObject, "oncomplete", "EndFlow",
			"ignoretimescale", false));	
	}
	
	// 初始化坐标
	private void _InitStartObj()
	{
		for(int i = 0; i < _objList.Count; i++)
		{
			// Objects wait at their start positions during the delay instead of where an earlier
			// run left them.
			_objList[i].transform.localPosition = _startPosList[i];
		}
	}
	
	protected virtual void _FlowIn (float value)
	{
		for(int i = 0; i < _objList.Count; i++)
		{
			// Example: start (0,0,0), end (0,-50,0) and progress 0.4 give (0,-20,0).
			Vector3 currentV = (_endPosList[i] - _startPosList[i]) * value;
			Vector3 start = _startPosList[i];
			_objList[i].transform.localPosition = start + currentV;
		}
		
		if(OnItemFlowIng != null)
		{
			OnItemFlowIng(value);
		}
	}
	
	/// <summary>
	/// Ends the flow.
	/// </summary>
	public virtual void EndFlow()
	{
		_FlowIn(1f);
		// 方便回滚
		Stop();
		if(OnEnd != null)
		{
			OnEnd();
		}
	}
	
	/// <summary>
	/// Stops the tween without moving the objects any further and without raising OnEnd.
	/// </summary>
	public virtual void Stop()
	{
		iTween.Stop(gameObject);
	}
}
