using System;
using System.IO;
using UnityEngine;
using Xunit;

// The main city's jobs: the tasks (the quest panel's rows), the daily tasks' data, the activity window's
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
		Assert.Equal(1, ViSealedXMLHashDB<DailyMainTaskData, DailyTaskDataCollect>.Datas.Count);
		Assert.Equal(1, ViSealedXMLHashDB<DailyMainTaskData, MainTaskDataCollect>.Datas.Count);
		Assert.NotEqual(daily.Name, main.Name);
	}
}
