/*
 * Moves a current value toward a target each frame: ViCursorStep.Step turns the remaining
 * difference into this frame's signed movement. ViCameraDistance and ViAngleCursor2 each keep a
 * value and a speed, feed the difference in on Update, and add the result. Speed persists between
 * calls through the ref parameter.
 */
using System;

/// <summary>
/// 追随目标值的游标：速度以Accelerate增加到MaxSpeed，临近目标时减速，到达即停
/// </summary>
public static class ViCursorStep
{
    //返回本帧走过的量(带符号)，speed为当前速率
    public static float Step(float diff, float deltaTime, float maxSpeed, float accelerate, ref float speed)
    {
        float remain = Math.Abs(diff);
        // A zero difference or a non-positive time step stops the cursor.
        if (remain <= 0.0f || deltaTime <= 0.0f)
        {
            speed = 0.0f;
            return 0.0f;
        }
        speed = ViMathDefine.Min(speed + accelerate * deltaTime, maxSpeed);
        //以此速率可以刹停的上限
        speed = ViMathDefine.Min(speed, (float)Math.Sqrt(2.0f * accelerate * remain));
        float step = speed * deltaTime;
        // If this frame would reach or pass the target, the result snaps exactly onto it.
        if (step >= remain)
        {
            speed = 0.0f;
            return diff;
        }
        return diff > 0 ? step : -step;
    }
}

/// <summary>
/// 镜头距离：平滑地追随给定距离
/// </summary>
public class ViCameraDistance
{
    public float MaxSpeed = 1.0f;
    public float Accelerate = 1.0f;

    public float Distance { get { return _distance; } }

    //直接停在distance
    public void StopAt(float distance)
    {
        _distance = distance;
        _speed = 0.0f;
    }

    public void Update(float distance, float deltaTime)
    {
        _distance += ViCursorStep.Step(distance - _distance, deltaTime, MaxSpeed, Accelerate, ref _speed);
    }

    float _distance;
    float _speed;
}

/// <summary>
/// 角度游标：沿较近的一侧平滑转向目标角度(弧度)
/// </summary>
public class ViAngleCursor2
{
    public float MaxSpeed = 1.0f;
    public float Accelerate = 1.0f;

    public float Direction { get { return _direction; } }

    public void Update(float deltaTime, float direction)
    {
        float diff = direction - _direction;
        // The difference is wrapped into [-PI, PI) so the cursor turns the short way. Going from
        // 3.0 to -3.0 gives -6.0, which wraps to about 0.283.
        ViAngle.Normalize(ref diff);
        _direction += ViCursorStep.Step(diff, deltaTime, MaxSpeed, Accelerate, ref _speed);
        ViAngle.Normalize(ref _direction);
    }

    float _direction;
    float _speed;
}
