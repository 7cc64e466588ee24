/*
 * Counts outstanding named works in a set. Reset stores the callback and forgets old works, Wait
 * adds a name, and the Complete that removes the last name fires the callback once and clears it.
 * Waiting on one name twice counts once, and with no Wait the callback never fires.
 */
using System.Collections.Generic;

/// <summary>
/// 异步顺序工作事件：Wait登记要等的工作，全部Complete后回调一次
/// </summary>
public class ViWorkFlowEvent
{
    public delegate void Callback();

    public ViWorkFlowEvent() {}

    //重新开始，清除等待的工作
    public void Reset(Callback dele)
    {
        _callback = dele;
        _works.Clear();
    }

    //登记一个要等待的工作
    public void Wait(string work)
    {
        _works.Add(work);
    }

    //完成一个工作；不在等待中的工作忽略
    public void Complete(string work)
    {
        if (!_works.Remove(work))
        {
            return;
        }
        if (_works.Count == 0 && _callback != null)
        {
            var dele = _callback;
            _callback = null;
            dele();
        }
    }

    private Callback _callback;
    private HashSet<string> _works = new HashSet<string>();
}
