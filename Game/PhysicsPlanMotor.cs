/*
 * Makes an animated flight follow the movement interface. Position and heading are read from the
 * PlaneFlyer. Each Update advances the flyer's countdown and derives a normal from the heading and
 * bank angle through DirectionConvert. The route ends when the flyer's duration runs out.
 */
using UnityEngine;

/// <summary>
/// 每帧通过航关文件获取实际距离的模块
/// </summary>
public class PhysicsPlanMotor : PhysicsMoveInterface
{
    public PlaneFlyer Motor = new PlaneFlyer();

    ViVector3 _normal = ViVector3.UNIT_Z;

    static ViConstValue<float> VALUE_FlyRollAcc = new ViConstValue<float>("FlyRollAcc",  2.0f);
    static ViConstValue<float> VALUE_FlyRollMaxSpeed = new ViConstValue<float>("FlyRollMaxSpeed", 2.0f);

    #region PhysicsMoveInterface 成员

    public bool IsEnd
    {
        get
        {
            return Motor.IsEnd ;
        }
    }

    public ViVector3 Position
    {
        get
        {
            return Motor.Position;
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
            return Motor.Direction ;
        }
    }

    public float Yaw
    {
        get
        {
            return ViGeographicObject.GetDirection(
                Motor.Direction.x, Motor.Direction.y) ;
        }
    }

    /// <summary>
    /// The flight path is fixed by the animation, so yaw changes are ignored.
    /// </summary>
    public void OnYawUpdated(float yaw)
    {
         
    }

    public void Update(float deltaTime)
    {
        Motor.Update(deltaTime ) ;

        ViVector3 horizDir ;
        // Only the normal is kept. The flattened heading is thrown away.
        DirectionConvert.Convert(Motor.Direction, Motor.Roll , out horizDir , out _normal );
    }

    public void End()
    {
        Motor.End() ;  
    }
     
    #endregion

    public void Start(GameObject route)
    {
        Motor.Start(route);
        // Motor.Start sets roll limits of 0.5 itself. These lines must run after it so the
        // configured values, 2.0 by default, replace them.
        Motor.RollCursor.Accelerate = VALUE_FlyRollAcc;
        Motor.RollCursor.MaxSpeed = VALUE_FlyRollMaxSpeed ;
    }
}
