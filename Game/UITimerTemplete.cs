/*
 * Eases an integer value toward a target over _ProcessTime seconds. SetValue jumps straight to a
 * value. SetDeltaValue sets a new target and re-initialises SmoothDampMethod with the distance
 * still to cover. Each LateUpdate adds that frame's step to a float copy and rounds it into
 * _currentValue. _getDisplayHP turns the current value into a ratio of _maxValue, and Show and
 * Hide start again from zero.
 */
using UnityEngine;

public class UITimerTemplete : BaseSubPanelComp
{
    UISprite _slider;
    
    protected int _currentValue = 0;
    protected float _currentFloatValue = 0;
	protected int _targetValue;
	protected int _maxValue = 0;
	protected float _minPiex;

    protected float _currVelocity = 0;
    SmoothDampMethod _method = new SmoothDampMethod();
    protected float _ProcessTime = 0.2f;

    public UIDelegate.Dele OnEnd;

    public UITimerTemplete()
    {
    }

    public override void AddReference()
    {
        base.AddReference();
        _Init();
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
        _currentValue = 0;
        _currVelocity = 0;
        _currentFloatValue = 0;
    }

    public override void Hide()
    {
        base.Hide();

        _currentValue = 0;
        _currentFloatValue = 0;
        _currVelocity = 0;
    }

    private void _Init()
	{
	}


    /// <summary>
    /// Lowers the current value to fit a smaller maximum and restarts easing over the remaining
    /// distance.
    /// </summary>
    public virtual void SetMaxValue(int maxValue)
    {
		_maxValue = maxValue;
        _currVelocity = 0;

        if (_currentValue > maxValue)
        {
            _currentValue = maxValue;
        }

        _method.Init(_targetValue - _currentValue, _ProcessTime);
    }

    public virtual void SetProcessTime(float time)
    {
        _ProcessTime = time;
        _method.Init(_targetValue - _currentValue, _ProcessTime);
    }

    public virtual void SetValue( int value)
    {
        _currentValue = value;
        _currentFloatValue = value;

        _targetValue = value;
        _method.Init(_targetValue - _currentValue, _ProcessTime);
    }

    /// <summary>
    /// value is the new target, not an offset: from 40, SetDeltaValue(100) eases across 60.
    /// </summary>
    public virtual void SetDeltaValue( int value )
    {
        _targetValue = value;
        _currVelocity = 0;
        _method.Init(_targetValue - _currentValue, _ProcessTime);
    }

    /// <summary>
    /// A maximum of 200 with a current value of 50 gives 0.25. A value above the maximum gives 1,
    /// and a maximum that is not positive gives 0.
    /// </summary>
    protected virtual float _getDisplayHP()
    {
        if (_maxValue <= 0)
        {
            return 0f;
        }

        if (_currentValue > _maxValue)
        {
            return 1f;
        }

        return (float)_currentValue / (float)_maxValue;
    }

    void LateUpdate()
    {
        _TryUpdate2();
    }

    protected virtual void _TryUpdate()
    {

    }

    private void _TryUpdate2()
    {
        float deltaValue = 0f;
        float delta = 0;

        _method.ProcessTime(Time.deltaTime, ref deltaValue, ref delta);
        // Accumulating in a float keeps fractional steps; for example 39.6 rounds to 40.
        _currentFloatValue += deltaValue;

        // A step of exactly 0 sets the float value to the target.
        if (deltaValue == 0)
        {
            _currentFloatValue = _targetValue;
        }

        _currentValue = Mathf.RoundToInt(_currentFloatValue);
    }
}
