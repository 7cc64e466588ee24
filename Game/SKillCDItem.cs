/// <summary>
/// 一个技能按钮的CD记录: 由(角色ID, 起始技能ID)确定, 状态变化通过回调通知按钮(UISkillCDTemplate)
/// </summary>
public class SKillCDItem
{
    public delegate void OnEvent();
    public delegate void OnTime(float totalTime, float processTime);

    public OnEvent OnStart;
    public OnTime OnTimeChanged;
    public OnEvent OnEnd;
    public OnEvent OnWaitingStart;
    public OnEvent OnWaitingEnd;
    public OnEvent OnStatusChanged;

    ulong _id;
    uint _skillID;
    uint _currSkillID;
    float _cdLength;
    float _cdTime;
    float _resetTime;
    /// <summary>
    /// None until the first StartCD, CoolDown while counting, and None again after EndCD.
    /// </summary>
    CDStatus _status = CDStatus.None;

    /// <summary>
    /// Leaves status and timers alone, so calling Init on a running item keeps its current
    /// countdown.
    /// </summary>
    public void Init(ulong id, uint skillID, float cdLength)
    {
        _id = id;
        _skillID = skillID;
        _currSkillID = skillID;
        _cdLength = cdLength;
    }

    public ulong ID { get { return _id; } }
    public uint SkillID { get { return _skillID; } }
    /// <summary>
    /// 连招中当前显示的技能; 连招重置后回到起始技能
    /// </summary>
    public uint CurrSkillID { get { return _currSkillID; } }
    public float CDLength { get { return _cdLength; } }
    public CDStatus Status { get { return _status; } }

    public bool IsCDIng()
    {
        return _status == CDStatus.CoolDown;
    }

    public bool IsWaiting()
    {
        return _status == CDStatus.Release;
    }

    public bool IsSame(ulong id, uint skillID)
    {
        return _id == id && _skillID == skillID;
    }

    /// <summary>
    /// 释放了currSkill: 显示它, 开始长度为cdLength秒的CD; resetTime秒后连招回到起始技能
    /// </summary>
    public void StartCD(uint currSkill, float cdLength, float resetTime)
    {
        // OnStatusChanged fires only when the shown skill actually changes, and always before
        // OnStart and the first time callback.
        if (_currSkillID != currSkill)
        {
            _currSkillID = currSkill;
            if (OnStatusChanged != null)
            {
                OnStatusChanged();
            }
        }
        _resetTime = resetTime;
        _cdLength = cdLength;
        _cdTime = cdLength;
        _status = CDStatus.CoolDown;
        if (OnStart != null)
        {
            OnStart();
        }
        _TimeChanged();
        // A length of zero or less ends the cooldown at once, so listeners get OnStart and then
        // OnEnd in the same call.
        if (_cdTime <= 0)
        {
            EndCD();
        }
    }

    /// <summary>
    /// CD减少time秒, 减到0即结束
    /// </summary>
    public void Reduce(float time)
    {
        if (!IsCDIng())
        {
            return;
        }
        // Example: with length 5, Reduce(2) leaves 3 and reports (5, 3). A following Reduce(4)
        // goes to -1, so EndCD runs, reports (5, 0), then fires OnEnd.
        _cdTime -= time;
        if (_cdTime > 0)
        {
            _TimeChanged();
        }
        else
        {
            EndCD();
        }
    }

    /// <summary>
    /// Per-frame tick. The combo reset timer counts down only while a follow-up skill is shown, and
    /// the cooldown advances through Reduce on every call.
    /// </summary>
    public void ExecDeltaTime(float deltaTime)
    {
        if (_currSkillID != _skillID)
        {
            _resetTime -= deltaTime;
            if (_resetTime <= 0)
            {
                _currSkillID = _skillID;
                if (OnStatusChanged != null)
                {
                    OnStatusChanged();
                }
            }
        }
        Reduce(deltaTime);
    }

    public void EndCD()
    {
        if (!IsCDIng())
        {
            return;
        }
        // Forced to 0 so that an overshoot never reaches listeners as a negative time.
        _cdTime = 0;
        _status = CDStatus.None;
        _TimeChanged();
        if (OnEnd != null)
        {
            OnEnd();
        }
    }

    void _TimeChanged()
    {
        if (OnTimeChanged != null)
        {
            OnTimeChanged(_cdLength, _cdTime);
        }
    }
}
