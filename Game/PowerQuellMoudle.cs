/*
 * Finds a multiplier for a value within a space type, falling back to 1 when nothing matches. On
 * the first query, a static dictionary is built from the PowerQuellData table, mapping each
 * entry's ID to its valid ranges. Each lookup then returns the factor of the first range in that
 * list that contains the value.
 */
using System.Collections.Generic;

public class PowerQuellMoudle
{
    public PowerQuellMoudle() { }

    /// <summary>
    /// Stays null until the first query. It is built once by InitPowerQuellFactorDict and is not
    /// rebuilt afterwards, so later changes to the table are not picked up.
    /// </summary>
    private static Dictionary<int, List<PowerQuellUnit>> PowerQuellFactorDict = null;

    /// <summary>
    /// 查找匹配的衰减等级区间，并返回衰减系数，没有匹配则返回1
    /// </summary>
    public static float QueryMatchedPowerQuellFactor(int _SpaceTypeIndicator, float _PowerQuellValue)
    {
        PowerQuellUnit _powerQuellUnit = QueryMatchedPowerQuellUnit(_SpaceTypeIndicator, _PowerQuellValue);
        if(_powerQuellUnit == null)
            return 1.0f;
        return _powerQuellUnit.PowerFactor;
    }

    /// <summary>
    /// 查找匹配的衰减等级区间，没有匹配则返回null
    /// </summary>
    static PowerQuellUnit QueryMatchedPowerQuellUnit(int _SpaceTypeIndicator, float _PowerQuellValue)
    {
        // Loading on demand means callers need no setup step. After the first call, only a null
        // check runs.
        InitPowerQuellFactorDict();
        List<PowerQuellUnit> _list = null;
        if(PowerQuellFactorDict.TryGetValue(_SpaceTypeIndicator,out _list))
        {
            if(_list!=null && _list.Count>0)
            {
                // Ranges are tried in table order, so where ranges overlap the earlier one wins.
                // With (0,10] then (5,20], a value of 7 returns the first range.
                for (int i = 0; i < _list.Count; i++)
                {
                    if(_list[i].Match(_PowerQuellValue))
                        return _list[i];
                }
            }
        }
        else
        {
            // 不存在匹配系数
            return null;
        }
        return null;
    }

    static void InitPowerQuellFactorDict()
    {
        if(PowerQuellFactorDict == null)
        {
            PowerQuellFactorDict = new Dictionary<int, List<PowerQuellUnit>>();
            List<PowerQuellData> _list = ViSealedXMLHashDB<PowerQuellData, PowerQuellDataCollect>.Datas;
            PowerQuellData _data = null;
            if(_list!=null && _list.Count>0)
            {
                for (int i = 0; i < _list.Count; i++)
                {
                    _data = _list[i];
                    List<PowerQuellUnit> _eachList = new List<PowerQuellUnit>();
                    if(_data.PowerQuellRangDatas!=null && _data.PowerQuellRangDatas.Length>0)
                    {
                        foreach(PowerQuellRang _rang in _data.PowerQuellRangDatas)
                        {
                            // A range whose end is not after its start can never satisfy Match.
                            // For example, start 10 and end 10 would need a value greater than 10
                            // and at most 10, so such ranges are dropped.
                            if (_rang.RangeEnd <= _rang.RangeStart)
                            {
                                continue;
                            }
                            PowerQuellUnit _unit = new PowerQuellUnit();
                            _unit.RangeStart = _rang.RangeStart;
                            _unit.RangeEnd = _rang.RangeEnd;
                            _unit.PowerFactor = _rang.PowerFactor;
                            _eachList.Add(_unit);
                        }
                    }
                    // IDs with no valid ranges get no entry at all. Queries for them take the
                    // not-found path, and the factor comes back as 1.
                    if(_eachList.Count > 0)
                    {
                        // A repeated ID replaces the earlier list instead of merging with it, so
                        // the last row with that ID wins.
                        if (PowerQuellFactorDict.ContainsKey(_data.ID))
                        {
                            PowerQuellFactorDict[_data.ID] = _eachList;
                        }
                        else
                        {
                            PowerQuellFactorDict.Add(_data.ID, _eachList);
                        }                        

                    }
                }                   
            }
            
        }
    }

}
