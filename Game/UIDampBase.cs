/*
 * Eases a whole-number display value toward a target with a SmoothDampMethod. Setters move the
 * target and start the method again with the remaining distance. LateUpdate then asks the method
 * each frame for this frame's step, adds it to a float accumulator, truncates that to
 * _currentValue and calls the _BindData hook so subclasses can draw it.
 */
using UnityEngine;

public class UIDampBase : BaseSubPanelComp
{
    protected int _targetValue = 0;
    protected int _currentValue = 0;
    /// <summary>
    /// Steps pile up in this float, so small per-frame steps are kept; if they were truncated each
    /// frame, a 0.4 step would never move the value.
    /// </summary>
    protected float _currentFloatValue = 0;

    protected SmoothDampMethod _method = new SmoothDampMethod();
    protected float _ProcessTime = 0.2f;

    public UIDampBase()
    {
    }

    public override void AddEventListener()
    {
        base.AddEventListener();
    }

    public override void RemoveEventListener()
    {
        base.RemoveEventListener();
    }

    public override void Show()
    {
        base.Show();
    }

    public override void Hide()
    {
        base.Hide();
    }

    public override void AddReference()
    {
        base.AddReference();
    }

    protected virtual void _BindData()
    {

    }

    public int GetTarget()
    {
        return _targetValue;
    }

    public virtual void SetValue(int value)
    {
        _currentValue = value;
        _currentFloatValue = (float)value;
        _targetValue = value;
        // Current and target are set equal, so the method starts with a distance of 0 and the
        // value jumps straight there.
        _method.Init(_targetValue - _currentValue, _ProcessTime);
        _BindData();
    }

    public virtual void SetTargetData(int value)
    {
        _targetValue = value;
        // Unlike SetValue and SetDeltaData, this one does not call _BindData right away; the next
        // LateUpdate draws the change.
        _method.Init(_targetValue - _currentValue, _ProcessTime);
    }

    public virtual void SetDeltaData(int value)
    {
        // Adds to the target, not to the current value. For example, current 100 plus 50 gives
        // target 150, eased over a distance of 50.
        _targetValue += value;
        _method.Init(_targetValue - _currentValue, _ProcessTime);
        _BindData();
    }

    void LateUpdate()
    {
        _TryUpdate2();
    }

    protected virtual void _TryUpdate2()
    {
        float deltaLength = 0;
        float time = 0;
        _method.ProcessTime(Time.deltaTime, ref deltaLength, ref time);
        _ProcessDeltaLength(deltaLength);

        _currentFloatValue += deltaLength;
        // The cast truncates toward zero, e.g. 149.9 shows as 149.
        _currentValue = (int)_currentFloatValue;
        _BindData();
    }

    protected virtual void _ProcessDeltaLength(float deltaLength)
    {

    }

    public virtual void SetProcessTime(float time)
    {
        _ProcessTime = time;
        // Starts again from the remaining distance, so a change made mid-ease applies to what is
        // left.
        _method.Init(_targetValue - _currentValue, _ProcessTime);
    }
}
