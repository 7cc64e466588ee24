/*
 * Tests the engine's core helpers through their static or shared entry points: a timer driven only
 * by the deltas passed to Update, ID-keyed tables read from XML text or through a loader callback,
 * A* over steps joined by Link, a pooled double-linked list, a round area and a smoothing camera.
 * The timer and the tables are static, so each test restarts the timer or reloads its table before
 * using them. Nodes must be armed with SetTime after Start, and they fire only during a later
 * Update.
 */
using System.Collections.Generic;
using Xunit;

public class ViCoreTests
{
    // As GameApplication starts it: 1/100 s units, a 0.1 s span, wheels of 8 slots.
    static void StartTimer()
    {
        // The start value is counted in hundredths of a second, so Time1970 and SeverTime read in
        // those units. Each timer test calls this first, so it begins from the same start time.
        ViTimerInstance.Start(1700000000L * 100, 0L, 10, 8, 8);
    }

    [Fact]
    public void TimerFiresAtItsTimeAsTheTimerAdvances()
    {
        StartTimer();
        var node = new ViTimeNode1();
        int fired = 0;
        double firedAt = 0;
        double start = ViTimerInstance.LocalTime;
        ViTimerInstance.SetTime(node, 1.0f, n => { ++fired; firedAt = ViTimerInstance.LocalTime - start; });

        // 0.5 + 0.45 = 0.95 s is still short of the 1.0 s due time, so nothing fires and the node
        // stays attached.
        ViTimerInstance.Update(0.5f);
        ViTimerInstance.Update(0.45f);
        Assert.Equal(0, fired);
        Assert.True(node.IsAttach());

        // At 1.05 s in total the node fires and is detached. The 0.1 s span lets the recorded time
        // land anywhere from 1.0 to 1.1.
        ViTimerInstance.Update(0.1f);
        Assert.Equal(1, fired);
        Assert.InRange(firedAt, 1.0, 1.1);
        Assert.False(node.IsAttach());

        // One-shot: it does not fire again.
        ViTimerInstance.Update(2.0f);
        Assert.Equal(1, fired);
    }

    [Fact]
    public void TimerBeyondTheFirstWheelAndRearmedFromItsCallback()
    {
        StartTimer();
        var node = new ViTimeNode1();
        var times = new List<double>();
        double start = ViTimerInstance.LocalTime;
        // Declared as null first so that the lambda below can refer to itself when it re-arms.
        ViTimeNode1.Callback onTime = null;
        // 3 s is past the 8 x 0.1 s first wheel; the callback re-arms itself as TeamData does.
        onTime = n => { times.Add(ViTimerInstance.LocalTime - start); if (times.Count < 2) ViTimerInstance.SetTime(node, 3.0f, onTime); };
        ViTimerInstance.SetTime(node, 3.0f, onTime);
        // 100 updates of 0.1 s give 10 s, enough for both firings. The Count < 2 check stops a
        // third one.
        for (int i = 0; i < 100; ++i)
            ViTimerInstance.Update(0.1f);
        Assert.Equal(2, times.Count);
        Assert.InRange(times[0], 2.95, 3.15);
        // The second firing is armed at about 3 s from inside the callback, so it falls near 6 s.
        // The range is wider because two spans of rounding add up.
        Assert.InRange(times[1], 5.95, 6.25);
    }

    [Fact]
    public void DetachedTimerDoesNotFire()
    {
        StartTimer();
        var node = new ViTimeNode1();
        bool fired = false;
        ViTimerInstance.SetTime(node, 0.2f, n => fired = true);
        // Detached before any Update, the node is off the timer and its callback is never run.
        node.Detach();
        ViTimerInstance.Update(1.0f);
        Assert.False(fired);
    }

    [Fact]
    public void ServerTimeFollowsStartAndCorrection()
    {
        StartTimer();
        // A correction of 500 hundredths (5 s) on top of the start time.
        ViTimerInstance.SetTime(500L);
        Assert.Equal(1700000000L * 100 + 500, ViTimerInstance.SeverTime);
        ViTimerInstance.Update(1.0f);
        // One second of Update adds 100, so the local 1970 time is the start plus 600, correction
        // included.
        Assert.Equal(1700000000L * 100 + 600, ViTimerInstance.Time1970);
        // SeverTime has advanced with the update too: 1,700,000,006 s after 1970 gives this date.
        Assert.Equal(new System.DateTime(2023, 11, 14, 22, 13, 26), ViTickCount.Date(ViTimerInstance.SeverTime));
    }

    /// <summary>
    /// Row ID 2 appears twice, to check which of the two rows the ID resolves to.
    /// </summary>
    const string AttributeTable =
        "<AttributeNameStruct>" +
        "<Row ID='1' Name='Attack' type='10' IsPercent='0' iconName='atk'/>" +
        "<Row ID='2' Name='Crit' type='101' IsPercent='1' iconName='crit'/>" +
        "<Row ID='2' Name='Duplicate' type='102' IsPercent='0'/>" +
        "</AttributeNameStruct>";

    [Fact]
    public void SealedTableLoadsRowsFromXmlAndAnswersData()
    {
        ViSealedDB<AttributeNameStruct>.LoadContent(AttributeTable);

        Assert.True(ViSealedDB<AttributeNameStruct>.QueryDataLoadState());
        Assert.Equal("Crit", ViSealedDB<AttributeNameStruct>.Data(2).Name);
        Assert.Equal(101, ViSealedDB<AttributeNameStruct>.Data(2u).type);
        Assert.Equal(1, ViSealedDB<AttributeNameStruct>.GetData(2).IsPercent.Value);

        // The game's own reader of the table.
        var manager = AttributeDicManager.Instance();
        manager.Init();
        // The name is looked up by the row's type value (10), not by its ID (1).
        Assert.Equal("Attack", manager.GetAttrName(10));
        // For the percent row, 1234 is shown as a hundredth to one decimal place (12.34 becomes
        // "12.3%"). The non-percent Attack row shows 7 as it is.
        Assert.Equal("12.3%", manager.GetAttValue(101, 1234));
        Assert.Equal("7", manager.GetAttValue(10, 7));
    }

    [Fact]
    public void SealedTableDuplicateAndMissingIdsAreNotFound()
    {
        ViSealedDB<AttributeNameStruct>.LoadContent(AttributeTable);
        // The duplicate ID stays in Datas but the first row keeps the ID.
        Assert.Equal(3, ViSealedDB<AttributeNameStruct>.Count);
        Assert.Equal("Crit", ViSealedDB<AttributeNameStruct>.Data(2).Name);
        Assert.False(ViSealedDB<AttributeNameStruct>.HasData(9));
        // A missing ID gives back a row with a null Name rather than null or an exception.
        Assert.Null(ViSealedDB<AttributeNameStruct>.Data(9).Name);
    }

    // A 4 x 3 grid with a wall at x = 1 except the top row.
    static ViAstarStep[,] Grid()
    {
        var grid = new ViAstarStep[4, 3];
        for (int x = 0; x < 4; ++x)
            for (int y = 0; y < 3; ++y)
                grid[x, y] = new ViAstarStep { Pos = new ViAStarPos { x = x, y = y } };
        for (int x = 0; x < 4; ++x)
            for (int y = 0; y < 3; ++y)
            {
                // Only (1,0) and (1,1) are wall, so the sole way past x = 1 is (1,2) on the top
                // row.
                bool wall = x == 1 && y < 2;
                if (wall) continue;
                // Links are made only toward +x and +y and never into the wall. The route still
                // has to step back down to y = 0, so these links are used in both directions.
                if (x + 1 < 4 && !(x + 1 == 1 && y < 2)) grid[x, y].Link(grid[x + 1, y], 1);
                if (y + 1 < 3 && !(x == 1 && y + 1 < 2)) grid[x, y].Link(grid[x, y + 1], 1);
            }
        return grid;
    }

    [Fact]
    public void AStarFindsPathAroundWall()
    {
        var grid = Grid();
        var route = new List<ViAstarStep>();
        var astar = new ViAstar();
        Assert.True(astar.Search(grid[0, 0], grid[3, 0], route));
        // Up to the gap at the top row, across, and down: 8 steps.
        Assert.Equal(8, route.Count);
        Assert.Same(grid[0, 0], route[0]);
        Assert.Same(grid[3, 0], route[route.Count - 1]);
        Assert.Contains(grid[1, 2], route);
        for (int i = 1; i < route.Count; ++i)
            Assert.Equal(1f, ViAstarStep.Distance(route[i - 1], route[i]));

        // The same steps are searched again from clean state; a near-enough goal stops earlier.
        Assert.True(astar.Search(grid[0, 0], grid[3, 0], 1.5f, route));
        // (2,1) lies √2 ≈ 1.41 from (3,0), inside 1.5, while (2,2) at √5 does not, so the search
        // stops at (2,1).
        Assert.Same(grid[2, 1], route[route.Count - 1]);
    }

    [Fact]
    public void AStarReportsNoPathToUnlinkedStep()
    {
        var grid = Grid();
        var island = new ViAstarStep { Pos = new ViAStarPos { x = 9, y = 9 } };
        var route = new List<ViAstarStep>();
        Assert.False(new ViAstar().Search(grid[0, 0], island, route));
        // On failure the route list is left empty.
        Assert.Empty(route);
    }

    // Values put after and before a node of the pooled list count as those pushed at its ends do, and
    // removing them brings the count back down.
    [Fact]
    public void PooledListCountsValuesPutBesideANode()
    {
        var list = new ViSealedPoolDoubleLink3<int>();
        list.PushBack(1);
        list.PushBack(4);
        // The list holds 1, 4 at this point. Putting 2 after the head gives 1, 2, 4, and then 3
        // before the tail gives 1, 2, 3, 4.
        list.PushAfter(list.GetHead(), 2);
        list.PushBefore(list.GetTail(), 3);
        Assert.Equal(4u, list.Count);
        var values = new List<int>();
        // The walk ends on IsEnd rather than a null check, and Next advances the node in place by
        // ref.
        for (var node = list.GetHead(); !list.IsEnd(node); ViSealedPoolDoubleLink3<int>.Next(ref node))
            values.Add(node.Data);
        Assert.Equal(new[] { 1, 2, 3, 4 }, values);

        var second = list.GetHead();
        ViSealedPoolDoubleLink3<int>.Next(ref second);
        // Removing the second node (2) leaves 1, 3, 4, and PopBack then leaves 1, 3. GetBack(0) is
        // therefore the last value, 3.
        list.Remove(second);
        list.PopBack();
        Assert.Equal(2u, list.Count);
        Assert.Equal(3, list.GetBack(0));
    }

    // A round area of radius 3 at the origin, widened by a range of 1, holds points out to 4, as the
    // rectangle's width grows by the range.
    [Fact]
    public void RoundAreaWidenedByARangeHoldsPointsOutToRadiusPlusRange()
    {
        var area = new ViRoundArea();
        area.Init(3f);
        Assert.False(area.InArea(new ViVector3(3.5f, 0f, 0f)));
        Assert.True(area.InArea(new ViVector3(3.5f, 0f, 0f), 1f));
        // The widening holds along y just as along x: 3.9 is within 3 + 1.
        Assert.True(area.InArea(new ViVector3(0f, 3.9f, 0f), 1f));
        Assert.False(area.InArea(new ViVector3(4.1f, 0f, 0f), 1f));
    }

    [Fact]
    public void SealedXmlTableLoadsThroughItsDataCallback()
    {
        string xml = "<Root><MissionData ID=\"7\" Name=\"Gate\" Type=\"1\"/><MissionData ID=\"8\" Name=\"Cave\" Type=\"0\"/></Root>";
        string asked = null;
        ViSealedXMLDB<MissionDatalist>.BootDB("MissionData", name =>
        {
            asked = name;
            BlobStream blob = new BlobStream();
            blob.Datas = System.Text.Encoding.UTF8.GetBytes(xml);
            return blob;
        });
        Assert.False(ViSealedXMLDB<MissionDatalist>.QueryDataLoadState());

        // The first GetData calls the loader with the recorded name and parses every MissionData
        // element into the single table at index 0.
        MissionDatalist table = ViSealedXMLDB<MissionDatalist>.GetData(0);

        Assert.Equal("MissionData", asked);
        Assert.True(ViSealedXMLDB<MissionDatalist>.QueryDataLoadState());
        Assert.Equal(2, table.missionList.Count);
        Assert.Equal("Cave", table.missionList[1].Name);
        Assert.Equal(1, table.missionList[0].Type);
    }

    [Fact]
    public void CursorCameraZoomsToItsDistanceAndStops()
    {
        CursorCamera camera = new CursorCamera(new ViSimpleProvider<ViVector3>(new ViVector3(0, 0, 0)));
        // 20 is both the starting distance and the farthest the camera allows.
        Assert.Equal(20f, camera.CameraDitance.Distance);

        // This sets the target distance. CameraDitance.Distance is the smoothed value that moves
        // toward it on each Update.
        camera.Distance = 10;
        camera.Update(0.1f);
        float first = camera.CameraDitance.Distance;
        Assert.True(first < 20f && first > 10f);

        float last = first;
        for (int i = 0; i < 100; ++i)
        {
            camera.Update(0.1f);
            Assert.True(camera.CameraDitance.Distance <= last && camera.CameraDitance.Distance >= 10f);
            last = camera.CameraDitance.Distance;
        }
        // The smoothing ends exactly on 10, with no overshoot below the target at any step.
        Assert.Equal(10f, last);
        // The camera stands behind the target at the smoothed distance.
        Assert.Equal(-10f, camera.Position.y, 3);

        // Asked beyond its range, it goes only as far as the farthest distance.
        camera.Distance = 50;
        Assert.Equal(20f, camera.Distance);
    }
}
