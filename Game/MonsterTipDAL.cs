/*
 * Collects IDs of dead monsters. Remove records each ID once, Init clears the list, and
 * GetDeathList hands out the live list itself, so callers see later additions.
 */
using System.Collections.Generic;

/// <summary>
/// 小怪死亡的数据管理
/// </summary>
public class MonsterTipDAL
{
	//字段
    private static MonsterTipDAL _mInstance = null;

    private List<ulong> _deathList = new List<ulong>();

    //属性
    public static MonsterTipDAL Instance
    {
        get
        {
            if (_mInstance == null)
            {
                _mInstance = new MonsterTipDAL();
            }
            return _mInstance;
        }
    }

    public void Init()
    {
        _deathList.Clear();
    }

    public void Remove(ulong id)
    {
        if (!_deathList.Contains(id))
        {
            _deathList.Add(id);
        }
    }

    public List<ulong> GetDeathList()
    {
        return _deathList;
    }
}
