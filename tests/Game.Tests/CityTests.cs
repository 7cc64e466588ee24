using System;
using System.IO;
using System.Threading;
using UnityEngine;
using Xunit;

// The main city's parts: the tasks (the quest panel's rows), the daily tasks' data, the activity window's
// cards, through the game's own classes and the tables the Launcher ships.
[Collection("Engine")]
public class CityTests : IDisposable
{
	public CityTests()
	{
		EngineHost.Reset();
		EngineHost.Init(Path.Combine(Path.GetTempPath(), "city-tests-" + Guid.NewGuid().ToString("N")));
	}

	public void Dispose()
	{
		EngineHost.Reset();
	}

	static void _ShipTable(string name)
	{
		string data = Path.Combine(Application.streamingAssetsPath, "Data");
		Directory.CreateDirectory(data);
		File.Copy(Path.Combine(AppContext.BaseDirectory, "StreamingAssets", "Data", name + ".xml"), Path.Combine(data, name + ".xml"), true);
	}

	/// <summary>
	/// The daily tasks window reads one row type through two collections, each its own elements of
	/// the one DailyMainTaskData file: the start boots both.
	/// </summary>
	[Fact]
	public void DataLoadBootsBothCollectionsOfTheDailyAndMainTasks()
	{
		_ShipTable("DailyMainTaskData");
		new GameDataManager().Load1();
		DailyMainTaskData daily = ViSealedXMLHashDB<DailyMainTaskData, DailyTaskDataCollect>.Data(1);
		DailyMainTaskData main = ViSealedXMLHashDB<DailyMainTaskData, MainTaskDataCollect>.Data(1);
		Assert.Single(ViSealedXMLHashDB<DailyMainTaskData, DailyTaskDataCollect>.Datas);
		Assert.Single(ViSealedXMLHashDB<DailyMainTaskData, MainTaskDataCollect>.Datas);
		Assert.NotEqual(daily.Name, main.Name);
	}

	/// <summary>
	/// An activity card is open on its days (1..7 from Monday, "0" none) and, where it names hours,
	/// within one of its ranges, by the server's clock: Monday 5 Jan 2026, 10:00.
	/// </summary>
	[Fact]
	public void ActivityCardIsOpenOnItsDaysAndHoursByTheServerClock()
	{
		long time1970 = ViTimerInstance.Time1970, accumulated = (long)(ViTimerInstance.Time * 100);
		ViTimerInstance.Start((long)(new DateTime(2026, 1, 5, 10, 0, 0) - new DateTime(1970, 1, 1)).TotalSeconds * ViTickCount.SECOND, 0, 1, 1, 1);
		try
		{
			var activities = new ActivityData();
			Assert.True(activities.IsOpen(new Activity { OpenDay = "1,3", OpenTime = "0" }));
			Assert.True(activities.IsOpen(new Activity { OpenDay = "1", OpenTime = "12:00-13:00,09:30-10:30" }));
			Assert.False(activities.IsOpen(new Activity { OpenDay = "1", OpenTime = "12:00-13:00" }));
			Assert.False(activities.IsOpen(new Activity { OpenDay = "2,7", OpenTime = "0" }));
			Assert.False(activities.IsOpen(new Activity { OpenDay = "0", OpenTime = "0" }));
		}
		finally
		{
			ViTimerInstance.Start(time1970, accumulated, 1, 1, 1);
		}
	}

	/// <summary>
	/// A task row runs by its condition (TaskBusiness.DoTask): a Look task reports itself seen to the
	/// server; a Talk task sets the way guide on its trigger (Param1) and makes the trigger that plays its
	/// movie once the player stands in it.
	/// </summary>
	[Fact]
	public void TaskRowRunsByItsCondition()
	{
		using (var started = new LoginTests.Started())
		{
			LoginWnd login = AllWndInstance.Instance.LoginWndInstance;
			cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_LOGIN);
			EngineHost.RunFrame();
			login.OpenSubPanel(login.accountLoginComp.PanelIndex);
			EngineHost.RunFrame();
			Transform panel = login.accountLoginComp.transform;
			panel.Find("WndTitle/UserName/Input").GetComponent<UIInput>().value = "walker";
			panel.Find("WndTitle/Password/Input").GetComponent<UIInput>().value = "secret";
			UICamera.Click(panel.Find("WndTitle/ButtonLogin").gameObject);
			CreateCharacterWnd create = AllWndInstance.Instance.CreateCharacterWndInstance;
			LoginTests.Until(() => create.IsOpen() && started.Server.Log.Contains("Account.RandomName(1)"));
			create.WndRootGameobject.transform.Find("CenterPanel/AnchorBottom/InputNameContainer").GetComponent<UIInput>().value = "Walker";
			UICamera.Click(create.WndRootGameobject.transform.Find("CenterPanel/AnchorBottom/BtnOk").gameObject);
			LoginTests.Until(() => Player.LocalPlayer != null && UIDataMgr.Ins.TaskBusinessData.GetCurrentTask().Count == 2);

			TaskBusiness tasks = UIDataMgr.Ins.TaskBusinessData;
			tasks.DoTask(new TaskDataStruct { TableData = tasks.GetTask(100030) });
			LoginTests.Until(() => started.Server.Log.Contains("Player.FinishLookTask(100030)"));

			TaskDataStruct talk = tasks.GetCurrentTask().Find(t => t.TableData.Condition == "Talk");
			tasks.DoTask(talk);
			Assert.Same(talk.TableData, tasks.CurrentTask);
			Assert.Equal(10101, WayGuideManangerN.Instance.TargetTriggerID);
			Assert.True(WayGuideManangerN.Instance.IsActive());
			Assert.NotNull(GameObject.Find("TaskTrigger_10101").GetComponent<TaskTrigger>());
		}
	}

	/// <summary>
	/// A Talk task with no trigger (an empty Param1) runs with no guide and no trigger.
	/// </summary>
	[Fact]
	public void TalkTaskWithNoTriggerRuns()
	{
		using (new LoginTests.Started())
		{
			LoginTests.EnterMainCity("talker");
			TaskBusiness tasks = UIDataMgr.Ins.TaskBusinessData;
			TaskTableData talk = new TaskTableData { Key = 100030, Condition = "Talk", Param1 = "" };
			tasks.DoTask(new TaskDataStruct { TableData = talk });
			Assert.Same(talk, tasks.CurrentTask);
		}
	}
}
