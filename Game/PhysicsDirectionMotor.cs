/*
 * Moves a body in a straight horizontal line at Speed, on a heading set from a yaw. Each Update
 * sphere-casts ahead. On a hit it stops short of the obstacle, slides the leftover movement along
 * the hit surface, and then snaps the position and normal to the ground. Call Start before Update.
 * End zeroes the heading, and that is what makes IsEnd true.
 */
using UnityEngine;

/// <summary>
/// 通过移动方向运行的模块
/// </summary>
public class PhysicsDirectionMotor : PhysicsMoveInterface
{
    ViVector3 _direction;
    ViVector3 _position;

    public float Speed = 4.0f;

    float _bodyRadius = 0.5f;
    float _bodyHeight = 1.0f;
    ViVector3 _normal = ViVector3.UNIT_Z;

    #region IMoveInterface 成员

    public bool IsEnd
    {
        get
        {
            // The heading stays zero until Start or OnYawUpdated writes it, so a motor that was
            // never started also reports ended.
            return _direction == ViVector3.ZERO;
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
            return _direction;
        }
    }

    public float Yaw
    {
        get
        {
            return ViGeographicObject.GetDirection(Front.x, Front.y);
        }
    }

    public float BodyRadius
    {
        set
        {
            _bodyRadius = value;
        }
    }

    public float BodyHeight
    {
        set
        {
            _bodyHeight = value;
        }
    }

    public void Start(ViVector3 pos, float yaw)
    {
        _position = pos;
        // GetRotate writes only x and y, so the heading's z keeps its earlier value, which is zero
        // unless set elsewhere.
        ViGeographicObject.GetRotate(yaw, ref _direction.x, ref _direction.y);
    }

    public void OnYawUpdated(float yaw)
    {
        ViGeographicObject.GetRotate(yaw, ref _direction.x, ref _direction.y);
    }

    public void Update(float deltaTime)
    {
        float distance = deltaTime * Speed;
        ViVector3 sildeDir = ViVector3.ZERO;
        // On a hit, PickFront shortens distance to the free gap and fills sildeDir with the
        // blocked part of the move, minus its component along the surface normal.
        bool collide = PickFront(_position, _bodyHeight, _bodyRadius,
            _direction, ref distance, ref sildeDir);
        if (collide)
        {
            _position += _direction * distance;

            float sildeRemainDilatance = sildeDir.Length;
            ViVector3 sildeDirNormal = sildeDir;
            sildeDirNormal.Normalize();

            // The slide is clipped with the overload that returns no further slide vector, so each
            // update slides at most once.
            PickFront ( _position , _bodyHeight , _bodyRadius , sildeDirNormal , 
                        ref sildeRemainDilatance );
            _position += sildeDirNormal * sildeRemainDilatance;
        }
        else
        {
            _position += _direction * distance;
        }
		
        // Bodies wider than 0.1 sample the ground with their radius, which also sets the normal.
        // Thinner bodies get only a height and a straight-up normal.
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

    /// <summary>
    /// Example: distance 0.2 casts 0.7 ahead (0.2 plus the 0.5 margin). A hit at 0.6 with radius
    /// 0.5 leaves 0.1, which is less than 0.2, so distance becomes 0.1 and the other 0.1 becomes
    /// the slide. A hit at 0.8 leaves 0.3, and nothing changes.
    /// </summary>
    public static bool PickFront(ViVector3 pos, float height, float radius,
        ViVector3 frontDirection, ref float distance, ref ViVector3 collideSildePos)
    {
        float intervalDistance = 0.5f;

        // Game vectors keep height in z, but the Unity cast uses y as up, so y and z swap. The
        // sphere sits at mid-body with a radius of half the height.
        Vector3 pos1 = new Vector3(pos.x, pos.z + height * 0.5f, pos.y);
        RaycastHit hitInfo;
        var mask = ViMask32.Mask(9);
        if ( Physics . SphereCast ( pos1 , height * 0.5f , 
            MathConvert . Convert(frontDirection),
            out hitInfo , distance + intervalDistance , mask))
        {
            float remainDistance = ViMathDefine.Max(
                hitInfo.distance - radius, 0.0f);
            if (remainDistance < distance)
            {
                ViVector3 remainMove = frontDirection * (distance - remainDistance);
                float off = ViVector3.Dot(remainMove, MathConvert.Convert(hitInfo.normal));
                collideSildePos = remainMove - off * MathConvert.Convert(hitInfo.normal);
                distance = remainDistance;
                return true;
            }
        }
        return false;
    }

    public static bool PickFront(ViVector3 pos, float height, float radius,
        ViVector3 frontDirection, ref float distance )
    {
        // This variant uses a margin of 1.0 and reports only the shortened distance.
        float intervalDistance = 1.0f;

        Vector3 pos1 = new Vector3(pos.x, pos.z + height * 0.5f, pos.y);
        RaycastHit hitInfo;
        var mask = ViMask32.Mask(9);
        if (Physics.SphereCast(pos1, height * 0.5f,
            MathConvert.Convert(frontDirection),
            out hitInfo, distance + intervalDistance, mask))
        {
            float remainDistance = ViMathDefine.Max(
                hitInfo.distance - radius, 0.0f);
            if (remainDistance < distance)
            {
                distance = remainDistance; 
                return true;
            }
        }
        return false;
    }

    public void End()
    {
        _direction = ViVector3.ZERO;
    }

    #endregion
}
