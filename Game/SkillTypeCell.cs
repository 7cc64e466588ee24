/*
 * Pooled object that groups the skill chains of one skill type for a SkillSelectHandler master.
 * AddSkillToChain wraps each incoming chain in a pooled SkillChainCell, stores it and registers it
 * with the master. Reading Skill picks a chain whose cooldown has ended, preferring the one chosen
 * last time, and remembers it in PreSkillChain. ResetSkillTypeCell, SkillChainIsExecuted and
 * SkillFail forget that choice, so the next read scans all chains. InitObject and Reset clear the
 * fields for pool reuse.
 */
using System.Collections.Generic;
using SkillType = SkillControllerContextConfigData.SkillType; 

/// <summary>
/// @[技能类型] 不同类型的技能函数相对于主角的索引和关系
/// 每种技能都需要该类型的技能函数,但这些技能函数用来构成不同的技能链
/// </summary>
public class SkillTypeCell : iSimpleManagedObjectInterface
{
    #region 技能函数的基本属性

    public SkillSelectHandler	Master;					//技能链创建者

    public List<SkillChainCell>	SkillChainCells;		//该技能函数创建的技能链,这些技能链从长度上直接决定了技能函数的释放位置

    public SkillType SkillChainType = SkillType.SKILLTYPE_UNKOWNSKILL;			// 该技能链的父技能类型
    #endregion

    #region 智能读取代表技能的Tag

    /// <summary>
    /// Scratch list of ready chains, cleared and refilled on each scan of Skill rather than
    /// allocated per read.
    /// </summary>
    private List<SkillChainCell> _validSkillChains = new List<SkillChainCell> ();

    /// <summary>
    /// Chain returned by the last successful read of Skill, or null; case 1 of the getter tries
    /// this chain before any scan.
    /// </summary>
    public SkillChainCell PreSkillChain;					// 通过Skill属性查询到的有效的倒计时结束的技能链并不直接释放,

    //SkillChain = this in case 1
    //SkillChain = child chain in case 2

    public int Skill
    {
        // Reading this property has side effects: it may reset chains, restore their cooldown
        // values and replace PreSkillChain.
        get
        {
            SkillChainCell _selectChain = null;

            //技能读取的过程是 选择可用技能链[倒计时结束]->最终返回 技能链对应的技能编号

            //case 1 : 判定上次使用的最终技能链是否为空,若不为空且冷却结束,则
            //需要读取当前释放的最终技能编号,避免
            if (PreSkillChain != null)
            {
                // A chain that needs resetting is reset first; when NotNormalSkillType is true,
                // both cooldown fields are then restored from SkillChainCoolDownTimeLenght.
                if (PreSkillChain.NeedResetChain)
                {
                    PreSkillChain.ResetSkillChain ();
                    if (PreSkillChain.NotNormalSkillType)
                    {
                        PreSkillChain.CoolDownTimeLenght = PreSkillChain.SkillChainCoolDownTimeLenght;
                        PreSkillChain.CoolDownTimeLenghtValue = PreSkillChain.CoolDownTimeLenght;
                    }
                }
                // The previous chain is reused only if it is ready after that reset; otherwise the
                // scan in case 2 runs.
                if (PreSkillChain.SkillChainIsReadyExecute)
                {
                    _selectChain = PreSkillChain;
                }
            }

            //case 2 : 不需要释放上次的技能链,则遍历所有可用的技能链,选择优先权最高的技能函数进行释放
            //同时不能释放上次的技能链
            if (_selectChain == null && SkillChainCells != null && SkillChainCells.Count > 0)
            {
                if (_validSkillChains.Count > 0)
                {
                    _validSkillChains.Clear ();
                }

                // In this path readiness is tested before any reset, so only chains that are
                // already ready are considered.
                for (int i = 0; i < SkillChainCells.Count; i++)
                {
                    if (SkillChainCells [i].SkillChainIsReadyExecute)
                    {
                        _validSkillChains.Add (SkillChainCells [i]);
                    }
                }

                if (_validSkillChains.Count > 0)  //select vaild skill
                {
                    //需要进行状态重置的技能链进行统一重置
                    for (int i = 0; i < _validSkillChains.Count; i++)
                    {
                        if (_validSkillChains [i].NeedResetChain)
                        {
                            _validSkillChains [i].ResetSkillChain ();
                            if (_validSkillChains [i].NotNormalSkillType)
                            {
                                _validSkillChains [i].CoolDownTimeLenght = _validSkillChains [i].SkillChainCoolDownTimeLenght;
                                _validSkillChains [i].CoolDownTimeLenghtValue = _validSkillChains [i].CoolDownTimeLenght;
                            }
                        }
                    }

                    if (_validSkillChains.Count == 1)
                    {
                        _selectChain = _validSkillChains [0];
                    }
                    else
                    {
                        // Strict comparison against a start of -100 keeps the first of equal
                        // weights: weights 3, 7, 7 select the second chain; a chain weighted -100
                        // or lower can win only as the sole ready chain.
                        int _bestWeight = -100;
                        for (int i = 0; i < _validSkillChains.Count; i++)
                        {
                            if (_bestWeight < _validSkillChains [i].ChainWeight)
                            {
                                _bestWeight = _validSkillChains [i].ChainWeight;
                                _selectChain = _validSkillChains [i];
                            }
                        }
                    }
                }
            }

            //end select then return skill or error skill
            if (_selectChain != null)
            {
                PreSkillChain = _selectChain;
                return _selectChain.Skill;
            }
            else
            {
                //技能链的技能函数不完整或者无法选择到有效的技能链,返回一个错误技能
                PreSkillChain = null;
                // When no chain is ready or there are no chains, the error template ID is returned
                // and PreSkillChain is cleared.
                return SkillControllerContextManager.ErrorSkillTemplateID;
            }
        }
    }

    /// <summary>
    /// Clearing PreSkillChain sends the next read of Skill straight to the scan.
    /// </summary>
    public void ResetSkillTypeCell ()
    {
        PreSkillChain = null;
    }

    public void SkillChainIsExecuted (SkillCell _ownerCell)
    {
        PreSkillChain = null;
    }

    // _skillSlot 技能的生成槽一定是接收/替换的技能位置
    public void AddSkillToChain (int[] _skills, int _skillSlot, bool _traceMessageMode)
    {
        //创建一个SkillChainCell容纳外部技能链
        //外部技能链必须有效
        SkillChainCell _Cell = SkillChainCell.GetInstance ();
        // Both masters are set before the cell receives its skills; Master must already be set
        // here, because the cell is registered with it at the end.
        _Cell.Master = this.Master;
        _Cell.TypeMaster = this;
		
        if (SkillChainCells == null)
        {
            // The list is created lazily, because InitObject and Reset leave it null.
            SkillChainCells = new List<SkillChainCell> ();
        }
        SkillChainCells.Add (_Cell);
        _Cell.AddSkillToChain (_skills, _skillSlot, _traceMessageMode);
		
        Master.BindSkillChainCellToMaster (_Cell);
    }

    public void SkillFail ()
    {
        PreSkillChain = null;
    }


    #endregion

    public override void InitObject ()
    {
        base.InitObject ();
        SkillChainCells = null;
        SkillChainType = SkillType.SKILLTYPE_UNKOWNSKILL;
        PreSkillChain = null;
        Master = null;
        if (_validSkillChains.Count > 0)
        {
            _validSkillChains.Clear ();
        }
    }

    /// <summary>
    /// Reaches the same end state as InitObject, with the chain list emptied before its reference
    /// is dropped.
    /// </summary>
    public override void Reset ()
    {
        base.Reset ();
        if (SkillChainCells != null && SkillChainCells.Count > 0)
        {
            SkillChainCells.Clear ();
        }
        SkillChainCells = null;
        SkillChainType = SkillType.SKILLTYPE_UNKOWNSKILL;
        PreSkillChain = null;
        Master = null;
        if (_validSkillChains.Count > 0)
        {
            _validSkillChains.Clear ();
        }
    }

    public static SkillTypeCell GetInstance ()
    {
        return SimpleObjectPoolManager.Instance.GetObject<SkillTypeCell> (16, 16, 0);
    }

    /// <summary>
    /// Null is ignored; otherwise the cell goes back to SimpleObjectPoolManager.
    /// </summary>
    public static void Discard (SkillTypeCell _cell)
    {
        if (_cell == null)
            return;
        SimpleObjectPoolManager.Instance.Discard<SkillTypeCell> (_cell);
    }
}
