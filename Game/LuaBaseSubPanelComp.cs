/*
 * Drives a UI sub-panel component from a Lua script. ManualAwake, called from Awake or directly
 * with a script name, creates a Lua environment registered on the GameObject, injects the
 * component and inspector parameters, loads the script and caches its functions. Each panel
 * override runs the base behaviour first and then the Lua function, if one is defined. Unity's
 * Start, Update and OnDestroy forward to Lua the same way.
 */
using UnityEngine;
using System;
using XLua;

[LuaCallCSharp]
public class LuaBaseSubPanelComp : BaseSubPanelComp,ILuaComponent
{
	// lua脚本名
	public string luaScriptName = string.Empty;     //xnew的BaseWinPanel需要使用的lua脚本目前只需要支持打开panel的更新以及显示隐藏之类
	//编辑器上面对应的Lua参数
	public ParamPair[] listParamPair = new ParamPair[0];

	public LuaTable scriptEnv
	{
		get;private set;
	}

	// 脚本里获取到的Lua函数
	private Action luaStart;
	private Action luaUpdate;
	private Action luaOnDestroy;
	private Action lua_ClientClose;

	//Panel相关我们不放在Panel中进行而是放到Comp中进行
	//因为Panel在xnew的过程中会被预制体替掉，而我们的SubPanelComp可能通过AddCompMethod动态添加
	private Action lua_Show; // panel interface
	private Action lua_Hide; // panel interface
	private Action lua_AddReference;
	private Action lua_AddEventListener;
	private Action lua_RemoveEventListener;

	// 动态给GameObject挂此组件
	public static LuaBaseSubPanelComp AttachLua(GameObject go, string _luaScriptName)
	{
		return ViLua.AttachLua<LuaBaseSubPanelComp>(go, _luaScriptName);
	}

	/// <summary> 手动加载指定的脚本,初始化并和component响应的同步脚本 </summary>
	public bool ManualAwake(string _luaScriptName = null)
	{
		//重新加载
		if(string.IsNullOrEmpty(_luaScriptName))
			return false;

		luaScriptName = _luaScriptName;

		//如果有多个动态添加的Script也可以考虑不send._EventInited进行任何一个关联,但该种情况正常xnew的UI不太可能
		scriptEnv = ViLua.GetNewEnv();
		gameObject.RegisterLuaTable(scriptEnv);

		scriptEnv.Set("csComp", this);
		scriptEnv.Set("transform", transform);
		scriptEnv.Set("gameObject", gameObject);

		// 设置参数
		if(listParamPair != null)
		{
			foreach (var item in listParamPair)
			{
				if (!string.IsNullOrEmpty(item.name) && item.obj)
				{
					scriptEnv.Set(item.name, item.obj);
				}
			}
		}

		// 加载脚本文件
		if (ViLua.LoadLuaScript(luaScriptName, luaScriptName, scriptEnv) == false)  //#这里使用LoadLuaScript时解析有差异
		return false;

		// 获取函数
		luaStart = scriptEnv.Get <Action>( "Start");
		luaUpdate = scriptEnv.Get<Action>( "Update");
		luaOnDestroy = scriptEnv.Get<Action>( "OnDestroy");

		//加载所有Panel的Lua接口函数
		InitDelegates();

		//一些特性的Lua组件Awake时调用一些函数
		InitInAwake();

		Action awake = scriptEnv.Get<Action>("Awake");
		if(awake != null)
			awake();

		return true;
	}

	/// <summary>
	/// With an empty luaScriptName, ManualAwake returns at once. scriptEnv then stays null and
	/// every Lua hook stays unset until ManualAwake is called with a name.
	/// </summary>
	private void Awake()
	{
		ManualAwake(luaScriptName);
	}

	/// <summary> 部分特殊的代码，让lua来个回调请从此处进入 </summary>
	protected virtual void InitInAwake(){}

	void Start()
	{
		if(this.luaStart != null)
			this.luaStart();
	}

	void Update()
	{
		if(this.luaUpdate != null)
			this.luaUpdate();
	}

	/// <summary>
	/// Unlike LuaActivityBase, teardown makes no RemoveReference call: it runs Lua OnDestroy, then
	/// deregisters and disposes the environment.
	/// </summary>
	void OnDestroy()
	{
		if(this.luaOnDestroy != null)
			this.luaOnDestroy();

		if(this.scriptEnv == null)
			return;

		gameObject.DeregisterLuaTable(scriptEnv);

		this.scriptEnv.Dispose();
	}

	/// <summary> Lua的BaseSubPanelComp相关接口，该方法需要在你启动Lua逻辑前调用，否则会报错(子类可以override)</summary>
	protected virtual void InitDelegates()
	{
		lua_ClientClose = scriptEnv.Get<Action>("_ClientClose");

		lua_Show = scriptEnv.Get<System.Action>("Show"); 
		lua_Hide = scriptEnv.Get<System.Action>("Hide");
		lua_AddReference = scriptEnv.Get<Action>("AddReference");

		lua_AddEventListener = scriptEnv.Get<Action>("AddEventListener");
		lua_RemoveEventListener = scriptEnv.Get<Action>("RemoveEventListener");  
	}

	protected override void _ClientClose()
	{
		base._ClientClose();
		if(lua_ClientClose != null)
			lua_ClientClose();
	}

	//Panel相关我们不放在Panel中进行而是放到Comp中进行(因为Panel在xnew的过程中会被预制体替掉，而我们的SubPanelComp可能通过AddCompMethod动态添加)
	//相关内容只要转呗出来让Lua去实现即可
	public override void Show()
	{
		base.Show();
		if(lua_Show != null)
			lua_Show();
	}

	public override void Hide()
	{
		base.Hide();
		if(lua_Hide != null)
			lua_Hide();
	}

	public override void AddReference ()
	{
		base.AddReference();
		if(lua_AddReference != null)
			lua_AddReference();
	}

	public override void AddEventListener()
	{
		base.AddEventListener();
		if (lua_AddEventListener != null)
			lua_AddEventListener();
	}
	public override void RemoveEventListener()
	{
		base.RemoveEventListener();
		if (lua_RemoveEventListener != null)
			lua_RemoveEventListener();
	}
}
