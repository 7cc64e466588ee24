/*
 * Gets a flight heading and bank angle from how an animated object moves between frames.
 * GameObjectFlyPlane compares the current position with the last one in LateUpdate, turns the
 * heading change into a target roll, and eases its roll cursor toward it. PlaneFlyer plays the
 * object's animation once, attaches or reuses that component, and counts the clip length down as
 * the flight's duration.
 */
using UnityEngine;

public class GameObjectFlyPlane : MonoBehaviour
{
    float _lastDeltaTime;
    ViVector3 _direction;
    ViVector3 _lastPosition;

    float _gravity = 9.8f;

    ViAngleCursor2 _rollCursor = new ViAngleCursor2();
    public ViAngleCursor2 Roll
    {
        get
        {
            return _rollCursor;
        }
    }

    public ViVector3 Direction
    {
        get
        {
            return _direction;
        }
    }
    public ViVector3 Position
    {
        get
        {
            return MathConvert.Convert(this.gameObject.transform.position);
        }
    }

    void Start()
    {
        _lastPosition = this.Position;
        _lastDeltaTime = Time.deltaTime;
    }

    void Update()
    {

    }

    void LateUpdate()
    {
        // Averaging the last two frame times smooths uneven frames. For example, 0.02 and 0.04
        // give 0.03.
        float thisDeltaTime = (Time.deltaTime + this._lastDeltaTime) * 0.5f;
        _lastDeltaTime = Time.deltaTime;
        ViVector3 dir = this.Position - _lastPosition;
        // On the first moving frame, the heading is only set and roll eases toward zero.
        // _lastPosition stays at its Start value.
        if (_direction == ViVector3.ZERO)
        {
            _direction = dir;
            _direction.Normalize();
            _rollCursor.Update(thisDeltaTime, 0.0f);
        }
        else
        {
            // When the object has not moved, roll eases toward level and the stored heading is
            // kept.
            if (dir == ViVector3.ZERO)
            {
                _rollCursor.Update(thisDeltaTime, 0.0f );
                return;
            }

            float xzDist = dir.Length;
            float xzSpeed = xzDist / thisDeltaTime;

            dir.Normalize();
            float f1DirX = ViVector3.Angle(dir, _direction);
            
            var cross = ViVector3.Cross(dir, _direction);
            // The sign of the cross product's z tells a left turn from a right turn, so the bank
            // side matches the turn.
            if (cross.z < 0.0f)
            {
                f1DirX = -f1DirX;
            }

            float f2DirX = f1DirX / thisDeltaTime;

            float fzSpeed = f2DirX * (xzSpeed);

            // The bank is atan of speed times turn rate over gravity. For example, if speed times
            // turn rate equals 9.8, the target is atan(1).
            float angle = (float)System.Math.Atan(fzSpeed / _gravity);

            _direction = dir;
            // _lastPosition advances only here, after a real move.
            _lastPosition = Position;

            _rollCursor.Update(thisDeltaTime, angle);
        }
    }

    void End()
    {
    }
}

public class PlaneFlyer
{
    public PlaneFlyer()
    {

    }

    GameObjectFlyPlane _flyer;

    public float Roll
    {
        get
        {
            return _flyer.Roll.Direction;
        }
    }

    public ViAngleCursor2 RollCursor
    {
        get
        {
            return _flyer.Roll;
        }
    }

    public ViVector3 Direction
    {
        get
        {
            return _flyer.Direction;
        }
    }

    public ViVector3 Position
    {
        get
        {
            return _flyer.Position;
        }
    }

    float _duration;
    public bool IsEnd
    {
        get
        {
            // The flight ends once the countdown reaches zero, whatever state the animation is in.
            return _duration <= 0.0f;
        }
    }

    public void Start(GameObject obj)
    {
        Animation anime = obj.GetComponent<Animation>();
        // The clip is rewound and played once, so every flight starts at its beginning.
        anime.wrapMode = WrapMode.Once;
        anime.Rewind();
        anime.Play();

        _flyer = obj.GetComponent<GameObjectFlyPlane>();
        // An existing GameObjectFlyPlane is reused, so its heading and roll carry over.
        if (_flyer == null)
        {
            _flyer = obj.AddComponent<GameObjectFlyPlane>();
        }
        _flyer.Roll.MaxSpeed = 0.5f;
        _flyer.Roll.Accelerate = 0.5f;
        // The flight lasts exactly the clip's length.
        _duration = anime.clip.length;
    }

    public void Update(float deltaTime)
    {
        // The countdown never goes below zero. For example, 0.01 left with a 0.02 step becomes 0.
        if (_duration > deltaTime)
        {
            _duration -= deltaTime;
        }
        else
        {
            _duration = 0.0f;
        }
    }

    public void End()
    {
        _duration = 0.0f;
    }
}
