/// <summary>
/// 异步执行者(如分帧加载)。Start后每帧由UpdateAll驱动，Update返回true表示完成，然后回调
/// </summary>
public abstract class ViAsynExecer
{
    public delegate void Callback(ViAsynExecer execer);

    protected ViAsynExecer()
    {
        // The node points back at its owner so UpdateAll can reach the execer through the list
        // node.
        _node.Data = this;
    }

    //是否在执行中
    public bool Active { get { return _node.IsAttach(); } }

    //开始执行
    public void Start(Callback dele)
    {
        _callback = dele;
        // Starting an active execer replaces its callback and moves its node to the tail, because
        // Push unlinks the node first.
        _execList.Push(_node);
    }

    //停止执行，不回调
    public void End()
    {
        _callback = null;
        _node.Detach();
    }

    //执行一帧，返回是否完成
    protected abstract bool _Update(float deltaTime);

    //驱动所有执行者
    public static void UpdateAll(float deltaTime)
    {
        _execList.BeginIterator();
        while (!_execList.IsEnd())
        {
            var execer = _execList.CurrentNode.Data;
            // The cursor advances before _Update, so an execer that ends itself, or is ended by a
            // callback, does not break the walk. ViRefList2._Detach also steps the cursor past a
            // removed node.
            _execList.Next();
            if (execer._Update(deltaTime))
            {
                // The callback is read before End clears it. End runs before the call so that the
                // callback can Start the execer again.
                var dele = execer._callback;
                execer.End();
                if (dele != null)
                {
                    dele(execer);
                }
            }
        }
    }

    private Callback _callback;
    private ViRefNode2<ViAsynExecer> _node = new ViRefNode2<ViAsynExecer>();
    private static ViRefList2<ViAsynExecer> _execList = new ViRefList2<ViAsynExecer>();
}
