//==========================================================================
/// <summary>
/// event事件列表(一个参数)
/// </summary>
public class ViEventAsynList<T0>
{
    public ViEventAsynList() {}

    //调用
    public void Invoke(uint eventID, T0 param0)
    {
        // The walk uses the list's single built-in cursor. Advancing it before Exec lets a
        // callback detach itself during the call.
        _eventList.BeginIterator();
        while (!_eventList.IsEnd())
        {
            var node = _eventList.CurrentNode;
            // 先前进，回调中解除自己也不影响遍历
            _eventList.Next();
            // For a ViCallback<T0> this runs the delegate on the spot.
            node.Data.Exec(eventID, param0);
        }
    }

    //全部删除
    public void Clear()
    {
        _eventList.BeginIterator();
        while (!_eventList.IsEnd())
        {
            var node = _eventList.CurrentNode;
            _eventList.Next();
            // OnCallerClear unlinks each callback and drops its delegate. Advancing first keeps
            // the cursor valid while the list empties.
            node.Data.OnCallerClear();
        }
    }

    protected ViRefList2<ViCallbackInterface<T0>> _eventList = new ViRefList2<ViCallbackInterface<T0>>();
}

//==========================================================================
/// <summary>
/// event事件列表(两个参数)，注册异步回调
/// </summary>
public class ViEventAsynList<T0, T1>
{
    public ViEventAsynList() {}

    //调用
    public void Invoke(uint eventID, T0 param0, T1 param1)
    {
        _eventList.BeginIterator();
        while (!_eventList.IsEnd())
        {
            var node = _eventList.CurrentNode;
            _eventList.Next();
            // For a ViAsynCallback, Exec only records the arguments and queues the callback, and
            // the delegate runs at the next ViAsynDelegateInterface.Update. A ViCallback attached
            // through ViEventList runs right here.
            node.Data.Exec(eventID, param0, param1);
        }
    }

    //全部删除
    public void Clear()
    {
        _eventList.BeginIterator();
        while (!_eventList.IsEnd())
        {
            var node = _eventList.CurrentNode;
            _eventList.Next();
            node.Data.OnCallerClear();
        }
    }

    //注册
    public void Attach(ViAsynCallback<T0, T1> node, ViAsynCallback<T0, T1>.Callback dele) { node.Attach(dele, _eventList); }

    /// <summary>
    /// Protected so derived lists can put other callback kinds into the same list, mixing immediate
    /// and queued handlers. Attach on a ViAsynCallback replaces its earlier registration, because
    /// that Attach calls End first.
    /// </summary>
    protected ViRefList2<ViCallbackInterface<T0, T1>> _eventList = new ViRefList2<ViCallbackInterface<T0, T1>>();
}

//==========================================================================
/// <summary>
/// event事件列表(两个参数)，还可注册同步回调
/// </summary>
public class ViEventList<T0, T1> : ViEventAsynList<T0, T1>
{
    /// <summary>
    /// Synchronous ViCallback handlers attached here share the list with asynchronous ones and are
    /// invoked in registration order.
    /// </summary>
    public ViEventList() {}
    //注册
    public void Attach(ViCallback<T0, T1> node, ViCallback<T0, T1>.Callback dele) { node.Attach(dele, _eventList); }
}

//==========================================================================
/// <summary>
/// tuple事件列表，还可注册同步的tuple回调
/// </summary>
public class ViEventTupleList : ViAsynEventTupleList
{
    public ViEventTupleList() {}

    /// <summary>
    /// Each overload passes the inherited _eventList to that callback type's internal Attach, which
    /// links its node there.
    /// </summary>
    public void Attach(ViTupleCallback node, ViTupleCallback.Callback dele) { node.Attach(dele, _eventList); }
    public void Attach<T0>(ViTupleCallback<T0> node, ViTupleCallback<T0>.Callback dele) { node.Attach(dele, _eventList); }
    public void Attach<T0, T1>(ViTupleCallback<T0, T1> node, ViTupleCallback<T0, T1>.Callback dele) { node.Attach(dele, _eventList); }
}
