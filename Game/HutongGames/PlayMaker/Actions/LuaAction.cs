/*
 * Lets a PlayMaker FSM state run an action written in Lua. In Awake, LuaAction looks up a Lua
 * agent by name and has it create a per-action Lua instance. It then forwards each PlayMaker
 * lifecycle callback to the matching Lua function, passing that instance. The skill and buff
 * subclasses change only the name prefix and, on entering a state, store the owner's C# and Lua
 * contexts in the instance before Lua OnEnter runs. The pair classes hold the inspector-edited
 * inputs, outputs and events.
 */
using UnityEngine;
using HutongGames.PlayMaker;
using XLua;
using System;

namespace HutongGames.PlayMaker.Actions
{
    [Serializable]
    [LuaCallCSharp]
    public class ActionParamPair
    {
        public string displayTip; // 面板上显示用的
    	public string varName;
    	public FsmVar fsmVar;

        public ActionParamPair() : this(string.Empty, string.Empty, VariableType.Unknown, false)
        {
        }

        /// <summary>
        /// A false useVariable is still switched on for GameObject and Object types. For example,
        /// ("hp", "HP", Float, false) stays false, while a GameObject type comes out true. The
        /// parameterless constructor passes Unknown and false, so it ends with useVariable false.
        /// </summary>
        public ActionParamPair(string varName, string displayTip, VariableType varType, bool useVariable)
        {
            this.varName = varName;
            this.displayTip = displayTip;

            fsmVar = new FsmVar();
            if (useVariable == false)
                useVariable = (varType == VariableType.GameObject || varType == VariableType.Object);

            fsmVar.useVariable = useVariable;
            fsmVar.Type = varType;
        }
    }

    [Serializable]
    [LuaCallCSharp]
    public class ActionEventPair
    {
    	public string varName;
    	public FsmEvent fsmEvent;

        public ActionEventPair() : this(string.Empty)
        {
        }

        public ActionEventPair(string varName)
        {
            this.varName = varName;
            fsmEvent = new FsmEvent(string.Empty);
        }
    }

    [LuaCallCSharp]
    [ActionCategory("@ARPG_Action_Interface")]
    [Tooltip("Lua类接口的中转Action，所有行为都由指定的Lua脚本运行")]
    public class LuaAction : FsmStateActionStringValueFilterBase
    {
        [ActionSection("Lua脚本，设置后点击右上角的齿轮，然后点击Reset")]
        public string LuaActionName;

    	private LuaActionAgent luaActionAgent;
        protected LuaTable actionInstance;

        [ActionSection("变量列表")]
        public ActionParamPair[] InputVarList;
        [ActionSection("事件列表")]
        public ActionEventPair[] SendEventList;
        [ActionSection("返回值")]
        public ActionParamPair[] OutputVarList;

        /// <summary>
        /// Maps the inspector name to the Lua name the agent is fetched by, e.g. "Jump" becomes
        /// "Action.Jump"; the subclasses change only this prefix.
        /// </summary>
        public virtual string ConvertActionName(string actionName)
        {
            return "Action." + actionName;
        }

        public override void Awake()
        {
            base.Awake();
            
            // If the Lua VM is not ready, the agent stays null and the action stays enabled; every
            // later callback is then skipped by its null check.
            if (ViLua.IsInited == false)
                return;

            luaActionAgent = ViLua.GetLuaActionAgent(ConvertActionName(LuaActionName));
            // An unknown script disables the action rather than letting callbacks run without an
            // instance.
            if(luaActionAgent == null)
            {
                Enabled = false;
                return;
            }
            // The instance is created before luaAwake so that Lua's Awake receives it; the same
            // table is passed to every later callback.
            actionInstance = luaActionAgent.CreateActionInstance(this);

            if(luaActionAgent.luaAwake != null)
                luaActionAgent.luaAwake(actionInstance);
        }
    
        public override void OnEnter()
        {
            base.OnEnter();

            if(luaActionAgent != null && luaActionAgent.luaOnEnter != null)
                luaActionAgent.luaOnEnter(actionInstance);
        }

        public override void OnExit()
        {
            base.OnExit();

            if (luaActionAgent != null && luaActionAgent.luaOnExit != null)
                luaActionAgent.luaOnExit(actionInstance);
        }

        public override void OnFixedUpdate()
        {
            base.OnFixedUpdate();
            if (luaActionAgent != null && luaActionAgent.luaOnFixedUpdate != null)
                luaActionAgent.luaOnFixedUpdate(actionInstance);
        }

        public override void OnGUI()
        {
            base.OnGUI();
            if (luaActionAgent != null && luaActionAgent.luaOnGUI != null)
                luaActionAgent.luaOnGUI(actionInstance);
        }

        public override void OnLateUpdate()
        {
            base.OnLateUpdate();

            if (luaActionAgent != null && luaActionAgent.luaOnLateUpdate != null)
                luaActionAgent.luaOnLateUpdate(actionInstance);
        }

        public override void OnPreprocess()
        {
            base.OnPreprocess();

            if (luaActionAgent != null && luaActionAgent.luaOnPreprocess != null)
                luaActionAgent.luaOnPreprocess(actionInstance);
        }

        public override void OnUpdate()
        {
            base.OnUpdate();

            if (luaActionAgent != null && luaActionAgent.luaOnUpdate != null)
                luaActionAgent.luaOnUpdate(actionInstance);
        }
    }

    [ActionCategory("@ARPG_Action_Interface")]
    [Tooltip("Lua层的Skill类Action接口，由指定的Lua脚本运行具体逻辑")]
    public class LuaSkillAction : LuaAction
    {
        private GameObject _mPreObject = null;
        private SkillControllerContext _mPreSkillControllerContext = null;

        public override string ConvertActionName(string actionName)
        {
            return "Action.Skill." + actionName;
        }

        public LuaTable GetLuaSkillContext()
        {
            SkillControllerContext context = this.GetSkillControllerContext();
            return context.luaContext;
        }

        /// <summary>
        /// The contexts are written before base.OnEnter so the Lua OnEnter can already read
        /// csSkillContext and luaSkillContext. If Awake produced no instance, only base.OnEnter
        /// runs.
        /// </summary>
        public override void OnEnter()
        {
            if (actionInstance != null)
            {
                actionInstance.Set<string, SkillControllerContext>("csSkillContext", GetSkillControllerContext());
                actionInstance.Set<string, LuaTable>("luaSkillContext", GetLuaSkillContext());
            }

            base.OnEnter();
        }

        /// <summary>
        /// The previous-object and previous-context fields are passed by reference, so whatever the
        /// helper stores in them stays with this action for the next call.
        /// </summary>
        public SkillControllerContext GetSkillControllerContext()
        {
            return ArpgAUX.GetSkillControllerContext(this.Owner, ref this._mPreObject, ref this._mPreSkillControllerContext);
        }
    }

    [ActionCategory("@ARPG_Action_Interface")]
    [Tooltip("Lua层的Buff类Action接口，由指定的Lua脚本运行具体逻辑")]
    public class LuaBuffAction : LuaAction
    {
        private GameObject _mPreObject = null;
        private BuffControllerContext _mPreBuffControllerContext = null;

        public override string ConvertActionName(string actionName)
        {
            return "Action.Buff." + actionName;
        }

        public LuaTable GetLuaBuffContext()
        {
            BuffControllerContext context = this.GetBuffControllerContext();
            return context.luaContext;
        }

        /// <summary>
        /// Same order as the skill action: the buff contexts are stored in the instance before the
        /// Lua OnEnter sees it.
        /// </summary>
        public override void OnEnter()
        {
            if (actionInstance != null)
            {
                actionInstance.Set<string, BuffControllerContext>("csBuffContext", GetBuffControllerContext());
                actionInstance.Set<string, LuaTable>("luaBuffContext", GetLuaBuffContext());
            }

            base.OnEnter();
        }

        public BuffControllerContext GetBuffControllerContext()
        {
            return ArpgAUX.GetBuffControllerContext(this.Owner, ref this._mPreObject, ref this._mPreBuffControllerContext);
        }
    }
}
