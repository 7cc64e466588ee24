//==========================================================================
/// <summary>
/// event事件列表
/// </summary>
public class ViEventList<T0> : ViEventAsynList<T0>
{
    //构造函数
    public		ViEventList()								{}
    //注册
    public void	Attach	(ViCallback<T0>						node, ViCallback<T0>.Callback dele)	{node.Attach(dele, _eventList);}
}
//==========================================================================
/// <summary>
/// event回调类
/// </summary>
public class ViCallback<T0, T1> : ViCallbackInterface<T0, T1>
{
    //回调函数定义
    public delegate void				Callback(uint eventID, T0 param0, T1 param1);
    //构造函数
    public							ViCallback()					{}

    //取回调函数
    public Callback					Delegate			{get{return _delegate;}}
    //是否已注册
    public bool						Active				{get{return _node.IsAttach();}}

    //结束
    public void						End					()								{_delegate = null;_node.Detach();_node.Data = null;}
    //调用者销毁时调用
    public void						OnCallerClear		()								{_delegate = null;_node.Detach();_node.Data = null;}

    //执行回调
    public void						Exec				(uint eventID, T0 param0, T1 param1) {_delegate(eventID, param0, param1);}

    //注册
    internal void					Attach				(Callback dele, ViRefList2<ViCallbackInterface<T0, T1>> list)
    {
        // Store the delegate before the node is linked, so anything walking the list already finds
        // a callback it can run.
        _delegate	= dele;
        // The node points back to its owner; list walkers reach this callback only through the
        // node's Data.
        _node.Data	= this;
        // Attach does not detach the node first. Call End before moving a callback to another
        // list.
        list.Push(_node);
    }

    //数据定义
    private Callback					_delegate		= null;		//函数指针
    /// <summary>
    /// Each callback owns one node, created with it and reused across attach and detach cycles. End
    /// and OnCallerClear unlink it and clear its Data so it no longer references this callback.
    /// </summary>
    private ViRefNode2<ViCallbackInterface<T0, T1>>	_node			= new ViRefNode2<ViCallbackInterface<T0, T1>>();
}
//==========================================================================
/// <summary>
/// event回调接口
/// </summary>
public abstract class ViFramEndCallbackInterface : ViDoubleLinkNode1<ViFramEndCallbackInterface>
{																	//-模板，用来方便处理异步消息
    //构造函数
    protected					ViFramEndCallbackInterface	()									{}

    //回调调用,在删除之前必须要取出回调函数地址
    internal abstract void		_OnExec						();									//-异步回调调用

    //每帧刷新
    static public void			Update						()									//-统一分发异步调用
    {
        // Hand the callbacks queued so far to the working list. Callbacks queued by AsynExec while
        // the loop below runs go into _callbackList, not the list being drained, so they wait for
        // a later Update.
        _currentList.PushBack(_callbackList);
        // The loop only moves forward because each _OnExec removes its own node from the list.
        // ViFramEndCallback0 does this with base.Detach before calling the delegate.
        while (_currentList.IsNotEmpty())
        {
            // The head node is fetched fresh on every pass, since the previous callback may have
            // unlinked other nodes.
            ViFramEndCallbackInterface node = _currentList.GetHead() as ViFramEndCallback0;
            // For ViFramEndCallback0, _OnExec detaches the node, clears the stored delegate and
            // then invokes it. The callback can therefore queue itself again without being lost.
            node._OnExec();
        }
    }

    //全部删除
    static public void			Clear						()									//-清除所有异步回调
    {
        // Drops callbacks that are queued but not yet handed to a dispatch pass.
        _callbackList.	Clear();
        // Also drops any nodes still in the working list, for example when Clear is called from
        // inside a callback during Update.
        _currentList.	Clear();
    }

    //注册回调函数
    static protected ViDoubleLink1<ViFramEndCallbackInterface>	_callbackList	= new ViDoubleLink1<ViFramEndCallbackInterface>();
    /// <summary>
    /// The working list is used only inside Update. It holds the batch being dispatched, kept apart
    /// from new arrivals.
    /// </summary>
    static private ViDoubleLink1<ViFramEndCallbackInterface>	_currentList	= new ViDoubleLink1<ViFramEndCallbackInterface>();
}
//==========================================================================
/// <summary>
/// event调用类
/// </summary>
public class ViFramEndCallback0 : ViFramEndCallbackInterface
{
    //回调函数定义
    public delegate void		Callback();

    //构造函数
    public						ViFramEndCallback0	()							{}

    //是否已经进入异步栈
    public bool					IsAttach			()							{return base.IsAttach();}
    //从异步栈中删除
    public void					Detach				()							{_delegate = null;	base.Detach();}

    //异步调用
    public void					AsynExec			(Callback dele)				{_delegate = dele;_callbackList.PushBack(this);}
    //异步回调
    internal override void		_OnExec				()							{base.Detach();Callback dele = _delegate;_delegate = null;dele();}

    /// <summary>
    /// Set by AsynExec and cleared by Detach. _OnExec clears it before invoking, so a delegate that
    /// calls AsynExec again keeps its new value.
    /// </summary>
    private Callback			_delegate		= null;							//-保存异步调用的函数指针
}
//==========================================================================
/// <summary>
/// tuple回调类
/// </summary>
public class ViAsynTupleCallback : ViAsynDelegateInterface, ViTupleCallbackInterface
{
    //回调函数定义
    public delegate void				Callback(uint eventID);
    //构造函数
    public							ViAsynTupleCallback()			{}

    //取回调函数
    public Callback					Delegate			{get{return _delegate;}}
    //是否已注册
    public bool						Active				{get{return _node.IsAttach();}}
    //是否已经进入异步栈
    public bool						AsynActive			{get{return base.Active;}}

    //结束
    public void						End					()								{_delegate = null;_node.Detach();_node.Data = null;_asynDele=null;base.End();}
    //调用者销毁时调用
    public void						OnCallerClear		()								{_delegate = null;_node.Detach();_node.Data = null;}

    //执行回调
    public void						Exec				()								{if(AsynActive)	{base.End();_AsynExec();}}
    //执行回调
    public void						Exec				(uint eventID, ViTupleInterface tuple){_asynDele = _delegate;_eventID = eventID;_AttachAsyn();}

    //执行异步回调
    internal override void			_AsynExec			()
    {
        // Copy the pending delegate to a local before clearing the field.
        Callback dele = _asynDele;
        // Clearing before the call matters. If dele triggers Exec on this same callback, the new
        // _asynDele it stores survives instead of being wiped after dele returns.
        _asynDele = null;
        // The event id is the one saved by the most recent Exec(eventID, tuple). The tuple itself
        // is never passed on by this parameterless variant.
        dele(_eventID);
    }

    //注册
    internal void					Attach				(Callback dele, ViRefList2<ViTupleCallbackInterface> list)
    {
        // End first, so re-attaching unlinks the node from any previous list and drops a pending
        // asynchronous call.
        End();
        // After End has reset everything, install the new delegate.
        _delegate	= dele;
        // Back-reference used when list walkers call Exec or OnCallerClear through the node.
        _node.Data	= this;
        // The node now receives every Invoke made on this list.
        list.Push(_node);
    }

    //数据定义
    private Callback				_delegate		= null;		//函数指针
    /// <summary>
    /// A snapshot of _delegate taken at Exec time. OnCallerClear does not touch it, so a call
    /// queued before the caller was cleared still runs. End does clear it.
    /// </summary>
    private Callback				_asynDele		= null;		//异步函数指针
    /// <summary>
    /// Holds the id between Exec and dispatch. A second Exec before dispatch overwrites the first
    /// value.
    /// </summary>
    private uint					_eventID		= 0;		//事件ID
    /// <summary>
    /// Node owned by this callback and linked into a ViRefList2 of tuple callbacks.
    /// </summary>
    private ViRefNode2<ViTupleCallbackInterface>	_node			= new ViRefNode2<ViTupleCallbackInterface>();	//tuple节点
}
//==========================================================================
/// <summary>
/// tuple回调类
/// </summary>
public class ViTupleCallback<T0> : ViTupleCallbackInterface
{
    //回调函数定义
    public delegate void		Callback(uint eventID, T0 param0);
    //构造函数
    public						ViTupleCallback()			{}

    //取回调函数
    public Callback				Delegate			{get{return _delegate;}}
    //是否已注册
    public bool					Active				{get{return _node.IsAttach();}}

    //结束
    public void					End					()								{_delegate = null;_node.Detach();_node.Data = null;}
    //调用者销毁时调用
    public void					OnCallerClear		()								{_delegate = null;_node.Detach();_node.Data = null;}

    //执行回调
    public void					Exec				(uint eventID, ViTupleInterface tuple)
    {
        // The tuple is null when Invoke(eventID) is used with no parameters, and the cast also
        // fails for a tuple of another shape. In both cases data is null.
        ViTuple<T0>	data = tuple as ViTuple<T0>;
        // A missing or mismatched payload makes this listener skip the event silently, with no
        // error.
        if(data!=null){_delegate(eventID, data._value0);}
    }

    //注册
    internal void				Attach				(Callback dele, ViRefList2<ViTupleCallbackInterface> list)
    {
        // As in ViCallback, Attach does not detach first. Moving the node to another list needs
        // End before it.
        _delegate	= dele;
        _node.Data	= this;
        list.Push(_node);
    }

    //数据定义
    private Callback			_delegate		= null;		//函数指针
    /// <summary>
    /// A node owned by the callback, reused for each registration.
    /// </summary>
    private ViRefNode2<ViTupleCallbackInterface>	_node			= new ViRefNode2<ViTupleCallbackInterface>();	//tuple节点
}
//==========================================================================
/// <summary>
/// tuple回调类
/// </summary>
public class ViAsynTupleCallback<T0> : ViAsynDelegateInterface, ViTupleCallbackInterface
{
    //回调函数定义
    public delegate void				Callback(uint eventID, T0 param0);
    //构造函数
    public							ViAsynTupleCallback()			{}

    //取回调函数
    public Callback					Delegate			{get{return _delegate;}}
    //是否已注册
    public bool						Active				{get{return _node.IsAttach();}}
    //是否已经进入异步栈
    public bool						AsynActive			{get{return base.Active;}}

    //结束
    public void						End					()								{_delegate = null;_node.Detach();_node.Data = null;_asynDele = null;_param0 = default(T0);base.End();}
    //调用者销毁时调用
    public void						OnCallerClear		()								{_delegate = null;_node.Detach();_node.Data = null;}

    //执行回调
    public void						Exec				()								{if(AsynActive)	{base.End();_AsynExec();}}
    //执行回调
    public void						Exec				(uint eventID, ViTupleInterface tuple)
    {
        // Only a ViTuple<T0> carries a payload this callback can deliver.
        ViTuple<T0>	data = tuple as ViTuple<T0>;
        // A null or differently shaped tuple queues nothing.
        if(data==null){return;}
        // Snapshot the delegate now, so a later OnCallerClear does not cancel this queued call.
        _asynDele	= _delegate;
        _eventID	= eventID;
        // The payload is copied into the callback. The tuple object is not kept for the deferred
        // call.
        _param0		= data._value0;
        // The actual invocation happens later in _AsynExec, or at once if Exec() is called while
        // the call is pending.
        _AttachAsyn();
    }

    //执行异步回调
    internal override void			_AsynExec			()
    {
        // Copy the delegate and argument into locals before resetting the fields.
        Callback dele	= _asynDele;
        T0 param0		= _param0;
        _asynDele = null;
        // Resetting _param0 to default releases a held reference before the callback runs. Because
        // the reset comes first, a re-entrant Exec from dele keeps its freshly stored parameter.
        _param0 = default(T0);
        // The id still comes from the field. It is the one stored by the last Exec.
        dele(_eventID, param0);
    }

    //注册
    internal void					Attach				(Callback dele, ViRefList2<ViTupleCallbackInterface> list)
    {
        // End clears the cached argument and any pending asynchronous call before rebinding.
        End();
        _delegate	= dele;
        _node.Data	= this;
        list.Push(_node);
    }

    //数据定义
    private Callback				_delegate		= null;		//函数指针
    private Callback				_asynDele		= null;		//异步函数指针
    private uint					_eventID		= 0;		//事件ID
    /// <summary>
    /// Holds the payload between Exec and dispatch. It is reset to default once dispatched or
    /// ended.
    /// </summary>
    private T0						_param0			;			//参数
    private ViRefNode2<ViTupleCallbackInterface>	_node			= new ViRefNode2<ViTupleCallbackInterface>();	//tuple节点
}
//==========================================================================
/// <summary>
/// tuple回调类
/// </summary>
public class ViTupleCallback<T0, T1> : ViTupleCallbackInterface
{
    //回调函数定义
    public delegate void		Callback(uint eventID, T0 param0, T1 param1);
    //构造函数
    public						ViTupleCallback()			{}

    //取回调函数
    public Callback				Delegate			{get{return _delegate;}}
    //是否已注册
    public bool					Active				{get{return _node.IsAttach();}}

    //结束
    public void					End					()								{_delegate = null;_node.Detach();_node.Data = null;}
    //调用者销毁时调用
    public void					OnCallerClear		()								{_delegate = null;_node.Detach();_node.Data = null;}

    //执行回调
    public void					Exec				(uint eventID, ViTupleInterface tuple)
    {
        // A two-value tuple is required. A ViTuple<T0>, or the null passed by Invoke(eventID),
        // fails the cast.
        ViTuple<T0, T1>	data = tuple as ViTuple<T0, T1>;
        // Both values are delivered together from the same tuple.
        if(data!=null){_delegate(eventID, data._value0, data._value1);}
    }

    //注册
    internal void				Attach				(Callback dele, ViRefList2<ViTupleCallbackInterface> list)
    {
        _delegate	= dele;
        _node.Data	= this;
        list.Push(_node);
    }

    //数据定义
    private Callback			_delegate		= null;		//函数指针
    /// <summary>
    /// Node owned by this callback and linked into a tuple-callback list.
    /// </summary>
    private ViRefNode2<ViTupleCallbackInterface>	_node			= new ViRefNode2<ViTupleCallbackInterface>();	//tuple节点
}
//==========================================================================
/// <summary>
/// tuple回调类
/// </summary>
public class ViAsynTupleCallback<T0, T1> : ViAsynDelegateInterface, ViTupleCallbackInterface
{
    //回调函数定义
    public delegate void				Callback(uint eventID, T0 param0, T1 param1);
    //构造函数
    public							ViAsynTupleCallback()			{}

    //取回调函数
    public Callback					Delegate			{get{return _delegate;}}
    //是否已注册
    public bool						Active				{get{return _node.IsAttach();}}
    //是否已经进入异步栈
    public bool						AsynActive			{get{return base.Active;}}

    //结束
    public void						End					()								{_delegate = null;_node.Detach();_node.Data = null;_asynDele = null;_param0 = default(T0);_param1 = default(T1);base.End();}
    //调用者销毁时调用
    public void						OnCallerClear		()								{_delegate = null;_node.Detach();_node.Data = null;}

    //执行回调
    public void						Exec				()								{if(AsynActive)	{base.End();_AsynExec();}}
    //执行回调
    public void						Exec				(uint eventID, ViTupleInterface tuple)
    {
        ViTuple<T0, T1>	data = tuple as ViTuple<T0, T1>;
        // A mismatched or absent payload is ignored without queuing anything.
        if(data==null){return;}
        _asynDele	= _delegate;
        _eventID	= eventID;
        _param0		= data._value0;
        _param1		= data._value1;
        // Both parameters are now cached, so the deferred call does not depend on the tuple
        // object.
        _AttachAsyn();
    }

    //执行异步回调
    internal override void			_AsynExec			()
    {
        Callback dele	= _asynDele;
        T0 param0		= _param0;
        T1 param1		= _param1;
        _asynDele = null;
        _param0 = default(T0);
        // Both cached fields are reset before the callback, keeping re-entrant Exec calls intact.
        _param1 = default(T1);
        dele(_eventID, param0, param1);
    }

    //注册
    internal void					Attach				(Callback dele, ViRefList2<ViTupleCallbackInterface> list)
    {
        // Re-attaching first cancels any pending call and clears both cached parameters through
        // End.
        End();
        _delegate	= dele;
        _node.Data	= this;
        list.Push(_node);
    }

    //数据定义
    private Callback				_delegate		= null;		//函数指针
    private Callback				_asynDele		= null;		//异步函数指针
    private uint					_eventID		= 0;		//事件ID
    private T0						_param0			;			//参数
    private T1						_param1			;			//参数
    private ViRefNode2<ViTupleCallbackInterface>	_node			= new ViRefNode2<ViTupleCallbackInterface>();	//tuple节点
}
//==========================================================================
/// <summary>
/// event事件列表
/// </summary>
public class ViAsynEventTupleList
{
    //构造函数
    public				ViAsynEventTupleList()		{}

    //调用
    public void			_Invoke	(uint eventID, ViTupleInterface tuple)
    {
        // The iterator state belongs to the list.
        _eventList.BeginIterator();
        while(!_eventList.IsEnd())
        {
            // Take the node before advancing the iterator.
            var node = _eventList.CurrentNode;
            // Advancing before Exec lets a callback detach its own node (End, OnCallerClear)
            // without breaking the walk.
            _eventList.Next();
            // Each listener checks the tuple type itself. One Invoke can therefore reach listeners
            // with different parameter shapes, and only the matching ones respond.
            node.Data.Exec(eventID, tuple);
        }
    }
    //调用
    public void	Invoke	(uint eventID)									{_Invoke(eventID, null);}
    //调用
    public void	Invoke	<T0>(uint eventID, T0 param0)					
    {
        // A new tuple is allocated on every call and shared by all listeners of this invoke.
        ViTuple<T0> param = new ViTuple<T0>();
        param._value0 = param0;
        _Invoke(eventID, param);
    }
    //调用
    public void	Invoke	<T0, T1>(uint eventID, T0 param0, T1 param1)	
    {
        // Same pattern with two values. Only listeners typed <T0, T1> accept it.
        ViTuple<T0, T1> param = new ViTuple<T0, T1>();
        param._value0 = param0;
        param._value1 = param1;
        _Invoke(eventID, param);
    }

    //全部删除
    public void			Clear	()								//-清除所有注册的回调
    {
        // Same walk as _Invoke, advancing before the node can be unlinked.
        _eventList.BeginIterator();
        while(!_eventList.IsEnd())
        {
            var node = _eventList.CurrentNode;
            _eventList.Next();
            // OnCallerClear detaches each node and clears its delegate. It leaves a call already
            // cached in _asynDele in place, so those calls can still run.
            node.Data.OnCallerClear();
        }
    }

    //注册
    public void		Attach	(ViAsynTupleCallback						node, ViAsynTupleCallback.Callback dele)		{node.Attach(dele, _eventList);}
    /// <summary>
    /// Generic overloads forward to the callback's own Attach, which binds the delegate to this
    /// list.
    /// </summary>
    public void		Attach	<T0>							(ViAsynTupleCallback<T0>					node, ViAsynTupleCallback<T0>.Callback dele){node.Attach(dele, _eventList);}
    public void		Attach	<T0, T1>						(ViAsynTupleCallback<T0, T1>				node, ViAsynTupleCallback<T0, T1>.Callback dele){node.Attach(dele, _eventList);}

    //数据定义
    protected ViRefList2<ViTupleCallbackInterface>	_eventList	= new ViRefList2<ViTupleCallbackInterface>();
}
//==========================================================================
/// <summary>
/// event事件列表
/// </summary>
public class ViAsynTupleCaller
{
    //构造函数
    public			ViAsynTupleCaller	()										{}
    //设置管理的id总数
    public void		SetSize				(uint size)								{_eventList.Resize(size);}

    //全部删除
    public 	void	Clear		()														//-清除所有事件列表
    {
        // Every per-id list is cleared so its callbacks are detached before the vector itself is
        // emptied.
        for(var a=0u;a<_eventList.Size;++a)
        {
            // Get is called with ids from 0 up to Size minus one.
            _eventList.Get(a).Clear();
        }
        // Emptying the vector after clearing the lists means no callback node is left pointing
        // into a dropped list.
        _eventList.Clear();
    }

    //调用
    public void		_Invoke		(uint eventId, ViTupleInterface tuple)					{var node = _eventList.Get(eventId);if(node==null){return;}node._Invoke(eventId, tuple);}
    //调用
    public void		Invoke		(uint eventId)											{_Invoke(eventId, null);}
    //调用
    public void		Invoke		<T0>(uint eventId, T0 param0)							
    {
        // The tuple is built once here and then routed to the list for this id.
        ViTuple<T0> param = new ViTuple<T0>();
        param._value0 = param0;
        _Invoke(eventId, param);
    }
    //调用
    public void		Invoke		<T0, T1>(uint eventId, T0 param0, T1 param1)			
    {
        // Two-value payload. Listeners attached with other type parameters ignore it.
        ViTuple<T0, T1> param = new ViTuple<T0, T1>();
        param._value0 = param0;
        param._value1 = param1;
        _Invoke(eventId, param);
    }

    //注册
    public	void	Attach	(uint eventId, ViAsynTupleCallback						node, ViAsynTupleCallback.Callback dele)		{var list = _eventList.Get(eventId);if(list==null){return;}list.Attach(node, dele);}
    /// <summary>
    /// When Get returns null for the id, the registration is dropped without notice, so SetSize
    /// must come first.
    /// </summary>
    public	void	Attach	<T0>(uint eventId, ViAsynTupleCallback<T0>				node, ViAsynTupleCallback<T0>.Callback dele){var list = _eventList.Get(eventId);if(list==null){return;}list.Attach(node, dele);}
    public	void	Attach	<T0, T1>(uint eventId, ViAsynTupleCallback<T0, T1>		node, ViAsynTupleCallback<T0, T1>.Callback dele){var list = _eventList.Get(eventId);if(list==null){return;}list.Attach(node, dele);}

    //数据定义
    protected ViSimpleVector<ViEventTupleList>	_eventList	= new ViSimpleVector<ViEventTupleList>();
}

/// <summary>
/// event事件列表
/// </summary>
public class ViTupleCaller : ViAsynTupleCaller
{
    //注册
    public	void	Attach	(uint eventId, ViTupleCallback							node, ViTupleCallback.Callback dele)			{var list = _eventList.Get(eventId);if(list==null){return;}list.Attach(node, dele);}
    /// <summary>
    /// Synchronous tuple callbacks go into the same per-id lists as the asynchronous ones. One
    /// Invoke can run some listeners at once and queue others for later.
    /// </summary>
    public	void	Attach	<T0>(uint eventId, ViTupleCallback<T0>					node, ViTupleCallback<T0>.Callback dele)		{var list = _eventList.Get(eventId);if(list==null){return;}list.Attach(node, dele);}
    public	void	Attach	<T0, T1>(uint eventId, ViTupleCallback<T0, T1>			node, ViTupleCallback<T0, T1>.Callback dele)	{var list = _eventList.Get(eventId);if(list==null){return;}list.Attach(node, dele);}
}
