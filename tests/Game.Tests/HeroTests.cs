using System;
using System.Collections.Generic;
using System.Threading;
using TLProtocol.Data;
using UnityEngine;
using Xunit;

// Heroes and the bag through the game's own windows, their prefab layouts (Launcher/Resources), the data
// tables and the game-server stand-in's TCP part in-process (LoginTests.Started), with player.txt's start
// data: a new role enters the main city and the main window's buttons are clicked as a person does.
[Collection("Engine")]
public class HeroTests : IDisposable
{
	readonly LoginTests.Started _started = new LoginTests.Started();
	readonly List<string> _exceptions = new List<string>();

	public HeroTests()
	{
		Application.logMessageReceived += _OnLog;
	}

	public void Dispose()
	{
		Application.logMessageReceived -= _OnLog;
		_started.Dispose();
	}

	void _OnLog(string condition, string stackTrace, LogType type)
	{
		if (type == LogType.Exception)
			_exceptions.Add(condition + "\n" + stackTrace);
	}

	static void _Frames(int count)
	{
		for (int i = 0; i < count; ++i)
		{
			EngineHost.RunFrame();
			Thread.Sleep(5);
		}
	}

	static Transform _Wnd(ViewController wnd, string path)
	{
		return wnd.WndRootGameobject.transform.Find(path);
	}

	// A filled row of the hero list by its name (the hero's NameID), or null: looked up among the
	// panel's rows without Find, which on a laid-out prefab answers a missing path with a blank child.
	static Transform _Row(ReHeroListWnd list, string name)
	{
		Transform gc = _Wnd(list, "Anchors/Center/HeroPanel/gc");
		for (int i = 0; i < gc.childCount; ++i)
			if (gc.GetChild(i).name == name)
				return gc.GetChild(i);
		return null;
	}

	/// <summary>
	/// The login window's account panel logs in, the create window creates the role, and the main
	/// city's main window opens.
	/// </summary>
	internal static UIMainWnd EnterMainCity(LoginTests.Started started)
	{
		LoginWnd login = AllWndInstance.Instance.LoginWndInstance;
		cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_LOGIN);
		EngineHost.RunFrame();
		login.OpenSubPanel(login.accountLoginComp.PanelIndex);
		EngineHost.RunFrame();
		Transform panel = login.accountLoginComp.transform;
		panel.Find("WndTitle/UserName/Input").GetComponent<UIInput>().value = "tester";
		panel.Find("WndTitle/Password/Input").GetComponent<UIInput>().value = "secret";
		UICamera.Click(panel.Find("WndTitle/ButtonLogin").gameObject);
		CreateCharacterWnd create = AllWndInstance.Instance.CreateCharacterWndInstance;
		LoginTests.Until(() => create.IsOpen() && started.Server.Log.Contains("Account.RandomName(1)"));
		_Wnd(create, "CenterPanel/AnchorBottom/InputNameContainer").GetComponent<UIInput>().value = "MoChen";
		UICamera.Click(_Wnd(create, "CenterPanel/AnchorBottom/BtnOk").gameObject);
		UIMainWnd main = AllWndInstance.Instance.MainWndInstance;
		LoginTests.Until(() => main.IsOpen() && started.Server.Log.Contains("Player.SpaceLoadFinish()"));
		return main;
	}

	ReHeroListWnd _OpenHeroList()
	{
		UIMainWnd main = EnterMainCity(_started);
		UICamera.Click(_Wnd(main, "Anchors/AnchorBottomRight/AnchorFix/Root/HeroBtn").gameObject);
		ReHeroListWnd list = AllWndInstance.Instance.ReHeroListIns;
		// The rows are filled at the end of the frame after the list shows.
		LoginTests.Until(() => list.IsOpen() && _Row(list, "2310001") != null);
		return list;
	}

	// The hero main window of a row of the hero list; the rows drop in one after another before they take clicks.
	ReHeroMainWnd _OpenHeroMain(string row)
	{
		ReHeroListWnd list = _OpenHeroList();
		LoginTests.Until(() => _Row(list, row) != null && _Row(list, row).gameObject.activeInHierarchy);
		UICamera.Click(_Row(list, row).gameObject);
		ReHeroMainWnd main = AllWndInstance.Instance.ReHeroMainIns;
		LoginTests.Until(() => main.IsOpen());
		return main;
	}

	// The Knight's fate window, opened from his role tab, with its two rows listed.
	UIBloodNewWnd _OpenKnightsFates()
	{
		ReHeroMainWnd main = _OpenHeroMain("2310001");
		UICamera.Click(_Wnd(main, "Anchors/Tabs/JueSe/_jueSeLab").gameObject);
		UICamera.Click(_Wnd(main, "Anchors/Right/_newHeroInfoCpt/m_pFateBtn").gameObject);
		UIBloodNewWnd fates = AllWndInstance.Instance.BloodNewWndIns;
		LoginTests.Until(() => fates.IsOpen() && fates.Comp != null && fates.Comp.m_pList.Count == 2);
		return fates;
	}

	[Fact]
	public void HeroListShowsTheOwnedHeroesAndTheUnownedOnesWithChips()
	{
		ReHeroListWnd list = _OpenHeroList();
		// The Knight is owned (player.txt's HeroPropertyList): its row shows the rune slots.
		Transform knight = _Row(list, "2310001").Find("Normal");
		Assert.True(knight.Find("ItemsContainer").gameObject.activeSelf);
		Assert.False(knight.Find("JinDuContainer").gameObject.activeSelf);
		// The Priest isn't owned but has a chip item: listed with its chips over the count it needs.
		Transform priest = _Row(list, "2310002").Find("Normal");
		Assert.True(priest.Find("JinDuContainer").gameObject.activeSelf);
		Assert.Equal("5/10", priest.Find("JinDuContainer/LblJinDuNum").GetComponent<UILabel>().text);
		// A hero neither owned nor with a chip (the battle tests' Swordsman) isn't listed.
		List<ReHero> heroes = UIDataMgr.Ins.HeroDataMgr.HeroInfoList;
		Assert.Contains(heroes, hero => hero.Hero.ID == 1001 && hero.IsOwn);
		Assert.Contains(heroes, hero => hero.Hero.ID == 1002 && !hero.IsOwn);
		Assert.DoesNotContain(heroes, hero => hero.Hero.ID == 10000101);
		Assert.Empty(_exceptions);
	}

	[Fact]
	public void EnemyTeamFightNumOfALineupSumsItsHeroesPower()
	{
		// An opponent's lineup with its attributes cached: the Knight (hero ID 7) at power 120.
		var info = new BattleHeroInfo
		{
			HeroList = new List<HeroProperty> { new HeroProperty { ID = 7, TemplateId = 1001, Level = 3 } },
			HeroAttr = new List<BattleAttrList> { new BattleAttrList { List = new List<BattleAttr> { new BattleAttr { Type = (sbyte)PropertyIndex.FightPower, Value = 120 } } } },
		};
		UIDataMgr.Ins.HeroData.SetBattleHeroInfo(info);
		Assert.Equal(120, UIDataMgr.Ins.HeroData.EnemyTeamFightNum);
	}

	[Fact]
	public void OpponentsHeroFromALineupReadsItsOwnLevelAndID()
	{
		var info = new BattleHeroInfo { HeroList = new List<HeroProperty> { new HeroProperty { ID = 7, TemplateId = 1001, Level = 3 } } };
		UIDataMgr.Ins.HeroDataMgr.SetBattleHeroInfo(info);
		ReHero knight = UIDataMgr.Ins.HeroDataMgr.OtherPlayerHeroList[0];
		Assert.Equal(3, knight.CurLevel);
		Assert.Equal(7L, knight.ID);
	}

	[Fact]
	public void BagSortsTheItemsIntoTheirTabsByViewType()
	{
		UIMainWnd main = EnterMainCity(_started);
		UICamera.Click(_Wnd(main, "Anchors/AnchorBottomRight/AnchorFix/Root/BeiBaoBtn").gameObject);
		UIBagWnd bag = AllWndInstance.Instance.BagWndInstance;
		LoginTests.Until(() => bag.IsOpen());
		_Frames(5);
		// The fragments tab lists the hero chips (m_viewType 3), one cell a stack.
		UICamera.Click(_Wnd(bag, "Anchors/AnchorCenter/TabbedBtn/FragmentBtn").gameObject);
		_Frames(5);
		Assert.Equal(new List<int> { 20105, 20107, 20108 }, _Shown(bag));
		// The consumables tab lists the exp potion and the gold bag (m_viewType 2) and no chip.
		UICamera.Click(_Wnd(bag, "Anchors/AnchorCenter/TabbedBtn/ConsumptionBtn").gameObject);
		_Frames(5);
		Assert.Equal(new List<int> { 20001, 20003 }, _Shown(bag));
		Assert.Empty(_exceptions);
	}

	// The templates of the bag's shown item cells, sorted.
	static List<int> _Shown(UIBagWnd bag)
	{
		var ids = new List<int>();
		Transform gc = _Wnd(bag, "Anchors/AnchorCenter/ContentPanel/Content/ItemPanel/gc");
		for (int i = 0; i < gc.childCount; ++i)
		{
			Transform icon = gc.GetChild(i).Find("P_UIRoleItemIcon");
			if (gc.GetChild(i).gameObject.activeSelf && icon != null && icon.gameObject.activeSelf)
				ids.Add(icon.GetComponent<UIItemTempleteData>().Id);
		}
		ids.Sort();
		return ids;
	}

	[Fact]
	public void WingActivationWithoutTheMaterialsShowsTheNoticeAndSendsNothing()
	{
		ReHeroMainWnd main = _OpenHeroMain("2310001");
		UICamera.Click(_Wnd(main, "Anchors/HeroWingBtn").gameObject);
		UIHeroWingWnd wing = AllWndInstance.Instance.HeroWingWnd;
		LoginTests.Until(() => wing.IsOpen());
		// The Knight's first wing star needs 10 runes (HeroWingData); player.txt gives 3.
		UICamera.Click(_Wnd(wing, "Anchors/ActiveComp/BtnActive").gameObject);
		TouchNoticeWnd notice = AllWndInstance.Instance.TouchNoticeWndInstance;
		LoginTests.Until(() => notice.IsOpen());
		Assert.Equal("[ffffff]Not enough materials[-]", _Wnd(notice, "Anchors/Desc/Content").GetComponent<UILabel>().text);
		_Frames(10);
		Assert.DoesNotContain(_started.Server.Log, line => line.StartsWith("Player.HeroStarUpWing"));
		Assert.Empty(_exceptions);
	}

	[Fact]
	public void WingWindowReadsTheHeroByItsTemplate()
	{
		// The Warrior: hero ID 2, template 10000005, its wing at star 1 (player.txt).
		ReHeroMainWnd main = _OpenHeroMain("2310005");
		UICamera.Click(_Wnd(main, "Anchors/HeroWingBtn").gameObject);
		UIHeroWingWnd wing = AllWndInstance.Instance.HeroWingWnd;
		LoginTests.Until(() => wing.IsOpen());
		// An active wing shows the upgrade part and its star page, not the activation page.
		Assert.True(_Wnd(wing, "Anchors/LeftActiveContainer").gameObject.activeSelf);
		Assert.True(_Wnd(wing, "Anchors/UpStarComp").gameObject.activeSelf);
		Assert.False(_Wnd(wing, "Anchors/ActiveComp").gameObject.activeSelf);
		Assert.Empty(_exceptions);
	}

	[Fact]
	public void StoredShowWingReachesTheSkillTabWhosePowerToastShowsAndCloses()
	{
		// Main (the network's pump) lives on past the main city's scene load, as in the program.
		UnityEngine.Object.DontDestroyOnLoad(GameObject.Find("Main"));
		ReHeroMainWnd main = _OpenHeroMain("2310005");
		UICamera.Click(_Wnd(main, "Anchors/Tabs/Skill/_skillLab").gameObject);
		UICamera.Click(_Wnd(main, "Anchors/HeroWingBtn").gameObject);
		UIHeroWingWnd wing = AllWndInstance.Instance.HeroWingWnd;
		LoginTests.Until(() => wing.IsOpen());
		// The stored choice comes back as a hero update; the skill tab, holding no power before it,
		// shows the Warrior's whole power (30) as the gain and rolls the old power's label up to it.
		UICamera.Click(_Wnd(wing, "Anchors/LeftActiveContainer/ShowWingCheckBox").gameObject);
		UIPowerUpWnd power = AllWndInstance.Instance.PowerUpIns;
		LoginTests.Until(() => power.IsOpen() && power.Comp.addLabel.gameObject.activeSelf && power.Comp.addLabel.text == "30");
		Assert.Equal("+30", power.Comp.upLabel.text);
		LoginTests.Until(() => !power.IsOpen());
		Assert.Empty(_exceptions);
	}

	[Fact]
	public void InscriptionBreakDownListsItsQualitiesAndItsConfirmSendsTheChosenOne()
	{
		UIMainWnd main = EnterMainCity(_started);
		UICamera.Click(_Wnd(main, "Anchors/AnchorBottomRight/AnchorFix/Root/BloodBtn").gameObject);
		UIMasterWnd master = AllWndInstance.Instance.MasterWndInstance;
		LoginTests.Until(() => master.IsOpen());
		UICamera.Click(_Wnd(master, "Anchors/masterTabbedBtn/Btn2").gameObject);
		LoginTests.Until(() => _Wnd(master, "Anchors/contentContainer/nameplate").gameObject.activeInHierarchy);
		UICamera.Click(_Wnd(master, "Anchors/contentContainer/nameplate/m_plateRightControl/mResolveBtn").gameObject);
		UIResolveShowWnd resolve = AllWndInstance.Instance.ResolveShwoWnd;
		LoginTests.Until(() => resolve.IsOpen());
		Assert.Equal("Blue", _Wnd(resolve, "Anchors/m_Buttons/0/Label").GetComponent<UILabel>().text);
		Assert.Equal("Red", _Wnd(resolve, "Anchors/m_Buttons/3/Label").GetComponent<UILabel>().text);
		// Blue is rank 3: player.txt's blue inscription yields its 3 runes, asked first, sent on Sure.
		UICamera.Click(_Wnd(resolve, "Anchors/m_Buttons/0").gameObject);
		Assert.Equal("3", _Wnd(resolve, "Anchors/m_Value").GetComponent<UILabel>().text);
		UICamera.Click(_Wnd(resolve, "Anchors/m_BtnOK").gameObject);
		UIComTipWnd tip = AllWndInstance.Instance.ComTipIns;
		LoginTests.Until(() => tip.IsOpen());
		Assert.Equal("Breaks down into 3 runes", _Wnd(tip, "Anchors/Center/Content").GetComponent<UILabel>().text);
		UICamera.Click(_Wnd(tip, "Anchors/Center/Sure").gameObject);
		LoginTests.Until(() => _started.Server.Log.Contains("Player.InscriptionDecomposeAll([{Value=3}])"));
		Assert.Empty(_exceptions);
	}

	[Fact]
	public void OwnedFateActivatesAndItsRowShowsActive()
	{
		// Main (the network's pump) lives on past the main city's scene load, as in the program.
		UnityEngine.Object.DontDestroyOnLoad(GameObject.Find("Main"));
		UIBloodNewWnd fates = _OpenKnightsFates();
		// The Knight's fate with the Warrior (both in player.txt) lists first and can be activated.
		UIBloodItem owned = fates.Comp.m_pList[0];
		Assert.Equal(1, owned._FateData.ID);
		Assert.True(owned.m_pBtnActive.activeSelf);
		UICamera.Click(owned.m_pBtnActive);
		// The stored FateFlag bit comes back as the hero's update, which redraws the row as active.
		LoginTests.Until(() => _started.Server.Log.Contains("Player.ActiveHeroFate(1001, 0)") && owned.m_pImgActive.activeSelf);
		Assert.False(owned.m_pBtnActive.activeSelf);
		Assert.Empty(_exceptions);
	}

	[Fact]
	public void FateRowTheListRecyclesForAnotherBondShowsThatBond()
	{
		UIBloodNewWnd fates = _OpenKnightsFates();
		// Scrolled back up, the list hands the second row's object the first bond, as it does on
		// each row that comes back into view.
		UIBloodItem second = fates.Comp.m_pList[1];
		NewFateData first = fates.Comp.m_pList[0]._FateData;
		Assert.NotEqual(first.ID, second._FateData.ID);
		UIDragPanelOptimise panel = fates.Comp.m_pDragPanel;
		panel.onRefresh(panel, 0, second.gameObject, first);
		Assert.Equal(first.ID, second._FateData.ID);
		Assert.Empty(_exceptions);
	}

	[Fact]
	public void RoleTabOfTheNextHeroWithoutFatesShowsNoneOfTheKnightsFates()
	{
		ReHeroMainWnd main = _OpenHeroMain("2310001");
		UICamera.Click(_Wnd(main, "Anchors/Tabs/JueSe/_jueSeLab").gameObject);
		UILabel fate = _Wnd(main, "Anchors/Right/_newHeroInfoCpt/m_pFateDatas/0").GetComponent<UILabel>();
		LoginTests.Until(() => fate.text == "[DFBE86]Brothers in Arms (2/2)[-]");
		// The arrow shows the next owned hero in the same tab; only the Knight has a HeroFateData row.
		UICamera.Click(main.Comp._rightArrowGo);
		LoginTests.Until(() => UIDataMgr.Ins.HeroDataMgr.CurHeroInfo.Hero.ID != 1001);
		_Frames(5);
		Assert.Equal(string.Empty, fate.text);
		Assert.Empty(_exceptions);
	}

	[Fact]
	public void MasterTreasureTabShowsTheActiveTreasureAndItsUpgradeSendsTheLevelUp()
	{
		UIMainWnd main = EnterMainCity(_started);
		UICamera.Click(_Wnd(main, "Anchors/AnchorBottomRight/AnchorFix/Root/BloodBtn").gameObject);
		UIMasterWnd master = AllWndInstance.Instance.MasterWndInstance;
		LoginTests.Until(() => master.IsOpen());
		UICamera.Click(_Wnd(master, "Anchors/masterTabbedBtn/Btn1").gameObject);
		Transform active = _Wnd(master, "Anchors/contentContainer/treasure/ActiveComp");
		LoginTests.Until(() => active.gameObject.activeInHierarchy);
		// player.txt's treasure 1, active at level 1 with 30 experience; its 3 runes pay a level's one.
		Assert.Equal("Dragon Spear", _Wnd(master, "Anchors/contentContainer/treasure/LblName").GetComponent<UILabel>().text);
		Assert.Equal("1", active.Find("LblLevel").GetComponent<UILabel>().text);
		Assert.Equal("30/100", active.Find("LblProcessBar").GetComponent<UILabel>().text);
		Assert.Equal("50/500", active.Find("Properties/0/Value").GetComponent<UILabel>().text);
		UICamera.Click(active.Find("UpLevelContainer/BtnUpgrade").gameObject);
		LoginTests.Until(() => _started.Server.Log.Contains("Player.DominateLingQiLevelUp(1, 1)"));
		Assert.Empty(_exceptions);
	}

	// Two owned heroes of different power (player.txt's Knight and Warrior): the full list's comparer
	// ranks them one way round, whichever it is asked first.
	[Fact]
	public void FullListComparerRanksTwoOwnedHeroesOfDifferentPowerOneWayRound()
	{
		EnterMainCity(_started);
		List<HeroComInfo> owned = UIDataMgr.Ins.HeroData.HadHeroList;
		HeroComInfo knight = owned.Find(hero => hero.Hero.ID == 1001);
		HeroComInfo warrior = owned.Find(hero => hero.Hero.ID == 10000005);
		Assert.NotEqual(knight.FightNum, warrior.FightNum);
		Assert.Equal(-HeroComInfo.CompareForAll(knight, warrior), HeroComInfo.CompareForAll(warrior, knight));
		Assert.Empty(_exceptions);
	}

	// An inscription's icon at a level its table lacks (inscription 1 has levels 0 and 1): the icon is
	// still built, on the inscription's own rank.
	[Fact]
	public void InscriptionIconAtALevelWithoutAnIntensifyRecordIsStillBuilt()
	{
		UIMainWnd main = EnterMainCity(_started);
		object icon = typeof(UIMainWnd).Assembly.GetType("UIItemTempleteFactory").GetMethod("CreateItemTemplete").Invoke(null, new object[] {
			UICommon.GetConsumeItems(1, (int)ResValueType.RES_VALUE_MASTER_PLATE, 2), Vector3.one, Vector3.zero, _Wnd(main, "Anchors"),
			0, 0, false, "", "", "", "", null, false, null, UICommon.PlaySoundType.Click });
		Assert.Equal(1, ((GameObject)icon).GetComponent<UIItemTempleteData>().Rank);
		Assert.Empty(_exceptions);
	}
}
