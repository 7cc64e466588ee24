/*
 * Manages the pick agents listed in ConfigDataDescRef.PickAgents. GetCharacterAgentComponent
 * copies them into mPickAngentList, PorcessPickAgentObject records their GameObjects in
 * mPickAgentObjectRefList and mObjectPickAgentDict, ProcessComponentInnerRefence sets each agent's
 * Owner, and BindToCharacter binds each one after the base bind. Camp changes re-tag the recorded
 * objects. Death and unbinding move them to the dead layer, and death also notifies the agents.
 * Destory destroys the agents and clears all three collections.
 */
#region nameSpace
using System.Xml.Serialization;
using System.Collections.Generic;
using UnityEngine;
#endregion

/// <summary>
/// 不可移动角色
/// </summary>
public abstract class iCharacterController_Picked_Interface : iCharacterControllerBaseInterface
{
    #region 角色全身交互模块--PickAgent
    /// <summary>
    /// 角色交互组件拾取部件
    /// </summary>
    public List<GameObject> mPickAgentObjectRefList = new List<GameObject>();

    /// <summary>
    /// 角色交互控制器系统
    /// </summary>
    public List<PickAgent> mPickAngentList = new List<PickAgent>();

    /// <summary>
    /// 角色交互部件字典
    /// </summary>
    public Dictionary<GameObject, PickAgent> mObjectPickAgentDict = new Dictionary<GameObject, PickAgent>();
    #endregion

# region User Interface
    /// <summary>
    /// 绑定角色阵营:被绑定的攻击阵容肯定需要及时更新，战斗实体发射阵地仅以同步时的状态为准
    /// </summary>
    public override void SetCharacterCamp()
    {
        // The base call updates BattleCamp first, so the objects below are tagged with the new
        // camp.
        base.SetCharacterCamp();
        // Each recorded pick object gets a tag and layer matching the current camp.
        for (int index = 0; index < mPickAgentObjectRefList.Count; index++)
        {
            _SetCharacterPickObjectTagAndLayer(BattleCamp, mPickAgentObjectRefList[index]);
        }
    }
#endregion

#region 角色交互系统处理
    /// <summary>
    /// 处理 mPickAgentObject --- 光线拾取附属物
    /// </summary>
    public override void PorcessPickAgentObject()
    {
        base.PorcessPickAgentObject();

        // 自有pickAgentObject
        if (ConfigDataDescRef != null && ConfigDataDescRef.PickAgents != null && ConfigDataDescRef.PickAgents.Length > 0)
        {
            for (int i = 0; i < ConfigDataDescRef.PickAgents.Length; i++)
            {
                // The list and the dictionary are filled together. Dictionary.Add throws if the
                // same GameObject appears twice, or if this runs again before Destory has cleared
                // the dictionary.
                mPickAgentObjectRefList.Add(ConfigDataDescRef.PickAgents[i].gameObject);
                mObjectPickAgentDict.Add(ConfigDataDescRef.PickAgents[i].gameObject, ConfigDataDescRef.PickAgents[i]);
            }
        }
    }

    /// <summary>
    /// 角色死亡处理
    /// </summary>
    public override void ProcessDead()
    {
        // 死亡后禁用PickAgent部件
        for (int mi = 0; mi < mPickAgentObjectRefList.Count; ++mi)
        {
            // The objects are moved to the dead state first, then the agents are notified, and the
            // base death handling runs last.
            _SetCharacterToDead(mPickAgentObjectRefList[mi]);
        }
        // 死亡通知agent
        for (int index = 0; index < mPickAngentList.Count; ++index)
        {
            if (mPickAngentList[index] != null)
            {
                // Null agents are skipped when sending the death notice.
                mPickAngentList[index].Dead();
            }
        }
        base.ProcessDead();
    }

    /// <summary>
    /// 角色交互控制器
    /// </summary>
    public override void GetCharacterAgentComponent()
    {
        // 取得公共组件
        base.GetCharacterAgentComponent();

        // PickAgent
        if (ConfigDataDescRef != null)
        {
            if (ConfigDataDescRef.PickAgents != null && ConfigDataDescRef.PickAgents.Length > 0)
            {
                for (int i = 0; i < ConfigDataDescRef.PickAgents.Length; i++)
                {
                    // The list is not cleared here, so each extra call appends the config's agents
                    // again.
                    mPickAngentList.Add(ConfigDataDescRef.PickAgents[i]);
                }
            }
        }
    }

    /// <summary>
    /// 处理拾取Agent
    /// </summary>
    public override void ProcessComponentInnerRefence()
    {
        base.ProcessComponentInnerRefence();

        for (int i = 0; i < mPickAngentList.Count; i++)
        {
            // Every agent in the list gets this controller as its Owner once the base references
            // are set.
            mPickAngentList[i].Owner = this;
        }
    }


    /// <summary>
    /// BindWithCharacter
    /// </summary>
    /// <param name="config"></param>
    /// <param name="_characterID"></param>
    /// <param name="_Position"></param>
    /// <param name="scale"></param>
    /// <param name="_bindAI"></param>
    public override void BindToCharacter(CharacterConfigDefine config, ulong _characterID, Vector3 _Position, float scale, float eulerAngleY, int BornSkill, LocalEntityCamp _camp, bool _bindAI, LocalEntityControlMode _entityControlMode, LocalEntityCommandSyncMode _entityCommandSyncMode
                                                                , bool _isPreLoad = false
                                                                )
    {
        // 父类初始化
        base.BindToCharacter(config,_characterID,_Position,scale,eulerAngleY,BornSkill,_camp,_bindAI,_entityControlMode,_entityCommandSyncMode,_isPreLoad);
        // 继续执行Agent绑定
        for (int i = 0; i < mPickAngentList.Count; i++)
        {
            // Agents bind only after the base bind finishes, and null entries are skipped.
            if (mPickAngentList[i] != null)
            {
                mPickAngentList[i].BindToCharacter();
            }
        }
    }

    /// <summary>
    /// 取消绑定
    /// </summary>
    public override void UnbindCharacter()
    {
        // 设置为死亡层
        for (int mi = 0; mi < mPickAgentObjectRefList.Count; ++mi)
        {
            // Null objects are skipped; the rest are moved to the dead layer before the base
            // unbind.
            if (mPickAgentObjectRefList[mi] != null)
            {
                UnityLayerAndTags.SetToDead(mPickAgentObjectRefList[mi]);
            }
        }

        // 父类解绑
        base.UnbindCharacter();
    }

    /// <summary>
    /// 销毁
    /// </summary>
    public override void Destory()
    {
        // 清理拾取部件
        mPickAgentObjectRefList.Clear();

        // 角色拾取类Agent销毁
        for (int i = 0; i < mPickAngentList.Count; i++)
        {
            // Each agent is destroyed before the list is cleared, and the dictionary is emptied
            // next, so no collection keeps entries after teardown.
            mPickAngentList[i].Destory();
        }
        mPickAngentList.Clear();
        mObjectPickAgentDict.Clear();

        // 父类接口销毁
        base.Destory();
    }
    #endregion
}
