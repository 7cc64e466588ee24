/*
 * Keeps the passive skills bound to one character and fires the ready ones when a trigger event
 * occurs. BindCharacter caches the character and binds passive skill IDs into per-trigger-type
 * cells created on demand. Each cell registers its per-skill cells back here under two lookup
 * keys. A trigger call checks the per-type flag, has that type's cell append ready skills to a
 * shared scratch list, and fires each one through the master at the master's or the event host's
 * ground position. Unbinding or resetting returns every cell to its pool.
 */
using UnityEngine;
using System.Collections.Generic;
using HayUtil;
using System;

public class PassiveSkillHandler : iSimpleManagedObjectInterface
{
    /// <summary>
    /// Set by BindCharacter and cleared by UnbindCharacter; the trigger methods read it through
    /// Master only after finding at least one ready skill.
    /// </summary>
    private iCharacterControllerBaseInterface mMaster = null;

    private uint BindCharacterTemplateID = 0;
    private ulong BindCharacterUniqueID = 0;
    private CharacterConfigDefine mConfig = null;
    private GameBattleEntity kEntity = null;

    // cells
    private List<PassiveSkillTriggerTypeCell> BindPassiveSkillTriggerTypeCells = new List<PassiveSkillTriggerTypeCell>();
    /// <summary>
    /// Every per-skill cell bound here, in bind order. This list owns the cells for resetting and
    /// discarding; the two template dictionaries below only index them.
    /// </summary>
    private List<PassiveSkillCell> BindPassiveSkillCells = new List<PassiveSkillCell>();
    // TAB_PASSIVESKILLTRIGGERTYPE的值为顺序递增连续的枚举
    // 所以这里用次数组表示每个触发时机(伤害输出的三个时机也在其中)
    private bool[] BindPassiveSkillTriggerTypeIsValidFlag = new bool[(int)PassiveSkillStruct.TriggerTypeEnum.TTF_TRIGGERTYPE_MAX];

    // 每当触发一个被动技前的时候，程序会根据参与的时机事件检索已经绑定到此角色身上的被动技，并筛选出可以施放的有效被动技
    // 使用此Dict可以控制当相关时机发生的时候，判断可以执行的被动技
    Dictionary<PassiveSkillStruct.TriggerTypeEnum, PassiveSkillTriggerTypeCell> BindPassiveSkillTriggerTypeCellDict = new Dictionary<PassiveSkillStruct.TriggerTypeEnum, PassiveSkillTriggerTypeCell>(new TriggerTypeEnumCompare());
    // skillTemplate 为PassiveSkillTemplate(非技能模板号), 使用此Dict可以快速定位一个cell
    Dictionary<int, PassiveSkillCell> BindPassiveSkillTemplateToPassiveSkillCellDict = new Dictionary<int, PassiveSkillCell>(new IntCompare());
    // skillTemplate 为被动技能绑定的SkillID, 使用此Dict可以快速定位一个cell
    Dictionary<int, PassiveSkillCell> BindSkillTemplateToPassiveSkillCellDict = new Dictionary<int, PassiveSkillCell>(new IntCompare());

    // 临时效有效技能
    List<PassiveSkillStruct> ValidTriggerPassiveSkills = new List<PassiveSkillStruct>(32);

    /// <summary>
    /// When false, both trigger methods return at once with both result flags false.
    /// UnbindCharacter sets it false and BindCharacter sets it true.
    /// </summary>
    private bool mExecPassiveSkill = true;
    // 用于标记第一次分析完成时间戳
    private float mPassiveSkillStartTime = float.MaxValue;


    #region TriggerEvents

    /// <summary>
    /// These convenience overloads fill the missing spell or buff argument with null and forward to
    /// the full multi-trigger version.
    /// </summary>
    public void PassiveSkillTriggerEvents(ref bool _HasPassiveSkillIsExec, ref bool _HasControlTypePassiveSkillIsExec, ulong _TriggerEventHost, BuffStruct3 _BuffInfo, params PassiveSkillStruct.TriggerTypeEnum[] _TriggerTypes)
    {
        PassiveSkillTriggerEvents(ref _HasPassiveSkillIsExec, ref _HasControlTypePassiveSkillIsExec, _TriggerEventHost, null, _BuffInfo, _TriggerTypes);
    }
    public void PassiveSkillTriggerEvents(ref bool _HasPassiveSkillIsExec, ref bool _HasControlTypePassiveSkillIsExec, ulong _TriggerEventHost, SpellStruct3 _SpellInfo, params PassiveSkillStruct.TriggerTypeEnum[] _TriggerTypes)
    {
        PassiveSkillTriggerEvents(ref _HasPassiveSkillIsExec, ref _HasControlTypePassiveSkillIsExec, _TriggerEventHost, _SpellInfo, null, _TriggerTypes);
    }
    public void PassiveSkillTriggerEvents(ref bool _HasPassiveSkillIsExec, ref bool _HasControlTypePassiveSkillIsExec, ulong _TriggerEventHost, params PassiveSkillStruct.TriggerTypeEnum[] _TriggerTypes)
    {
        PassiveSkillTriggerEvents(ref _HasPassiveSkillIsExec, ref _HasControlTypePassiveSkillIsExec, _TriggerEventHost, null, null, _TriggerTypes);
    }
    /// <summary>
    /// 多个触发时机可以使用不定参数
    /// 此函数会根据具体情况来调用
    /// 函数会触发各种被动技的合法检索，如果有，则执行可以执行的被动技
    /// ATTENTION: 多时机参数参与的时候，绑定到角色身上的满足其中任何一个参数情形的被动技都会被执行！
    /// </summary>
    public void PassiveSkillTriggerEvents(ref bool _HasPassiveSkillIsExec, ref bool _HasControlTypePassiveSkillIsExec, ulong _TriggerEventHost, SpellStruct3 _SpellInfo, BuffStruct3 _BuffInfo, params PassiveSkillStruct.TriggerTypeEnum[] _TriggerTypes)
    {
        // Both result flags are cleared first, so callers read false on every early return.
        _HasPassiveSkillIsExec = false;
        _HasControlTypePassiveSkillIsExec = false;
        if (false == mExecPassiveSkill) {
            return;
        }

        // 清除先前结果
        if (ValidTriggerPassiveSkills.Count > 0) {
            ValidTriggerPassiveSkills.Clear();
        }
        if (_TriggerTypes.Length == 1) {
            // 单个触发时机
            _GetValidSkillsOnTriggerEvent(ref ValidTriggerPassiveSkills, _TriggerTypes[0], _SpellInfo, _BuffInfo);
        } else {
            // 多个触发时机
            for (int i = 0; i < _TriggerTypes.Length; ++i) {
                _GetValidSkillsOnTriggerEvent(ref ValidTriggerPassiveSkills, _TriggerTypes[i], _SpellInfo, _BuffInfo);
            }
        }
        // execute passive skill
        if (ValidTriggerPassiveSkills.Count > 0) {
            _HasPassiveSkillIsExec = true;
            // The default fire position is the master's root, with its height replaced by the last
            // valid ground height the master stood on.
            Vector3 vPos = Master.RootPosition;
            vPos.y = Master.LastStandValidGroundHeight;

            // A host other than the master is kept only if SkillValidCharacter accepts it and it
            // is found in battle. Otherwise it becomes 0 and the master's position stays in use.
            if (_TriggerEventHost != Master.ID) {
                _TriggerEventHost = cCharacterManager.SkillValidCharacter(Master, _TriggerEventHost, true) ? _TriggerEventHost : 0;
                if (0 != _TriggerEventHost) {
                    iCharacterControllerBaseInterface hostCharacter = cCharacterManager.GetCharacterInBattleAllGroup(_TriggerEventHost);
                    if (null != hostCharacter) {
                        vPos = hostCharacter.RootPosition;
                        vPos.y = hostCharacter.LastStandValidGroundHeight;
                    } else {
                        _TriggerEventHost = 0;
                    }
                }
            }

            // With one skill, the command writes the control-type result straight into the out
            // flag and is passed false as the already-executed hint.
            if (ValidTriggerPassiveSkills.Count == 1) {
                // single passive skill executed
                Master.FirePassiveSkill_Command(ValidTriggerPassiveSkills[0], _TriggerEventHost, vPos, null, false, ref _HasControlTypePassiveSkillIsExec);
            } else {
                // With several skills, each call is told whether a control-type skill has already
                // run, and the latch keeps the out flag true once any call reports one. For
                // example, if the second of three calls reports one, the third call is passed
                // true.
                bool tControlTypePassiveSkillExeced = false;
                for (int i = 0; i < ValidTriggerPassiveSkills.Count; ++i) {
                    // multy passive skill executed
                    Master.FirePassiveSkill_Command(ValidTriggerPassiveSkills[i], _TriggerEventHost, vPos, null, _HasControlTypePassiveSkillIsExec, ref tControlTypePassiveSkillExeced);
                    if (tControlTypePassiveSkillExeced) {
                        _HasControlTypePassiveSkillIsExec = true;
                    }
                }
            }
        }

        // 清除
        if (ValidTriggerPassiveSkills.Count > 0) {
            // The scratch list is emptied again so it holds no skill references between events.
            ValidTriggerPassiveSkills.Clear();
        }
    }

    /// <summary>
    /// Single-trigger counterparts of the overloads above; they also fill the missing spell or buff
    /// argument with null.
    /// </summary>
    public void PassiveSkillTriggerEvent(PassiveSkillStruct.TriggerTypeEnum _TriggerType, ref bool _HasPassiveSkillIsExec, ref bool _HasControlTypePassiveSkillIsExec, ulong _TriggerEventHost, BuffStruct3 _BuffInfo)
    {
        PassiveSkillTriggerEvent(_TriggerType, ref _HasPassiveSkillIsExec, ref _HasControlTypePassiveSkillIsExec, _TriggerEventHost, null, _BuffInfo);
    }
    public void PassiveSkillTriggerEvent(PassiveSkillStruct.TriggerTypeEnum _TriggerType, ref bool _HasPassiveSkillIsExec, ref bool _HasControlTypePassiveSkillIsExec, ulong _TriggerEventHost, SpellStruct3 _SpellInfo)
    {
        PassiveSkillTriggerEvent(_TriggerType, ref _HasPassiveSkillIsExec, ref _HasControlTypePassiveSkillIsExec, _TriggerEventHost, _SpellInfo, null);
    }
    public void PassiveSkillTriggerEvent(PassiveSkillStruct.TriggerTypeEnum _TriggerType, ref bool _HasPassiveSkillIsExec, ref bool _HasControlTypePassiveSkillIsExec, ulong _TriggerEventHost)
    {
        PassiveSkillTriggerEvent(_TriggerType, ref _HasPassiveSkillIsExec, ref _HasControlTypePassiveSkillIsExec, _TriggerEventHost, null, null);
    }
    /// <summary>
    /// 仅仅限定在一个时机下的事件处理回调
    /// </summary>
    public void PassiveSkillTriggerEvent(PassiveSkillStruct.TriggerTypeEnum _TriggerType, ref bool _HasPassiveSkillIsExec, ref bool _HasControlTypePassiveSkillIsExec, ulong _TriggerEventHost, SpellStruct3 _SpellInfo, BuffStruct3 _BuffInfo)
    {
        // Same flow as the multi-trigger version, except that the ready-skill lookup's return
        // value decides whether anything fires.
        _HasPassiveSkillIsExec = false;
        _HasControlTypePassiveSkillIsExec = false;
        if (false == mExecPassiveSkill) {
            return;
        }

        // 清除先前结果
        if (ValidTriggerPassiveSkills.Count > 0) {
            ValidTriggerPassiveSkills.Clear();
        }
        if (_GetValidSkillsOnTriggerEvent(ref ValidTriggerPassiveSkills, _TriggerType, _SpellInfo, _BuffInfo)) {
            _HasPassiveSkillIsExec = true;
            Vector3 vPos = Master.RootPosition;
            vPos.y = Master.LastStandValidGroundHeight;

            if (_TriggerEventHost != Master.ID) {
                _TriggerEventHost = cCharacterManager.SkillValidCharacter(Master, _TriggerEventHost, true) ? _TriggerEventHost : 0;
                if (0 != _TriggerEventHost) {
                    iCharacterControllerBaseInterface hostCharacter = cCharacterManager.GetCharacterInBattleAllGroup(_TriggerEventHost);
                    if (null != hostCharacter) {
                        vPos = hostCharacter.RootPosition;
                        vPos.y = hostCharacter.LastStandValidGroundHeight;
                    } else {
                        _TriggerEventHost = 0;
                    }
                }
            }

            if (ValidTriggerPassiveSkills.Count == 1) {
                // single passive skill executed
                Master.FirePassiveSkill_Command(ValidTriggerPassiveSkills[0], _TriggerEventHost, vPos, null, false, ref _HasControlTypePassiveSkillIsExec);
            } else {
                bool tControlTypePassiveSkillExeced = false;
                for (int i = 0; i < ValidTriggerPassiveSkills.Count; ++i) {
                    // multy passive skill executed
                    Master.FirePassiveSkill_Command(ValidTriggerPassiveSkills[i], _TriggerEventHost, vPos, null, _HasControlTypePassiveSkillIsExec, ref tControlTypePassiveSkillExeced);
                    if (tControlTypePassiveSkillExeced) {
                        _HasControlTypePassiveSkillIsExec = true;
                    }
                }
            }
        }

        // 清除
        if (ValidTriggerPassiveSkills.Count > 0) {
            ValidTriggerPassiveSkills.Clear();
        }
    }

    /// <summary>
    /// Appends the ready skills for one trigger type to the list. It returns whether the list is
    /// non-empty afterwards, which also counts skills added by earlier calls.
    /// </summary>
    private bool _GetValidSkillsOnTriggerEvent(ref List<PassiveSkillStruct> _validPassiveSkills, PassiveSkillStruct.TriggerTypeEnum _TriggerType, SpellStruct3 _SpellInfo, BuffStruct3 _BuffInfo)
    {
        if (_TriggerType == PassiveSkillStruct.TriggerTypeEnum.TTF_EMPTY_TRIIGEREVENT) {
            return false;
        }
        // 被动技绑定逻辑判断
        if (BindPassiveSkillTriggerTypeIsValidFlag[(int)_TriggerType] == false) {
            return false;
        }

        // BindPassiveSkill sets a type's flag only after GetPassiveSkillTriggerTypeCell has stored
        // a cell for it, so a flagged type normally has a cell here; the lookup still covers a
        // missing one.
        PassiveSkillTriggerTypeCell validCell = null;
        if (false == BindPassiveSkillTriggerTypeCellDict.TryGetValue(_TriggerType, out validCell)) {
            return false;
        }
        // 现在当前时机11下被判断为验证合法可以被执行的被动技
        // ATTENTION: 所有合法的被动技会添加到vaildPassiveSkillForExecList容器
        validCell.GetReadyPassiveSkills(ref _validPassiveSkills, _TriggerType, _SpellInfo, _BuffInfo);

        return _validPassiveSkills.Count > 0 ? true : false;
    }

    #endregion


    #region PassiveSkillIsExecuted

    /// <summary>
    /// Looks up by the ordinary skill ID the passive is bound to, not by the passive template ID;
    /// an unknown ID does nothing.
    /// </summary>
    public void PassiveSkillIsExecuted(int _skillTemplate)
    {
        PassiveSkillCell validCell = null;
        if (BindSkillTemplateToPassiveSkillCellDict.TryGetValue(_skillTemplate, out validCell)) {
            validCell.PassiveSkillIsExecuted();
            Master.HitDamage(0, validCell.PassiveSkillInfo.Skill.Data, FutterTextType.LEFT);
        }
    }
    #endregion


    #region PassiveSkillEntityLog

    public void ReportEntitySkillExecuteTime(int _SkillTemplate, float _TimeMark)
    {
        // Without a verified entity, nothing is recorded.
        if (Master.VerifyEntity) {
            // 被动技上报释放时间戳
            Master.Entity.ReportEntitySkillExcuteTime(_SkillTemplate, _TimeMark);
        }
    }
    public float QueryEntitySkillExecuteTime(int _SkillTemplate)
    {
        if (Master.VerifyEntity) {
            return Master.Entity.QueryEntitySkillExcuteTime(_SkillTemplate);
        }
        // Returned when there is no verified entity; it is below any real time mark.
        return float.MinValue;
    }
    #endregion

    /// <summary>
    /// Binds up to three passive skills named on a spell, each only when its ID is positive and its
    /// reference verifies. The start mark is set to the current time after the null checks pass,
    /// even if none of the skills binds.
    /// </summary>
    public void AnalysisPassiveSkill(SkillControllerContextConfigData _skillData)
    {
        if (null == _skillData) {
            return;
        }
        if (null == _skillData.BindSkillSpellData) {
            return;
        }
        SpellStruct3 passiveSkillSpell = _skillData.BindSkillSpellData;
        if (passiveSkillSpell.PassiveSkillID1.Value > 0 && passiveSkillSpell.PassiveSkillID1.Verify) {
            // 第1个被动技
            BindPassiveSkill(passiveSkillSpell.PassiveSkillID1.Data);
        }
        if (passiveSkillSpell.PassiveSkillID2.Value > 0 && passiveSkillSpell.PassiveSkillID2.Verify) {
            // 第2个被动技
            BindPassiveSkill(passiveSkillSpell.PassiveSkillID2.Data);
        }
        if (passiveSkillSpell.PassiveSkillID3.Value > 0 && passiveSkillSpell.PassiveSkillID3.Verify) {
            // 第3个被动技
            BindPassiveSkill(passiveSkillSpell.PassiveSkillID3.Data);
        }
        mPassiveSkillStartTime = TimeMark;
    }

    /// <summary>
    /// Binds each positive ID looked up in the database; a null lookup result is skipped by
    /// BindPassiveSkill. The start mark is updated only when the list is non-empty.
    /// </summary>
    public void AnalysisPassiveSkill(List<int> _PassiveSkills)
    {
        if (null == _PassiveSkills) {
            return;
        }
        if (_PassiveSkills.Count == 0) {
            return;
        }
        for (int i = 0; i < _PassiveSkills.Count; ++i) {
            if (_PassiveSkills[i] > 0) {
                BindPassiveSkill(ViSealedDB<PassiveSkillStruct>.GetData(_PassiveSkills[i]));
            }
        }
        mPassiveSkillStartTime = TimeMark;
    }

    /// <summary>
    /// A skill binds only if all of these hold: its trigger type is inside the flag array and is
    /// not the empty type, its skill reference verifies, the skill controller accepts the skill,
    /// and the skill's type is a passive spell type. Any failed check drops it without a log.
    /// </summary>
    private void BindPassiveSkill(PassiveSkillStruct PassiveSkill)
    {
        if (null == PassiveSkill) {
            return;
        }
        if ((int)PassiveSkill.GetTriggerType() >= BindPassiveSkillTriggerTypeIsValidFlag.Length) {
            // 越界的定义
            return;
        }
        if (PassiveSkill.GetTriggerType() == PassiveSkillStruct.TriggerTypeEnum.TTF_EMPTY_TRIIGEREVENT) {
            return;
        }
        if (false == PassiveSkill.Skill.Verify) {
            return;
        }
        if (false == SkillControllerContextManager.Valid(PassiveSkill.Skill.Value)) {
            return;
        }
        if (false == SkillControllerContextConfigData.IsPassiveSpellType(PassiveSkill.Skill.Data.SkillType)) {
            return;
        }

        // Gets or creates the cell for this trigger type. AddPassiveSkill then creates the
        // per-skill cell and registers it in this handler's indexes.
        PassiveSkillTriggerTypeCell validCell = GetPassiveSkillTriggerTypeCell(PassiveSkill.GetTriggerType());
        if (null == validCell) {
            return;
        }
        validCell.AddPassiveSkill(PassiveSkill);
        // The flag is set after the add, so a type is flagged only once its cell has been given a
        // skill.
        BindPassiveSkillTriggerTypeIsValidFlag[PassiveSkill.TriggerType] = true;
    }

    public void ResetBindPassiveSkill()
    {
        CleanBindPassiveSkills();
    }

    /// <summary>
    /// Returns false when nothing is bound or the passive template ID is unknown; otherwise returns
    /// the cell's own activation state.
    /// </summary>
    public bool VerifyPassiveSkillAvtived(int _PassiveSkill)
    {
        if (BindPassiveSkillCells.Count == 0) {
            return false;
        }
        PassiveSkillCell tCell = null;
        if (BindPassiveSkillTemplateToPassiveSkillCellDict.TryGetValue(_PassiveSkill, out tCell)) {
            if (null != tCell) {
                return tCell.PassiveSkillIsActived;
            }
            return false;
        } else {
            return false;
        }
    }

    /// <summary>
    /// Resets each bound cell's runtime state in place; unlike ResetBindPassiveSkill, nothing is
    /// unbound.
    /// </summary>
    public void ResetPassiveSkills()
    {
        if (BindPassiveSkillCells.Count > 0) {
            for (int i = 0; i < BindPassiveSkillCells.Count; ++i) {
                BindPassiveSkillCells[i].ResetPassiveSkillCell();
            }
        }
    }

    /// <summary>
    /// 可能返回null, 在类型不正确或缓存达到上限后的调用
    /// </summary>
    private PassiveSkillTriggerTypeCell GetPassiveSkillTriggerTypeCell(PassiveSkillStruct.TriggerTypeEnum _triggerType)
    {
        // Returns null for out-of-range or empty trigger types. Otherwise there is one cell per
        // type, taken from the pool on first request.
        if ((int)_triggerType >= BindPassiveSkillTriggerTypeIsValidFlag.Length) {
            return null;
        }
        if (_triggerType == PassiveSkillStruct.TriggerTypeEnum.TTF_EMPTY_TRIIGEREVENT) {
            return null;
        }

        if (BindPassiveSkillTriggerTypeCellDict.ContainsKey(_triggerType)) {
            return BindPassiveSkillTriggerTypeCellDict[_triggerType];
        }
        PassiveSkillTriggerTypeCell tmpCell = PassiveSkillTriggerTypeCell.GetInstance();
        tmpCell.Master = this;
        // A fresh list is attached here because the cell's InitObject leaves it null, and
        // AddPassiveSkill and GetReadyPassiveSkills both need one.
        tmpCell.BindPassiveSkills = new List<PassiveSkillCell>();
        tmpCell.TriggerType = _triggerType;
        BindPassiveSkillTriggerTypeCellDict.Add(_triggerType, tmpCell);
        // The list keeps the cell for discarding; the dictionary is the lookup used when events
        // fire.
        BindPassiveSkillTriggerTypeCells.Add(tmpCell);
        return tmpCell;
    }

    /// <summary>
    /// The passive template ID and the bound skill ID each key their own dictionary, so both must
    /// be unique within this handler. A duplicate of either is logged and the cell is not
    /// registered.
    /// </summary>
    public void BindPassiveSkillCellToMaster(PassiveSkillCell _cell)
    {
        if (BindPassiveSkillTemplateToPassiveSkillCellDict.ContainsKey(_cell.PassiveSkillTemplate)) {
            HayUtil.Debug.LogError("[Passive Skill严重错误][PassiveSkillTemplate被动技能模板重复!][PassiveSkillTemplate: " + _cell.PassiveSkillTemplate + " ]");
            return;
        }
        if (BindSkillTemplateToPassiveSkillCellDict.ContainsKey(_cell.PassiveSkillInfo.Skill.Value)) {
            HayUtil.Debug.LogError("[Passive Skill严重错误][PassiveSkill绑定的普通技能模板号重复!][PassiveSkillTemplate: " + _cell.PassiveSkillTemplate + " ][Bind SKill : " + _cell.PassiveSkillInfo.Skill.Value + " ]");
            return;
        }
        BindPassiveSkillCells.Add(_cell);
        BindPassiveSkillTemplateToPassiveSkillCellDict.Add(_cell.PassiveSkillTemplate, _cell);
        BindSkillTemplateToPassiveSkillCellDict.Add(_cell.PassiveSkillInfo.Skill.Value, _cell);
    }

    /// <summary>
    /// 清除缓存数据
    /// 清除的值在技能回收之前赋予即可
    /// 队此动作GameObject不敏感
    /// </summary>
    private void CleanBindPassiveSkills()
    {
        // Indexes, the scratch list and the flags are cleared first. Then every per-skill and
        // per-type cell goes back to its pool and the owning lists are emptied, after which no
        // trigger type passes the flag check.
        if (BindPassiveSkillTriggerTypeCellDict.Count > 0) {
            BindPassiveSkillTriggerTypeCellDict.Clear();
        }
        if (BindPassiveSkillTemplateToPassiveSkillCellDict.Count > 0) {
            BindPassiveSkillTemplateToPassiveSkillCellDict.Clear();
        }
        if (BindSkillTemplateToPassiveSkillCellDict.Count > 0) {
            BindSkillTemplateToPassiveSkillCellDict.Clear();
        }
        if (ValidTriggerPassiveSkills.Count > 0) {
            ValidTriggerPassiveSkills.Clear();
        }

        for (int i = 0; i < BindPassiveSkillTriggerTypeIsValidFlag.Length; ++i) {
            BindPassiveSkillTriggerTypeIsValidFlag[i] = false;
        }

        if (BindPassiveSkillCells.Count > 0) {
            for (int i = 0; i < BindPassiveSkillCells.Count; ++i) {
                PassiveSkillCell.Discard(BindPassiveSkillCells[i]);
            }
            BindPassiveSkillCells.Clear();
        }
        if (BindPassiveSkillTriggerTypeCells.Count > 0) {
            for (int i = 0; i < BindPassiveSkillTriggerTypeCells.Count; ++i) {
                PassiveSkillTriggerTypeCell.Discard(BindPassiveSkillTriggerTypeCells[i]);
            }
            BindPassiveSkillTriggerTypeCells.Clear();
        }
    }


    /// <summary>
    /// Must run before triggering or lookups: it caches the character's IDs, config and entity,
    /// re-enables triggering and resets the start mark. Only heroes and battle guardians get their
    /// entity's passive skill list bound here; without an entity, nothing is bound.
    /// </summary>
    public void BindCharacter(iCharacterControllerBaseInterface _master)
    {
        mMaster = _master;

        BindCharacterUniqueID = mMaster.ID;
        BindCharacterTemplateID = mMaster.TemplateID;

        mConfig = mMaster.BattleEntityConfig;
        mPassiveSkillStartTime = float.MaxValue;
        mExecPassiveSkill = true;

        kEntity = GameEntityManager.Get(BindCharacterUniqueID);
        if (null == kEntity) {
            return;
        }

        if (kEntity.IsHero || kEntity.IsBattleGuardianEntity) {
            AnalysisPassiveSkill(kEntity.HeroPassiveSkills);
        }
    }

    /// <summary>
    /// Undoes BindCharacter and also disables triggering, so later trigger calls return before
    /// reaching the null master.
    /// </summary>
    public void UnbindCharacter()
    {
        CleanBindPassiveSkills();
        mPassiveSkillStartTime = float.MaxValue;

        BindCharacterUniqueID = 0;
        BindCharacterTemplateID = 0;

        mMaster = null;
        mConfig = null;
        kEntity = null;

        mExecPassiveSkill = false;
    }

    #region iSimpleManagedObjectInterface

    public override void InitObject()
    {
        base.InitObject();
    }

    /// <summary>
    /// Both pool hooks release all bound cells before the base class runs.
    /// </summary>
    public override void Reset()
    {
        CleanBindPassiveSkills();
        base.Reset();
    }

    public override void Destory()
    {
        CleanBindPassiveSkills();
        base.Destory();
    }
    #endregion

    /// <summary>
    /// Returns the later of this handler's analysis time and the level start mark. Both start at
    /// float.MaxValue, so the result stays there until both are set. For example, analysis at 3.0 s
    /// and level start at 5.0 s give 5.0 s.
    /// </summary>
    public float PassiveSkillStartTimeMark
    {
        get
        {
            return Mathf.Max(mPassiveSkillStartTime, PassiveSkillHandlerManager.LevelStartTimeMark);
        }
    }

    public bool ExecPassiveSkill
    {
        get { return mExecPassiveSkill; }
        set { mExecPassiveSkill = value; }
    }

    public CharacterConfigDefine Config { get { return mConfig; } }

    public ulong MasterID
    {
        get
        {
            return BindCharacterUniqueID;
        }
    }
    public iCharacterControllerBaseInterface Master
    {
        get
        {
            return mMaster;
        }
    }

    public GameBattleEntity Entity
    {
        get
        {
            return kEntity;
        }
    }

    /// <summary>
    /// Seconds since the current scene finished loading; both the handler and the manager take
    /// their time marks from it.
    /// </summary>
    public static float TimeMark
    {
        get
        {
            return Time.timeSinceLevelLoad;
        }
    }
    /// <summary>
    /// Takes a handler from the shared object pool; it is usable only after BindCharacter.
    /// </summary>
    public static PassiveSkillHandler GetInstance()
    {
        return SimpleObjectPoolManager.Instance.GetObject<PassiveSkillHandler>(16, 16, 0);
    }
    /// <summary>
    /// Null is ignored; otherwise the handler goes back to the pool, which the manager does only
    /// after unbinding it.
    /// </summary>
    public static void Discard(PassiveSkillHandler _handler)
    {
        if (null == _handler) {
            return;
        }
        SimpleObjectPoolManager.Instance.Discard(_handler);
    }

    // 定义时机比较(由PassiveSkillHandler维护，PassiveSkillCell使用)
    public class TriggerTypeEnumCompare : IEqualityComparer<PassiveSkillStruct.TriggerTypeEnum>
    {
        /// <summary>
        /// Compares trigger types by value for the trigger-type dictionary.
        /// </summary>
        bool IEqualityComparer<PassiveSkillStruct.TriggerTypeEnum>.Equals(PassiveSkillStruct.TriggerTypeEnum x, PassiveSkillStruct.TriggerTypeEnum y)
        {
            return x == y;
        }

        int IEqualityComparer<PassiveSkillStruct.TriggerTypeEnum>.GetHashCode(PassiveSkillStruct.TriggerTypeEnum obj)
        {
            return obj.GetHashCode();
        }
    }
}
