/*
 * Holds data for the ladder UI: cached views of the tower configuration tables, three reward
 * counters, and the player's current battle form. Each table property builds its cache on first
 * access and returns that same object afterwards, so later table changes are not picked up. Most
 * tables come from sections of the first TowerBasicData row. The limit properties combine the
 * player's tower info with the ResourcesLimitDatas cache, and BattleForm is rebuilt from the
 * player's servant properties on every read.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class UILadderDataMgr
{

    private List<ScoreForBuff> _scoreForBuffDatas;
    private List<LadderRankReward> _rankRewardDatas;
    private int _goldReward;
    private int _diamondReward;
    private int _towerCoinReward;
    private Dictionary<int, ResourcesLimit> _resourcesLimitDatas;
    private Dictionary<int, TowerLevelData> _towerLevelDatas;
    private Dictionary<int, BuyWish> _buyWishDatas;
    private Dictionary<int, MonsterBuff> _MonsterBuffDatas;
    private BattleForm _battleForm = new BattleForm();
    #region All property

    public BattleForm BattleForm
    {
        get
        {
            // Each read replaces HeroList with a fresh list, so a list taken from an earlier read,
            // or one set through the setter, is not reused.
            _battleForm.HeroList = new List<int>();
            // Looks up the servant entry under key 210; when none exists, HeroList stays empty and
            // BeastID keeps its previous value.
            var rStruct = new ViStreamInt32(210);
            ReceiveDataSpaceServantProperty useServants;
            LocalPlayerControler.Instance.LocalPlayer.Property.SpaceServantPropertyList.TryGetValue(rStruct, out useServants);
            if (null != useServants)
            {
                for (int i = 0; i < ReceiveDataServantList.Count; i++)
                {
                    int index = useServants.Servants[i].Value;
                    // Only positive values are kept, so servant values 5, 0, 7 give HeroList [5,
                    // 7].
                    if (index > 0)
                    {
                        _battleForm.HeroList.Add(index);
                    }
                }
                _battleForm.BeastID = useServants.BeastID.Value;
            }
            return _battleForm;
        }
        set { _battleForm = value; }
    }

    public List<ScoreForBuff> ScoreForBuffDatas
    {
        get
        {
            if (null == _scoreForBuffDatas)
            {
                // The table array is copied into a new list before sorting, which leaves the
                // table's own order unchanged.
                _scoreForBuffDatas = new List<ScoreForBuff>(ViSealedXMLHashDB<TowerBasicData, TowerBasicDataCollect>.Datas[0].ScoreForBuffSection.ScoreForBuffDatas);
                // Sorts ascending by Scorerange, so ranges 300, 100, 200 come back as 100, 200,
                // 300.
                _scoreForBuffDatas.Sort((t1, t2) => { return t1.Scorerange - t2.Scorerange; });
            }
            return _scoreForBuffDatas;
        }
    }

    public List<LadderRankReward> RankRewardDatas
    {
        get
        {
            if (null == _rankRewardDatas)
            {
                _rankRewardDatas = new List<LadderRankReward>(ViSealedXMLHashDB<TowerBasicData, TowerBasicDataCollect>.Datas[0].RankRewardSection.RankRewardDatas);
                // Sorts ascending by ID, the same way as the score list.
                _rankRewardDatas.Sort((t1, t2) => { return t1.ID - t2.ID; });
            }
            return _rankRewardDatas;
        }
    }

    /// <summary>
    /// Zeroes all three reward counters; the setters below overwrite them individually.
    /// </summary>
    public void InitResReward()
    {
        _goldReward = 0;
        _diamondReward = 0;
        _towerCoinReward = 0;
    }

    public int GoldReward
    {
        get { return _goldReward; }
        set { _goldReward = value; }
    }

    public int DiamondReward
    {
        get { return _diamondReward; }
        set { _diamondReward = value; }
    }

    public int TowerCoinReward
    {
        get { return _towerCoinReward; }
        set { _towerCoinReward = value; }
    }

    public int GoldLimit
    {
        // Clamps yesterday's floor to the range from DownSetLevel to the row count of the
        // UIDataMgr.Ins limit table and uses the result as a row ID. With DownSetLevel 1, 30 rows
        // and floor 45, row 30 is read. The clamped value must exist as an ID, because the
        // dictionary indexer throws otherwise.
        get { return ResourcesLimitDatas[Mathf.Clamp(Player.LocalPlayer.Property.TowerInfo.YesterdayFloor.Value, ConstValue.DownSetLevel.Value, UIDataMgr.Ins.UILadderDataMgr.ResourcesLimitDatas.Count)].GoldLimit; }
    }

    public int DiamondLimit
    {
        // Reads the same clamped row as GoldLimit, taking DiamondLimit from it.
        get { return ResourcesLimitDatas[Mathf.Clamp(Player.LocalPlayer.Property.TowerInfo.YesterdayFloor.Value, ConstValue.DownSetLevel.Value, UIDataMgr.Ins.UILadderDataMgr.ResourcesLimitDatas.Count)].DiamondLimit; }
    }

    public int TowerCoinLimit
    {
        // Reads the same clamped row as GoldLimit, taking CoinLimit from it.
        get { return ResourcesLimitDatas[Mathf.Clamp(Player.LocalPlayer.Property.TowerInfo.YesterdayFloor.Value, ConstValue.DownSetLevel.Value, UIDataMgr.Ins.UILadderDataMgr.ResourcesLimitDatas.Count)].CoinLimit; }
    }

    public Dictionary<int, ResourcesLimit> ResourcesLimitDatas
    {
        get
        {
            if (null == _resourcesLimitDatas)
            {
                _resourcesLimitDatas = new Dictionary<int, ResourcesLimit>();
                var res = ViSealedXMLHashDB<TowerBasicData, TowerBasicDataCollect>.Datas[0].ResourcesLimitSection.ResourcesLimitDatas;
                for (int i = 0; i < res.Length; i++)
                {
                    // Indexer assignment means a repeated ID keeps the last row instead of
                    // throwing; the same holds for the other dictionaries.
                    _resourcesLimitDatas[res[i].ID] = res[i];
                }
            }
            return _resourcesLimitDatas;
        }
    }

    public Dictionary<int, TowerLevelData> TowerLevelDatas
    {
        get
        {
            if (null == _towerLevelDatas)
            {
                _towerLevelDatas = new Dictionary<int, TowerLevelData>();
                // Unlike the other tables, this cache takes every TowerLevelData row rather than a
                // section of the first TowerBasicData row.
                List<TowerLevelData> res = ViSealedXMLHashDB<TowerLevelData, TowerLevelDataCollect>.Datas;
                for (int i = 0; i < res.Count; i++)
                {
                    _towerLevelDatas[res[i].ID] = res[i];
                }
            }
            return _towerLevelDatas;
        }
    }

    public Dictionary<int, BuyWish> BuyWishDatas
    {
        get
        {
            if (null == _buyWishDatas)
            {
                _buyWishDatas = new Dictionary<int, BuyWish>();
                var res = ViSealedXMLHashDB<TowerBasicData, TowerBasicDataCollect>.Datas[0].BuyWishSection.BuyWishDatas;
                for (int i = 0; i < res.Length; i++)
                {
                    _buyWishDatas[res[i].ID] = res[i];
                }
            }
            return _buyWishDatas;
        }
    }

    public Dictionary<int, MonsterBuff> MonsterBuffDatas
    {
        get
        {
            if (null == _MonsterBuffDatas)
            {
                _MonsterBuffDatas = new Dictionary<int, MonsterBuff>();
                var res = ViSealedXMLHashDB<TowerBasicData, TowerBasicDataCollect>.Datas[0].MonsterBuffSection.MonsterBuffDatas;
                for (int i = 0; i < res.Length; i++)
                {
                    _MonsterBuffDatas[res[i].ID] = res[i];
                }
            }
            return _MonsterBuffDatas;
        }
    }
    #endregion
}
