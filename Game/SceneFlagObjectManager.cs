/*
 * Keeps static two-level lookups from group ID to flag name to SceneFlagAgent, so other code can
 * query a flagged point's position, facing and message without going through interactive objects.
 * Agents add themselves on wake and remove themselves on destroy. A second, parallel table holds
 * agents registered as triggers. Within a group the first agent registered under a name is kept
 * and later ones with that name are ignored without notice. A group's inner table is dropped once
 * its last name is removed, and Init builds a helper GameObject for triggers under the main root.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

//
//  场景中使用到的各类非交互，具有特殊标记功能的In-Scene 的对象
// 通过 SceneFlag Name ,注册 查询 到对象
//
public class SceneFlagObjectManager : iMemoryEventInterface
{
    // 所有场景交互对象可以通过Flag Name索引到Agent 管理类 
    // Integer 为 groupID
    static Dictionary< int, Dictionary<String, SceneFlagAgent> > SceneFlagObjectDict = new Dictionary< int, Dictionary<String, SceneFlagAgent> >();

    // 已触发的最大的GroupID(数值最大) 
    static public int ActivedTriggerMaxGroupID = Int32.MaxValue;

    // 静态 所有场景交互对象可以通过Flag Name索引到Agent, 
    static public bool Valid(int _groupID, string _flagName)
    {
        // A null or empty name never matches, since Register refuses agents with such names.
        if (String.IsNullOrEmpty(_flagName))
        {
            return false;
        }

        if (false == SceneFlagObjectDict.ContainsKey(_groupID))
        {
            return false;
        }

        if (SceneFlagObjectDict[_groupID].ContainsKey(_flagName))
        {
            return true;
        }

        return false;
    }

    //  InScene 对象子类具有SceneFlag name ,外部衍生查询，获得目标点坐标，方向等信息，越过交互对象类对象(Cabinet,Door等) 
    static public bool Information(int _groupID, string _flagName, ref Vector3 _pos, ref float _direct, ref string _message)
    {
        if(String.IsNullOrEmpty(_flagName))
        {
            return false;
        }

        Dictionary<String, SceneFlagAgent> pAgent = null;
        if(SceneFlagObjectDict.ContainsKey( _groupID ))
        {
            pAgent = SceneFlagObjectDict[_groupID];
        }
        else
        {
            // On failure the outputs are reset to zero values so callers can read them either way;
            // the empty-name return above leaves them as they were.
            _pos = Vector3.zero;
            _direct = 0.0f;
            _message = String.Empty;
            return false;
        }

        if(pAgent.ContainsKey(_flagName))
        {
            SceneFlagAgent pflagAgent = pAgent[ _flagName ];
            // The agent fills the ref outputs from its own transform and fields.
            pflagAgent.Information( ref _pos, ref _direct, ref _message );
            return true;
        }
        else
        {
            _pos = Vector3.zero;
            _direct = 0.0f;
            _message = String.Empty;
            return false;
        }
    }

    // 静注册变情景中使用到的非交互动类对象
    static public void Register(SceneFlagAgent _agent)
    {
        // The cast to UnityEngine.Object makes the check use Unity's overloaded equality, so a
        // destroyed component also counts as null.
        if (null == (UnityEngine.Object)_agent)
        {
            return;
        }

        // Agents without a name are never stored, so Valid and Information cannot find them.
        if (String.IsNullOrEmpty(_agent.SceneFlagName))
        {
            return;
        }

        Dictionary<String, SceneFlagAgent> pAgent = null;
        if (SceneFlagObjectDict.ContainsKey(_agent.GroupID))
        {
            pAgent = SceneFlagObjectDict[_agent.GroupID];
        }
        else
        {
            // A group's inner table is created the first time an agent with that group ID
            // registers.
            pAgent = new Dictionary<String, SceneFlagAgent>();
            SceneFlagObjectDict.Add(_agent.GroupID, pAgent );
        }

        // A name already taken in this group keeps the earlier agent; e.g. two agents named Door
        // in group 1 leave only the first one registered.
        if (false == pAgent.ContainsKey(_agent.SceneFlagName))
        {
            pAgent.Add(_agent.SceneFlagName, _agent);
        }
    }

    // 退注册
    static public void Unregister(SceneFlagAgent _agent)
    {
        if (null == (UnityEngine.Object)_agent)
        {
            return;
        }

        if (String.IsNullOrEmpty(_agent.SceneFlagName))
        {
            return;
        }

        Dictionary<String, SceneFlagAgent> pAgent = null;
        if (SceneFlagObjectDict.ContainsKey(_agent.GroupID))
        {
            pAgent = SceneFlagObjectDict[_agent.GroupID];
        }
        else
        {
            return; // early return 
        }

        // Removal goes by name alone, so it removes whichever agent holds that name in the group.
        if (pAgent.ContainsKey(_agent.SceneFlagName))
        {
            // 找到，删
            pAgent.Remove(_agent.SceneFlagName);
        }

        // Empty groups are removed, so the group lookups in Valid and Information fail for a group
        // with no flags left.
        if (0 == pAgent.Count)
        {
            // 此组 注册表 为空
            SceneFlagObjectDict.Remove(_agent.GroupID);
        }
    }

    // 用于管理player 走到GROUPID 对象
    // 对于组 ActivedTriggerMaxGroupID ,被触发的最大的GROUPID.
    // 允许沿时序触发的机制，类似于SRPG游戏中剧情一环一环向前推进的方式。
    static public void ReportTriggerIsFired( SceneFlagAgent _agent )
    {
        // A null or destroyed agent reports nothing.
        if( null == (UnityEngine.Object)_agent )
            return ;

        ActivedTriggerMaxGroupID = System.Math.Max( _agent.GroupID, ActivedTriggerMaxGroupID );
    }

    #region Break GroupID Limit,re-índex all agent within serialize Hash table
    // 用于支持Trigger 串行化在单独的Root下，注册 Trigger 到特定Hash表

    static Dictionary< int, Dictionary<String, SceneFlagAgent> > SerializeSceneTriggerObjectDict = new Dictionary< int, Dictionary<String, SceneFlagAgent> >();

    /// <summary>
    /// Uses the same group-and-name scheme as Register but fills the separate trigger table, so an
    /// agent can be in both tables independently.
    /// </summary>
    static public void RegisterTrigger(SceneFlagAgent _agent)
    {
        if( null == (UnityEngine.Object)_agent )
        {
            return ;
        }

        if (_agent.SceneFlagName == String.Empty )
        {
            return;
        }

        Dictionary<String, SceneFlagAgent> pAgent = null;
        if (SerializeSceneTriggerObjectDict.ContainsKey(_agent.GroupID))
        {
            pAgent = SerializeSceneTriggerObjectDict[ _agent.GroupID ];
        }
        else
        {
            pAgent = new Dictionary<String, SceneFlagAgent>();
            SerializeSceneTriggerObjectDict.Add(_agent.GroupID,pAgent);
        }

        // As in Register, the first agent under a name in a group is kept.
        if (false == pAgent.ContainsKey(_agent.SceneFlagName) )
        {
            pAgent.Add( _agent.SceneFlagName, _agent );
        }
    }

    /// <summary>
    /// Mirrors Unregister on the trigger table and drops the group once it is empty.
    /// </summary>
    static public void UnregisterTrigger(SceneFlagAgent _agent)
    {
        if( null == (UnityEngine.Object)_agent )
        {
            return ;
        }

        if (_agent.SceneFlagName == String.Empty )
        {
            return;
        }

        Dictionary<String, SceneFlagAgent> pAgent = null;
        if (SerializeSceneTriggerObjectDict.ContainsKey(_agent.GroupID))
        {
            pAgent = SerializeSceneTriggerObjectDict[_agent.GroupID];
        }
        else
        {
            return; // early return 
        }

        if (pAgent.ContainsKey(_agent.SceneFlagName))
        {
            // 找到，删
            pAgent.Remove(_agent.SceneFlagName);
        }

        if (0 == pAgent.Count )
        {
            // 此组 注册表 为空
            SerializeSceneTriggerObjectDict.Remove(_agent.GroupID);
        }
    }
    #endregion
    #region Singleton

    static SceneFlagObjectManager _mInstance = null;

    /// <summary>
    /// Created on first access; the tables are static, so every instance shares them.
    /// </summary>
    static public SceneFlagObjectManager Instance
    {
        get
        {
            if (null == _mInstance )
            {
                _mInstance = new SceneFlagObjectManager();
            }

            return _mInstance;
        }
    }
    #endregion

    #region Static str

    /// <summary>
    /// Name passed to the layer-and-tag setup of the trigger root object.
    /// </summary>
    static readonly string SerializeSceneTriggerObjectName = "SceneTrigger";

    #endregion

    #region Special GameObject

    /// <summary>
    /// Root object created by Init that carries the helper component.
    /// </summary>
    static UnityEngine.GameObject SerializeSceneTriggerObject = null;

    static SerializeSceneTriggerHelper Helper = null;

    #endregion

    #region Init
    /// <summary>
    /// Each call creates a new root object and helper and replaces the static references. Call it
    /// after cGameChiefDispatcher has a MainRoot, because the parenting step reads it.
    /// </summary>
    public void Init()
    {
        SerializeSceneTriggerObject = new UnityEngine.GameObject();
        Helper = SerializeSceneTriggerObject.AddComponent<SerializeSceneTriggerHelper>();
        // layer处理  
        UnityLayerAndTags.ProcessLogicGameObjectSetting(SerializeSceneTriggerObject, SerializeSceneTriggerObjectName);
        // house keeping 
        SerializeSceneTriggerObject.transform.parent = cGameChiefDispatcher.Instance.MainRoot.transform;
    }
    #endregion

    #region hero position
    /// <summary>
    /// Flag names for the hero position points.
    /// </summary>
    static public readonly string[] HeroPosFlagNames = { "Master", "fellow1", "fellow2" };
    #endregion
}

#region 定义一种特殊的Helper,用来关联特殊的对象到特殊的节点路径上

// 用于支持Trigger 串行化在单独的Root下，注册 Trigger 到特定Hash表
public class SerializeSceneTriggerHelper : UnityEngine.MonoBehaviour
{
}

#endregion
