/*
 * Base for the nodes of an AI decision graph. SelfConstruction builds a node from a parameter
 * description, and ConstructionLinkNode builds its children the same way. Links exposes those
 * children. __BindHostContext attaches a runtime host and decides whether the process and result
 * steps run the C# overrides or Lua hooks. It stores that choice in __ExecDecisionProcess and
 * __ExecDecisionResult, which are null before binding and after unbinding.
 */
using System.Collections.Generic;
using XLua;

public abstract class AIDecisionNodeBaseInterface : iSimpleManagedObjectInterface
{

	protected List<AIDecisionNodeBaseInterface> _linkNodes;
	private AIDecisionRuntimeContext _Host;
	private bool _isBind = false;

	public virtual void DecisionNodeProcess()
	{

	}

	public virtual void DecisionNodeResultProcess()
	{

	}

	public abstract AIDecisionNodeDefine.AIDecision IDENTIFIER { get; }

	public LuaTable scriptEnv { get; private set; }
	public System.Action __ExecDecisionProcess;
	public System.Action __ExecDecisionResult;

	private System.Action<LuaTable> luaDecisionNodeProcess;
	private System.Action<LuaTable> luaDecisionNodeResultProcess;

	private void DecisionNodeProcess_CallLua()
	{
		luaDecisionNodeProcess(scriptEnv);
	}

	private void DecisionNodeResultProcess_CallLua()
	{
		luaDecisionNodeResultProcess(scriptEnv);
	}


	public abstract List<AIDecisionNodeBaseInterface> Links();


	public abstract void SelfConstruction(AIDecisionNodeConstructionParameterBase _nodeDesc);

	/// <summary>
	/// Keeps the link as it is when the description is null, and clears it when the description is
	/// force-empty. Otherwise it creates and recursively constructs a child, but only when the link
	/// is still null. A created node of the wrong type is dropped.
	/// </summary>
	protected void ConstructionLinkNode<NodeType, NodeParameterType>(ref NodeType _linkNode, NodeParameterType _nextNodeDesc, AIDecisionNodeConstructionParameterBase _currentNodeDesc)
		where NodeType : AIDecisionNodeBaseInterface
		where NodeParameterType : AIDecisionNodeConstructionParameterBase
	{

		if (_nextNodeDesc == null)
		{
			return;
		}

		if (_nextNodeDesc.Self == AIDecisionNodeDefine.AIDecision.AIDECISION_FORCEEMPTYNODE)
		{
			_linkNode = default(NodeType);
			return;
		}
		if (_linkNode == null)
		{
			AIDecisionNodeBaseInterface _nextNode = AIDecisionNodeCreater.CreateNode(_nextNodeDesc.Self, _nextNodeDesc.GlobalShareNode);
			if (_nextNode == null) return;

			_linkNode = _nextNode as NodeType;
			if (_linkNode == null) return;
			_linkNode.SelfConstruction(_nextNodeDesc);
		}
	}

	protected AIDecisionRuntimeContext Host
	{
		get
		{
			return _Host;
		}
	}

	/// <summary>
	/// Unbinds before base.Reset so the Lua environment is disposed while this node still refers to
	/// it.
	/// </summary>
	public override void Reset()
	{
		__UnbindHostContext(_Host);
		_Host = null;
		base.Reset();
	}

	public void __BindHostContext(AIDecisionRuntimeContext _context)
	{
		// A second bind is ignored until __UnbindHostContext clears the flag.
		if (_isBind)
		{
			return;
		}
		_Host = _context;
		_isBind = true;
		// Lua is used when CheckAINodeHook returns true for this concrete type's name, which also
		// fills both delegates by ref. Those delegates then get a fresh environment that exposes
		// this node as csNode and the host as Host.
		if (ViLua.CheckAINodeHook(GetType().Name, ref luaDecisionNodeProcess, ref luaDecisionNodeResultProcess))
		{
			scriptEnv = ViLua.GetNewEnv();
			scriptEnv.Set<string, AIDecisionNodeBaseInterface>("csNode", this);
			scriptEnv.Set<string, AIDecisionRuntimeContext>("Host", this.Host);

			__ExecDecisionProcess = DecisionNodeProcess_CallLua;
			__ExecDecisionResult = DecisionNodeResultProcess_CallLua;
		}
		else
		{
			__ExecDecisionProcess = DecisionNodeProcess;
			__ExecDecisionResult = DecisionNodeResultProcess;
		}
	}

	public void __UnbindHostContext(AIDecisionRuntimeContext _context)
	{
		if (!_isBind)
		{
			return;
		}
		__ExecDecisionProcess = null;
		__ExecDecisionResult = null;
		luaDecisionNodeProcess = null;
		luaDecisionNodeResultProcess = null;

		if (scriptEnv != null)
		{
			scriptEnv.Dispose();
		}
		scriptEnv = null;

		_isBind = false;
		_Host = null;
	}

}
