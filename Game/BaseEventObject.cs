/*
 * Named event with an optional payload; the parameterless constructor uses the runtime type's full
 * name as the event name.
 */
using System;
using HayUtil;

/// <summary>
/// 可变模块加载队列事件类型
/// </summary>
public class BaseEventObject :iSimpleManagedObjectInterface
{
	public string sEventName;

	//事件附带数据对象
	public Object eventValue = null;

	public BaseEventObject()
	{
		sEventName = this.GetType().FullName;
	}

	public BaseEventObject(string eventName, Object ev)
	{
		eventValue = ev;
		sEventName = eventName;
	}
}
