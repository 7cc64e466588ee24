/*
 * A* search over a graph of ViAstarStep nodes joined by weighted two-way links. The open set is a
 * binary min-heap on Key, stored in _openHeap. Per-search state (State, Cost, Parent) lives on the
 * nodes themselves, so every opened node is recorded in _touched and cleared by _Reset before
 * Search returns. The public overloads only choose a destination checker; the straight-line
 * distance to dest is always the estimate. Because the state sits on shared nodes, two searches
 * over the same nodes cannot run at once.
 */
using System.Collections.Generic;

/// <summary>
/// A*的一个格子。RoundSteps为相邻格子及走过去的代价；Key(=已走代价+到目标的估计)为堆的排序值
/// </summary>
public class ViAstarStep : ViHeapNode
{
    public ViAStarPos Pos;
    public List<ViAstarRoundStep> RoundSteps = new List<ViAstarRoundStep>();

    /// <summary>
    /// Scratch fields written only during ViAstar.Search; _Reset puts State back to NONE and Parent
    /// to null, while Cost is overwritten the next time the node is opened.
    /// </summary>
    internal ViAstarStepState State;
    internal float Cost;
    internal ViAstarStep Parent;

    //两格的直线距离
    public static float Distance(ViAstarStep a, ViAstarStep b)
    {
        float dx = a.Pos.x - b.Pos.x;
        float dy = a.Pos.y - b.Pos.y;
        // Only x and y are used, so this is a flat distance and serves as the search estimate.
        return (float)System.Math.Sqrt(dx * dx + dy * dy);
    }

    //连通到另一格(双向)
    public void Link(ViAstarStep other, float cost)
    {
        RoundSteps.Add(new ViAstarRoundStep { node = other, cost = cost });
        // Both nodes get an entry. Linking the same pair twice adds duplicate entries, and the
        // search then simply relaxes that edge twice.
        other.RoundSteps.Add(new ViAstarRoundStep { node = this, cost = cost });
    }
}

/// <summary>
/// A*寻路。从from出发，找到checker认可的格子为止；估价为到dest的直线距离
/// </summary>
public class ViAstar
{
    //找到dest本身
    public bool Search(ViAstarStep from, ViAstarStep dest, List<ViAstarStep> route)
    {
        var checker = new ViPixelNavigateDestChecker_0();
        checker.Dest = dest;
        return Search(from, dest, checker, route);
    }

    //找到离dest小于diff的格子
    public bool Search(ViAstarStep from, ViAstarStep dest, float diff, List<ViAstarStep> route)
    {
        var checker = new ViPixelNavigateDestChecker_1();
        checker.Dest = dest;
        checker.Diff = diff;
        return Search(from, dest, checker, route);
    }

    /// <summary>
    /// 找到时route为从from到终点的格子(含两端)，返回true
    /// </summary>
    public bool Search(ViAstarStep from, ViAstarStep dest, ViAstarDestChecker checker, List<ViAstarStep> route)
    {
        // The route is cleared first, so it stays empty when no destination is found.
        route.Clear();
        // The start node opens with cost 0, so its Key is just its distance to dest.
        _Open(from, null, 0, dest);
        ViAstarStep end = null;
        while (_openHeap.Count > 0)
        {
            var step = _Pop();
            // A popped node is closed for good, and later cheaper paths to it are ignored because
            // only NONE and OPEN neighbours are handled.
            step.State = ViAstarStepState.CLOSE;
            // The goal test runs when a node is popped, not when it is opened.
            if (checker.IsDest(step))
            {
                end = step;
                break;
            }
            foreach (var round in step.RoundSteps)
            {
                var next = round.node;
                float cost = step.Cost + round.cost;
                if (next.State == ViAstarStepState.NONE)
                {
                    _Open(next, step, cost, dest);
                }
                else if (next.State == ViAstarStepState.OPEN && cost < next.Cost)
                {
                    // 更短的路：更新代价并在堆中上移
                    next.Parent = step;
                    // Key is Cost plus the estimate, so lowering Key by the saving keeps the
                    // estimate part. For example, Cost 10 and Key 14 with a new cost of 7 gives
                    // Key 14 - 3 = 11.
                    next.Key -= next.Cost - cost;
                    next.Cost = cost;
                    // IndexOf is a linear scan. The key only ever drops here, so sifting up is
                    // enough to restore the heap.
                    _Up(_openHeap.IndexOf(next));
                }
            }
        }
        // The walk follows Parent from the end back to the start, whose Parent is null. Inserting
        // at index 0 yields start-to-end order, and nothing is added when end is null.
        for (var iter = end; iter != null; iter = iter.Parent)
        {
            route.Insert(0, iter);
        }
        // The reset runs on both success and failure, so the next search sees clean nodes.
        _Reset();
        return end != null;
    }

    private void _Open(ViAstarStep step, ViAstarStep parent, float cost, ViAstarStep dest)
    {
        step.State = ViAstarStepState.OPEN;
        step.Parent = parent;
        step.Cost = cost;
        step.Key = cost + ViAstarStep.Distance(step, dest);
        // Every opened node is recorded so that _Reset clears only the nodes this search touched.
        _touched.Add(step);
        _openHeap.Add(step);
        _Up(_openHeap.Count - 1);
    }

    private ViAstarStep _Pop()
    {
        var top = _openHeap[0];
        int last = _openHeap.Count - 1;
        // The last element moves to the root and is sifted down. With one element left it
        // overwrites itself, is removed, and the loop exits at once.
        _openHeap[0] = _openHeap[last];
        _openHeap.RemoveAt(last);
        int idx = 0;
        while (true)
        {
            int child = idx * 2 + 1;
            if (child >= _openHeap.Count) break;
            // The smaller of the two children is picked so the minimum rises.
            if (child + 1 < _openHeap.Count && _openHeap[child + 1].Key < _openHeap[child].Key) ++child;
            // Equal keys stop the sift, so ties keep their places.
            if (_openHeap[idx].Key <= _openHeap[child].Key) break;
            _Swap(idx, child);
            idx = child;
        }
        return top;
    }

    private void _Up(int idx)
    {
        while (idx > 0)
        {
            // Parent index in the array heap: for example, index 4 gives parent 1.
            int parent = (idx - 1) / 2;
            if (_openHeap[parent].Key <= _openHeap[idx].Key) break;
            _Swap(idx, parent);
            idx = parent;
        }
    }

    private void _Swap(int a, int b)
    {
        var tmp = _openHeap[a];
        _openHeap[a] = _openHeap[b];
        _openHeap[b] = tmp;
    }

    //清除本次搜索留在格子上的状态
    private void _Reset()
    {
        foreach (var step in _touched)
        {
            step.State = ViAstarStepState.NONE;
            step.Parent = null;
        }
        _touched.Clear();
        _openHeap.Clear();
    }

    private List<ViAstarStep> _openHeap = new List<ViAstarStep>();
    private List<ViAstarStep> _touched = new List<ViAstarStep>();
}
