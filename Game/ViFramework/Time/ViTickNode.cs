/// <summary>
/// 每帧刷新的节点
/// </summary>
public class ViTickNode
{
    public delegate void Callback(float deltaTime);

    public ViTickNode()
    {
        // Lets Update get from a list node back to the ViTickNode that owns it.
        _node.Data = this;
    }

    public bool IsAttach() { return _node.IsAttach(); }
    public void Attach(Callback dele) { _delegate = dele; _list.Push(_node); }
    public void Detach() { _delegate = null; _node.Detach(); }

    public static void Update(float deltaTime)
    {
        _list.BeginIterator();
        while (!_list.IsEnd())
        {
            var tickNode = _list.CurrentNode.Data;
            // Moves on before the callback runs, so a callback that Detaches its own node does not
            // leave the loop standing on a removed node.
            _list.Next();
            tickNode._delegate(deltaTime);
        }
    }

    private Callback _delegate;
    private ViRefNode2<ViTickNode> _node = new ViRefNode2<ViTickNode>();
    private static ViRefList2<ViTickNode> _list = new ViRefList2<ViTickNode>();
}

/// <summary>
/// 低频刷新的节点：累计时间，每过Span秒带着累计的时间刷新一次
/// </summary>
public class ViLodTickNode
{
    public delegate void Callback(float deltaTime);

    public ViLodTickNode()
    {
        _node.Data = this;
    }

    public bool IsAttach() { return _node.IsAttach(); }
    /// <summary>
    /// Each Attach restarts the accumulated time from 0.
    /// </summary>
    public void Attach(float span, Callback dele) { _span = span; _accumulate = 0; _delegate = dele; _list.Push(_node); }
    public void Detach() { _delegate = null; _node.Detach(); }

    public static void Update(float deltaTime)
    {
        _list.BeginIterator();
        while (!_list.IsEnd())
        {
            var tickNode = _list.CurrentNode.Data;
            _list.Next();
            tickNode._accumulate += deltaTime;
            if (tickNode._accumulate >= tickNode._span)
            {
                // Example: span 0.5 with 0.2-second frames fires on the third frame with 0.6, and
                // the counter goes back to 0, not to the 0.1 overshoot.
                float accumulate = tickNode._accumulate;
                tickNode._accumulate = 0;
                tickNode._delegate(accumulate);
            }
        }
    }

    private float _span;
    private float _accumulate;
    private Callback _delegate;
    private ViRefNode2<ViLodTickNode> _node = new ViRefNode2<ViLodTickNode>();
    private static ViRefList2<ViLodTickNode> _list = new ViRefList2<ViLodTickNode>();
}
