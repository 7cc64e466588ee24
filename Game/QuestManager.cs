/*
 * Lazily created single instance that tracks one quest's step countdown and its wait and ready
 * flags, and forwards lifecycle calls to a QuestBaseDefine. Start resets this state for a new id
 * and sets the step count to two. Each StartMission and EndMission pair uses up one step, and when
 * the count reaches zero the status becomes End, the only status in which Commit and Complete
 * reach the quest. Wait and IsWaiting match on a trigger id, so a query with a different id reads
 * false.
 */
using UnityEngine;

public class QuestManager
{
    public QuestManager() {}
    private static QuestManager _mInst = null;
    enum TargetEnum
    {
        MissionPre = 0, 
        Mission
    }
    enum MisionStatus
    {
        None = 0,       
        Start,          
        End,            
    }
    uint _missionID;
    QuestBaseDefine _quest = new QuestBaseDefine();
    TargetEnum _targetEnum = TargetEnum.Mission;

    private bool _isActive;
    private bool _missionEnd;
    private bool _isWaiting;
    private ulong _waitTriggerID;
    private bool _ready;
    private ulong _readyTriggerID;
    private bool _missionStart;
    private int _missionStatus;
    private int _currStepIndex;

    /// <summary>
    /// The first read creates the instance, and later reads return the same object.
    /// </summary>
    public static QuestManager Instance
    {
        get
        {
            if (_mInst == null)
            {
                _mInst = new QuestManager();
            }
            return _mInst;
        }
    }

    public void Commit()
    {
        if (_missionStatus != (int)MisionStatus.End)
            return;

        _quest.Commit();
    }

    public void Complete()
    {
        if (_missionStatus != (int)MisionStatus.End)
            return;

        _quest.Complete();
    }

    public void Start(uint id)
    {
        // Repeating the stored id is ignored, so progress is not reset. Because _missionID starts
        // at 0, Start(0) on a fresh instance is also ignored.
        if (_missionID == id)
            return;

        _quest.Start(id);
        _missionID = id;

        _targetEnum = TargetEnum.MissionPre;
        // Two StartMission and EndMission rounds are needed before the status becomes End.
        _currStepIndex = 2;
        _isActive = true;
        _isWaiting = false;
        _missionStart = false;
        _waitTriggerID = 0;
        _missionStatus = (int)MisionStatus.None;
    }

    public bool IsCompleted()
    {
        return _quest.IsCompleted();
    }

    public bool UnComplete()
    {
        return _quest.UnComplete();
    }

    public bool IsMissionEnd()
    {
        return _missionEnd;
    }

    public void MissionOpen()
    {
        _missionStart = true;
    }

    public void MissionClose()
    {
        _missionStart = false;
    }

    public bool IsMissionOpened()
    {
        return _missionStart;
    }

    public int GetCurrentStepIndex()
    {
        return _currStepIndex;
    }

    public void StartMission()
    {
        _missionEnd = false;
        _missionStatus = (int)MisionStatus.Start;
    }

    public void End()
    {
        _quest.End();
    }
        
    public void EndMission()
    {
        // Only a mission marked started by StartMission is counted, so a second EndMission with no
        // new StartMission changes nothing.
        if (_missionStatus != (int)MisionStatus.Start)
        {
            return;
        }

        _missionEnd = true;
        // From 2 after Start, the first EndMission leaves 1 and status None, and the second leaves
        // 0 and status End.
        _currStepIndex--;

        if (_currStepIndex > 0)
        {
            _missionStatus = (int)MisionStatus.None;
        }
        else
        {
            // A StartMission after End followed by EndMission takes the count from 0 to -1, and
            // this puts it back to 0.
            _currStepIndex = 0;            
            _missionStatus = (int)MisionStatus.End;
        }
    }

    public bool IsActive()
    {
        return _isActive;
    }

    public QuestBaseDefine Quest
    {
        get
        {
            return _quest;
        }
    }

    public void Wait(ulong triggerID)
    {
        _waitTriggerID = triggerID;
        _isWaiting = true;
    }

    public void EndWait(ulong triggerID)
    {
        // A mismatched id leaves the wait in place, while the overload without an id always clears
        // it.
        if (triggerID == _waitTriggerID)
            _isWaiting = false;
    }

    public void EndWait()
    {
        _isWaiting = false;
    }

    public void Ready(ulong readyTriggerID)
    {
    }

    public void ResetReday()
    {
        _ready = false;
    }

    public bool IsReady(ulong readyTriggerID)
    {
        // Returns true only for the id held in _readyTriggerID and only while _ready is set.
        if (_readyTriggerID == readyTriggerID)
            return _ready;
        return false;
    }

    public bool IsWaiting(ulong triggerID)
    {
        if (triggerID == _waitTriggerID)
             return _isWaiting;

        return false;
    }
}
