/*
 * Keeps one shared list of cooldown records. Each record is identified by character ID and skill
 * ID, and each call is handed to the matching record. Records must be registered with Add before
 * ExecWait or ReduceCD can affect them. Calls for an unregistered pair do nothing. ExecDeltaTime
 * advances every record by the same frame time. ClearCD ends running cooldowns and keeps the
 * records, while Clear discards them all.
 */
using System.Collections.Generic;

/// <summary>
/// 战斗中所有技能按钮的CD记录; 技能释放、减CD、计时都按(角色ID, 技能ID)找到记录再转给它
/// </summary>
public class CDManager
{
    /// <summary>
    /// The instance is created on first access and is never reset.
    /// </summary>
    static CDManager _Instance = null;

    public static CDManager Instance
    {
        get
        {
            if (null == _Instance)
            {
                _Instance = new CDManager();
            }
            return _Instance;
        }
    }

    List<SKillCDItem> _items = new List<SKillCDItem>();

    public void Add(SKillCDItem item)
    {
        SKillCDItem exist = null;
        // A record whose pair is already registered is ignored, and the earlier record stays in
        // use.
        if (GetItem(item, ref exist))
        {
            return;
        }
        _items.Add(item);
    }

    /// <summary>
    /// 按(ID, SkillID)查找已登记的记录, 找到时写入resultData并返回true
    /// </summary>
    public bool GetItem(SKillCDItem item, ref SKillCDItem resultData)
    {
        SKillCDItem exist = _Find(item.ID, item.SkillID);
        if (exist == null)
        {
            return false;
        }
        resultData = exist;
        return true;
    }

    /// <summary>
    /// 技能释放后按技能表的CD(百分之一秒)开始冷却
    /// </summary>
    public void ExecWait(ulong id, uint skill)
    {
        SpellStruct3 data = ViSealedDB<SpellStruct3>.GetData(skill);
        if (data == null)
        {
            return;
        }
        // The table CD is in hundredths of a second, so a CD of 250 becomes 2.5 seconds. The skill
        // acts as both start and current skill, with no reset time and no chain cooldown.
        ExecWait(id, skill, skill, data.CD / 100.0f, 0, 0);
    }

    /// <summary>
    /// 连招的起始技能startSkill下释放了currSkill: 开始cdLength秒的冷却, resetTime秒后连招回到起始技能;
    /// 整条连招的冷却chainCDLength由SkillChainCell自己计时
    /// </summary>
    public void ExecWait(ulong id, uint startSkill, uint currSkill, float cdLength, float resetTime, float chainCDLength)
    {
        // The record is looked up by the chain's start skill, not by the skill just cast.
        SKillCDItem item = _Find(id, startSkill);
        if (item == null)
        {
            return;
        }
        item.StartCD(currSkill, cdLength, resetTime);
    }

    public void ReduceCD(ulong id, uint skill, float time)
    {
        SKillCDItem item = _Find(id, skill);
        if (item == null)
        {
            return;
        }
        item.Reduce(time);
    }

    public void ExecDeltaTime(float deltaTime)
    {
        for (int i = 0; i < _items.Count; i++)
        {
            _items[i].ExecDeltaTime(deltaTime);
        }
    }

    /// <summary>
    /// 结束所有正在进行的冷却, 记录保留
    /// </summary>
    public void ClearCD()
    {
        for (int i = 0; i < _items.Count; i++)
        {
            _items[i].EndCD();
        }
    }

    /// <summary>
    /// 丢弃所有记录(战斗界面关闭时)
    /// </summary>
    public void Clear()
    {
        _items.Clear();
    }

    /// <summary>
    /// This is a linear scan that returns the first record matching both IDs, or null.
    /// </summary>
    SKillCDItem _Find(ulong id, uint skill)
    {
        for (int i = 0; i < _items.Count; i++)
        {
            if (_items[i].IsSame(id, skill))
            {
                return _items[i];
            }
        }
        return null;
    }
}
