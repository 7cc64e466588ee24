/// <summary>
/// 距离通知：每帧比较两个位置的水平距离与范围。
/// ViDistNotifier在每次进出范围时通知(保持挂载)；ViDistInNotifier在进入范围时、ViDistOutNotifier在离开范围时通知一次并解除
/// </summary>
public class ViDistNotifier
{
    public delegate void Callback(ViDistNotifier notifier);

    public ViDistNotifier()
    {
        // The node points back at its notifier so that _UpdateList can recover it from the list.
        _node.Data = this;
    }

    public bool IsAttach() { return _node.IsAttach(); }
    /// <summary>
    /// Detach clears the callback as well as leaving the list.
    /// </summary>
    public void Detach() { _callback = null; _node.Detach(); }

    public void Start(ViProvider<ViVector3> self, ViProvider<ViVector3> target, float range, Callback dele)
    {
        _self = self;
        _target = target;
        // The squared range is compared with the squared horizontal distance, so no square root is
        // needed; a range of 3 is stored as 9.
        _range2 = range * range;
        _callback = dele;
        // The state at Start is recorded silently, so only later changes can fire. An In notifier
        // started already inside fires only after it leaves and re-enters.
        _inRange = ViVector3.DistanceH2(self.Value, target.Value) <= _range2;
        // _List is virtual, so each subclass joins its own static list and must be driven by its
        // own UpdateList.
        _List().Push(_node);
    }

    //是否在范围内
    public bool InRange { get { return _inRange; } }

    protected virtual ViRefList2<ViDistNotifier> _List() { return _list; }
    //范围状态改变后是否通知并解除
    protected virtual bool _Reached(bool inRange, out bool end) { end = false; return true; }

    protected static void _UpdateList(ViRefList2<ViDistNotifier> list)
    {
        list.BeginIterator();
        while (!list.IsEnd())
        {
            var notifier = list.CurrentNode.Data;
            // The iterator moves on before the notifier can detach itself inside this step.
            list.Next();
            bool inRange = ViVector3.DistanceH2(notifier._self.Value, notifier._target.Value) <= notifier._range2;
            if (inRange == notifier._inRange)
            {
                // No transition means no callback.
                continue;
            }
            notifier._inRange = inRange;
            bool end;
            if (notifier._Reached(inRange, out end))
            {
                // The callback is saved first because Detach sets _callback to null.
                var dele = notifier._callback;
                if (end)
                {
                    notifier.Detach();
                }
                dele(notifier);
            }
        }
    }

    public static void UpdateList() { _UpdateList(_list); }

    private ViProvider<ViVector3> _self;
    private ViProvider<ViVector3> _target;
    private float _range2;
    private Callback _callback;
    private bool _inRange;
    private ViRefNode2<ViDistNotifier> _node = new ViRefNode2<ViDistNotifier>();
    private static ViRefList2<ViDistNotifier> _list = new ViRefList2<ViDistNotifier>();
}

public class ViDistInNotifier : ViDistNotifier
{
    protected override ViRefList2<ViDistNotifier> _List() { return _list; }
    /// <summary>
    /// Leaving the range only updates _inRange, with no callback, and the notifier stays attached.
    /// </summary>
    protected override bool _Reached(bool inRange, out bool end) { end = inRange; return inRange; }
    public static new void UpdateList() { _UpdateList(_list); }
    private static ViRefList2<ViDistNotifier> _list = new ViRefList2<ViDistNotifier>();
}

public class ViDistOutNotifier : ViDistNotifier
{
    protected override ViRefList2<ViDistNotifier> _List() { return _list; }
    /// <summary>
    /// Entering the range is recorded silently. The first exit fires the callback once and
    /// detaches.
    /// </summary>
    protected override bool _Reached(bool inRange, out bool end) { end = !inRange; return !inRange; }
    public static new void UpdateList() { _UpdateList(_list); }
    private static ViRefList2<ViDistNotifier> _list = new ViRefList2<ViDistNotifier>();
}
