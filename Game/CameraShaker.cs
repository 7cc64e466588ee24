/// <summary>
/// Produces a random jitter offset that fades out linearly over a duration. Start ignores a new
/// shake whose amplitude is below the current strength (remaining time × 1/duration × amplitude).
/// Update counts the time down, scales the amplitude by the remaining fraction and sets each axis
/// to a ViRandom value in hundredths within ±that. Example: duration 2 and amplitude 1, after 1 s
/// the strength is 0.5, so amp is 50 and each axis is 0.01 times a value from -50 to 50. Once time
/// runs out the offset is zero.
/// </summary>
public class CameraShaker : CameraShakeInterface
{
    float _duration;
    float _timeSlide;
    float _amplitude;
    ViVector3 _offset;

    public ViVector3 Offset
    {
        get { return _offset; }
    }

    public void Start(float duration, float amplitude)
    {
        float curSlide = _duration * _timeSlide * _amplitude;
        if (curSlide > amplitude)
            return;

        _duration = duration;
        _amplitude = amplitude;
        _timeSlide = 1f / duration;
    }

    public void Update(float deltaTime)
    {
        if (_duration < deltaTime)
        {
            _duration = 0;
            _offset = ViVector3.ZERO;
            return;
        }

        _duration -= deltaTime;

        float slide = _duration * _timeSlide * _amplitude;
        int amp = (int)( slide * 100 );

        _offset.x = ViRandom.Value(-amp, amp) * 0.01f;
        _offset.y = ViRandom.Value(-amp, amp) * 0.01f;
        _offset.z = ViRandom.Value(-amp, amp) * 0.01f;
    }
}//end class
