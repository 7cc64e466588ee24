//==========================================================================
/// <summary>
/// 异步回调接口。_AttachAsyn后进入异步队列，在下一次Update时执行_AsynExec
/// </summary>
public abstract class ViAsynDelegateInterface : ViDoubleLinkNode1<ViAsynDelegateInterface>
{
    protected ViAsynDelegateInterface() {}

    //是否已经进入异步队列
    public bool Active { get { return IsAttach(); } }
    //从异步队列中删除
    public void End() { Detach(); }

    //进入异步队列
    protected void _AttachAsyn()
    {
        // A second attach is ignored, so an object queued several times before the next Update
        // runs only once.
        if (!IsAttach())
        {
            _asynList.PushBack(this);
        }
    }

    //异步回调，由Update调用
    internal abstract void _AsynExec();

    //每帧刷新，执行所有已进入队列的回调
    public static void Update()
    {
        // 先取出当前队列，执行中新进入队列的回调等下一次Update
        _currentList.PushBack(_asynList);
        // Each node is detached before it runs, so _AsynExec may call _AttachAsyn again. The node
        // then lands in _asynList and waits for the next Update rather than running again in this
        // loop.
        while (_currentList.IsNotEmpty())
        {
            var node = (ViAsynDelegateInterface)_currentList.GetHead();
            node.Detach();
            node._AsynExec();
        }
    }

    /// <summary>
    /// Pending queue that _AttachAsyn fills. _currentList holds nodes only while Update drains
    /// them.
    /// </summary>
    private static ViDoubleLink1<ViAsynDelegateInterface> _asynList = new ViDoubleLink1<ViAsynDelegateInterface>();
    private static ViDoubleLink1<ViAsynDelegateInterface> _currentList = new ViDoubleLink1<ViAsynDelegateInterface>();
}
