/// <summary>
/// Eases a change of a value over a given time, fast at first and slowing to a stop: Init sets the
/// whole change and its duration; each ProcessTime hands out the part of the change that falls in
/// that frame's time, and 0 once the duration has run out.
/// </summary>
public class SmoothDampMethod
{
    private float _totalLength = 0f;
    private float _processTime = 0f;
    private float _elapsed = 0f;

    public void Init(float totalLength, float processTime)
    {
        _totalLength = totalLength;
        _processTime = processTime;
        _elapsed = 0f;
    }

    /// <summary>
    /// deltaLength gets this step's part of the change; time gets the time elapsed since Init.
    /// </summary>
    public void ProcessTime(float deltaTime, ref float deltaLength, ref float time)
    {
        if (_elapsed >= _processTime)
        {
            deltaLength = 0f;
            time = _elapsed;
            return;
        }
        float before = Covered(_elapsed);
        _elapsed += deltaTime;
        if (_elapsed > _processTime)
            _elapsed = _processTime;
        deltaLength = Covered(_elapsed) - before;
        time = _elapsed;
    }

    // Ease-out: the share of the change covered after t seconds.
    private float Covered(float t)
    {
        if (_processTime <= 0f)
            return _totalLength;
        float rest = 1f - t / _processTime;
        return _totalLength * (1f - rest * rest);
    }
}
