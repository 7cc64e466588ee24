
//任务定义
public class QuestBaseDefine
{ 
    private uint _questID;  //任务ID
    private QuestState _status;  //任务状态
    /// <summary>
    /// Start replaces this with a fresh condition whose Level is 0, so _IsLevelArrived passes for
    /// any non-negative player level.
    /// </summary>
    private QuestCondition _condition = new QuestCondition();
    private MissionData _missionDBData = new MissionData();

    public QuestBaseDefine()
    {
    }

    //任务开始
    public void Start(uint id)
    {
        // An unknown id changes nothing, so the previous quest id, status and mission data stay in
        // place.
        if (!MissionDataManager.Instance.IsExists(id))
        {
            return;
        }

        _questID = id;
        _status  = QuestState.UN_COMPLETED;

        _condition         = new QuestCondition();
        _condition.ChapterID = MissionDataManager.Instance.GetData(id).ChapterID;
        _condition.Level   = 0;

        // _IsChapterOpen reads ChapterID from this copy, not from _condition.
        _missionDBData     = MissionDataManager.Instance.GetData(id);

        TriggerMnanager.Instance.InitTrigger();
    }

    //任务提交
    public void Commit()
    {
        if (!IsCompleted())
        {
            return;
        }
    }

    //任务完成
    public void Complete()
    {
        if (!_IsFinished())
        {
            return;
        }

        _status = QuestState.COMPLETED;
    }

    //是否已完成
    public bool IsCompleted()
    {
        return _status == QuestState.COMPLETED;
    }
    //是否未完成
    public bool UnComplete()
    {
        return _status == QuestState.UN_COMPLETED;
    }
    //任务完成判断
    private bool _IsFinished()
    {
        return true;
    }

    //结束任务
    public void End()
    {
        // Only id and status are reset. _missionDBData and _condition keep their values, so
        // MissionDBData still returns the last started mission.
        _questID = 0;
        _status  = QuestState.UN_COMPLETED;
    }

    //任务开启条件
    public bool IsOpenConditionArrived()
    {
        // The checks run in order, chapter then level. The first one that fails returns false.
        if (!_IsChapterOpen())
        {
            return false;
        }

        if (!_IsLevelArrived())
        {
            return false;
        }

        return true;
    }

    //任务触发条件
    public bool IsConditionArrived()
    {
        return false;
    }
      
    //剧情是否开启
    private bool _IsStoryOpen()
    {
        return true;
    }

    //章节是否开启
    private bool _IsChapterOpen()
    {
        var itemList = Player.LocalPlayer.Property.ChapterList.Array;
        // A player with no chapters fails here, even for a mission whose ChapterID is 0.
        if (itemList.Count==0)
            return false;

        if (_missionDBData.ChapterID == 0)
        {
            return true; //vip、新手
        }

        // Only the highest held template id matters. With chapters 101 and 103 held, max is 103,
        // so a mission in chapter 102 passes and one in 104 fails.
        if (this._GetMaxChapter() < _missionDBData.ChapterID)
        {
            return false;
        }
        return true;
    }

    private int _GetMaxChapter()
    {
        // Starting at 0 means an empty list yields 0, but _IsChapterOpen returns before calling
        // this in that case.
        int max = 0;
        foreach (var item in Player.LocalPlayer.Property.ChapterList.Array)
        {
            int id = (int)item.Value.Property.TemplateID.Value;
            if (max < id)
            {
                max = id;
            }
        }

        return max;
    }

    //等级是否达到
    private bool _IsLevelArrived()
    {
        return (int)Player.LocalPlayer.Property.Level >= _condition.Level;
    }

    public MissionData MissionDBData
    {
        get { return _missionDBData; }
    }
}

public class QuestCondition
{
    public int StoryID;
    public int ChapterID;
    public int Level;          
}
