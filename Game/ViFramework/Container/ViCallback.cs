//==========================================================================
/// <summary>
/// event回调类
/// </summary>
public class ViCallback<T0> : ViCallbackInterface<T0>
{
    //回调函数定义
    public delegate void Callback(uint eventID, T0 param0);
    public ViCallback() {}

    public Callback Delegate { get { return _delegate; } }
    /// <summary>
    /// Registered means the node sits in an event list. End and OnCallerClear both unlink it.
    /// </summary>
    public bool Active { get { return _node.IsAttach(); } }

    /// <summary>
    /// End and OnCallerClear do the same three steps here: forget the delegate, unlink from the
    /// event list and drop the node's back reference.
    /// </summary>
    public void End() { _delegate = null; _node.Detach(); _node.Data = null; }
    public void OnCallerClear() { _delegate = null; _node.Detach(); _node.Data = null; }

    /// <summary>
    /// The delegate is called directly, so it runs synchronously inside the event list's Invoke, in
    /// registration order.
    /// </summary>
    public void Exec(uint eventID, T0 param0) { _delegate(eventID, param0); }

    /// <summary>
    /// Attach does not call End. Push unlinks the node first, so attaching to another list moves
    /// the callback and replaces its delegate.
    /// </summary>
    internal void Attach(Callback dele, ViRefList2<ViCallbackInterface<T0>> list)
    {
        _delegate = dele;
        _node.Data = this;
        list.Push(_node);
    }

    private Callback _delegate = null;
    private ViRefNode2<ViCallbackInterface<T0>> _node = new ViRefNode2<ViCallbackInterface<T0>>();
}

//==========================================================================
/// <summary>
/// 异步event回调类：事件触发时记下参数，在ViAsynDelegateInterface.Update时执行
/// </summary>
public class ViAsynCallback<T0, T1> : ViAsynDelegateInterface, ViCallbackInterface<T0, T1>
{
    //回调函数定义
    public delegate void Callback(uint eventID, T0 param0, T1 param1);
    public ViAsynCallback() {}

    public Callback Delegate { get { return _delegate; } }
    //是否已注册
    public new bool Active { get { return _node.IsAttach(); } }
    //是否已经进入异步栈
    public bool AsynActive { get { return base.Active; } }

    //结束
    public new void End() { _delegate = null; _node.Detach(); _node.Data = null; _asynDele = null; _param0 = default(T0); _param1 = default(T1); base.End(); }
    //调用者销毁时调用
    public void OnCallerClear() { _delegate = null; _node.Detach(); _node.Data = null; }

    //事件触发，进入异步队列
    public void Exec(uint eventID, T0 param0, T1 param1)
    {
        // The delegate is copied when the event fires, so an OnCallerClear that follows still lets
        // this call run. Firing twice before Update keeps only the last arguments, because
        // _AttachAsyn never queues twice.
        _asynDele = _delegate;
        _eventID = eventID;
        _param0 = param0;
        _param1 = param1;
        _AttachAsyn();
    }

    internal override void _AsynExec()
    {
        // The stored call is copied to locals and cleared before the call. The delegate may then
        // fire Exec again and queue a fresh call for the next Update without that call being wiped
        // afterwards.
        Callback dele = _asynDele;
        T0 param0 = _param0;
        T1 param1 = _param1;
        _asynDele = null;
        _param0 = default(T0);
        _param1 = default(T1);
        dele(_eventID, param0, param1);
    }

    //注册
    internal void Attach(Callback dele, ViRefList2<ViCallbackInterface<T0, T1>> list)
    {
        // End here also clears any stored call and leaves the async queue, so re-registering drops
        // an event that fired but has not run yet. OnCallerClear keeps such a pending call, which
        // still runs on the next Update with the delegate captured in Exec.
        End();
        _delegate = dele;
        _node.Data = this;
        list.Push(_node);
    }

    private Callback _delegate = null;
    private Callback _asynDele = null;
    private uint _eventID = 0;
    private T0 _param0;
    private T1 _param1;
    private ViRefNode2<ViCallbackInterface<T0, T1>> _node = new ViRefNode2<ViCallbackInterface<T0, T1>>();
}

//==========================================================================
/// <summary>
/// 无参数的tuple回调类
/// </summary>
public class ViTupleCallback : ViTupleCallbackInterface
{
    public delegate void Callback(uint eventID);
    public ViTupleCallback() {}

    public bool Active { get { return _node.IsAttach(); } }
    public void End() { _delegate = null; _node.Detach(); _node.Data = null; }
    public void OnCallerClear() { _delegate = null; _node.Detach(); _node.Data = null; }
    /// <summary>
    /// The tuple is ignored; only the event ID reaches the delegate.
    /// </summary>
    public void Exec(uint eventID, ViTupleInterface tuple) { _delegate(eventID); }

    /// <summary>
    /// Like ViCallback.Attach, there is no End first, and Push moves the node out of any earlier
    /// list.
    /// </summary>
    internal void Attach(Callback dele, ViRefList2<ViTupleCallbackInterface> list)
    {
        _delegate = dele;
        _node.Data = this;
        list.Push(_node);
    }

    private Callback _delegate = null;
    private ViRefNode2<ViTupleCallbackInterface> _node = new ViRefNode2<ViTupleCallbackInterface>();
}
