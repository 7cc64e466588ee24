/*
 * Holds client-side state and table lookups for the seven-versus-seven arena, and drives its
 * server requests and window opening. Data from the first SevenPlayerArenaData record becomes
 * cached dictionaries and sorted lists on first access. The constructor builds cumulative weight
 * lists for random talk lines. Rank requests are throttled by timestamps: a self-rank result
 * stamps its own time and clears both global-rank times, and the SkyRank and GroundRank setters
 * stamp theirs. The Try methods either send a request or open the matching window directly, and
 * the battle detail stored by SetSevenBattleDetail feeds the selection, group and reward checks.
 */
using System.Collections.Generic;
using UnityEngine;

public class UISevenVSSevenData
{
    /// <summary>
    /// Lazily filled caches. Null means not built yet, and once built they are never rebuilt, so
    /// they reflect the table as it was on first access.
    /// </summary>
    private Dictionary<int, BaseScoreData> _baseScoreDatas;
    private Dictionary<int, AddScoreData> _addScoreDatas;
    private List<RankRewardData> _rankReward1Datas;
    private List<RankRewardData> _rankReward2Datas;

    public Dictionary<int, BaseScoreData> BaseScoreDatas
    {
        get
        {
            if (_baseScoreDatas == null)
            {
                _baseScoreDatas = new Dictionary<int, BaseScoreData>();
                for (int i = 0; i < ViSealedXMLHashDB<SevenPlayerArenaData, SevenPlayerArenaDataCollect>.Datas[0].BaseScoreSection.BaseScoreDatas.Length; i++)
                {
                    var p = ViSealedXMLHashDB<SevenPlayerArenaData, SevenPlayerArenaDataCollect>.Datas[0].BaseScoreSection.BaseScoreDatas[i];
                    // Indexer assignment, so a later entry with a repeated ID replaces the earlier
                    // one instead of throwing as Add would.
                    _baseScoreDatas[p.ID] = p;
                }
            }
            return _baseScoreDatas;
        }
    }

    public Dictionary<int, AddScoreData> AddScoreDatas
    {
        get
        {
            if (_addScoreDatas == null)
            {
                _addScoreDatas = new Dictionary<int, AddScoreData>();
                for (int i = 0; i < ViSealedXMLHashDB<SevenPlayerArenaData, SevenPlayerArenaDataCollect>.Datas[0].AddScoreSection.AddScoreDatas.Length; i++)
                {
                    var p = ViSealedXMLHashDB<SevenPlayerArenaData, SevenPlayerArenaDataCollect>.Datas[0].AddScoreSection.AddScoreDatas[i];
                    // Same keying rule as BaseScoreDatas: with a repeated ID the last entry wins.
                    _addScoreDatas[p.ID] = p;
                }
            }
            return _addScoreDatas;
        }
    }

    public List<RankRewardData> RankReward1Datas
    {
        get
        {
            if (_rankReward1Datas == null)
            {
                _rankReward1Datas = new List<RankRewardData>();
                for (int i = 0; i < ViSealedXMLHashDB<SevenPlayerArenaData, SevenPlayerArenaDataCollect>.Datas[0].RankRewardSection.RankRewardDatas.Length; i++)
                {
                    RankRewardData p = ViSealedXMLHashDB<SevenPlayerArenaData, SevenPlayerArenaDataCollect>.Datas[0].RankRewardSection.RankRewardDatas[i];
                    // Only Type 1 entries are kept here, and RankReward2Datas takes Type 2 from
                    // the same array, so entries of any other type are in neither list.
                    if (p.Type == 1)
                    {
                        _rankReward1Datas.Add(p);
                    }
                }
                // Ascending by ID regardless of table order, e.g. IDs 5, 2, 9 come out as 2, 5, 9.
                _rankReward1Datas.Sort((t1, t2) =>{
                    return t1.ID - t2.ID;
                });
            }
            return _rankReward1Datas;
        }
    }

    public List<RankRewardData> RankReward2Datas
    {
        get
        {
            if (_rankReward2Datas == null)
            {
                _rankReward2Datas = new List<RankRewardData>();
                for (int i = 0; i < ViSealedXMLHashDB<SevenPlayerArenaData, SevenPlayerArenaDataCollect>.Datas[0].RankRewardSection.RankRewardDatas.Length; i++)
                {
                    RankRewardData p = ViSealedXMLHashDB<SevenPlayerArenaData, SevenPlayerArenaDataCollect>.Datas[0].RankRewardSection.RankRewardDatas[i];
                    if (p.Type == 2)
                    {
                        _rankReward2Datas.Add(p);
                    }
                }
                _rankReward2Datas.Sort((t1, t2) =>
                {
                    return t1.ID - t2.ID;
                });
            }
            return _rankReward2Datas;
        }
    }

    private int _talkPool1WeightCount;
    /// <summary>
    /// Each pair's key is the running weight total up to and including that entry, so keys never
    /// decrease along the list and the last key equals the pool's weight count.
    /// </summary>
    private List<KeyValuePair<int, TalkPoolData>> _talkPool1List = new List<KeyValuePair<int, TalkPoolData>>();
    private int _talkPool2WeightCount;
    private List<KeyValuePair<int, TalkPoolData>> _talkPool2List = new List<KeyValuePair<int, TalkPoolData>>();

    /// <summary>
    /// Splits the talk pool by Type into the two lists and skips other types. Example: type-1
    /// weights 3, 5, 2 give keys 3, 8, 10 and a total of 10.
    /// </summary>
    public UISevenVSSevenData()
    {
        TalkPoolData[] talkPoolDatas = ViSealedXMLHashDB<SevenPlayerArenaData, SevenPlayerArenaDataCollect>.Datas[0].TalkPoolSection.TalkPoolDatas;
        for (int i = 0; i < talkPoolDatas.Length; i++)
        {
            TalkPoolData p = talkPoolDatas[i];
            if (p.Type == 1)
            {
                _talkPool1WeightCount += p.Weight;
                _talkPool1List.Add(new KeyValuePair<int, TalkPoolData>(_talkPool1WeightCount, p));
            }
            else if (p.Type == 2)
            {
                _talkPool2WeightCount += p.Weight;
                _talkPool2List.Add(new KeyValuePair<int, TalkPoolData>(_talkPool2WeightCount, p));
            }
        }
    }

    public int TalkPool1WeightCount
    {
        get { return _talkPool1WeightCount; }
    }

    public List<KeyValuePair<int, TalkPoolData>> TalkPool1List
    {
        get { return _talkPool1List; }
    }

    public int TalkPool2WeightCount
    {
        get { return _talkPool2WeightCount; }
    }

    public List<KeyValuePair<int, TalkPoolData>> TalkPool2List
    {
        get { return _talkPool2List; }
    }

    /// <summary>
    /// Returns the Content of one entry from pool 1 or 2, and 0 for any other type. With a non-zero
    /// total it draws a number and walks to the first key at least that large. With keys 3, 8, 10,
    /// a draw of 6 picks the second entry. With a zero total it picks by list index instead.
    /// </summary>
    public int GetTalkPoolContent(int type)
    {
        int content = 0;
        int weightCount;
        if (type == 1)
        {
            if (_talkPool1WeightCount == 0)
            {
                int random = Random.Range(0, _talkPool1List.Count - 1);
                content = _talkPool1List[random].Value.Content;
            }
            else
            {
                weightCount = Random.Range(1, _talkPool1WeightCount);
                for (int i = 0; i < _talkPool1List.Count; i++)
                {
                    if (_talkPool1List[i].Key >= weightCount)
                    {
                        content = _talkPool1List[i].Value.Content;
                        break;
                    }
                }
            }
        }
        else if (type == 2)
        {
            if (_talkPool2WeightCount == 0)
            {
                int random = Random.Range(0, _talkPool2List.Count - 1);
                content = _talkPool2List[random].Value.Content;
            }
            else
            {
                weightCount = Random.Range(1, _talkPool2WeightCount);
                for (int i = 0; i < _talkPool2List.Count; i++)
                {
                    if (_talkPool2List[i].Key >= weightCount)
                    {
                        content = _talkPool2List[i].Value.Content;
                        break;
                    }
                }
            }
        }
        return content;
    }

    private int _battleType;
    private bool _isSevenArenaLoading;
    private List<HeroProperty> _selfList;   
    private List<HeroProperty> _enemyList;

    /// <summary>
    /// Server times of the last received rank data. 0 means none since start or since the last
    /// reset, which makes the next Try call request unconditionally.
    /// </summary>
    private long _lastReqSelfRankTime;
    private long _lastReqGlobalGroundRankTime;
    private long _lastReqGlobalSkyRankTime;

    public int BattleType
    {
        get { return _battleType; }
        set { _battleType = value; }
    }

    public bool IsSevenArenaLoading
    {
        get { return _isSevenArenaLoading; }
        set { _isSevenArenaLoading = value; }
    }

    public List<HeroProperty> SelfList
    {
        get { return _selfList; }
        set
        {
            if (_selfList == null)
            {
                _selfList = new List<HeroProperty>();
            }
            else
            {
                _selfList.Clear();
            }
            _selfList = value;
        }
    }

    public List<HeroProperty> EnemyList
    {
        get { return _enemyList; }
        set
        {
            if (_enemyList == null)
            {
                _enemyList = new List<HeroProperty>();
            }
            else
            {
                _enemyList.Clear();
            }
            _enemyList = value;
        }
    }

    private SevenBattleDetail _sevenBattleDetail = default(SevenBattleDetail);

    /// <summary>
    /// True when id appears in the SelfChoose list of any group in the stored battle detail.
    /// </summary>
    public bool IsHeroSelfChoose(int id)
    {
        for (int i = 0; i < _sevenBattleDetail.GroupList.Count; i++)
        {
            for (int j = 0; j < _sevenBattleDetail.GroupList[i].SelfChoose.Count; j++)
            {
                if (_sevenBattleDetail.GroupList[i].SelfChoose[j] == id)
                {
                    return true;
                }
            }
        }
        return false;
    }

    /// <summary>
    /// Requests the self rank only if no answer has been recorded yet or the last one is more than
    /// 60 old. Otherwise the values already in the battle detail stay in use.
    /// </summary>
    public void TryReqSelfRank()
    {
        if (_lastReqSelfRankTime == 0)
        {
            PlayerClientCellInvoker.SevenBattleSelfRank(Player.LocalPlayer);
        }
        else
        {
            int t;
            // The argument is now minus last time; the output is taken as seconds elapsed and
            // compared with 60.
            ViTickCount.GetTime(ViTimerInstance.SeverTime - _lastReqSelfRankTime, out t);
            if (t > 60)
            {
                PlayerClientCellInvoker.SevenBattleSelfRank(Player.LocalPlayer);
            }
        }
    }

    /// <summary>
    /// Stores the self-rank result into the battle detail and stamps the time used by
    /// TryReqSelfRank. Zeroing both global-rank times makes the next request for either board go
    /// out regardless of age.
    /// </summary>
    public void UpdateSelfRank(sbyte type, int rank, int value)
    {
        _sevenBattleDetail.RankType = type;
        _sevenBattleDetail.SelfRank = rank;
        _sevenBattleDetail.SelfRankValue = value;

        _lastReqSelfRankTime = ViTimerInstance.SeverTime;

        _lastReqGlobalGroundRankTime = 0;
        _lastReqGlobalSkyRankTime = 0;
    }

    private GlobalPlayerRankList _skyRank;
    private GlobalPlayerRankList _groundRank;

    /// <summary>
    /// Entry last picked with a row's check button in UISkyRankComponent, set just before that
    /// player's info is requested.
    /// </summary>
    public GlobalPlayerRank curCheck;

    public GlobalPlayerRankList SkyRank
    {
        get { return _skyRank; }
        set
        {
            // Stamping on assignment is what lets _TryReqGlobalRank skip requests within 60 of the
            // last received board.
            _lastReqGlobalSkyRankTime = ViTimerInstance.SeverTime;
            _skyRank = value;
        }
    }
    public GlobalPlayerRankList GroundRank
    {
        get { return _groundRank; }
        set
        {
            _lastReqGlobalGroundRankTime = ViTimerInstance.SeverTime;
            _groundRank = value;
        }
    }

    /// <summary>
    /// Sends a rank request for the board with the arguments 1 and 50 when that board's timestamp
    /// is 0 or more than 60 old, and returns true if it sent one. Any type other than
    /// RANK_SEVEN_BATTLE_DI is handled as the sky board.
    /// </summary>
    private bool _TryReqGlobalRank(RankType type)
    {
        if (type == RankType.RANK_SEVEN_BATTLE_DI)
        {
            if (_lastReqGlobalGroundRankTime == 0)
            {
                PlayerClientCellInvoker.ReqRankInfo(Player.LocalPlayer, (sbyte) type, 1, 50);
                return true;
            }
            else
            {
                int t;
                ViTickCount.GetTime(ViTimerInstance.SeverTime - _lastReqGlobalGroundRankTime, out t);
                if (t > 60)
                {
                    PlayerClientCellInvoker.ReqRankInfo(Player.LocalPlayer, (sbyte)type, 1, 50);
                    return true;
                }
            }
        }
        else
        {
            if (_lastReqGlobalSkyRankTime == 0)
            {
                PlayerClientCellInvoker.ReqRankInfo(Player.LocalPlayer, (sbyte)type, 1, 50);
                return true;
            }
            else
            {
                int t;
                ViTickCount.GetTime(ViTimerInstance.SeverTime - _lastReqGlobalSkyRankTime, out t);
                if (t > 60)
                {
                    PlayerClientCellInvoker.ReqRankInfo(Player.LocalPlayer, (sbyte)type, 1, 50);
                    return true;
                }
            }
        }
        return false;
    }

    /// <summary>
    /// When a request goes out, nothing is opened here. When the cached board is still fresh, the
    /// window is opened or refreshed at once.
    /// </summary>
    public void TryOpenSkyRankWnd(RankType type)
    {     
        if (!_TryReqGlobalRank(type))
        {
            OpenSkyRankWnd();
        }
    }

    /// <summary>
    /// A closed rank window is shown as a child of the seven-versus-seven window, but only while
    /// that window is active. An already open one re-runs Init on its component so it redraws for
    /// its current type.
    /// </summary>
    public void OpenSkyRankWnd()
    {
        if (!AllWndInstance.Instance.SkyRankWnd.IsOpen())
        {
            if (AllWndInstance.Instance.SevenVSSevenWnd.IsActive())
            {
                AllWndInstance.Instance.SevenVSSevenWnd.SwitchToChild(WndModuleDefine.WNDMODULE.WND_UISkyRankWnd);
            }
        }
        else
        {
            AllWndInstance.Instance.SkyRankWnd.Comp.Init();
        }
    }

    public SevenBattleDetail SevenBattleDetail
    {
        get { return _sevenBattleDetail; }
    }

    public void SetSevenBattleDetail(SevenBattleDetail data)
    {
        _sevenBattleDetail = data;
    }


    public bool ShowEffect
    {
        get { return _showEffect; }
        set { _showEffect = value; }
    }

    private bool _showEffect;

    /// <summary>
    /// An index past the end of GroupList is ignored. The group is replaced by a new one that keeps
    /// the stored FightPower and HeroList and takes Result, Score and SelfChoose from Info, so the
    /// line-up never changes here. ShowEffect is raised for the UI.
    /// </summary>
    public void UpdateSevenBattleGroup(sbyte iGroupID, SevenBattleGroup Info)
    {
        if (iGroupID >= _sevenBattleDetail.GroupList.Count)
        {
            return;
        }
        _showEffect = true;
        var item = new SevenBattleGroup();
        item.FightPower = _sevenBattleDetail.GroupList[iGroupID].FightPower;
        item.HeroList = _sevenBattleDetail.GroupList[iGroupID].HeroList;
        item.Result = Info.Result;
        item.Score = Info.Score;
        item.SelfChoose = Info.SelfChoose;
        _sevenBattleDetail.GroupList[iGroupID] = item;
    }

    /// <summary>
    /// Requests the battle detail when none has been stored yet (it still equals its default) or
    /// when server time is past its EndTime. Otherwise it opens the window with the stored detail.
    /// </summary>
    public void TryOpenSevenVSSevenWnd()
    {
        if (_sevenBattleDetail.Equals(default(SevenBattleDetail)) 
          || ViTimerInstance.SeverTime > _sevenBattleDetail.EndTime)
        {
            PlayerClientCellInvoker.ReqSevenBattleDetail(Player.LocalPlayer);
        }
        else
        {
            OpenSevenVSSevenWnd();
        }
    }

    /// <summary>
    /// Same pattern as OpenSkyRankWnd one level up: a closed window is opened as a child of the
    /// activity window only while that one is active, and an open one gets MatchSuccess on its
    /// component.
    /// </summary>
    public void OpenSevenVSSevenWnd()
    {
        if (!AllWndInstance.Instance.SevenVSSevenWnd.IsOpen())
        {
            if (AllWndInstance.Instance.ActivityNew.IsActive())
            {
                AllWndInstance.Instance.ActivityNew.SwitchToChild(WndModuleDefine.WNDMODULE.WND_UISevenVSSevenWnd);
            }
        }
        else
        {
            AllWndInstance.Instance.SevenVSSevenWnd.Comp.MatchSuccess();
        }
    }

    public void RequestSevenBattleDetail()
    {
        PlayerClientCellInvoker.ReqSevenBattleDetail(Player.LocalPlayer);
    }

    /// <summary>
    /// Remaining entries are the VIP level's SevenArenaNum minus the control's UseCount, wrapped in
    /// color markup: red at zero or below, green otherwise. Example: 5 allowed and 2 used gives
    /// "[00ff00]3/5[-]".
    /// </summary>
    public string GetCanJoinTimes()
    {
        ControlProperty cp = Player.LocalPlayer.GetControlProperty(ControlType.TYPE_SEVEN_BATTLE);

        VIPData data = ViSealedXMLDB<VIPDatalist>.GetData(0).GetDataByLevel(Player.LocalPlayer.Property.VIPLevel);

        int count = data.SevenArenaNum - cp.UseCount;

        if (count <= 0)
        {
            return string.Format("[ff0000]{0}/{1}[-]", count, data.SevenArenaNum);
        }
        return string.Format("[00ff00]{0}/{1}[-]", count, data.SevenArenaNum);
    }

    /// <summary>
    /// Same count as GetCanJoinTimes, true while at least one entry remains.
    /// </summary>
    public bool HaveJoinTimes()
    {
        ControlProperty cp = Player.LocalPlayer.GetControlProperty(ControlType.TYPE_SEVEN_BATTLE);

        VIPData data = ViSealedXMLDB<VIPDatalist>.GetData(0).GetDataByLevel(Player.LocalPlayer.Property.VIPLevel);

        int count = data.SevenArenaNum - cp.UseCount;

        return count > 0;
    }

    /// <summary>
    /// True when some score reward has Score at or below SelfRankValue and its bit (1 shifted left
    /// by the reward ID) is not set in the control Flag. Example: ID 3 gives mask 8, and with Flag
    /// 5 (bits 0 and 2), 5 &amp; 8 is 0, so that reward counts as claimable.
    /// </summary>
    public bool HaveScoreRewardToGet()
    {
        ControlProperty cp = Player.LocalPlayer.GetControlProperty(ControlType.TYPE_SEVEN_BATTLE);


        for (int i = 0; i < ViSealedXMLHashDB<SevenPlayerArenaData, SevenPlayerArenaDataCollect>.Datas[0].ScoreRewadSection.ScoreRewadDatas.Length; i++)
        {
            ScoreRewadData info = ViSealedXMLHashDB<SevenPlayerArenaData, SevenPlayerArenaDataCollect>.Datas[0].ScoreRewadSection.ScoreRewadDatas[i];
            if (_sevenBattleDetail.SelfRankValue >= info.Score && (cp.Flag & (1 << info.ID )) != (1 << info.ID))
            {
                return true;
            }
        }

        return false;
    }
}
