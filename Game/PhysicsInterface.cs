/*
 * Drives one entity's movement by making one of four motors the current route: free direction,
 * route walking, charging, or animated flight. Every move command first breaks the current route,
 * then sets up its motor, then pushes the entity's node onto a static list. UpdateAllPhysics walks
 * that list every tick and copies the motor's position, front, normal and yaw into this object's
 * providers. When the motor ends, the node fires MoveEnd with the final position and detaches.
 * Start must run first so the node points back to this object.
 */
using ICSharpCode.SharpZipLib.Core;
using UnityEngine;
using System.Collections.Generic;

public class PhysicsInterface
{
    /// <summary>
    /// The update list is shared by every instance. Only entities with an active route are on it.
    /// </summary>
    static ViRefList2<PhysicsInterface> _updateList = new ViRefList2<PhysicsInterface>();
    public static void UpdateAllPhysics(float deltaTime)
    { 
        _updateList.BeginIterator();
        while (!_updateList.IsEnd())
        {
            // The iterator advances before _Update runs, because _Update may detach this very node
            // when its route ends.
            var xxx = _updateList.CurrentNode.Data;
            _updateList.Next();
            xxx._Update(deltaTime);
        }
    }

    #region 需要IO通信的值

    public ViVector3 Position
    {
        get
        {
            // This value changes only in _Update and _UpdatePosition.
            return _posProvider.Value;
        }
    }

    public ViVector3 Normal
    {
        get
        {
            return _normal;
        }
    }

    public ViVector3 Front
    {
        get
        {
            return _front;
        }
    }

    ViSimpleProvider<ViAngle> _dirProvider = new ViSimpleProvider<ViAngle>();
    ViSimpleProvider<ViVector3> _posProvider = new ViSimpleProvider<ViVector3>();

    public ViProvider<ViVector3> PosProvider
    {
        get
        {
            return _posProvider;
        }
    }

    public ViProvider<ViAngle> DirProvider
    {
        get
        {
            return _dirProvider;
        }
    }

    #endregion

    #region 设置属性

    public ViRoute Route
    {
        get
        {
            return _moveRouteMotor.Route;
        }
    }

    float _bodyRadius;
    public float BodyRadius
    {
        get
        {
            return _bodyRadius;
        }
        set
        {
            _bodyRadius = value;
            _moveRouteMotor.BodyRadius = value;
            _chargeRouteMotor.BodyRadius = value;
            _moveDirectionMotor.BodyRadius = value;
            // Changing the radius snaps the current position to the ground again, using the new
            // radius.
            _UpdatePosition(this.Position);
        }
    }

    /// <summary>
    /// 速度
    /// </summary>
    public float Speed
    {
        get
        {
            return _moveRouteMotor.Speed;
        }
        set
        {
            // Negative speeds are clamped to zero. Only the route motor stores this value.
            // MoveDirection copies it when it starts.
            _moveRouteMotor.Speed = ViMathDefine.Max(0.0f, value);
        }
    }

    /// <summary>
    /// 移动方向
    /// </summary>
    public float Direction
    {
        get
        {
            return _dirProvider.Value.Value;
        }
    }
    /// <summary>
    /// 目标方向
    /// </summary>
    public float DestDirection
    {
        get
        {
            // While a yaw change is pending, the pending yaw is reported, not the current facing.
            if (_delayUpdateYaw)
            {
                return _delayYaw;
            }
            return _dirProvider.Value.Value;
        }
    }

    #endregion

    #region 状态判断

    #region 设置角度

    //提供Move的操作接口才会调用 OnYawUpdated
    //路线没有结束的时候不立即修改角度
    bool _updateYaw = true;
    bool _delayUpdateYaw;
    float _delayYaw;
    /// <summary>
    /// If a route is still running, the new yaw is stored and applied when that route ends. The
    /// current motor is still notified, and only the direction motor reacts. With no route, the
    /// front vector is rotated directly.
    /// </summary>
    public void SetYaw(float yaw)
    {
        if (_currentRoute != null && !_currentRoute.IsEnd)
        {

            _delayUpdateYaw = true;
            _delayYaw = yaw;
        }
        else
        {
            _dirProvider.SetValue(new ViAngle(yaw));
        }

        if (_currentRoute != null)
        {
            _currentRoute.OnYawUpdated(yaw);
        }
        else
        {
            ViGeographicObject.GetRotate(yaw, ref this._front.x, ref _front.y);
        }
    }

    #endregion

    #endregion

    public bool IsMoving
    {
        get
        {
            // Walking by direction or flying counts as neither moving nor charging.
            return object.ReferenceEquals(_currentRoute, _moveRouteMotor);
        }
    }

    public bool IsCharging
    {
        get
        {
            return object.ReferenceEquals(_currentRoute, _chargeRouteMotor);
        }
    }

    #region 对象逻辑

    PhysicsDirectionMotor _moveDirectionMotor = new PhysicsDirectionMotor();
    PhysicsRouteMotor _moveRouteMotor = new PhysicsRouteMotor();
    PhysicsRouteMotor _chargeRouteMotor = new PhysicsRouteMotor();
    PhysicsPlanMotor _planMotor = new PhysicsPlanMotor();

    PhysicsMoveInterface _currentRoute = null;

    #region 回调
    ViAsynTupleCaller _eventCaller = new ViAsynTupleCaller();
    /// <summary>
    /// 回调
    /// </summary>
    public ViAsynTupleCaller Caller
    {
        get
        {
            return _eventCaller;
        }
    }

    enum Delegate
    {
        MoveEnd,
    }

    public void Start()
    {
        // One callback slot is made, and the enum's only member, MoveEnd, indexes it.
        _eventCaller.SetSize(1);
        // UpdateAllPhysics reaches this object through the node's Data.
        _updateAttachNode.Data = this;
    }

    public void End()
    {
        // Data is cleared before Detach, so any list walk that reaches this node sees no owner.
        _updateAttachNode.Data = null;
        _updateAttachNode.Detach();
        _moveRouteMotor.Route.Reset();
        _eventCaller.Clear();
    }

    #endregion

    #region 运行

    public void SetPos(ViVector3 pos)
    {
        BreakCurrentRoute();
        _UpdatePosition(pos);
    }
    #region 位置算法
    ViVector3 _normal = ViVector3.UNIT_Z;
    ViVector3 _front = ViVector3.ZERO;

    ViRefNode2<PhysicsInterface> _updateAttachNode = new ViRefNode2<PhysicsInterface>();
    #endregion

    void _Update(float deltaTime)
    {
        // _currentRoute is set before every Push and cleared only together with a Detach, so a
        // node on the list always has a route.
        _currentRoute.Update(deltaTime);
        _front = _currentRoute.Front;
        _posProvider.SetValue(_currentRoute.Position);
        _normal = _currentRoute.Normal;

        if (_updateYaw)
        {
            ViAngle angle = new ViAngle(_currentRoute.Yaw);
            _dirProvider.SetValue(angle);
        }

        // The pending yaw is applied after the per-tick yaw, so it wins on the final tick.
        if (_currentRoute.IsEnd)
        {
            if (_delayUpdateYaw)
            {
                _dirProvider.SetValue(new ViAngle(_delayYaw));
                _delayUpdateYaw = false;
            }

            _eventCaller.Invoke(
               (uint)Delegate.MoveEnd,
               _currentRoute.Position);

            // Once detached, the entity is no longer ticked until the next move command pushes it
            // again.
            _updateAttachNode.Detach();
            _currentRoute = null;
        }
    }

    #region 操作方式

    void BreakCurrentRoute()
    {
        if (_currentRoute != null)
        {
            _currentRoute.End();
            _currentRoute = null;
        }
        // Breaking a route drops any pending yaw, so it is never applied.
        _delayUpdateYaw = false;
        _updateAttachNode.Detach();
    }
    #region 移动
    public void MoveDirection(float dir)
    {
        BreakCurrentRoute();
        _updateYaw = true;
        // Starts along the given dir.
        _moveDirectionMotor.Start(this.Position, dir);
        _moveDirectionMotor.Speed = this.Speed;
        _currentRoute = _moveDirectionMotor;

        _updateList.Push(_updateAttachNode);
    }

    public void MoveTo(ViVector3 pos)
    {
        // Targets are flattened to z 0. The motor restores the height from the ground each tick.
        pos.z = 0.0f;
        BreakCurrentRoute();
        _updateYaw = true;
        _moveRouteMotor.Route.Reset();
        _moveRouteMotor.Route.Append(pos);
        _moveRouteMotor.Route.Start(new ViVector3(this.Position.x, this.Position.y, 0.0f));
        _currentRoute = _moveRouteMotor;
        // The facing is published at once from the route's direction, so DirProvider is correct
        // before the first tick.
        ViAngle angle = new ViAngle(ViGeographicObject.GetDirection(
            _moveRouteMotor.Route.Direction.x,
            _moveRouteMotor.Route.Direction.y));

        _dirProvider.SetValue(angle);

        _updateList.Push(_updateAttachNode);
    }

    public void MoveTo(List<ViVector3> posList)
    {
        BreakCurrentRoute();
        _updateYaw = true;
        _moveRouteMotor.Route.Reset();
        // These points are appended unchanged, z included.
        foreach (var xxx in posList)
        {
            _moveRouteMotor.Route.Append(xxx);
        }
        _moveRouteMotor.Route.Start(new ViVector3(this.Position.x, this.Position.y, 0.0f));
        _currentRoute = _moveRouteMotor;
        ViAngle angle = new ViAngle(ViGeographicObject.GetDirection(
            _moveRouteMotor.Route.Direction.x,
            _moveRouteMotor.Route.Direction.y));

        _dirProvider.SetValue(angle);

        _updateList.Push(_updateAttachNode);
    }
    #endregion

    #region 冲锋
    public void ChargeTo(ViVector3 pos, float spd, bool updateYaw)
    {
        pos.z = 0.0f;
        BreakCurrentRoute();
        // When updateYaw is false, the facing is left as it is for the whole charge, because
        // _Update skips the yaw copy.
        _updateYaw = updateYaw;
        _chargeRouteMotor.Route.Reset();
        _chargeRouteMotor.Route.Append(pos);
        _chargeRouteMotor.Route.Start(new ViVector3(this.Position.x, this.Position.y, 0.0f));
        // The charge speed is stored unclamped, and Speed is left unchanged.
        _chargeRouteMotor.Speed = spd;
        _currentRoute = _chargeRouteMotor;

        _updateList.Push(_updateAttachNode);
    }

    public void ChargeTo(List<ViVector3> posList, float spd, bool updateYaw)
    {
        BreakCurrentRoute();
        _updateYaw = updateYaw;
        _chargeRouteMotor.Route.Reset();
        foreach (var xxx in posList)
        {
            // Charge points are flattened to z 0 before they are appended.
            _chargeRouteMotor.Route.Append(new ViVector3(xxx.x, xxx.y, 0));
        }
        _chargeRouteMotor.Route.Start(new ViVector3(this.Position.x, this.Position.y, 0.0f));
        _chargeRouteMotor.Speed = spd;
        _currentRoute = _chargeRouteMotor;

        _updateList.Push(_updateAttachNode);
    }

    #endregion

    public void BreakMoveAt(ViVector3 pos)
    {
        // The stop point is flattened, then ground-snapped by SetPos.
        pos.z = 0.0f;
        this.SetPos(pos);
    }

    #endregion

    #region 飞行
    public void Fly(GameObject route)
    {
        BreakCurrentRoute();
        _updateYaw = true;
        // The flight path comes from the given object's animation, not from a route.
        _planMotor.Start(route);
        _currentRoute = _planMotor;

        _updateList.Push(_updateAttachNode);
    }
    #endregion

    #endregion

    #endregion

    /// <summary>
    /// 校正当前z坐标
    /// </summary>
    /// <param name="pos"></param>
    void _UpdatePosition(ViVector3 pos)
    {
        // The same 0.1 radius threshold as the motors picks the ground sample: with a radius it
        // also sets the normal, and without one it sets a straight-up normal.
        if (this.BodyRadius > 0.1f)
        {
            GroundHeight.GetGroundHeight(this.BodyRadius, ref pos, ref _normal);
        }
        else
        {
            GroundHeight.GetGroundHeight(ref pos);
            _normal = ViVector3.UNIT_Z;
        }

        _posProvider.SetValue(pos);
    }
}
