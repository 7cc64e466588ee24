/*
 * Caches the hero table for the UI as HeroComInfo objects, each holding the local player's
 * properties when that template is owned, and also caches the owned subset, the experience items
 * and one opponent's lineup. Hero lists are built on first read and dropped by UpDateHeroList,
 * which Clear calls. That call also flags CurHeroInfo so its next read swaps in the rebuilt object
 * with the same hero ID. HadHeroList reads HeroComInfoList, so both are rebuilt from the same
 * objects. The two opponent setters share one list, and each empties it before refilling.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

/*废弃！！
 * 由 HeroDataMgr 取代
 * */
public class UIHeroData
{
    public delegate void CloseBack();

    public bool IsPlaying = false;

    /// <summary>
    /// The selected hero, which stays null until CurHeroInfo is first read or set.
    /// </summary>
    private HeroComInfo _curHeroInfo;

    /// <summary>
    /// UpDateHeroList sets this, and only a successful ID match in CurHeroInfo clears it. If no
    /// match is found, every later read searches again.
    /// </summary>
    private bool isNeedUpDate = false;

    public UIHeroData()
    {
    }

    public void Clear()
    {
        UpDateHeroList();
    }

    /// <summary>
    /// Same fallback and refresh rules as HeroDataMgr.CurHeroInfo.
    /// </summary>
    [Obsolete("废弃|不要用|请换用UIDataMgr.Ins.HeroDataMgr.CurHeroInfo")]
    public HeroComInfo CurHeroInfo
    {
        get
        {
            if (_curHeroInfo == null)
            {
                // Because of the sort in HadHeroList, index 0 is the owned hero with the highest
                // AttributeID.
                if (HadHeroList.Count > 0)
                    _curHeroInfo = HadHeroList[0];
                else
                {
                    // GetHeroComInfo never gives this placeholder player properties, so it counts
                    // as unowned.
                    _curHeroInfo = new HeroComInfo(ViSealedDB<HeroStruct>.Datas[0]);//创建了一个假数据，仅仅是临时用
                    Debug.LogError("系统错误，当前没有任何英雄！此数据是临时new出来的！");
                }
            }
            if (isNeedUpDate)
            {
                for (int i = 0; i < HeroComInfoList.Count; i++)
                {
                    // The match is by template ID, because after a rebuild the old object no
                    // longer sits in any list.
                    if (HeroComInfoList[i].Hero.ID == _curHeroInfo.Hero.ID)
                    {
                        isNeedUpDate = false;
                        _curHeroInfo = HeroComInfoList[i];
                        break;
                    }
                }
            }
            return _curHeroInfo;
        }
        set
        {
            _curHeroInfo = value;
        }
    }

    /// <summary>
    /// Drops both caches and marks the current hero for re-resolution on its next read.
    /// </summary>
    public void UpDateHeroList()
    {
        if (_heroComInfoList != null)
        {
            // The list is cleared before it is nulled, so a caller still holding the old reference
            // sees it empty rather than out of date.
            _heroComInfoList.Clear();
            _heroComInfoList = null;
        }

        if (_hadHeroList != null)
        {
            _hadHeroList.Clear();
            _hadHeroList = null;
        }

        isNeedUpDate = true;
    }

    private List<HeroComInfo> _heroComInfoList;
    /// <summary>
    /// 英雄基本信息列表
    /// </summary>
    public List<HeroComInfo> HeroComInfoList
    {
        get
        {
            // Unlike HeroDataMgr, this keeps every table hero with a positive ID, including heroes
            // without a chip.
            if (_heroComInfoList == null)
            {
                _heroComInfoList = new List<HeroComInfo>();
                for (int i = 0; i < ViSealedDB<HeroStruct>.Datas.Count; i++)
                {
                    if (ViSealedDB<HeroStruct>.Datas[i].ID <= 0) continue;//ID<=0的是编辑器测试临时用的
                    HeroComInfo humanInfo;
                    GetHeroComInfo(ViSealedDB<HeroStruct>.Datas[i], out humanInfo);
                    // No row is dropped after the ID check, so GetHeroCompInfoByTempleteId returns
                    // null only for IDs that are absent from the table or not positive.
                    _heroComInfoList.Add(humanInfo);
                }
            }
            return _heroComInfoList;
        }
    }

    public HeroComInfo GetHeroCompInfoByTempleteId(int templeteId)
    {
        // This is a linear search over the cached list, and the first entry with the template ID
        // wins.
        foreach (var info in HeroComInfoList)
        {
            if (info.Hero.ID == templeteId)
                return info;
        }
        return null;
    }

    private List<HeroComInfo> _hadHeroList;
    /// <summary>
    /// 已经拥有的英雄列表
    /// </summary>
    public List<HeroComInfo> HadHeroList
    {
        get
        {
            if (_hadHeroList == null)
            {
                _hadHeroList = new List<HeroComInfo>();
                for (int i = 0; i < HeroComInfoList.Count; i++)
                {
                    if (HeroComInfoList[i].IsOwn)
                    {
                        _hadHeroList.Add(HeroComInfoList[i]);
                    }
                }
                // Owned heroes are sorted by AttributeID, highest first.
                _hadHeroList.Sort(HeroComInfo.CompareForOwned);
            }
            return _hadHeroList;
        }
    }

    private List<HeroComInfo> _otherPlayerHeroList;

    private OtherDetailProperty _otherDetailProperty;

    /// <summary>
    /// Each hero takes the template plus the opponent's properties and detail.
    /// </summary>
    public void SetOtherPlayerHeroList(OtherDetailProperty detail)
    {
        _otherDetailProperty = detail;
        if (_otherPlayerHeroList == null)
        {
            _otherPlayerHeroList = new List<HeroComInfo>();
        }
        else
        {
            _otherPlayerHeroList.Clear();
        }

        // This reads the opponent's hero list straight from the detail, while SetBattleHeroInfo
        // builds its list through AttributeControler.GetHero.
        List<HeroProperty> heroPropertyList = detail.HeroInfo.HeroList;

        for (int i = 0; i < heroPropertyList.Count; i++)
        {
            HeroStruct hs = ViSealedDB<HeroStruct>.GetData(heroPropertyList[i].TemplateId);
            HeroComInfo heroInfo = new HeroComInfo(hs);
            heroInfo.SetheroProperty(heroPropertyList[i]);
            // Every hero stores the same detail object, and EnemyTeamFightNum reads it only from
            // the first hero.
            heroInfo.SetOherProperty(detail);
            _otherPlayerHeroList.Add(heroInfo);
        }
    }

    /// <summary>
    /// OtherDetailProperty is not updated here; EnemyTeamFightNum reads the lineup from the heroes.
    /// </summary>
    public void SetBattleHeroInfo(BattleHeroInfo info)
    {
        if (_otherPlayerHeroList == null)
        {
            _otherPlayerHeroList = new List<HeroComInfo>();
        }
        else
        {
            _otherPlayerHeroList.Clear();
        }

        List<HeroProperty> heroPropertyList = AttributeControler.GetHero(info);

        for (int i = 0; i < heroPropertyList.Count; i++)
        {
            HeroStruct hs = ViSealedDB<HeroStruct>.GetData(heroPropertyList[i].TemplateId);
            HeroComInfo heroInfo = new HeroComInfo(hs);
            heroInfo.SetheroProperty(heroPropertyList[i]);
            heroInfo.SetBattleHeroInfo(info);
            _otherPlayerHeroList.Add(heroInfo);
        }
    }

    /// <summary>
    /// Sums power from the battle attributes keyed by hero ID. The early-out checks the list on
    /// UIDataMgr.Ins.HeroData, but the loop runs over this instance's own list.
    /// </summary>
    public int EnemyTeamFightNum
    {
        get
        {
            int result = 0;
            long id = 0;

            if (UIDataMgr.Ins.HeroData.OtherPlayerHeroList == null || UIDataMgr.Ins.HeroData.OtherPlayerHeroList.Count == 0)
            {
                return 0;
            }

            // The dictionary is keyed by hero ID, so every hero in the list needs an entry, or the
            // indexer below throws KeyNotFoundException.
            Dictionary<long, AttributeList> dic = AttributeControler.Instance.BattleHeroAttrs(_otherPlayerHeroList[0].OtherProperty.HeroInfo);
            for (int i = 0; i < _otherPlayerHeroList.Count; i++)
            {
                id = _otherPlayerHeroList[i].ID;
                // For example, three heroes with powers 100, 250 and 400 give a total of 750.
                result += dic[id].Get(PropertyIndex.FightPower);
            }
            return result;
        }
    }

    public List<HeroComInfo> OtherPlayerHeroList
    {
        get
        {
            return _otherPlayerHeroList;
        }
    }

    public OtherDetailProperty OtherDetailProperty
    {
        get { return _otherDetailProperty; }
    }

    /// <summary>
    /// Every table hero gets an object here. It only receives player properties when the local
    /// player owns that template.
    /// </summary>
    public void GetHeroComInfo(HeroStruct hs, out HeroComInfo heroInfo)
    {
        // The object is created before the search, so heroInfo is never null. When no property
        // matches, it keeps only the template.
        heroInfo = new HeroComInfo(hs);
        List<HeroProperty> propertyList = new List<HeroProperty>();
        // The player's hero list is fetched again for each table row, so building HeroComInfoList
        // fetches it once per row.
        Player.LocalPlayer.GetHeroList(ref propertyList,0);

        for (int i = 0; i < propertyList.Count; i++)
        {
            if (propertyList[i].TemplateId == hs.ID)
            {
                heroInfo.SetheroProperty(propertyList[i]);
                // Only the first property with a matching template ID is applied.
                break;
            }
        }
    }

    public void UpDateExpItemList()
    {
        if (_heroExpItemList != null)
        {
            // This is the same clear-then-null step as the hero lists, so callers holding the old
            // list see it empty.
            _heroExpItemList.Clear();
            _heroExpItemList = null;
        }
    }

    private List<HeroExpItem> _heroExpItemList;

    /// <summary>
    /// Same experience-item filter and held-first order as HeroDataMgr.HeroExpItemList.
    /// </summary>
    public List<HeroExpItem> HeroExpItemList
    {
        get
        {
            if (_heroExpItemList == null)
            {
                _heroExpItemList = new List<HeroExpItem>();

                List<ItemStruct> itemList = ViSealedDB<ItemStruct>.Datas;
                for (int i = 0; i < itemList.Count; i++)
                {
                    if (itemList[i].m_Type == (int)item_type.item_type_Herro) //item_type.item_type_Herro为经验道具
                    {
                        HeroExpItem v = new HeroExpItem(itemList[i]);
                        _heroExpItemList.Add(v);
                    }
                }
                // Compare returns 0 both between two held items and between two unheld items.
                // List.Sort is unstable, so table order within each group is not kept.
                _heroExpItemList.Sort(HeroExpItem.Compare);
            }
            return _heroExpItemList;
        }
    }
}
