/*
 * Tracks the local player's campaign progress for the task window, working from player property
 * lists and static mission and chapter data. The constructor attaches three callbacks: a
 * mission-list change rebuilds per-chapter star totals for the PuTong and TelvarelYing types, a
 * finish-task event sets TaskComplete only while StartCheck is on, and a chapter-list change shows
 * the reward that SetChapterTreasureInfo stored beforehand. Query methods decide whether treasure
 * boxes are claimable, whether missions are open, and whether a space falls in the send-hero
 * range. GetFinishedSendHeroMissionCount reads the mission id that IsInSendHero last stored, so
 * IsInSendHero should run first.
 */
using System.Collections.Generic;

public class Task
{
	/// <summary>
	/// The three callbacks are attached in the constructor and ended in Clear.
	/// </summary>
	private ViAsynCallback<ViReceiveDataNode, object>	_missionListCallBack      = new ViAsynCallback<ViReceiveDataNode, object>();
	private ViAsynCallback<ViReceiveDataNode, object>	_finishTaskCallBack       = new ViAsynCallback<ViReceiveDataNode, object>();
	private ViAsynCallback<ViReceiveDataNode, object>	_getChapterTreasureBoxCallBack     = new ViAsynCallback<ViReceiveDataNode, object>();

	//准备副本的难度
	private bool				_bIsElite;                                                                              //是否是精英战斗
	
	//当前关是否开启精英副本检查&是否完成战斗
	private bool				_startCheck;
	/// <summary>
	/// Set to true only by the finish-task callback while _startCheck is on; callers reset it
	/// through TaskComplete.
	/// </summary>
	private bool				_taskComplete;
	private bool				_curMissionComplete;
	
	//普通与精英战斗当前Chapter下完成情况
	private	Dictionary<int, int>	_puTongChapterStarDic	= new Dictionary<int, int>();
	/// <summary>
	/// Both map chapter ID to the summed star count of that chapter's missions, and both are
	/// rebuilt by _RefreshStarInfo.
	/// </summary>
	private	Dictionary<int, int>	_telvarelYingChapterStarDic	= new Dictionary<int, int>();
	
	//当前关卡Id
	private	int	_curMissionId;
	private	int	_chapterId;
	
	//当前开启的章节类型
	private TaskType _curTaskType;
	
	//章节关卡宝箱奖励
	private Item[] _chapterTreasureReward;
	
	/// <summary>
	/// One-shot flag: SetChapterTreasureInfo sets it, and the next chapter-list callback clears it
	/// and shows _chapterTreasureReward.
	/// </summary>
	private	bool	_getChapterTreasureReward;
	
	//当前关卡是否未完成
	private	bool	_isCurMissionUnfinished;
	/// <summary>
	/// Written by IsInSendHero and read by GetFinishedSendHeroMissionCount, which counts this
	/// mission as done.
	/// </summary>
	private	int	_battleMissionId;
	
	public Task()
	{
		// Player.LocalPlayer must already exist when a Task is built.
		Player.LocalPlayer.Property.MissionList.CallbackList.Attach(_missionListCallBack, _OnMissionListCallBack);
		Player.LocalPlayer.Property.FinishTask.CallbackList.Attach(_finishTaskCallBack, _OnFinishTaskCallBack);
		Player.LocalPlayer.Property.ChapterList.CallbackList.Attach(_getChapterTreasureBoxCallBack, _OnGetChapterTreasureBoxCallBack);
		
		// Fills the star dictionaries now, so queries work before the first mission-list change.
		_RefreshStarInfo();
	}
	
	/// <summary>
	/// Ends the callbacks attached in the constructor.
	/// </summary>
	public void Clear()
	{
		_missionListCallBack.End();
		_finishTaskCallBack.End();
		_getChapterTreasureBoxCallBack.End();
	}
	
	/// <summary>
	/// 通关情况回调
	/// </summary>
	private void _OnMissionListCallBack(uint eventID, ViReceiveDataNode node, object oldObject)
	{
		_RefreshStarInfo();
	}
	
	/// <summary>
	/// 成功战斗回调
	/// </summary>
	private void _OnFinishTaskCallBack(uint eventID, ViReceiveDataNode node, object oldObject)
	{
		// Finish events that arrive while no check is running are ignored.
		if(_startCheck)
		{
			_taskComplete = true;
		}
	}
	
	private void _OnGetChapterTreasureBoxCallBack(uint eventID, ViReceiveDataNode node, object oldObject)
	{
		// The flag is cleared first, so a later chapter-list change without a new
		// SetChapterTreasureInfo shows nothing.
		if (_getChapterTreasureReward)
		{
			_getChapterTreasureReward = false;
			cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_ShowReward);
			AllWndInstance.Instance.ShowRewardWndInstance.SetData(_chapterTreasureReward);
			
			// Corner marks and the chapter view refresh only when the task window is open; the
			// type stored by SetChapterTreasureInfo picks which mode mark and box mark are set
			// alongside eTask.
			if (AllWndInstance.Instance.TaskWndInstance.IsOpen())
			{
				CornerMaskManager.Instance.SetTargetActive (ECornerMark.eTask);
				if (_curTaskType == TaskType.Type_PuTong)
				{
					CornerMaskManager.Instance.SetTargetActive (ECornerMark.eTaskPuTong);
					CornerMaskManager.Instance.SetTargetActive (ECornerMark.eTaskTreasureBox);
				}
				else if (_curTaskType == TaskType.Type_TelvarelYing)
				{
					CornerMaskManager.Instance.SetTargetActive (ECornerMark.eTaskTelvarelYing);
					CornerMaskManager.Instance.SetTargetActive (ECornerMark.eTaskEliteTreasureBox);
				}
				else if (_curTaskType == TaskType.Type_EMeng)
				{
					CornerMaskManager.Instance.SetTargetActive (ECornerMark.eTaskEMeng);
					CornerMaskManager.Instance.SetTargetActive (ECornerMark.eTaskNightmareTreasureBox);
				}
				
				AllWndInstance.Instance.TaskWndInstance.Comp.RefreshChapter();
			}
		}
	}
	
	/// <summary>
	/// 刷新通关星级信息
	/// </summary>
	private void _RefreshStarInfo()
	{
		// Skips the first chapter-list entry: with 5 entries, GetRange(1, 4) keeps entries 1 to 4,
		// so the list needs at least one entry.
		List<ChapterData> chapterDatas = ViSealedXMLDB<ChapterDatalist>.GetData(0).list.GetRange(1, ViSealedXMLDB<ChapterDatalist>.GetData(0).list.Count - 1);
		for (int _chapterDex = 0; _chapterDex < chapterDatas.Count; _chapterDex++)
		{
			// Every chapter kept must have a PuTong entry here, or the indexer throws.
			Dictionary<int, MissionData> _missionDatasForChapter = MissionDataManager.Instance.PuTongMissionDataByChapterIdAndSequence[chapterDatas[_chapterDex].ID];
			// The entry is set to 0 first, so the key always exists below and stars are added onto
			// it.
			_puTongChapterStarDic[chapterDatas[_chapterDex].ID] = 0;
			for (int _missionDex = 0; _missionDex < _missionDatasForChapter.Count; _missionDex++)
			{
				MissionProperty _missionProperty;
				// Mission sequences are 1-based, hence _missionDex + 1; missions without a
				// property add nothing, so star counts of 3 and 2 with one unplayed mission give
				// 5.
				if (LocalPlayerControler.Instance.TryGetMissionProperty(_missionDatasForChapter[_missionDex + 1].ID, out _missionProperty))
				{
					if (!_puTongChapterStarDic.ContainsKey(chapterDatas[_chapterDex].ID))
					{
						_puTongChapterStarDic[chapterDatas[_chapterDex].ID] = UICommon.GetStarCount(_missionProperty.Star);
					}
					else
					{
						_puTongChapterStarDic[chapterDatas[_chapterDex].ID] = _puTongChapterStarDic[chapterDatas[_chapterDex].ID] + UICommon.GetStarCount(_missionProperty.Star);
					}
				}
			}
			
			// Same sum for TelvarelYing missions; EMeng missions are not counted.
			_missionDatasForChapter = MissionDataManager.Instance.TelvarelYingMissionDataByChapterIdAndSequence[chapterDatas[_chapterDex].ID];
			_telvarelYingChapterStarDic[chapterDatas[_chapterDex].ID] = 0;
			for (int _missionDex = 0; _missionDex < _missionDatasForChapter.Count; _missionDex++)
			{
				MissionProperty _missionProperty;
				if (LocalPlayerControler.Instance.TryGetMissionProperty(_missionDatasForChapter[_missionDex + 1].ID, out _missionProperty))
				{
					if (!_telvarelYingChapterStarDic.ContainsKey(chapterDatas[_chapterDex].ID))
					{
						_telvarelYingChapterStarDic[chapterDatas[_chapterDex].ID] = UICommon.GetStarCount(_missionProperty.Star);
					}
					else
					{
						_telvarelYingChapterStarDic[chapterDatas[_chapterDex].ID] = _telvarelYingChapterStarDic[chapterDatas[_chapterDex].ID] + UICommon.GetStarCount(_missionProperty.Star);
					}
				}
			}
		}
	}
	
	#region public
	public bool IsCurMissionUnfinished
	{
		get
		{
			return _isCurMissionUnfinished;
		}
	}
	
	/// <summary>
	/// 打关回来设定章节宝箱领取的相关信息
	/// </summary>
	public void SetChapterTreasureInfo(TaskType type, Item[] reward)
	{
		// Arms the next chapter-list callback to show this reward for this mode.
		_getChapterTreasureReward = true;
		_curTaskType = type;
		_chapterTreasureReward = reward;
	}
	
	public bool IsElite
	{
		get{ return _bIsElite; }
		set { _bIsElite = value; }
	}
	
	public bool StartCheck
	{
		get{ return _startCheck; }
		set { _startCheck = value; }
	}
	
	public bool TaskComplete
	{
		get{ return _taskComplete; }
		set { _taskComplete = value; }
	}
	
	public bool CurMissionComplete
	{
		get{ return _curMissionComplete; }
		set { _curMissionComplete = value; }
	}
	
	public int CurMissionId
	{
		get{ return _curMissionId; }
		set { _curMissionId = value; }
	}
	
	public int ChapterId
	{
		get{ return _chapterId; }
		set { _chapterId = value; }
	}
	
	public Dictionary<int, int> PuTongChapterStarDic
	{
		get { return _puTongChapterStarDic; }
	}
	
	public Dictionary<int, int> TelvarelYingChapterStarDic
	{
		get { return _telvarelYingChapterStarDic; }
	}
	
	/// <summary>
	/// 普通模式宝箱可领取
	/// </summary>
	public bool IsChapterTreasureBoxCanGet(int chapterId)
	{
		ReceiveDataChapterProperty _chapterProperty = Player.LocalPlayer.GetChapter(chapterId);
		int _getRewardState = 0;
		if (_chapterProperty != null)
			_getRewardState = (int)_chapterProperty.GainReward;
		// chapterId must be a chapter filled by _RefreshStarInfo, otherwise the indexer throws.
		int _totalStarNum = _puTongChapterStarDic[chapterId];
		// Full stars means 3 per fight: a chapter with 5 fights needs 15.
		if (_totalStarNum == MissionDataManager.Instance.GetPuTongFightCountByChapterId(chapterId) * 3)
		{
			// Bit 2 of GainReward marks the normal box as taken; with no chapter property the
			// state is 0, so nothing is taken.
			int _tag = 2;
			if ((_getRewardState & _tag) == _tag)
				return false;
			
			return true;
		}
		
		return false;
	}
	
	/// <summary>
	/// 精英模式宝箱可领取
	/// </summary>
	public bool IsChapterEliteTreasureBoxCanGet(int chapterId)
	{
		ReceiveDataChapterProperty _chapterProperty = Player.LocalPlayer.GetChapter(chapterId);
		int _getRewardState = 0;
		if (_chapterProperty != null)
			_getRewardState = (int)_chapterProperty.GainReward;
		int _totalStarNum = _telvarelYingChapterStarDic[chapterId];
		if (_totalStarNum == MissionDataManager.Instance.GetTelvarelYingFightCountByChapterId(chapterId) * 3)
		{
			// Bit 4 marks the elite box as taken.
			int _tag = 4;
			if ((_getRewardState & _tag) == _tag)
				return false;
			
			return true;
		}
		
		return false;
	}
	
	/// <summary>
	/// 恶梦难度的宝箱可领取 -- 打过噩梦关三星时开启
	/// </summary>
	/// <returns><c>true</c> if this instance is chapter nightmare treasure box can get the specified chapterId; otherwise, <c>false</c>.</returns>
	/// <param name="chapterId">Chapter identifier.</param>
	public bool IsChapterNightmareTreasureBoxCanGet(int chapterId)
	{
		// Depends only on the chapter's EliteMission having 3 stars, not on the other missions.
		int _nightmareMissionId = ChapterDataManager.Instance.GetData((uint)chapterId).EliteMission;
		MissionProperty _missionProperty;
		if (LocalPlayerControler.Instance.TryGetMissionProperty(_nightmareMissionId, out _missionProperty))
		{
			int _starAmount  = UICommon.GetStarCount(_missionProperty.Star);
			if(_starAmount == 3)
			{
				ReceiveDataChapterProperty _chapterProperty = Player.LocalPlayer.GetChapter(chapterId);
				int _getRewardState = 0;
				if (_chapterProperty != null)
					_getRewardState = (int)_chapterProperty.GainReward;

				// Bit 8 marks the nightmare box as taken.
				int _tag = 8;
				if ((_getRewardState & _tag) == _tag)
					return false;
				
				return true;
			}
			else
				return false;
		}
		
		return false;
	}
	
	/// <summary>
	/// 关卡是否显示
	/// </summary>
	public bool CheckMissionOpen(int missionId)
	{
		MissionData data = MissionDataManager.Instance.GetData((uint)missionId);
		ChapterData chapterData = ChapterDataManager.Instance.GetData((uint)data.ChapterID);
		
		Dictionary<int, Dictionary<int,MissionData>> _missionTypeList = null;
		// Type 1 is PuTong; type 2 and every other type also need their function opened before the
		// mission shows.
		if (data.Type == 1)
		{
			_missionTypeList = MissionDataManager.Instance.PuTongMissionDataByChapterIdAndSequence;
		}
		else if(data.Type == 2)
		{
			_missionTypeList = MissionDataManager.Instance.TelvarelYingMissionDataByChapterIdAndSequence;
			if(!ReHeroHelper.CheckOpenFunctionState(OpenFunctionType.TelvarelYing, false))
				return false;
		}
		else
		{
			_missionTypeList = MissionDataManager.Instance.EMengMissionDataByChapterIdAndSequence;
			
			if(!ReHeroHelper.CheckOpenFunctionState(OpenFunctionType.EMeng, false))
				return false;
		}
		
		// The previous chapter is found by Sequence - 1; if that chapter has no missions of this
		// type, an empty dictionary passes the all-missions check.
		int preChapterId = ChapterDataManager.Instance.ChapterDataBySequence[ chapterData.Sequence-1].ID;
		Dictionary<int,MissionData> _preChapterMissions = _missionTypeList.ContainsKey(preChapterId)?_missionTypeList[preChapterId]:new Dictionary<int,MissionData>();
		// The opening-task check always uses the first PuTong mission of this mission's own
		// chapter, whatever the mission's type.
		MissionData _preChapterMission = MissionDataManager.Instance.PuTongMissionDataByChapterIdAndSequence[ chapterData.ID][1];
		
		// 判断前置关卡是否开启
		if (!this._CheckChapterOpen(_preChapterMissions, _preChapterMission))
		{
			return false;
		}
		
		// Since && binds tighter than ||, this fails if the opening task is unfinished, or if a
		// non-first mission's predecessor of the same type and chapter has no property.
		if(data.OpenTask != 0 && !LocalPlayerControler.Instance.HaveFinishTaskProperty(data.OpenTask) ||
		   data.Sequence != 1 && !LocalPlayerControler.Instance.HaveMissionProperty(_missionTypeList[data.ChapterID][data.Sequence - 1].ID))
		{
			// 任务或剧情开启未满足
			return false;
		}
		
		return true;
	}
	
	/// <summary>
	/// 判断该章节是否开启
	/// </summary>
	private bool _CheckChapterOpen(Dictionary<int, MissionData> missionBySequence, MissionData missionData)
	{
		// Open only when every mission at sequences 1 to Count has a property and missionData's
		// OpenTask is 0 or finished.
		bool _isOpen = false;
		bool _isPassAllMission = true;
		for (int i=0; i<missionBySequence.Count; ++i)
		{
			if (!LocalPlayerControler.Instance.HaveMissionProperty(missionBySequence[i+1].ID))
			{
				_isPassAllMission = false;
				break;
			}
		}
		
		if (_isPassAllMission)
		{
			if (missionData.OpenTask == 0 || LocalPlayerControler.Instance.HaveFinishTaskProperty(missionData.OpenTask))
			{
				_isOpen = true;
			}
		}
		
		return _isOpen;
	}
	
	/// <summary>
	/// 派遣是否开启
	/// </summary>
	public bool IsInSendHero(int spaceId)
	{
		//红岭副本
		MissionData _begin = MissionDataManager.Instance.GetData((uint)ConstValue.SendHongLing.Value[0]);
		if(_begin != null && _begin.Type != 1)
			return false;
		
		int _beginSequnce = _begin.Sequence;
		int _beginChapterSequnce = ChapterDataManager.Instance.GetData((uint)_begin.ChapterID).Sequence;
		
		//当前副本
		MissionData _cur = MissionDataManager.Instance.GetData((uint)ConstValue.SendHongLing.Value[1]);
		if(_cur != null && _cur.Type != 1)
			return false;
		
		int _curSequence = _cur.Sequence;
		int _curChapterSequnce = ChapterDataManager.Instance.GetData((uint)_cur.ChapterID).Sequence;
		
		MissionData _battleMission = null;
		// Takes the first mission whose SpaceDataID matches; only PuTong (type 1) missions
		// qualify.
		for(int i = 0; i < MissionDataManager.Instance.GetMissionList().missionList.Count; i++)
		{
			MissionData _mission = MissionDataManager.Instance.GetMissionList().missionList[i];
			if(_mission.SpaceDataID == spaceId)
			{
				_battleMission = _mission;
				break;
			}
		}
		if(_battleMission == null || _battleMission.Type != 1)
			return false;
		
		// Stored before the range test, so it is set even when this returns false.
		_battleMissionId = _battleMission.ID;
		
		int _targetSequence = _battleMission.Sequence;
		int _targetChapterSequence = ChapterDataManager.Instance.GetData((uint)_battleMission.ChapterID).Sequence;

		//判断是否在派遣范围内
		if(_targetChapterSequence == _beginChapterSequnce  && _targetSequence >= _beginSequnce || _targetChapterSequence > _beginChapterSequnce)
		{
			if(_targetChapterSequence == _curChapterSequnce && _targetSequence <= _curSequence || _targetChapterSequence < _curChapterSequnce)
			{
				return true;
			}
		}
		
		return false;
	}
	
	/// <summary>
	/// 获取可派遣的关卡数量
	/// </summary>
	public int GetFinishedSendHeroMissionCount()
	{
		int finishedCount = 0;
		//红岭副本		
		MissionData _begin = MissionDataManager.Instance.GetData((uint)ConstValue.SendHongLing.Value[0]);
		int _beginSequnce = _begin.Sequence;
		int _beginChapterSequnce = ChapterDataManager.Instance.GetData((uint)_begin.ChapterID).Sequence;
				
		//当前副本
		MissionData _cur = MissionDataManager.Instance.GetData((uint)ConstValue.SendHongLing.Value[1]);
		int _curSequence = _cur.Sequence;
		int _curChapterSequnce = ChapterDataManager.Instance.GetData((uint)_cur.ChapterID).Sequence;
		
		// ChapterDataBySequence is indexed by chapter sequence, so this walks from the start
		// chapter to the end chapter.
		for(int i = _beginChapterSequnce; i <= _curChapterSequnce; i++)
		{
			int _chapterId = ChapterDataManager.Instance.ChapterDataBySequence[i].ID;
			int _chapterSequnce = ChapterDataManager.Instance.ChapterDataBySequence[i].Sequence;
			
			for(int j = 0; j < MissionDataManager.Instance.PuTongMissionDataByChapterIdAndSequence[_chapterId].Count; j++)
			{
				int _missionSequnce = j + 1;
				// Skips sequence numbers that have no mission in this chapter.
				if(MissionDataManager.Instance.PuTongMissionDataByChapterIdAndSequence[_chapterId].ContainsKey(_missionSequnce))
				{
					// Same inclusive range test as in IsInSendHero.
					if(_chapterSequnce == _beginChapterSequnce && _missionSequnce >= _beginSequnce || _chapterSequnce > _beginChapterSequnce)
					{
						if(_chapterSequnce == _curChapterSequnce && _missionSequnce <= _curSequence || _chapterSequnce < _curChapterSequnce)
						{
							int _missionId = MissionDataManager.Instance.PuTongMissionDataByChapterIdAndSequence[_chapterId][_missionSequnce].ID;
							
							// The current battle mission counts even before its property exists.
							if(_missionId == _battleMissionId || LocalPlayerControler.Instance.HaveMissionProperty(_missionId))
							{
								finishedCount++;
							}
							
						}
					}
				}
			}
		}

		return finishedCount;
	}
	
	/// <summary>
	/// 检查当前关卡是否未完成
	/// </summary>
	public void CheckCurMissionIsUnfinished(int spaceId)
	{
		// Stays false when no mission matches spaceId.
		_isCurMissionUnfinished = false;
		
		for(int i = 0; i < MissionDataManager.Instance.GetMissionList().missionList.Count; i++)
		{
			MissionData _mission = MissionDataManager.Instance.GetMissionList().missionList[i];
			if(_mission.SpaceDataID == spaceId)
			{
				// Unfinished means the matching mission has no property yet.
				_isCurMissionUnfinished = !LocalPlayerControler.Instance.HaveMissionProperty(_mission.ID);
				break;
			}
		}
	}
	#endregion
}
