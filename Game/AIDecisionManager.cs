using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The AI switches of the running scene (all AI, the local heroes' AI, the enemies' AI, manual
/// field rules), and the place where a character gets its AI runtime context and decision tree.
/// </summary>
public class AIDecisionManager
{
    public static bool GlobalExecAI = true;
    public static bool HeroExecAI = true;
    public static bool EnemyExecAI = true;
    public static bool EnemyForceIgnoreManualFieldLogic = false;
    public static bool DisableAutoAttackInManualMode = false;
    public static bool SelfControlAIHeroPriorityAttackMainHeroEnemyTarget = true;

    /// <summary>
    /// The parent of every AI context helper object.
    /// </summary>
    public static GameObject Root = null;

    private static AIDecisionManager _mInstance = null;
    private static Dictionary<ulong, ulong> mSelfControlHeroSkillEnemyTargets = new Dictionary<ulong, ulong>(new ULongCompare());

    public static AIDecisionManager Instance
    {
        get
        {
            if (_mInstance == null)
            {
                _mInstance = new AIDecisionManager();
            }
            return _mInstance;
        }
    }

    public void Init()
    {
        Root = new GameObject();
        UnityLayerAndTags.ProcessLogicGameObjectSetting(Root, "AIDecisionManager");
        Root.transform.parent = cGameChiefDispatcher.Instance.SystemChiefDispatcher.transform;
    }

    public static void SetGloabExecAI(bool _exec)
    {
        GlobalExecAI = _exec;
    }

    /// <summary>
    /// The enemy a self-controlled hero last aimed a skill at, for its AI team-mates.
    /// </summary>
    public static void SelfControlHeroSkillEnemyTarget(ulong _heroID, ulong _targetID)
    {
        mSelfControlHeroSkillEnemyTargets[_heroID] = _targetID;
    }

    public static ulong GetSelfControlHeroSkillEnemyTarget(ulong _heroID)
    {
        ulong _targetID = 0;
        mSelfControlHeroSkillEnemyTargets.TryGetValue(_heroID, out _targetID);
        return _targetID;
    }

    public static void CleanSelfControlHeroSkillEnemyTargets()
    {
        mSelfControlHeroSkillEnemyTargets.Clear();
    }

    /// <summary>
    /// Builds one tree from AIDecisionAlgorithmDesc for one context: each node binds to a
    /// single host, so trees are never shared between characters; inside the tree a shared
    /// description is one node.
    /// </summary>
    public AIDecisionNodeBaseInterface CreateAIDecisionThinkTree()
    {
        AIDecisionNodeConstructionParameterBase _desc = AIDecisionAlgorithmDesc.AIAlgorithm;
        AIDecisionNodeCreater.BeginTree();
        AIDecisionNodeBaseInterface _root = AIDecisionNodeCreater.CreateNode(_desc.Self, _desc.GlobalShareNode);
        if (_root != null)
        {
            _root.SelfConstruction(_desc);
        }
        AIDecisionNodeCreater.EndTree();
        return _root;
    }

    /// <summary>
    /// Resets and frees every node of the tree, each once even where links meet.
    /// </summary>
    public void DiscardThinkTree(AIDecisionNodeBaseInterface _root)
    {
        HashSet<AIDecisionNodeBaseInterface> _nodes = new HashSet<AIDecisionNodeBaseInterface>();
        CollectNodes(_root, _nodes);
        foreach (AIDecisionNodeBaseInterface _node in _nodes)
        {
            _node.Reset();
            _node.Destory();
        }
    }

    private static void CollectNodes(AIDecisionNodeBaseInterface _node, HashSet<AIDecisionNodeBaseInterface> _nodes)
    {
        if (_node == null || !_nodes.Add(_node)) return;
        List<AIDecisionNodeBaseInterface> _links = _node.Links();
        if (_links == null) return;
        for (int i = 0; i < _links.Count; i++)
        {
            CollectNodes(_links[i], _nodes);
        }
    }

    public AIDecisionRuntimeContext BindAIContext(iCharacterControllerBaseInterface _character, bool _activeAI)
    {
        AIDecisionRuntimeContext _context = SimpleObjectPoolManager.Instance.GetObject<AIDecisionRuntimeContext>();
        _context.BindCharacter(_character, _activeAI);
        return _context;
    }

    public void UnbindAIContext(AIDecisionRuntimeContext _context)
    {
        if (_context == null) return;
        _context.UnbindCharacter();
        SimpleObjectPoolManager.Instance.Discard(_context);
    }
}
