/*
 * Shows a dialog when the player interacts with an NPC. ShowData finds the NPC's interaction
 * record and branches on its type. Each branch fills an InteractionModel subclass, from the
 * monster UI table, the interaction name table or LingZangMgr, and passes it to OpenDilogWin,
 * which opens the interaction UI. When a monster row names an interactive motion, PlayeNPCAction
 * turns the world NPC toward the player and plays it, keeping its earlier rotation in instance
 * fields so ResetRotation can restore it. ResetRotation does nothing until that has run. The rest
 * of the file defines the model hierarchy the UI reads and the XML table rows that the lookups
 * search.
 */
using System.Collections.Generic;
using System.Xml.Serialization;
using UnityEngine;

/// <summary>
/// 玩家对挂视角显示的Model信息
/// </summary>
public class InteractionNPC
{	
	/// <summary>
	/// Model信息控制类 用来控制模型角度还原
	/// </summary>
		iCharacterControllerBaseInterface control;

	/// <summary>
	/// 默认的角度
	/// </summary>
		UnityEngine.Quaternion DefaultQuaternion;
		UnityEngine.Vector3 DefaultPostion;

	/// <summary>
	/// 控制旋转的类
	/// </summary>
		TweenRotation tweenRotation;
		ulong NPCID;
	/// <summary>
	/// npcid is the key into the interaction NPC manager and, widened to ulong, the character id
	/// used to find the NPC in the world. The types None and LINGZHEN, and any unlisted type, open
	/// nothing.
	/// </summary>
	public void ShowData(int npcid)
	{
		IntercationNPCModel model = NPCManagerByInteraction.Instance.IntercationNPCManager.GetNPCByID(npcid); //因为NPC不论有没有配置任务，都做友好提示，所以，所有你库中NPC都为玩家显示弹窗
		if (model == null)
			return;
		switch (model.Type) {
				case IntercationType.None:
						break;

				case IntercationType.Decorate:
						// The Decorate and Link branches build a new empty model on each call, so
						// no text or callback carries over from an earlier dialog.
						ShowDecorateNPC(new DecorateNPCModel(), model.TriggerID, (ulong)npcid);
						break;
				case IntercationType.Link:
						ShowLinkNPC(new MultiFunctionModel(), model.TriggerID, (ulong)npcid);
						break;
				case IntercationType.TREASURE_Publisher:
						// The treasure branches get ready-made models from LingZangMgr. If it
						// returns null, OpenDilogWin ignores it and no dialog opens.
						ShowInteractionInfo(LingZangMgr.Instance.GetLingZangNpcStatus(), (ulong)npcid);
						break;
				case IntercationType.TREASURE_BOX:
						// Box and elite status are keyed by the interaction record's own ID, not
						// by its trigger id.
						OpenDilogWin(LingZangMgr.Instance.GetTreasureBoxStatus(model.ID));
						break;
				case IntercationType.TREASURE_ELITE:
						OpenDilogWin(LingZangMgr.Instance.GetTreasureEliteStatus(model.ID));
						break;
				case IntercationType.LINGZHEN:
					
						break;
				default:
						break;
		}
	}
	/// <summary>
	/// 显示装饰性的NPC
	/// </summary>
	/// <param name="model">Model.</param>
	/// <param name="triggerid">Triggerid.</param>
		private void ShowDecorateNPC(DecorateNPCModel model, int triggerid, ulong npcid)
	{
		// 0 means the trigger has no monster, or the trigger was not found. The motion step is
		// then skipped, but the model is still filled and shown.
		int MonsterID = GetMonsterIDByTriggerID(triggerid);
		if (MonsterID != 0) {
			//动作播放
			MonsterUIData MonsterUIDatamodel = ViSealedXMLDB<MonsterUIDataData>.GetData(0).GetUIData(MonsterID);
			// This return drops the whole dialog when the monster has no UI row. A missing
			// trigger, by contrast, still shows an empty dialog.
			if (MonsterUIDatamodel == null)
				return;
			if (!string.IsNullOrEmpty(MonsterUIDatamodel.InteractiveMotion)) {
				PlayeNPCAction(npcid, MonsterUIDatamodel.InteractiveMotion); //播放NPC动作
			}

		}

		// The order matters. SetNPCUIData writes RoleName from the monster row, and the
		// interaction table's NameID applied next replaces it whenever that row exists.
		SetNPCUIData(model, MonsterID); 
		InteractiveNPCData interactmodel = ViSealedXMLDB<InteractiveNPCDataTableData>.GetData(0).GetData(triggerid);
		// If the trigger has no row in the interaction table, interactmodel is null and the name
		// set by SetNPCUIData is kept.
		if (interactmodel != null)
			model.RoleName = UICommon.GetTextName(interactmodel.NameID);
		OpenDilogWin(model);
	}
	/// <summary>
	/// 链接 Link NPC
	/// </summary>
	/// <param name="model">Model.</param>
	/// <param name="triggerid">Triggerid.</param>
	/// <param name="npcid">Npcid.</param>
		private void ShowLinkNPC(FunctionNPCModel model, int triggerid, ulong npcid)
	{
		// This is the same lookup and motion step as in ShowDecorateNPC, including the early
		// return when the monster has no UI row.
		int MonsterID = GetMonsterIDByTriggerID(triggerid);
		if (MonsterID != 0) {
			//动作播放
			MonsterUIData MonsterUIDatamodel = ViSealedXMLDB<MonsterUIDataData>.GetData(0).GetUIData(MonsterID);
			if (MonsterUIDatamodel == null)
				return;
			if (!string.IsNullOrEmpty(MonsterUIDatamodel.InteractiveMotion)) {
				PlayeNPCAction(npcid, MonsterUIDatamodel.InteractiveMotion);
			}

		}

		SetNPCUIData(model, MonsterID); 
		InteractiveNPCData interactmodel = ViSealedXMLDB<InteractiveNPCDataTableData>.GetData(0).GetData(triggerid);
		if (interactmodel != null)
			model.RoleName = UICommon.GetTextName(interactmodel.NameID);
		// Only two trigger ids get a jump button into an activity. Any other trigger shows name
		// and talk text with Title, ButtonTips and ButtonClickBack left null.
		switch (triggerid) {
				case 900990615:
						Activity curActivity = UIDataMgr.Ins.ActivityDataNew.GetActivityByID(20001);
						// This is a gate. If the activity's required task is not among the local
						// player's finished tasks, a notice is shown instead and no dialog opens.
						// The notice is text 90100060 formatted with that task's ChapterID.
						if (!Player.LocalPlayer.Property.FinishTask.Contain(new ViStreamInt32(curActivity.NeedTask))) {
								TaskTableData taskModel = UIDataMgr.Ins.TaskBusinessData.GetTask(curActivity.NeedTask);
								// The resident touch notice window is activated first, and only
								// then is its instance asked to show the message.
								cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
							AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, string.Format(UICommon.GetTextName(90100060), taskModel.ChapterID));
								return;
						}
						model.Remark = UICommon.GetTextName(15578);
						model.Title = UICommon.GetTextName(15577);
						model.ButtonTips = UICommon.GetTextName(252);
						// The delegate captures curActivity. On click it makes that activity
						// current and then switches the main window to the arena child.
						model.ButtonClickBack = new FunctionNPCModel.NPCButtonBack(delegate(object a) {
								UIDataMgr.Ins.ActivityDataNew.CurActivity = curActivity;
								AllWndInstance.Instance.MainWndInstance.SwitchToChild(WndModuleDefine.WNDMODULE.WND_ARENAMAIN);
						});
						break;
				case 900990614:
						// This case uses the same gate and button pattern as 900990615, but with
						// activity 10001, its own texts and the WND_DALUOJINCHI child.
						Activity wdhActivity = UIDataMgr.Ins.ActivityDataNew.GetActivityByID(10001);
						if (!Player.LocalPlayer.Property.FinishTask.Contain(new ViStreamInt32(wdhActivity.NeedTask))) {
								TaskTableData taskModel = UIDataMgr.Ins.TaskBusinessData.GetTask(wdhActivity.NeedTask);
								cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
							AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, string.Format(UICommon.GetTextName(90100060), taskModel.ChapterID));
								return;
						}
						model.Remark = UICommon.GetTextName(15580);
						model.Title = UICommon.GetTextName(15579);
						model.ButtonTips = UICommon.GetTextName(252);
						model.ButtonClickBack = new FunctionNPCModel.NPCButtonBack(delegate(object a) {
								UIDataMgr.Ins.ActivityDataNew.CurActivity = wdhActivity;
								AllWndInstance.Instance.MainWndInstance.SwitchToChild(WndModuleDefine.WNDMODULE.WND_DALUOJINCHI);
						});
						break;

				default:
						break;
		}
		OpenDilogWin(model);
		
	}

			/// <summary>
	/// 播放NPCaction动作
	/// </summary>
	/// <param name="npcid">Npcid.</param>
	/// <param name="actionname">Actionname.</param>
		private void PlayeNPCAction(ulong npcid, string actionname)
	{
		
		// The character is cached in control so that ResetRotation can reach it later. Its local
		// rotation is saved before the turn, and DefaultPostion receives that rotation's Euler
		// angles.
		control = cCharacterManager.GetCharacterInAllGroup(npcid);
		DefaultQuaternion = control.Root.transform.localRotation;
		DefaultPostion = control.Root.transform.localRotation.eulerAngles;
		// The character's AI is stopped, when it has one, before the NPC is turned and the motion
		// starts.
		if (control.AI != null) {
			control.AI.AIDeactived();
		}
		if (tweenRotation != null)
			tweenRotation.enabled = false;
		// LookAt points the root at the player's root position, using world up as the up axis, so
		// the NPC faces the player during the motion.
		control.Root.transform.LookAt(cCharacterManager.Player.RootPosition, Vector3.up);
		control.PlayAction(actionname);

	}
	/// <summary>
	/// 重置模型角度
	/// </summary>
		public void ResetRotation()
	{
		// These guards cover a call before any motion was played, or after the root is gone. Only
		// the rotation is restored; this method does not reactivate the AI.
		if (control == null)
			return;
		if (control.Root == null)
			return;
		control.Root.transform.localRotation = DefaultQuaternion;
	}
	/// <summary>
	/// 显示领真宝藏信息
	/// </summary>
	/// <param name="model">Model.</param>
	/// <param name="npcid">Npcid.</param>
	void ShowInteractionInfo(InteractionModel model, ulong npcid)
	{

				// The turn and the motion are skipped only when ModelAction is null. An empty
				// string is still passed to PlayeNPCAction.
				if (model.ModelAction != null) {
						PlayeNPCAction(npcid, model.ModelAction);
				}
				OpenDilogWin(model);
	}

	/// <summary>
	/// Only text fields that are still empty are filled from the trigger's monster and talk data,
	/// so values the caller set are kept. Position, angle and scale are always overwritten, and
	/// then the dialog opens.
	/// </summary>
	void OverSetModelInfo(InteractionModel model, int triggerid, Vector3 pos, float angle, Vector3 scale)
	{
		string modelstr, remark;
		string name = GetModelInfo(triggerid, out modelstr, out remark);
		model.RoleName = string.IsNullOrEmpty(model.RoleName) ? name : model.RoleName;
		model.ModelUrl = string.IsNullOrEmpty(model.ModelUrl) ? modelstr : model.ModelUrl;
		model.Remark = string.IsNullOrEmpty(model.Remark) ? remark : model.Remark;
		model.ModelPostion = pos;
		model.ModelAngle = angle;
		model.ModelScale = scale;
		OpenDilogWin(model);
	}


	/// <summary>
	/// 根据TriggerID 查询怪物ID 
	/// </summary>
	/// <returns>The monster I dby trigger I.</returns>
	/// <param name="triggerid">Triggerid.</param>
	private int GetMonsterIDByTriggerID(int triggerid)
	{
		// This returns 0 both for an unknown trigger and for a trigger whose MonsterID is 0. The
		// callers treat the two cases alike.
		TriggerObjectStruct model = LevelMainLogicModule.Instance.GetTrigger(triggerid);
		if (model == null)
			return 0;
		return model.MonsterID;
	}

	public void SetNPCUIData(InteractionModel model, int monsterid)
	{
		// The table stores values in hundredths. For example, UIScale 150 becomes a uniform scale
		// of 1.5, UIPOSY -25 becomes -0.25, and UIAngle 9000 becomes 90. With no row for the
		// monster, the model is left as it was.
		MonsterUIData data = ViSealedXMLDB<MonsterUIDataData>.GetData(0).GetUIData(monsterid);
		if (data == null)
			return;
		model.RoleName = UICommon.GetTextName(data.NameID);
		// The talk line is drawn at random on each call, so opening the same NPC again can show a
		// different Remark.
		model.Remark = GetNPCTalkText(data.UITalkID);
		model.ModelUrl = data.PrefabName;
		model.ModelScale = new UnityEngine.Vector3(data.UIScale / 100f, data.UIScale / 100f, data.UIScale / 100f);
		model.ModelPostion = new UnityEngine.Vector3(data.UIPOSX / 100f, data.UIPOSY / 100f, data.UIPOSZ / 100f);
		model.ModelAngle = data.UIAngle / 100f;
		model.ModelAction = data.InteractiveMotion;
		model.UIModelAction = data.UIMotion;
	}
	/// <summary>
	/// 这个函数用来解析NPC的说话
	/// 随机返回一句话
	/// </summary>
	/// <returns>The NPC talk text.</returns>
	/// <param name="str">String.</param>
	private string GetNPCTalkText(string str)
	{
		// "0", ignoring surrounding spaces, means no talk. Otherwise str is a comma-separated list
		// of text ids; "101,102,103" returns one of the three texts with equal chance.
		if (str.Trim() == "0")
			return string.Empty;

		//循环随机抽取说话的ID
		string[] idlist = str.Split(',');
		if (idlist.Length == 0)
			return string.Empty;
		// Random.Range with int arguments excludes the upper bound, so index always falls in 0 to
		// Length-1.
		int index = UnityEngine.Random.Range(0, idlist.Length);
		return UICommon.GetTextName(int.Parse(idlist[index]));
	}
	/// <summary>
	/// Returns the monster's name and sets modelstr to its prefab. All three results stay empty if
	/// the trigger or its MonsterBasic row is missing, and remark stays empty when the trigger has
	/// no talk row.
	/// </summary>
	private string GetModelInfo(int triggerid, out string modelstr, out string remark)
	{
		modelstr = string.Empty;
		remark = string.Empty;
		TriggerObjectStruct model = LevelMainLogicModule.Instance.GetTrigger(triggerid);
		if (model == null)
			return string.Empty;
		MonsterBasic mb = ViSealedDB<MonsterBasic>.Data(model.MonsterID);
		if (mb == null)
			return string.Empty;
		InteractiveTalkData talkmodel = ViSealedXMLDB<InteractiveTalkDataTableData>.GetData(0).GetTalkData(triggerid);
		if (talkmodel == null) {
			modelstr = mb.PrefabName;
			return mb._Name;
		}
		modelstr = mb.PrefabName;
		remark = GetRandomStr(triggerid.ToString(), talkmodel.TalkID);
		return mb._Name;
	}


	/// <summary>
	/// Draws one entry from a comma-separated id list and returns that text's Name from
	/// UITextStruct. An entry that isn't a number returns empty; for "12,,34", drawing the middle
	/// slot gives an empty string.
	/// </summary>
	private string GetRandomStr(string triggerid, string list)
	{
		string[] strlist = list.Split(',');
		int index = UnityEngine.Random.Range(0, strlist.Length);
		int id;
		if (!int.TryParse(strlist[index], out id))
			return string.Empty;
		return ViSealedDB<UITextStruct>.Data(id).Name;

	}
		/// <summary>
	/// 打开NPC目标弹出窗口
	/// </summary>
	/// <param name="data">Data.</param>
		public void OpenDilogWin(InteractionModel data)
	{
		// Null models are ignored. If the main window is active, its display tween flag is cleared
		// first. The interaction UI is then opened, and only after that is the model handed to the
		// interaction logic.
		if (data == null)
			return;
		if (AllWndInstance.Instance.MainWndInstance.IsActive())
			UIMainComponent.displayTweenPlay = false;
		AllWndInstance.Instance.MainWndInstance.Comp.OpenUIInteraction(); //调用NPC逻辑（调用打开命令 打开手表互动）
		AllWndInstance.Instance.InteractionControll.UILogic.ShowNPCData(data); //调用NPC逻辑（打开UI）
	}
	private static FunctionNPCModel.NPCButtonBack bks;
		/// <summary>
		/// Builds a sample link dialog with fixed English text. The two flags decide whether
		/// TimesTips and CountTips are set or left null. Its button activates the Lua activity
		/// window, then looks up that view and calls SetActivity on it, in that order.
		/// </summary>
		public InteractionModel SetLinkTemp(bool ShowTime, bool ShowCount)
	{
		MultiFunctionModel model = new MultiFunctionModel() {
				Remark = "This is Link Test!!! You can click LinkButton at right.. :) ",
			
				Title = "Open[00ff55]ActivitySystem",
			
				ButtonTips = "Open",
			
				ButtonClickBack = new FunctionNPCModel.NPCButtonBack(delegate(object val) {
						cWndManager.Instance.OutCallActiveResidentWnd("WND_ActivitySystem_Lua");
						LuaViewController view = ViLua.GetLuaView("ActivitySystemWnd");
						view.csComp.CallLuaFunction("SetActivity");
				}),
				TimesTips = ShowTime ? "Time Down: 1 day 32 hours" : null,
			CountTips = ShowCount ? "Count Down:10/10" : null,
			BackParm = "i am LinkParm"	
		};
		return model;
	}
		/// <summary>
	/// 领取奖励
	/// </summary>
		private static FunctionNPCModel.NPCButtonBack bkt;
		/// <summary>
		/// Builds a sample reward dialog with the same flag handling. Its button shows a fixed
		/// success notice.
		/// </summary>
		public InteractionModel SetGetRewardTemp(bool ShowTime, bool ShowCount)
	{
		MultiFunctionModel model = new MultiFunctionModel() {
				Remark = "This is GetRewards Test!!! You can click LinkButton at right.. :) ",
			
				Title = "Open Hero List",
			
				ButtonTips = "Get it!!",
			
				ButtonClickBack = new FunctionNPCModel.NPCButtonBack(delegate(object val) {
						cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
						AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, "Perfact,Get Wards Success!!!!! ");
				}),
				TimesTips = ShowTime ? "Time Down: 2 day 58 hours" : null,
			CountTips = ShowCount ? "Count Down:1/1" : null,
			BackParm = "i am GetWardParm"
				
		};
		return model;
	}
		/// <summary>
	/// 领取任务
	/// </summary>
		private static FunctionNPCModel.NPCButtonBack bku;
		/// <summary>
		/// Builds a sample task dialog. It is the only sample that sets IsForce to true.
		/// </summary>
		public InteractionModel SetTaskTemp(bool ShowTime, bool ShowCount)
	{
		MultiFunctionModel model = new MultiFunctionModel() {
				Remark = "This is Task Test!!! You can click TaskButton at right.. :) ",
		
				Title = "Open Hero List",
			
				ButtonTips = "OK I will",
				
				ButtonClickBack = new FunctionNPCModel.NPCButtonBack(delegate(object val) {
						cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
						AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, "Perfact,Get Task Success!!!!! ");
				}),
				IsForce = true,
				TimesTips = ShowTime ? "Time Down: 1 day 1 hours" : null,
			CountTips = ShowCount ? "Count Down:1/2" : null,
			BackParm = "i am Task Parm"
				
		};
		return model;
	}

		private static FunctionNPCModel.NPCButtonBack bkv;



	/// <summary>
	/// Builds a sample boss dialog with a fixed prefab name, and HP set to 10 of 100 so the UI has
	/// a partial value to show.
	/// </summary>
	public InteractionModel SetBossTemp()
	{
		BossNPCModel model = new BossNPCModel() {
				RoleName = "Boos Role",
			
				ModelUrl = "NPC_Bone33_HongLing",
			
				Remark = "This is Boos Test!!! You can click TaskButton at right.. :) ",
			
				Title = "BOSS Name....",
			
				ButtonTips = "OK I will",
			
				ButtonClickBack = new FunctionNPCModel.NPCButtonBack(delegate(object val) {
						cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
						AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, "good,Go to kill him now!! ");
				}),
			
				BackParm = "i am Boss Parm",
			TotalHP = 100,
			CurrentHP = 10,
		};
		return model;
	}



	/// <summary>
	/// TEST
	/// </summary>
	/// <returns>The link.</returns>
	private InteractionModel Test_Link()
	{
		// The Test_ helpers return the samples with fixed flags: the link shows only the count
		// tip, and the task and reward show only the time tip.
		return SetLinkTemp(false, true);
	}

	private InteractionModel Test_Boss()
	{
		return SetBossTemp();
	}

	private InteractionModel Test_Task()
	{
		return SetTaskTemp(true, false);
	}

	private InteractionModel Test_Reward()
	{
		return SetGetRewardTemp(true, false);
	}



	

}



#region 两个基础主Model abstract 类 InteractionModel FunctionNPCModel

/// <summary>
/// 所有模型显示的基础Model
/// </summary>
public abstract class InteractionModel
{

				/// <summary>
		/// Npc模型名称 玩家需要显示的名称
		/// </summary>
		protected string m_RoleName;
		
		
		/// <summary>
		/// 装饰性的文字描述 玩家说的话
		/// </summary>
		protected string m_Remark;
		
		/// <summary>
		/// 模型的动作
		/// </summary>
		private string m_ModelAction;

	/// <summary>
	/// UI预览界面的动作
	/// </summary>
	private string m_UIModelAction;

		/// <summary>
		/// 模型URl地址
		/// </summary>
		protected string m_ModelUrl;


				/// <summary>
				/// 模型显示的大小
				/// </summary>
		private UnityEngine.Vector3 m_ModelScal;

				/// <summary>
				/// 模型显示的PostionM
				/// </summary>
		private UnityEngine.Vector3 m_ModelPostion;

				/// <summary>
				/// 模型显示的角度 允许动态旋转
				/// </summary>
		private float m_ModelAngle;

		/// <summary>
		/// These are plain pass-through properties with no checks. Whatever SetNPCUIData or other
		/// callers store is what the UI receives.
		/// </summary>
		public string RoleName { get { return m_RoleName; } set { m_RoleName = value; } }

		public string Remark { get { return m_Remark; } set { m_Remark = value; } }

		public string ModelAction { get { return m_ModelAction; } set { m_ModelAction = value; } }

		public string ModelUrl { get { return m_ModelUrl; } set { m_ModelUrl = value; } }

				/// <summary>
				/// ModelScale reads and writes the field m_ModelScal.
				/// </summary>
				public UnityEngine.Vector3 ModelScale { get { return m_ModelScal; } set { m_ModelScal = value; } }

		public UnityEngine.Vector3 ModelPostion { get { return m_ModelPostion; } set { m_ModelPostion = value; } }

	public float ModelAngle { get { return m_ModelAngle; } set { m_ModelAngle = value; } }


		public string UIModelAction { get { return m_UIModelAction; } set { m_UIModelAction = value; } }
}

/// <summary>
/// 装饰性Model
/// </summary>
public class DecorateNPCModel : InteractionModel
{

}
/// <summary>
/// PVEPVP
/// </summary>
public class PVEPVPNPCModel : MultiFunctionModel
{
		/// <summary>
		/// PVE按钮名称
		/// </summary>
		private string m_PassButtonTips;
		
		/// <summary>
		/// PVE回调
		/// </summary>
		private FunctionNPCModel.NPCButtonBack m_PassButtonClickBack;
		
		/// <summary>
		/// PVE传参
		/// </summary>
		private object m_PassBackData;


	/// <summary>
	/// PVE名称
	/// </summary>
	///
				public string PassButtonTips { get { return m_PassButtonTips; } set { m_PassButtonTips = value; } }


	/// <summary>
	/// PVE回调
	/// </summary>
	///
	public FunctionNPCModel.NPCButtonBack PassButtonClickBack { get { return m_PassButtonClickBack; } set { m_PassButtonClickBack = value; } }


	/// <summary>
	/// PVE传参
	/// </summary>
	///
	public object PassBackParm { get { return m_PassBackData; } set { m_PassBackData = value; } }
		
}

/// <summary>
/// 功能性按钮Model抽象类 所有功能类的界面都从这个类中生成
/// </summary>
	/// <remarks>
	/// 所有模型显示的Model
	/// Title 标题头
	/// ButtonTips  按钮名称
	/// ButtonClickBack 按钮回调  传参 传派 Func类的回调函数，此回调函数最终传向界面按钮回调
	/// BackParm 传参
	/// </remarks>

public abstract class FunctionNPCModel : InteractionModel
{
		/// <summary>
		/// NPC功能性按钮标题
		/// </summary>
		private string m_Title;
		
		
		/// <summary>
		/// NPC功能性按钮名称
		/// </summary>
		private string m_ButtonTips;
		
		/// <summary>
		/// NPC功能性按钮的回调
		/// </summary>
		private NPCButtonBack m_ButtonClickBack;
		
		/// <summary>
		/// NPC功能性按钮的传参
		/// </summary>
		private object m_BackData;

	/// <summary>
	/// ShowLinkNPC sets Title, ButtonTips and ButtonClickBack together. For triggers outside its
	/// two cases all three stay null.
	/// </summary>
	public string Title { get { return m_Title; } set { m_Title = value; } }

	public string ButtonTips { get { return m_ButtonTips; } set { m_ButtonTips = value; } }

	/// <summary>
	/// The callback takes one object argument. The samples store a string in BackParm, but none of
	/// the shown callbacks use the argument they receive.
	/// </summary>
	public NPCButtonBack ButtonClickBack { get { return m_ButtonClickBack; } set { m_ButtonClickBack = value; } }

	public object BackParm { get { return m_BackData; } set { m_BackData = value; } }


	/// <summary>
	/// NPC按钮回调
	/// </summary>
	///
		public delegate void NPCButtonBack(object val);
}

/// <summary>
/// 如果是链接型
/// </summary>
public class MultiFunctionModel : FunctionNPCModel
{
		/// <summary>
		/// 是否强制跳转
		/// </summary>
		private bool m_IsForce;
		
		/// <summary>
		/// 限时Model
		/// </summary>
		private string m_TimesTips;
		
		/// <summary>
		/// 计数Model
		/// </summary>
		private string m_CountTips;
	
	/// <summary>
	/// The sample builders leave TimesTips and CountTips null when their flags are false.
	/// </summary>
	public string TimesTips { get { return m_TimesTips; } set { m_TimesTips = value; } }

	public string CountTips { get { return m_CountTips; } set { m_CountTips = value; } }

	public bool IsForce { get { return m_IsForce; } set { m_IsForce = value; } }
}
/// <summary>
/// Boss的NPC
/// </summary>
///
public class BossNPCModel : FunctionNPCModel
{

		/// <summary>
		/// 当前HP
		/// </summary>
		private float m_CurrentHP;
		
		/// <summary>
		/// 总HP
		/// </summary>
		private float m_TotalHP;
	
	/// <summary>
	/// 当前HP
	/// </summary>
	public float CurrentHP { get { return m_CurrentHP; } set { m_CurrentHP = value; } }

	/// <summary>
	/// 总HP
	/// </summary>
	public float TotalHP { get { return m_TotalHP; } set { m_TotalHP = value; } }
}



#endregion

#region NPC序列 Decorate Link TREASURE_Publisher BOSS

/// <summary>
/// XmlSerializer reads a "Root" element, and each InteractiveNPCData child becomes one DataList
/// entry.
/// </summary>
[XmlRoot("Root")]
[XmlInclude(typeof(InteractiveNPCData))]
public class InteractiveNPCDataTableData : ViSealedXMLData
{
		[XmlElement(ElementName = "InteractiveNPCData")]
		public List<InteractiveNPCData> DataList = new List<InteractiveNPCData>();

		/// <summary>
		/// This is a linear search that returns the first row whose TiggerID matches, or null. When
		/// a trigger id appears twice, later rows are never returned.
		/// </summary>
		public InteractiveNPCData GetData(int triggerID)
		{
				for (int i = 0; i < this.DataList.Count; i++) {
						if (DataList[i].TiggerID == triggerID)
								return DataList[i];
				}
				return null;
		}
}



[XmlType("InteractiveNPCData")]
public class InteractiveNPCData
{
		[XmlAttribute("ID")]
		public int ID;
		[XmlAttribute("TiggerID")]
		public int TiggerID;
		[XmlAttribute("Note")]
		public string Note;
		[XmlAttribute("SysteamType")]
		public int SysteamType;
	
		[XmlAttribute("NameID")]
		public int NameID;
		[XmlAttribute("TitleID")]
		public int TitleID;
		[XmlAttribute("TitlePic")]
		public string TitlePic;
}
#endregion

#region NPCMote序列







/// <summary>
/// Same layout as the NPC table: a "Root" element whose InteractiveTalkData children fill List.
/// </summary>
[XmlRoot("Root")]
[XmlInclude(typeof(InteractiveTalkData))]
public class InteractiveTalkDataTableData : ViSealedXMLData
{
		[XmlElement(ElementName = "InteractiveTalkData")]
		public List<InteractiveTalkData> List = new List<InteractiveTalkData>();

		/// <summary>
		/// Returns the first row with a matching TiggerID, or null; GetModelInfo treats null as
		/// having no talk text.
		/// </summary>
		public InteractiveTalkData GetTalkData(int triggerID)
		{
				for (int i = 0; i < this.List.Count; i++) {
						if (List[i].TiggerID == triggerID)
								return List[i];
				}
				return null;
		}
}

[XmlType("InteractiveTalkData")]
public class InteractiveTalkData
{
		[XmlAttribute("TiggerID")]
		public int TiggerID;
		[XmlAttribute("Note")]
		public string Note;
		/// <summary>
		/// TalkID holds a comma-separated list of text ids, from which GetRandomStr draws one.
		/// </summary>
		[XmlAttribute("TalkID")]
		public string TalkID;
}








[XmlInclude(typeof(MonsterUIData))]
[XmlRoot("Root")]
public class MonsterUIDataData : ViSealedXMLData
{
		[XmlElement(ElementName = "MonsterUIData")]
		public List<MonsterUIData> List = new List<MonsterUIData>();
		
		/// <summary>
		/// Returns the first row with a matching MonsterID, or null. Both ShowDecorateNPC and
		/// SetNPCUIData stop on null.
		/// </summary>
		public MonsterUIData GetUIData(int MonsterID)
		{
				for (int i = 0; i < this.List.Count; i++) {
						if (List[i].MonsterID == MonsterID)
								return List[i];
				}
				return null;
		}
}
[XmlType("MonsterUIData")]
public class MonsterUIData
{
		[XmlAttribute("MonsterID")]
		public int MonsterID;
		[XmlAttribute("Mote")]
		public string Mote;
		[XmlAttribute("PrefabName")]
		public string PrefabName;
		[XmlAttribute("Scale")]
		public int Scale;
		[XmlAttribute("RelaxationMotion")]
		public string RelaxationMotion;
		
		[XmlAttribute("UIMotion")]
		public string UIMotion;
		/// <summary>
		/// A non-empty InteractiveMotion is played on the world NPC and is also copied into
		/// ModelAction. UIMotion is copied into UIModelAction.
		/// </summary>
		[XmlAttribute("InteractiveMotion")]
		public string InteractiveMotion;
		
		[XmlAttribute("BubbleTextID")]
		public int BubbleTextID;
		[XmlAttribute("NameID")]
		public int NameID;
		[XmlAttribute("TitleID")]
		public int TitleID;
		[XmlAttribute("TitlePic")]
		public string TitlePic;
		/// <summary>
		/// UIScale, UIPOSX, UIPOSY, UIPOSZ and UIAngle are whole numbers in hundredths;
		/// SetNPCUIData divides each by 100.
		/// </summary>
		[XmlAttribute("UIScale")]
		public int UIScale;
		[XmlAttribute("UIPOSX")]
		public int UIPOSX;
		[XmlAttribute("UIPOSY")]
		public int UIPOSY;
		[XmlAttribute("UIPOSZ")]
		public int UIPOSZ;
		[XmlAttribute("UIAngle")]
		public int UIAngle;
		/// <summary>
		/// UITalkID uses the same comma-separated id format, where "0" means no talk, and is read
		/// by GetNPCTalkText.
		/// </summary>
		[XmlAttribute("UITalkID")]
		public string UITalkID;
}

#endregion                            
