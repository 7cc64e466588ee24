/// <summary>
/// 连击数管理
/// </summary>
public class SerialDamageDAL
{
	//属性
    UIDelegate.Dele<int> OnChanged;

    int _count;
    long _lastTime;

    //方法
    private static SerialDamageDAL _Instance;
    public static SerialDamageDAL Instance { get { if (_Instance == null) { _Instance = new SerialDamageDAL(); } return _Instance; } }

    public void Start(UIDelegate.Dele<int> dele)
    {
        OnChanged = dele;
        _count = 0;
    }

    /// <summary>
    /// 时间更换连击数
    /// </summary>
    public void Exec()
    {
        // _lastTime is 0 only before the first hit, so the first Exec always starts at 1.
        if (_lastTime == 0)
        {
            _count = 1;
        }
        else
        {
            // Elapsed time is divided by 100 before the window check: 250 elapsed gives 2, which
            // continues the chain when SeriralHitCircle is 3.
            long curTime = (ViTimerInstance.Time1970 - _lastTime) / 100;

            if (curTime < ConstValue.SeriralHitCircle.Value)
            {
                _count++;
            }
            else
            {
                _count = 1;
            }
        }

        if (OnChanged != null)
        {
            OnChanged(_count);
        }

        // The stamp is taken after notifying, so the next gap is measured from this hit.
        _lastTime = ViTimerInstance.Time1970;
    }

    /// <summary>
    /// 时长更换连击数
    /// </summary>
    public void ExecTime()
    {
        long curTime = (ViTimerInstance.Time1970 - _lastTime) / 100;
        // The _count > 0 guard makes the timeout notify with 0 once, not on every later call.
        if (curTime >= ConstValue.SeriralHitCircle.Value && _count > 0)
        {
            _count = 0;
            if (OnChanged != null)
            {
                OnChanged(0);
            }
        }
    }

    public void End()
    {
        _count = 0;
        OnChanged = null;
    }
}
