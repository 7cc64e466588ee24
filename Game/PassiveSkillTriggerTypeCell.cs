/*
 * Holds the passive skills that share one trigger type for a handler and gathers the ones ready to
 * fire. The handler creates one cell per type, sets Master and a fresh list, then calls
 * AddPassiveSkill. AddPassiveSkill wraps each skill in a pooled per-skill cell and registers that
 * cell with the handler. When an event fires, GetReadyPassiveSkills asks each per-skill cell for
 * its ready skill data and appends it to the caller's list.
 */
using System.Collections.Generic;
using UnityEngine;



/// <summary>
/// 每个被动技触发时机类型分配一个cell
/// </summary>
public class PassiveSkillTriggerTypeCell : iSimpleManagedObjectInterface
{
    /// <summary>
    /// 主人
    /// </summary>
    public PassiveSkillHandler Master = null;
    private PassiveSkillStruct.TriggerTypeEnum _TriggerType;
    /// <summary>
    /// 绑定的被动技
    /// </summary>
    public List<PassiveSkillCell> BindPassiveSkills;
    public PassiveSkillTriggerTypeCell()
    {

    }

    /// <summary>
    /// 时机属性
    /// </summary>
    public PassiveSkillStruct.TriggerTypeEnum TriggerType
    {
        get { return _TriggerType; }
        set { _TriggerType = value; }
    }

    /// <summary>
    /// 从Master获得当前来源时机合法检索到的权限施放被动技
    /// 且_validPassiveSkills无需调用者执行清空过程
    /// </summary>
    public void GetReadyPassiveSkills(ref List<PassiveSkillStruct> _validPassiveSkills, PassiveSkillStruct.TriggerTypeEnum _TriggerType, SpellStruct3 _SpellInfo)
    {
        GetReadyPassiveSkills(ref _validPassiveSkills, _TriggerType, _SpellInfo, null);
    }
    public void GetReadyPassiveSkills(ref List<PassiveSkillStruct> _validPassiveSkills, PassiveSkillStruct.TriggerTypeEnum _TriggerType, BuffStruct3 _BuffInfo)
    {
        GetReadyPassiveSkills(ref _validPassiveSkills, _TriggerType, null, _BuffInfo);
    }
    /// <summary>
    /// Appends without clearing, so repeated calls accumulate; the handler empties the list before
    /// and after each event. Both branches give the same result, and BindPassiveSkills must already
    /// be set.
    /// </summary>
    public void GetReadyPassiveSkills(ref List<PassiveSkillStruct> _validPassiveSkills, PassiveSkillStruct.TriggerTypeEnum _TriggerType, SpellStruct3 _SpellInfo, BuffStruct3 _BuffInfo)
    {
        if (_TriggerType == PassiveSkillStruct.TriggerTypeEnum.TTF_EMPTY_TRIIGEREVENT) {
            return;
        }
        if (BindPassiveSkills.Count == 1) {
            PassiveSkillStruct validCell = BindPassiveSkills[0].GetReadyPassvieSkill(_TriggerType, _SpellInfo, _BuffInfo);
            if(null != validCell) {
                _validPassiveSkills.Add(validCell);
            }
        } else {
            for (int i = 0; i < BindPassiveSkills.Count; ++i) {
                PassiveSkillStruct validCell = BindPassiveSkills[i].GetReadyPassvieSkill(_TriggerType, _SpellInfo, _BuffInfo);
                if(null != validCell) {
                    _validPassiveSkills.Add(validCell);
                }
            }
        }
    }

    /// <summary>
    /// 是否有绑定的被动技能
    /// </summary>
    public bool VerifyBindPassiveSkill
    {
        get
        {
            return null == BindPassiveSkills ? false : BindPassiveSkills.Count > 0;
        }
    }

    /// <summary>
    /// 绑定被动技能
    /// </summary>
    public void AddPassiveSkill(PassiveSkillStruct _passiveSkill)
    {
        if(null == _passiveSkill) {
            return;
        }

        PassiveSkillCell tmpCell = PassiveSkillCell.GetInstance();
        tmpCell.Master = Master;
        tmpCell.PassiveSkillInfo = _passiveSkill;
        // CD and StartCD are divided by 100 and clamped to at least zero; for example, 250 becomes
        // 2.5 and -40 becomes 0.
        tmpCell.SkillCD = Mathf.Clamp(_passiveSkill.CD/100f, 0f, float.MaxValue);
        tmpCell.SkillStartCD = Mathf.Clamp(_passiveSkill.StartCD/100f, 0f, float.MaxValue);
        tmpCell.PassiveSkillTemplate = _passiveSkill.ID;
        // Starts at the smallest float, earlier than any real time mark.
        tmpCell.PassiveSkillLastFiredTime = float.MinValue;

        BindPassiveSkills.Add(tmpCell);

        // Registering with the handler lets it find this cell by passive template ID and by bound
        // skill ID.
        Master.BindPassiveSkillCellToMaster(tmpCell);
    }

    #region iSimpleGameObjectPoolManagedObjectInterface
    /// <summary>
    /// This pool hook blanks the cell and leaves the list null, so the handler must attach a list
    /// before the cell is used.
    /// </summary>
    public override void InitObject()
    {
        base.InitObject();
        Master = null;
        _TriggerType = PassiveSkillStruct.TriggerTypeEnum.TTF_EMPTY_TRIIGEREVENT;
        BindPassiveSkills = null;
    }

    /// <summary>
    /// Empties the list but keeps the list object, sets the type back to empty and drops the owner.
    /// </summary>
    public override void Reset()
    {
        base.Reset();
        if (null != BindPassiveSkills && BindPassiveSkills.Count > 0) {
            BindPassiveSkills.Clear();
        }
        _TriggerType = PassiveSkillStruct.TriggerTypeEnum.TTF_EMPTY_TRIIGEREVENT;
        Master = null;
    }

    /// <summary>
    /// Cells are taken from the shared object pool here and returned by Discard, which ignores
    /// null.
    /// </summary>
    public static PassiveSkillTriggerTypeCell GetInstance()
    {
        return SimpleObjectPoolManager.Instance.GetObject<PassiveSkillTriggerTypeCell>(16, 16, 0);
    }

    public static void Discard(PassiveSkillTriggerTypeCell _cell)
    {
        if(null == _cell) {
            return;
        }
        SimpleObjectPoolManager.Instance.Discard(_cell);
    }
    #endregion
}
