using System;
using XLua;
using HutongGames.PlayMaker.Actions;


public class LuaActionAgent  {

	/// <summary>
	/// Binds once: later calls return true at once and leave the existing table and callbacks as
	/// they are, until Dispose clears the flag.
	/// </summary>
	public bool Init(string luaDemo)
	{
		if(this.mBinded){ return true; }

		this.mLuaEnv = GameSimpleEnv.Instance.LuaEnv;
	
		this.mLuaTable = this.mLuaEnv.NewTable ();

		// Names the table does not hold are looked up in the global table, so the script can still
		// reach globals through it.
		LuaTable meta = this.mLuaEnv.NewTable();
		meta.Set ("__index", this.mLuaEnv.Global);
		this.mLuaTable.SetMetaTable(meta);
		meta.Dispose ();



		// The self entry must be set before the script runs, so the script can reach this agent
		// while it executes.
		this.mLuaTable.Set ("self", this);
		this.mLuaEnv.DoString (luaDemo, "chunk", this.mLuaTable);

		// Each hook is read from the table after the script has run; a name the script does not
		// define leaves that hook null.
		this.luaAwake = this.mLuaTable.Get<Action<LuaTable>> ("Awake");
		this.luaOnEnter = this.mLuaTable.Get<Action<LuaTable>> ("OnEnter");
		this.luaOnUpdate = this.mLuaTable.Get<Action<LuaTable>> ("OnUpdate");
		this.luaOnExit = this.mLuaTable.Get<Action<LuaTable>> ("OnExit");
		this.luaOnFixedUpdate = this.mLuaTable.Get<Action<LuaTable>> ("OnFixedUpdate");
		this.luaOnLateUpdate = this.mLuaTable.Get<Action<LuaTable>> ("OnLateUpdate");
		this.luaOnPreprocess = this.mLuaTable.Get<Action<LuaTable>> ("OnPreprocess");
		this.luaOnGUI = this.mLuaTable.Get<Action<LuaTable>> ("OnGUI");


		this.mBinded = true;

		return true;
	
	}



	/// <summary>
	/// Needs Init to have run first, because the new table comes from the environment that Init
	/// stores.
	/// </summary>
	public LuaTable CreateActionInstance(LuaAction la)
	{
		// 初始化指针
		la.fsm = la.Fsm.PointerToFsm;
		la.owner=la.Fsm.PxObject;

		// Each action gets its own table, and fatherObject points every one of them at the agent's
		// shared table.
		LuaTable t = this.mLuaEnv.NewTable ();

		// 设置记录指针 以便C#调用对应的静态方法
		t.Set ("self", la);

		LuaTable meta = this.mLuaEnv.NewTable();
		// 设置索引，以便调用 FsmStateAction 的属性。同时基类属性可以被覆盖
		meta.Set ("__index", this.mLuaEnv.Global);
		t.SetMetaTable(meta);
		meta.Dispose ();

		// 从属的class关系 实现所有action实体都是一个class的实例
		if (null != this.mLuaTable) {
			t.Set ("fatherObject", this.mLuaTable);
		}

		return t;
	
	}

	/// <summary>
	/// Clears the hooks and frees the shared table so a later Init can bind again; the environment
	/// reference itself is kept.
	/// </summary>
	public void Dispose()
	{

		this.luaAwake = null;
		this.luaOnEnter = null;
		this.luaOnUpdate = null;
		this.luaOnExit = null;
		this.luaOnFixedUpdate = null;
		this.luaOnLateUpdate = null;
		this.luaOnPreprocess = null;
		this.luaOnGUI = null;

		if (null != this.mLuaTable) {
			this.mLuaTable.Dispose ();
		}


		this.mBinded = false;
		
	}

	#region 类的生命周期


	// 构建LuaAction实例
	public Action<LuaTable> luaAwake;

	
	// 环境初始化（例如监听事件一直有效）
	public Action<LuaTable> luaOnEnter;

	// 赋值等
	public Action<LuaTable> luaOnUpdate;
	
	// 释放（对OnEnter部分资源反向释放：过程量、监听器）
	public Action<LuaTable>  luaOnExit;


	// 执行物理计算 与Unity逻辑频率无关
	public Action<LuaTable> luaOnFixedUpdate;

	// Update and LateUpdate are similar: both get called once per frame. 
	// Note that MonoBehaviours don't receive LateUpdate() callback if they are disabled.
	// This callback is basically the same as normal Update function.
	// However, all standard Update callbacks on MonoBehaviours are guaranteed to finish before any LateUpdate function is called. 
	// This is useful if you want to e.g. adjust camera after character has moved during Update.
	// Use LateUpdate if you want to perform camera updates
	// 可以不用更改 直接返回即可
	public Action<LuaTable> luaOnLateUpdate;

	// 可能需要？View-Post/Logic-Pre/共享变量简化
	public Action<LuaTable> luaOnPreprocess;

	public Action<LuaTable> luaOnGUI;
	#endregion
	
	private LuaEnv mLuaEnv = null;



	private LuaTable mLuaTable = null;



	private bool mBinded = false;


	
}
