/*
 * Moves a position along a list of waypoints at a given speed, in x and y only. Points are added
 * with Reset and Append, Start sets the position and aims at the first point, and OnTick advances
 * it; IsEnd reports when every point has been passed.
 */
using System.Collections.Generic;

/// <summary>
/// 平面路径：从起点依次走向各路点，只在xy平面上移动
/// </summary>
public class ViRoute
{
    public ViVector3 Position { get { return _position; } }
    //当前段的单位方向
    public ViVector3 Direction { get { return _direction; } }

    public void Reset()
    {
        _points.Clear();
        _next = 0;
    }

    public void Append(ViVector3 pos) { _points.Add(pos); }

    public void Start(ViVector3 pos)
    {
        _position = pos;
        // Start rewinds to the first point, so the same points can be replayed.
        _next = 0;
        _UpdateDirection();
    }

    public bool IsEnd() { return _next >= _points.Count; }

    public void OnTick(float deltaTime, float speed)
    {
        float move = deltaTime * speed;
        // A large move can pass several waypoints in one tick, with the leftover carried on to the
        // next segment.
        while (move > 0.0f && !IsEnd())
        {
            ViVector3 dest = _points[_next];
            float dist = ViVector3.DistanceH(_position, dest);
            if (dist > move)
            {
                // Only x and y change, so z keeps whatever Start was given.
                _position.x += _direction.x * move;
                _position.y += _direction.y * move;
                return;
            }
            move -= dist;
            _position.x = dest.x;
            _position.y = dest.y;
            ++_next;
            _UpdateDirection();
        }
    }

    void _UpdateDirection()
    {
        if (IsEnd())
            return;
        ViVector3 dest = _points[_next];
        ViVector3 dir = new ViVector3(dest.x - _position.x, dest.y - _position.y, 0.0f);
        dir.Normalize();
        // A zero-length segment keeps the previous direction instead of becoming zero.
        if (dir != ViVector3.ZERO)
            _direction = dir;
    }

    List<ViVector3> _points = new List<ViVector3>();
    int _next;
    ViVector3 _position;
    ViVector3 _direction = new ViVector3(1, 0, 0);
}
