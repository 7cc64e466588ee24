/*
 * Places a camera around a moving target point. Distance is a clamped goal, and ViCameraDistance
 * eases the shown distance toward it with the configured maximum speed and acceleration. Update
 * turns the eased distance into a height from a curve, rotates it by yaw and adds the target.
 * Position changes only in Update, while LookAt reads the target on each call.
 */
using System;

public class CursorCamera :
    CameraPosDirInterface
{
    public static ViConstValue<float> VALUE_CameraDistanceInf = new ViConstValue<float>("CameraDistanceInf", 1);
    public static ViConstValue<float> VALUE_CameraDistanceSup = new ViConstValue<float>("CameraDistanceSup", 20);
    public static ViConstValue<float> VALUE_CameraDistanceInit = new ViConstValue<float>("CameraDistanceInit", 20);

    public static ViConstValue<float> VALUE_CameraCurseA = new ViConstValue<float>("CameraCurseA", 1.4f);
    public static ViConstValue<float> VALUE_CameraCurseB = new ViConstValue<float>("CameraCurseB", 1.2f);

    public static ViConstValue<float> VALUE_CameraMaxSpeed = new ViConstValue<float>("CameraMaxSpeed", 10f);
    public static ViConstValue<float> VALUE_CameraAccelerate = new ViConstValue<float>("CameraAccelerate", 10f);

    ViProvider<ViVector3> _target;
    ViVector3 _worldPos;
    ViVector3 _localPos;
    float _yaw;
    float _horizontalDistance;
    ViCameraDistance _cameraDistance = new ViCameraDistance();

    public CursorCamera(ViProvider<ViVector3> target)
    {
        _target = target;

        // Goes through the setter, so the start distance is clamped between CameraDistanceInf and
        // CameraDistanceSup (1 and 20 by default).
        Distance = VALUE_CameraDistanceInit;

        _cameraDistance.StopAt(Distance);
        _cameraDistance.MaxSpeed = VALUE_CameraMaxSpeed;
        _cameraDistance.Accelerate = VALUE_CameraAccelerate;
    }

    public ViVector3 Position
    {
        get { return _worldPos; }
    }

    public ViVector3 LookAt
    {
        get { return _target.Value; }
    }

    public float Distance
    {
        get { return _horizontalDistance; }
        set { _horizontalDistance = ViMathDefine.Clamp(value, VALUE_CameraDistanceInf, VALUE_CameraDistanceSup); }
    }

    public float Yaw
    {
        get { return _yaw; }
        set
        {
            _yaw = value;
            ViAngle.Normalize(ref _yaw);
        }
    }

    public ViCameraDistance CameraDitance
    {
        get { return _cameraDistance; }
    }

    /// <summary>
    /// Call this after the speed or acceleration constants change, because the constructor copies
    /// their values only once.
    /// </summary>
    public void UpdateSetting()
    {
        _cameraDistance.MaxSpeed = VALUE_CameraMaxSpeed;
        _cameraDistance.Accelerate = VALUE_CameraAccelerate;
    }

    public void Update(float deltaTime)
    {
        _cameraDistance.Update(_horizontalDistance, deltaTime);

        float a = VALUE_CameraCurseA;
        float b = VALUE_CameraCurseB;
        // Height rises gently near the target and grows by about a per unit of distance far away.
        // With a=1.4 and b=1.2, d=1 gives (sqrt(2.44)-1.2)*1.4 ≈ 0.51, and d=20 gives
        // (sqrt(401.44)-1.2)*1.4 ≈ 26.4.
        float f = (float)( Math.Sqrt(_cameraDistance.Distance * _cameraDistance.Distance + b * b) - b ) * a;

        // Before rotation the camera sits d behind the target along -y, with f as its z height;
        // Rotate then turns only x and y by Yaw.
        _localPos = new ViVector3(0 , -_cameraDistance.Distance,  f);

        ViMath2D.Rotate(ref _localPos.x, ref _localPos.y, Yaw);

        _worldPos = _target.Value + _localPos;
    }
}//end class
