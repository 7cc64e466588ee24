/// <summary>
/// 全局定时器。
/// 时间单位为1/100秒：Time1970(SeverTime)为服务器的1970时间，由服务器的累计时间加上Start时的差值得到；
/// 定时节点挂在两级时间轮上，时间轮按本地流逝的时间以span为刻度前进，服务器校时不影响定时节点
/// </summary>
public static class ViTimerInstance
{
    //服务器累计时间(秒)
    public static double Time { get { return _accumulateTime * 0.01; } }
    //本地流逝时间(秒)
    public static double LocalTime { get { return _localTime; } }
    //服务器1970时间
    public static long Time1970 { get { return _accumulateTime + _time1970Offset; } }
    public static long SeverTime { get { return Time1970; } }

    /// <summary>
    /// 启动。再次Start只更新时间，已经挂上的定时节点保留
    /// </summary>
    public static void Start(long time1970, long timeAccumulate, uint span, uint rollSize0, uint rollSize1)
    {
        _accumulateTime = timeAccumulate;
        // Example: time1970 5000 with timeAccumulate 200 gives an offset of 4800, so Time1970
        // stays at the accumulated time plus 4800 as Update and SetTime change it.
        _time1970Offset = time1970 - timeAccumulate;
        // The wheels and _span are built only on the first Start; later calls keep the first span
        // and sizes.
        if (_roll0 == null)
        {
            _span = span > 0 ? span : 1;
            _roll0 = _NewRoll(rollSize0);
            _roll1 = _NewRoll(rollSize1);
        }
    }

    //服务器校时
    public static void SetTime(long timeAccumulate)
    {
        // Changes only the server clock; _localCenti and the wheel position are untouched, so
        // pending nodes keep their schedule.
        _accumulateTime = timeAccumulate;
    }

    /// <summary>
    /// 定时：span秒后执行一次dele
    /// </summary>
    public static void SetTime(ViTimeNode1 node, float span, ViTimeNode1.Callback dele)
    {
        node.Detach();
        node.SetDelegate(dele);
        // Delay in wheel ticks, rounded up: 1.5 s with _span 10 gives 150 / 10 = 15 ticks. A zero
        // or negative delay becomes 1, so a node never fires in the tick it was set.
        long ticks = (long)System.Math.Ceiling(span * 100.0 / _span);
        node._tick = _tick + (ticks > 0 ? ticks : 1);
        _Attach(node);
    }

    //每帧刷新
    public static void Update(float deltaTime)
    {
        _localTime += deltaTime;
        // Whole hundredths are taken and the fraction is carried: deltaTime 0.016 adds 1 and keeps
        // 0.6, so the next such frame adds 2.
        _centiRemain += deltaTime * 100.0;
        long centi = (long)_centiRemain;
        _centiRemain -= centi;
        _accumulateTime += centi;
        if (_roll0 == null)
        {
            // Before Start the clocks advance but there is no wheel, and _localCenti stays 0 until
            // then.
            return;
        }
        _localCenti += centi;
        long endTick = _localCenti / _span;
        while (_tick < endTick)
        {
            ++_tick;
            // 一级时间轮转完一圈，把二级时间轮的对应格子放下来
            if (_tick % _roll0.Length == 0)
            {
                // 先取出整格再挂：仍未到期的节点可能挂回同一格，边遍历边挂会一直遍历下去
                var list1 = _roll1[(_tick / _roll0.Length) % _roll1.Length];
                _cascade.Clear();
                list1.BeginIterator();
                while (!list1.IsEnd())
                {
                    _cascade.Add(list1.CurrentNode.Data);
                    list1.Next();
                }
                foreach (var node in _cascade)
                {
                    _Attach(node);
                }
            }
            var list = _roll0[_tick % _roll0.Length];
            list.BeginIterator();
            while (!list.IsEnd())
            {
                var node = list.CurrentNode.Data;
                // Advances before Detach and _Exec, so a callback that sets timers or detaches
                // nodes does not derail the walk.
                list.Next();
                if (node._tick <= _tick)
                {
                    node.Detach();
                    node._Exec();
                }
            }
        }
    }

    private static void _Attach(ViTimeNodeInterface node)
    {
        long size0 = _roll0.Length;
        // Example with 64 slots at _tick 100: tick 150 goes to roll0[22]; tick 300 goes to roll1[4
        // % roll1 length] and is moved down at _tick 256 into roll0[44].
        if (node._tick - _tick < size0)
        {
            _roll0[node._tick % size0].PushBack(node._node);
        }
        else
        {
            // 超出两级范围的节点每圈再检查一次
            _roll1[(node._tick / size0) % _roll1.Length].PushBack(node._node);
        }
    }

    private static ViRefList2<ViTimeNodeInterface>[] _NewRoll(uint size)
    {
        // A size of 0 still makes one slot, so the % in Update and _Attach never divides by zero.
        var roll = new ViRefList2<ViTimeNodeInterface>[size > 0 ? size : 1];
        for (int i = 0; i < roll.Length; ++i)
        {
            roll[i] = new ViRefList2<ViTimeNodeInterface>();
        }
        return roll;
    }

    private static long _accumulateTime;
    private static long _time1970Offset;
    private static double _localTime;
    private static double _centiRemain;
    private static long _localCenti;
    private static long _span = 1;
    private static long _tick;
    private static ViRefList2<ViTimeNodeInterface>[] _roll0;
    private static ViRefList2<ViTimeNodeInterface>[] _roll1;
    private static readonly System.Collections.Generic.List<ViTimeNodeInterface> _cascade = new System.Collections.Generic.List<ViTimeNodeInterface>();
}
