/// <summary>
/// 定时节点接口。挂在ViTimerInstance的时间轮上，到时后解除并执行
/// </summary>
public abstract class ViTimeNodeInterface
{
    protected ViTimeNodeInterface()
    {
        // The timer wheel lists hold _node, and Data lets them reach the node that owns it.
        _node.Data = this;
    }

    //是否在等待中
    public bool IsAttach() { return _node.IsAttach(); }
    //取消
    public void Detach() { _node.Detach(); }

    //到时执行
    internal abstract void _Exec();

    //到时的时间刻度
    internal long _tick;
    internal ViRefNode2<ViTimeNodeInterface> _node = new ViRefNode2<ViTimeNodeInterface>();
}

/// <summary>
/// 单次定时节点
/// </summary>
public class ViTimeNode1 : ViTimeNodeInterface
{
    public delegate void Callback(ViTimeNodeInterface node);

    public ViTimeNode1() {}

    internal void SetDelegate(Callback dele) { _delegate = dele; }

    /// <summary>
    /// ViTimerInstance.Update calls this after it has already detached the node.
    /// </summary>
    internal override void _Exec()
    {
        // 回调中可以再次SetTime本节点
        var dele = _delegate;
        // Cleared before the call, so a fired node keeps no callback unless the callback sets a
        // new one through SetTime.
        _delegate = null;
        if (dele != null)
        {
            dele(this);
        }
    }

    private Callback _delegate;
}
