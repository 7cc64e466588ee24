/*
 * Walks a ViRoute at Speed. Each Update copies the route's position and direction, then replaces
 * the height and normal with ground samples. End resets the route, and IsEnd comes from the route
 * itself, so ending and finishing look the same.
 */
using UnityEngine;

public class PhysicsRouteMotor : PhysicsMoveInterface
{
    ViVector3 _position;
    ViVector3 _front;

    public ViRoute Route = new ViRoute();

    public float Speed = 4.0f;
    float _bodyRadius = 0.5f;
    ViVector3 _normal = ViVector3.UNIT_Z;

    #region IMoveInterface 成员

    public bool IsEnd
    {
        get
        {
            return Route.IsEnd();
        }
    }

    public ViVector3 Position
    {
        get
        {
            return _position;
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

    public float Yaw
    {
        get
        {
            return ViGeographicObject.GetDirection(Route.Direction.x , Route.Direction.y );
        }
    }

    public float BodyRadius
    {
        set
        {
            _bodyRadius = value;
        }
    }

    public void Update( float deltaTime )
    {
        // The route advances by deltaTime times Speed. Position and front are read only after the
        // tick.
        Route.OnTick( deltaTime , Speed );
        _front = Route.Direction;
        _position = Route.Position ;

        // Wider bodies above 0.1 take a radius-aware ground height and normal. Thinner bodies take
        // only a height and an upright normal.
        if (_bodyRadius > 0.1f)
        {
            GroundHeight.GetGroundHeight(
                _bodyRadius, ref _position, ref _normal);
        }
        else
        {
            GroundHeight.GetGroundHeight(ref _position);
            _normal = ViVector3.UNIT_Z;
        }
    }

    public void End()
    {
        Route.Reset();
    }

    public void OnYawUpdated( float yaw )
    {

    }

    #endregion
}
