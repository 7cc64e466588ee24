/*
 * Plays a list of objects one after another. Each object gets a UIFlowIndexItem that moves it from
 * its start position to its end position, and that item's end callback starts the next index. The
 * object list and the two position lists are read by the same index, so both position lists need
 * at least as many entries as the object list. OnEnd is raised after the last item, or when
 * OnBreakTest returns true after an item ends.
 */
using UnityEngine;
using System.Collections.Generic;

public class UIFlowListBase : MonoBehaviour
{
	public UIDelegate.BoolDele OnBreakTest;
	public UIDelegate.Dele<GameObject, float> OnItemFlowIng;
	public UIDelegate.Dele<GameObject> OnItemStart;
	public UIDelegate.Dele<GameObject> OnItemEnd;
	public UIDelegate.Dele OnEnd;
	
	protected float _delayTime;
	
	protected List<GameObject> _objList = new List<GameObject>();
	protected List<Vector3> _startPosList = new List<Vector3>();
	protected List<Vector3> _endPosList = new List<Vector3>();
	protected iTween.EaseType _flowType =  iTween.EaseType.spring;
	protected float _lastTime = 1f;
	
	public static UIFlowListBase Get(GameObject go)
	{
		UIFlowListBase item = go.transform.GetComponent<UIFlowListBase>();
		if(item == null)
		{
			item = go.AddComponent<UIFlowListBase>();						
		}		
		return item;
	}
	
	/// <summary>
	/// Overloads that omit the delay or the easing keep the value last set on this component, which
	/// starts as zero delay and spring easing. The lists are stored by reference and not copied, so
	/// changing them during a run changes the run.
	/// </summary>
	public virtual void StartFlow(List<GameObject> list, 
	                              List<Vector3> startPosList, 
	                              List<Vector3> endPosList, 
	                              float lastTime)
	{
		_objList = list;
		_startPosList = startPosList;
		_endPosList = endPosList;
		_lastTime = lastTime;
		
		_SetVisible();
		
		_StartFlowID(0);
	}
	
	public virtual void StartFlow(List<GameObject> list, 
	                              List<Vector3> startPosList, 
	                              List<Vector3> endPosList, 
	                              float lastTime, float delayTime)
	{
		_objList = list;
		_startPosList = startPosList;
		_endPosList = endPosList;
		_lastTime = lastTime;
		_delayTime = delayTime;
		
		_SetVisible();
		
		_StartFlowID(0);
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
		
		_SetVisible();
		
		_StartFlowID(0);
	}
	
	public virtual void EndFlow()
	{
		
	}
	
	#region 开始逐项动画
	
	private void _SetVisible()
	{
	}
	
	/// <summary>
	/// Starts the falow by index.
	/// </summary>
	protected virtual void _StartFlowID(int index)
	{
		// An index past the end goes to _EndFlowID with index + 1, which is also past the end and
		// so runs the finish branch. An empty list therefore ends at once with OnEnd.
		if(_objList.Count > index)
		{
			GameObject go = _objList[index];
			Vector3 startPos = _startPosList[index];
			Vector3 endPos = _endPosList[index];
			
			
			UIFlowIndexItem item = _GetFlowItem(_objList[index]);
			
			// The object is activated before OnItemStart runs.
			_objList[index].SetActive(true);
			if(OnItemStart != null)
			{
				OnItemStart(item.gameObject);
			}
			
			// These are assigned rather than added, so handlers from an earlier run on the same
			// object are replaced and the item reports only to this list.
			item.OnFlowEnd = _EndFlowID;
			item.OnFlowIng = _FlowIng;
			float delay = _getDelayTime(index);
			// The item's offset is end minus start plus _getDeltaPos; for example, start (0,0,0),
			// end (100,0,0) and a zero delta give (100,0,0).
			item.StartFlow(index, startPos, _getDeltaPos(index) + endPos - startPos, _lastTime, delay, _flowType);
		}
		else
		{
			_EndFlowID(index + 1);
		}
	}
	
	protected virtual float _getDelayTime(int index)
	{
		return _delayTime;
	}
	
	protected virtual UIFlowIndexItem _GetFlowItem(GameObject go)
	{
		return UIFlowIndexItem.Get(go);
	}
	
	protected virtual void _FlowIng(int index, float value)
	{
		if(OnItemFlowIng != null)
		{
			OnItemFlowIng(_objList[index].gameObject, value);
		}
	}
	
	protected virtual void _EndItem(int index)
	{
		if(OnItemEnd != null)
		{
			OnItemEnd(_objList[index].gameObject);
		}
	}
	
	/// <summary>
	/// Callberes when falow end by index.
	/// </summary>
	protected virtual void _EndFlowID(int index)
	{
		// OnItemEnd fires before the break test, so a stopped run still reports the item that just
		// ended.
		if(_objList.Count > index)
		{
			bool isBreak = false;
			
			_EndItem(index);
			
			if(OnBreakTest != null)
			{
				isBreak = OnBreakTest();
			}
			
			if(isBreak)
			{
				_TreOnEnd();
			}
			else
			{
				_StartFlowID(index + 1);
			}
		}
		else
		{
			// This branch is reached only past the last item. Bound flows start before OnEnd, and
			// a break skips them.
			_StartBoundFlows();
			_TreOnEnd();
		}
	}
	
	private void _TreOnEnd()
	{
		if(OnEnd != null)
		{
			OnEnd();
		}
	}
	
	#endregion
	
	protected virtual Vector3 _getDeltaPos(int index)
	{
		return Vector3.zero;
	}
	
	#region 开始附加弹动
	/// <summary>
	/// Startbounds the flows.
	/// </summary>
	protected virtual void _StartBoundFlows()
	{
	}
	
	protected virtual void _BoundFlow(int index)
	{
	}
	
	#endregion
}
