/*
 * Holds the player's task lists and current story position as a Unity component. SetData sorts
 * each incoming MissionData by Type into the PuTong list (Type 1) or the TelvarelYing list (Type
 * 2). An entry is admitted only when its unlocking task is finished and the preceding mission of
 * its chapter is present; any other Type is ignored. The elite mission is a separate single slot,
 * and reading it through EliteMission or GetEliteData also copies it into _curMissionData.
 */
using System.Collections.Generic;

public class TaskData : UnityEngine.MonoBehaviour
{
    #region 任务据


    /// <summary>
    /// 普通任务数据列表
    /// </summary>
    private List<MissionData> _puTongMissionDataList = new List<MissionData>();

    /// <summary>
    /// 普通任务属性列表
    /// </summary>
    public List<MissionData> PuTongMissionList
    {
        get { return _puTongMissionDataList; }
    }

    /// <summary>
    /// 精英任务数据列表
    /// </summary>
    private List<MissionData> _telvarelYingMissionDataList = new List<MissionData>();
    /// <summary>
    /// 精英任务属性列表
    /// </summary>
    public List<MissionData> TelvarelYingMissionList
    {
        get { return _telvarelYingMissionDataList; }
    }



    /// <summary>
    /// Last elite mission read through EliteMission or GetEliteData; both readers overwrite it
    /// before returning.
    /// </summary>
    MissionData _curMissionData;
    /// <summary>
    /// 精英任务的数据
    /// </summary>
    private MissionData _eliteMission;
    /// <summary>
    /// 精英任务的数据
    /// </summary>
    public MissionData EliteMission
    {
        get
        {
            _curMissionData = _eliteMission;
            return _eliteMission;
        }
        set { _eliteMission = value; }
    }


    /// <summary>
    /// 故事id
    /// </summary>
    private int _storyId;
    /// <summary>
    /// 故事id
    /// </summary>
    public int StoryId
    {
        get { return _storyId; }
        set { _storyId = value; }
    }

    /// <summary>
    /// 当前的章
    /// </summary>
    private int _chapterId;

    /// <summary>
    /// 当前的章
    /// </summary>
    public int ChapterId
    {
        get
        {
            return _chapterId;
        }
        set
        {
            _chapterId = value;
        }
    }
    /// <summary>
    /// 设置任务数据
    /// </summary>
    /// <param name="data"></param>
    public void SetData(MissionData data)
    {
        // Lists only grow here: nothing in this class removes entries, so every accepted call adds
        // one more item, even a repeat of an earlier one.
        if (data.Type == 1)//普通
        {
            if (data.OpenTask == 0 || LocalPlayerControler.Instance.HaveFinishTaskProperty(data.OpenTask))//前置任务完成的
            {
                // Sequence 1 opens a chapter and needs no predecessor; otherwise the entry stored
                // under ChapterID and Sequence - 1 must be held by the local player, e.g. Sequence
                // 3 of chapter 5 checks the ID found at [5][2].
                if (data.Sequence == 1 || LocalPlayerControler.Instance.HaveMissionProperty(MissionDataManager.Instance.PuTongMissionDataByChapterIdAndSequence[data.ChapterID][data.Sequence - 1].ID))
                {
                    _puTongMissionDataList.Add(data);
                }
            }
        }
        else if (data.Type == 2)
        {
            // Same two checks as the Type 1 branch, made against the TelvarelYing table instead.
            if (data.OpenTask == 0 || LocalPlayerControler.Instance.HaveFinishTaskProperty(data.OpenTask))
            {
                if (data.Sequence == 1 || LocalPlayerControler.Instance.HaveMissionProperty(MissionDataManager.Instance.TelvarelYingMissionDataByChapterIdAndSequence[data.ChapterID][data.Sequence - 1].ID))
                {
                    _telvarelYingMissionDataList.Add(data);
                }
            }

        }
    }
    /// <summary>
    /// 设置精英任务数据
    /// </summary>
    /// <param name="data"></param>
    public void SetEliteData(MissionData data)
    {
        _eliteMission = data;
    }
    /// <summary>
    /// 获取精英的数据
    /// </summary>
    /// <returns></returns>
    public MissionData GetEliteData()
    {
        _curMissionData = _eliteMission;
        return _curMissionData;
    }
    #endregion
}
