/*
 * Runs a hero line-up screen: the saved line-up for the current battle queue goes into
 * _formationDic (slot 1–4 → hero template ID), the player's heroes are filtered and sorted into a
 * scrollable panel, and a model is spawned in each occupied slot. AddReference sets _numLimit, the
 * number of open slots, and builds _rolePosInfos, which the model and Sign code later index by
 * slot. Clicks, drags and panel cells move heroes in and out, keeping _formationDic,
 * _formationHeroDic and the Sign markers in step. Save or Go then sends the line-up through
 * _SaveBattleMate, and Go also starts a battle space chosen by formation type.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
/// <summary>
/// Window panel that owns the editable line-up and reacts to the base panel's Show, Hide, reference
/// and listener calls.
/// </summary>
public class UIFormationComponent : BaseWinPanel
{
    public GameObject goBtn;
    public GameObject saveBtn;
    public GameObject readyBtn;
    public UILabel force;
    public GameObject timeCount;
    public GameObject pvpInfo;
    public GameObject tabBtns;
	/// <summary>
	/// Tab strip of hero definition types; its selection callback rebuilds the hero list through
	/// _ChangetGroup.
	/// </summary>
	UIFormationTabList _tabList;

    public GameObject leftBtn;
    public GameObject rightBtn;
    public UIDragPanelOptimise heroPanel;
    public GameObject rolePosInfo;
    public GameObject tipPanel;
    public GameObject tipBackBtn;
    public GameObject tipConfirmBtn;
    public GameObject tipCancelBtn;
    public UIPanel selfPanel;
    public GameObject effect1;
    public GameObject effect2;

    private UIAtlas _normalAtlasCommon;
    private UIAtlas _greyAtlasCommon;
    /// <summary>
    /// Loaded on first read and cached; _Close destroys any atlas object loaded here.
    /// </summary>
    public UIAtlas normalAtlasCommon
    {
        get
        {
            if (_normalAtlasCommon == null)
            {
                _normalAtlasCommon = ResourceMoudle.LoadGameObject("UICommonAtlas", ResType.T_UIWnd).GetComponent<UIAtlas>();
            }
            return _normalAtlasCommon;
        }
    }
    public UIAtlas greyAtlasCommon
    {
        get
        {
            if (_greyAtlasCommon == null)
                _greyAtlasCommon = ResourceMoudle.LoadGameObject("UICommonGrayAtlas", ResType.T_UIWnd).GetComponent<UIAtlas>();
            return _greyAtlasCommon;
        }
    }

	/// <summary>
	/// Number of slots. Slots are numbered 1..4 in _formationDic and in the Pos1..Pos4 child names,
	/// while _rolePosInfos is 0-based, so slot n sits at index n-1.
	/// </summary>
	private static readonly int _ENABLED_HERO_NUM=4;


    /// <summary>
    /// _numLimit is how many slots can be filled now, set in AddReference; _taskLimit records the
    /// task that unlocks the next slot, or stays 0 when no unlock task is pending.
    /// </summary>
    private int _numLimit;
    private int _taskLimit = 0;
    /// <summary>
    /// Handle attached to the servant-list callbacks in AddEventListener and ended in
    /// RemoveEventListener.
    /// </summary>
    private ViAsynCallback<ViReceiveDataNode, object> _SpaceServantPropertyCallback = new ViAsynCallback<ViReceiveDataNode, object>();
	/// <summary>
	/// Panel cells keyed by hero template ID, filled as cells refresh and cleared whenever the list
	/// is handed to the panel again.
	/// </summary>
	public Dictionary<int,UIFormationRoleCellComponent> FormationRoleCellDic
	{
		get
		{
			return _formationRoleCellDic;
		}
	}
    /// <summary>
    /// Without FormationData the window stays empty. Otherwise the saved line-up is loaded and the
    /// hero list rebuilt for the current tab type, and a copy of the line-up is kept so
    /// _SaveBtnOnClick can tell whether anything changed.
    /// </summary>
    public override void Show()
    {
        base.Show();
        if (AllWndInstance.Instance.FormationWndInstance.FormationData == null)
        {
            return;
        }
        _InitFormationDic();
        _SetDataList(_definitionType);
        // The copy is made entry by entry, so later edits to _formationDic leave it untouched.
        _originFormationDic = new Dictionary<int, int>();
        foreach (KeyValuePair<int, int> pair in _formationDic)
        {
            _originFormationDic[pair.Key] = pair.Value;
        }
        initView();
    }

    public override void Hide()
    {
        base.Hide();
    }
    /// <summary>
    /// Set once the under-filled warning has been confirmed, so the next Go call skips that
    /// warning.
    /// </summary>
    bool _tipPanelConfirm = false;
    /// <summary>
    /// Unlock tasks are checked in order: if the second-hero task is unfinished only 1 slot is
    /// open, else if the third is unfinished 2, else if the fourth is unfinished 3, else all 4. The
    /// result is then only lowered, by owned hero count and by battle-type rules.
    /// </summary>
    public override void AddReference()
    {
        base.AddReference();
        heroPanel.DragEffect = UIDragPanelOptimise.DragEffectType.ConstrainGC;
		_tabList=UIFormationTabList.Get(tabBtns);
		_tabList.AddReference();
		_tabList.InitContainerSize(5);

        _numLimit = _ENABLED_HERO_NUM;
        _taskLimit = 0;
        if (!LocalPlayerControler.Instance.HaveFinishTaskProperty(ConstValue.ReleaseSecondHeroTask.Value))
        {
            _numLimit = 1;
            _taskLimit = ConstValue.ReleaseSecondHeroTask.Value;
        }
        else if (!LocalPlayerControler.Instance.HaveFinishTaskProperty(ConstValue.ReleaseThirdHeroTask.Value))
        {
		    _numLimit = 2;
		    _taskLimit = ConstValue.ReleaseThirdHeroTask.Value;
		}
        else if (!LocalPlayerControler.Instance.HaveFinishTaskProperty(ConstValue.ReleaseFourthHeroTask.Value))
        {
		    _numLimit = 3;
		    _taskLimit = ConstValue.ReleaseFourthHeroTask.Value;
		}
		
        // Example: all tasks done gives 4, but with only 2 heroes owned the limit becomes 2.
        if (Player.LocalPlayer.Property.HeroPropertyList.Count() < _numLimit)
        {
            _numLimit=Player.LocalPlayer.Property.HeroPropertyList.Count();
        }
        // BattleType 0 maps to 1 slot, 1 to 2, 2 to 4 and any other value to 1, and the result can
        // only lower the limit; for example BattleType 2 with a limit of 3 keeps 3.
        if(AllWndInstance.Instance.FormationWndInstance.formationType==IntercationType.BATTLE_SEVEN_BATTLE)
        {
            int nFormationNum=0;
            switch(UIDataMgr.Ins.UISevenVSSevenDataMgr.BattleType)
            {
                case 0:
                    nFormationNum=1;
                    break;
                case 1:
                    nFormationNum=2;
                    break;
                case 2:
                    nFormationNum=4;
                    break;
                default:
                    nFormationNum=1;
                    break;
            }
            if(nFormationNum<_numLimit)
            {
                _numLimit=nFormationNum;
            }
        }
		else if (AllWndInstance.Instance.FormationWndInstance.formationType == IntercationType.BATTLE_ELEMENT_BATTLE)
		{
			// The element battle's LimitNumber likewise only lowers the limit.
			int numlimit = UIDataMgr.Ins.UIMasterData.ElementBattleDetail.LimitNumber;
			if (numlimit < _numLimit)
				_numLimit = numlimit;

			// The stored value under "<playerID>ElementAlert" is a server time, and the message
			// box shows when no value exists or the stored time is earlier than now.
			int pid = Player.LocalShowPlayerID();
			string key = pid.ToString() + "ElementAlert";
			long curTime = ViTimerInstance.SeverTime;
			DateTime date = ViTickCount.Date(curTime);
			// deltaTimeCount is the tick count from the current time of day up to
			// ViTickCount.GetCount(27, 0, 0); the box callback stores curTime plus this, so the
			// box stays hidden until that moment.
			long deltaTimeCount = ViTickCount.GetCount(27, 0, 0) - ViTickCount.GetCount(date.Hour, date.Minute, date.Second);

			if (!PlayerPrefs.HasKey(key) 
				|| (PlayerPrefs.HasKey(key) && Convert.ToInt64(PlayerPrefs.GetString(key)) < curTime))
			{
                // The time is stored only from the box callback, so nothing is written until that
                // callback runs.
                UICommon.ShowMessageBox(string.Format(_GetTextName(90700500), UICommon.GetElementStr(UIDataMgr.Ins.UIMasterData.ElementBattleDetail.Element)), delegate(){ 
					PlayerPrefs.SetString(key, (curTime + deltaTimeCount).ToString());
				});
			}
			
		}
        // Cleared first so a repeated call does not append a second set. Index i holds the child
        // Pos(i+1), which gets a FormationCellComponent carrying its position plus click and drag
        // handlers.
        _rolePosInfos.Clear();
        for (int i = 0; i < _ENABLED_HERO_NUM; ++i)
        {
            _rolePosInfos.Add(_GetRolePosTrans(i + 1).gameObject);
            _rolePosInfos[i].AddComponent<FormationCellComponent>()._pos = i + 1;
            UIEventListener.Get(_rolePosInfos[i]).onClick = _RoleOnClick;
            UIEventListener.Get(_rolePosInfos[i]).onDragStart = _RoleOnDragStart;
            UIEventListener.Get(_rolePosInfos[i]).onDrag = _RoleOnDrag;
            UIEventListener.Get(_rolePosInfos[i]).onDragEnd = _RoleOnDragEnd;
        }
        // Open slots show the Sign and hide the label. Slots at or beyond _numLimit hide the Sign,
        // and if their unlock task is unfinished the label shows progress toward it.
        for (int i = 0; i < _rolePosInfos.Count; ++i)
        {
            UILabel label = _rolePosInfos[i].transform.Find("Label").GetComponent<UILabel>();
            GameObject imgSign = _rolePosInfos[i].transform.Find("Sign").gameObject;
            // A slot closed only by hero count or battle type gets taskID 0, so its label is
            // hidden.
            if (i >= _numLimit)
            {
                imgSign.SetActive(false);
                int taskID = 0;
                switch (i + 1)
                {
                    case 2:
                        if (!LocalPlayerControler.Instance.HaveFinishTaskProperty(ConstValue.ReleaseSecondHeroTask.Value))
                        {
                            taskID = ConstValue.ReleaseSecondHeroTask.Value;
                        }
                        break;
                    case 3:
                        if (!LocalPlayerControler.Instance.HaveFinishTaskProperty(ConstValue.ReleaseThirdHeroTask.Value))
                        {
                            taskID = ConstValue.ReleaseThirdHeroTask.Value;
                        }
                        break;
                    case 4:
                        if (!LocalPlayerControler.Instance.HaveFinishTaskProperty(ConstValue.ReleaseFourthHeroTask.Value))
                        {
                            taskID = ConstValue.ReleaseFourthHeroTask.Value;
                        }
                        break;
                }
                if (taskID != 0)
                {
                    label.gameObject.SetActive(true);
                    // The progress text takes the first current task: the chapter gap between the
                    // unlock task and the current task, and the turns left in the current chapter
                    // (ChapterTurnInfo entry minus current turn plus 1). Example: unlock in
                    // chapter 5, current chapter 3 at turn 2 of 6 gives 2 and 5.
                    TaskDataStruct currentTask = UIDataMgr.Ins.TaskBusinessData.GetCurrentTask()[0];
                    TaskTableData task = currentTask.TableData;
                    TaskTableData hasOpen = UIDataMgr.Ins.TaskBusinessData.GetTask(taskID);                    
                    label.text=UICommon.LightBrownStr+ string.Format(_GetTextName(77231), (hasOpen.ChapterSquenceID - task.ChapterSquenceID), UIDataMgr.Ins.TaskBusinessData.ChapterTurnInfo[task.ChapterSquenceID] - task.TurnSquenceID + 1)+"[-]";
                }
                else
                {
                    label.gameObject.SetActive(false);
                }
            }
            else
            {
                label.gameObject.SetActive(false);
                imgSign.SetActive(true);
            }
        }
        // Adds the top title bar, whose back button runs _BackBtnOnClick.
        UICommon.LoadTopTitle(base.transform, ETopType.E_None, "ShangZhen", _BackBtnOnClick);
    }

    /// <summary>
    /// Wires the buttons, attaches the servant-list callback and routes tab selection to
    /// _ChangetGroup; _tabList must already exist from AddReference.
    /// </summary>
    public override void AddEventListener()
    {
        base.AddEventListener();
        //出战按钮
        UIEventListener.Get(goBtn).onClick = _GoToBattleOnClick;
        UIEventListener.Get(saveBtn).onClick = _SaveBtnOnClick;
        UIEventListener.Get(readyBtn).onClick = _OnClickReady;
        UIEventListener.Get(tipBackBtn).onClick = _TipBackBtnOnClick;
        //提示框确认按钮
        UIEventListener.Get(tipConfirmBtn).onClick = _TipConfirmBtnOnClick;
        //提示框取消按钮
        UIEventListener.Get(tipCancelBtn).onClick = _TipCancelBtnOnClick;

        UIEventListener.Get(leftBtn).onClick = _LeftBtnOnClick;
		UIEventListener.Get(rightBtn).onClick = _RightBtnOnClick;

        // Any reported change to the player's servant lists then reaches
        // _OnSpaceServantPropertyCallback.
        Player.LocalPlayer.Property.SpaceServantPropertyList.CallbackList.Attach(_SpaceServantPropertyCallback, _OnSpaceServantPropertyCallback);

		_tabList.AddEventListener();
        _tabList.OnItemSelected = _ChangetGroup;

    }

    /// <summary>
    /// Undoes what AddEventListener attached; ending the callback handle stops further
    /// _OnSpaceServantPropertyCallback calls.
    /// </summary>
    public override void RemoveEventListener()
    {
		_tabList.RemoveEventListener();
        base.RemoveEventListener();
        _tabList.OnItemSelected = null;
        _SpaceServantPropertyCallback.End();
    }

	/// <summary>
	/// Outside duel mode any servant-list update closes the window. _SaveBtnOnClick closes directly
	/// only when nothing changed, so after a changed save this callback is the path that closes.
	/// </summary>
	public void _OnSpaceServantPropertyCallback(uint eventID, ViReceiveDataNode node, object oldObject)
	{
		if(AllWndInstance.Instance.FormationWndInstance.formationType == IntercationType.BATTLE_DUEL)
			return;

		_Close();
	}

    /// <summary>
    /// Closes the client window and steps the controller's parent back, then destroys the atlases,
    /// but only those that were loaded.
    /// </summary>
    private void _Close()
    {
		_ClientClose();
        _GetController().GetParent().Back();

        if (_normalAtlasCommon != null)
        {
            Destroy(_normalAtlasCommon.gameObject);
        }
        if (_greyAtlasCommon != null)
        {
            Destroy(_greyAtlasCommon.gameObject);
        }
    }

    private uint _GetFormationID()
    {
        uint formationID = AllWndInstance.Instance.FormationWndInstance.GetData<FormationBaseData>().FormationID;
        if (formationID == 0)
        {
            formationID = 1;
        }

        return formationID;
    }

    /// <summary>
    /// _formationDic maps slot to hero template ID, where 0 and a missing key both mean empty;
    /// _formationHeroDic maps slot to spawned model and holds only occupied slots.
    /// </summary>
    Dictionary<int, int> _originFormationDic = new Dictionary<int, int>();
    Dictionary<int, int> _formationDic = new Dictionary<int, int>();
    Dictionary<int, GameObject> _formationHeroDic = new Dictionary<int, GameObject>();
	Dictionary< int,UIFormationRoleCellComponent> _formationRoleCellDic=new Dictionary<int, UIFormationRoleCellComponent>();
    /// <summary>
    /// _list holds the heroes shown in the panel in sorted order; _curHeroList is the data last
    /// handed to heroPanel and drives paging.
    /// </summary>
    List<HeroProperty> _list = new List<HeroProperty>();
    List<FormationRoleCellData> _curHeroList;
    List<GameObject> _rolePosInfos = new List<GameObject>();
    private void _InitFormationDic()
    {
        _InitFormationDicByRecord();
    }

    /// <summary>
    /// Servant i of the entry saved under IBattleQueueID goes to slot i+1, skipping IDs ≤ 0 and, in
    /// expedition mode, heroes with 0 expedition HP. With no saved entry, three trial and hunter
    /// types fall back to the entry under key 200. Returns true when any slot was filled; Show
    /// ignores the result.
    /// </summary>
    private bool _InitFormationDicByRecord()
    {
        _formationDic.Clear();
        int queueID = AllWndInstance.Instance.FormationWndInstance.IBattleQueueID;
        bool returnValue = false;
        ViStreamInt32 key = new ViStreamInt32(queueID);
        ReceiveDataSpaceServantProperty info;
        LocalPlayerControler.Instance.LocalPlayer.Property.SpaceServantPropertyList.TryGetValue(key, out info);
        if (info != null)
        {
            // Reads ReceiveDataServantList.Count entries, so info.Servants must hold at least that
            // many.
            for (int i = 0; i < ReceiveDataServantList.Count; i++)
            {
                int roleId = info.Servants[i].Value;
                if (roleId > 0)
                {
                    if(AllWndInstance.Instance.FormationWndInstance.formationType==IntercationType.BATTLE_EXPEDITION
                        &&LocalPlayerControler.Instance.GetExpeditionHeroHp(roleId)==0)
                    {
                        continue;
                    }
                    _formationDic[i + 1] = roleId;
                    returnValue = true;
                }
            }
        }
        else if (AllWndInstance.Instance.FormationWndInstance.formationType == IntercationType.BATTLE_TRIAL_LEIYU || AllWndInstance.Instance.FormationWndInstance.formationType == IntercationType.BATTLE_BAI_LONG_DIAN || AllWndInstance.Instance.FormationWndInstance.formationType == IntercationType.BATTLE_HUNTER)
        {
            key = new ViStreamInt32(200);
            LocalPlayerControler.Instance.LocalPlayer.Property.SpaceServantPropertyList.TryGetValue(key, out info);
            if (info != null)
            {
                for (int i = 0; i < ReceiveDataServantList.Count; i++)
                {
                    int roleID = info.Servants[i].Value;
                    if (roleID > 0)
                    {
                        _formationDic[i + 1] = roleID;
                        returnValue = true;
                    }
                }
            }
        }

        return returnValue;
    }

    private int _definitionType = 0;
    /// <summary>
    /// Element battles take the heroes of the battle's element and replace _list with the returned
    /// list; other types fill _list by definition type. Either way the list is then sorted.
    /// </summary>
    private void _SetDataList(int type)
    {
        _definitionType = type;
        _list.Clear();
		if (AllWndInstance.Instance.FormationWndInstance.formationType == IntercationType.BATTLE_ELEMENT_BATTLE)
		{
			_list = LocalPlayerControler.Instance.TryGetListByElement(UIDataMgr.Ins.UIMasterData.ElementBattleDetail.Element);
		}
		else
		{
			LocalPlayerControler.Instance.TryGetList(type, ref _list);
		}
        _SortList();
    }

    /// <summary>
    /// Reorders _list to match _GetSortedList, matching by template ID. Heroes filtered out by type
    /// are dropped, and duplicate template IDs each map to the first matching hero.
    /// </summary>
    private void _SortList()
    {
        List<FormationRoleCellData> formationcellDataList = new List<FormationRoleCellData>();
        _GetSortedList(_definitionType, ref formationcellDataList);
        List<HeroProperty> oldLst = new List<HeroProperty>();
        for (int i = 0; i < _list.Count; ++i)
        {
            oldLst.Add(_list[i]);
        }
        _list.Clear();
        for (int i = 0; i < formationcellDataList.Count; ++i)
        {
            int index = 0;
            if (_TryGetItem(formationcellDataList[i].TempleteID, oldLst, ref index))
            {
                _list.Add(oldLst[index]);
            }
        }
        oldLst.Clear();
    }

    /// <summary>
    /// Linear search that sets Index only when a match is found; otherwise Index keeps its value.
    /// </summary>
    private bool _TryGetItem(int itemTemplete, List<HeroProperty> newlist, ref int Index)
    {
        for (int i = 0; i < newlist.Count; i++)
        {
            if (newlist[i].TemplateId == itemTemplete)
            {
                Index = i;
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// A tab change rebuilds and resorts _list for the new type, then refreshes the panel.
    /// </summary>
    private void _ChangetGroup(int type)
    {
        _SetDataList(type);
        _SetItemAttrList(_definitionType);
    }

    private void initTabView()
    {
        _SetItemAttrList(_definitionType);
    }

    /// <summary>
    /// Finds the child "Pos&lt;n&gt;"; the result is null if no such child exists.
    /// </summary>
    private Transform _GetRolePosTrans(int pos)
    {
        return rolePosInfo.transform.Find("Pos" + pos);
    }

    /// <summary>
    /// Destroys every "Role" model under the slots, rebuilds _formationHeroDic from _formationDic,
    /// then refreshes the fight power label.
    /// </summary>
    private void initFormationView()
    {
        FormationCellComponent[] cellCompLst = rolePosInfo.transform.GetComponentsInChildren<FormationCellComponent>(true);
        foreach (FormationCellComponent cellComp in cellCompLst)
        {
            Transform tRole = cellComp.transform.Find("Role");
            if (tRole != null)
            {
                NGUITools.Destroy(tRole.gameObject);
            }
        }

        _formationHeroDic.Clear();
        foreach (KeyValuePair<int, int> iter in _formationDic)
        {
            int roleId = iter.Value;
            if (roleId > 0)
            {
                int toPos = iter.Key;
                Transform parentTrans = _GetRolePosTrans(toPos);
                if (parentTrans != null)
                {
                    _formationHeroDic[toPos] = AddHeroToFormation((uint)roleId, parentTrans, iter.Key);
                }
            }
        }

        force.text = UICommon.GetFightValueStr(calculatTotalCombat(), UICommon.ValType.Image);
    }

    /// <summary>
    /// Sums the fight power of every hero with ID &gt; 0; heroes of 1200 and 800 give 2000.
    /// </summary>
    private int calculatTotalCombat()
    {
        int combat = 0;
        foreach (KeyValuePair<int, int> iter in _formationDic)
        {
            int pos = iter.Key;
            int id = iter.Value;
            if (id > 0)
            {
                combat += UIDataMgr.Ins.HeroDataMgr.GetMyHeroFightPower(id);
            }
        }

        return combat;
    }
    /// <summary>
    /// Sets the layer on obj and all of its descendants, depth first.
    /// </summary>
    private void _SeLayerRecursively( GameObject obj, int value )
    {
        obj.layer = value;

        for (int i = 0; i < obj.transform.childCount; i++)
        {
            Transform child = obj.transform.GetChild(i);
            _SeLayerRecursively( child.gameObject, value );
        }
    }
    /// <summary>
    /// Spawns the hero prefab under the slot at a fixed local offset, turned 180° about Y, and
    /// names it "Role" so the click, drag and leave code can find it. It plays "Show", binds the
    /// slot component, hides the slot's Sign and applies a mounted wing. toPos is 1-based.
    /// </summary>
    private GameObject AddHeroToFormation(uint roleId, Transform parentTransform, int toPos)
    {
        HeroStruct tempData = ViSealedDB<HeroStruct>.Data(roleId);
        String resName = tempData.PrefabName;

        GameObject tObj = ResourceMoudle.LoadGameObject(resName, UICommon.QueryUIShowModeResType(resName) );

        tObj.SetActive(true);
        tObj.transform.parent = parentTransform;
        tObj.transform.localPosition = new Vector3(0, -170, -320);
        tObj.transform.localEulerAngles = new Vector3(0, 180, 0);
        // Scale is 75% of UIScale, so UIScale 2 gives 1.5 on each axis.
        tObj.transform.localScale = (float)tempData.UIScale * Vector3.one * 0.75f;
        tObj.layer = UnityLayerAndTags.mUnityLayer_NGUI_LayerIndex;
        tObj.name = "Role";

        _SeLayerRecursively( tObj, UnityLayerAndTags.mUnityLayer_NGUI_LayerIndex );

        Animator anim = tObj.GetComponent<Animator>();
        anim.Play("Show");

        FormationCellComponent com = parentTransform.GetComponent<FormationCellComponent>();
        com.initData(roleId, this, toPos);
        _rolePosInfos[toPos - 1].transform.Find("Sign").gameObject.SetActive(false);

        HeroProperty leaderData = (HeroProperty)Player.LocalPlayer.GetHero(tempData.ID);
        if (leaderData.Wing.MountWing > 0)
        {
            // The wing preview scale is WingUI_Choose / 100, so 150 gives 1.5.
            ReHeroHelper.SetHeroWingByPreviewID(leaderData.Wing.MountWing, tempData.ID, tObj, tempData.WingUI_Choose / 100f, selfPanel, 0);
        }

        return tObj;
    }
	
	private void FillDuelInfo()
	{
	}

    private void SetRemainTime()
    {
    }

    public void SetReadyStatue()
    {
    }

    public void SetMineReadyStatue()
    {
    }

    private void _OnClickReady(GameObject go)
    {
    }

	/// <summary>
	/// Shows exactly one action button: Save for arena defence, elite treasure, lingzhen defence
	/// and tower; Ready for duel; Go otherwise. It then fills the hero panel and the slot models.
	/// </summary>
	private void initView()
	{
        goBtn.SetActive(false);
        saveBtn.SetActive(false);
        readyBtn.SetActive(false);

        if (AllWndInstance.Instance.FormationWndInstance.formationType == IntercationType.BATTLE_ARENA_DEFENCE
            || AllWndInstance.Instance.FormationWndInstance.formationType == IntercationType.TREASURE_ELITE
            || AllWndInstance.Instance.FormationWndInstance.formationType == IntercationType.LINGZHEN_DEFENCE
            || AllWndInstance.Instance.FormationWndInstance.formationType == IntercationType.BATTLE_TOWER)
        {
            saveBtn.SetActive(true);
        }
        else if (AllWndInstance.Instance.FormationWndInstance.formationType == IntercationType.BATTLE_DUEL)
        {
            readyBtn.SetActive(true);
            SetMineReadyStatue();
            FillDuelInfo();
        }
        else
        {
            goBtn.SetActive(true);
        }
        initTabView();
        initFormationView();
		
    }

    /// <summary>
    /// Linear search over the slots for a hero ID.
    /// </summary>
    public bool IsInBattle(int id)
    {
        foreach (KeyValuePair<int, int> pair in _formationDic)
        {
            int value = pair.Value;
            if (value == id)
            {
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// Returns the slot number (1..4) holding the hero, or -1 when the hero is not placed.
    /// </summary>
    public int GetFormationPos(int id)
    {
        foreach (KeyValuePair<int, int> pair in _formationDic)
        {
            int value = pair.Value;
            if (value == id)
            {
                return pair.Key;
            }
        }

        return -1;
    }

    /// <summary>
    /// Plays the close sound, then closes the window.
    /// </summary>
    public void ClosedUI()
    {
        SoundManager.Instance.PlayUISound(CommonResourceName.UISoundNames[33], 150, 1.0f);

        _Close();
    }
    private void _BackBtnOnClick(GameObject go)
	{
        SoundManager.Instance.PlayBtnScrollCloseSound();

		backFuZhu();
	}

    /// <summary>
    /// For the two treasure types, back shows a notice text and keeps the window open; every other
    /// type closes.
    /// </summary>
    private void backFuZhu()
    {
        if (AllWndInstance.Instance.FormationWndInstance.formationType == IntercationType.TREASURE_SPACE || AllWndInstance.Instance.FormationWndInstance.formationType == IntercationType.TREASURE_PVP)
        {
            cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
            AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, UICommon.GetTextName(15575));
        }
        else
        {
            _Close();
        }
    }
    /// <summary>
    /// An empty line-up is refused with a notice. Otherwise the line-up is saved, and the window
    /// closes at once only if every slot matches the copy taken in Show.
    /// </summary>
    private void _SaveBtnOnClick(GameObject go)
    {
        SoundManager.Instance.PlayBtnScrollCloseSound();

        List<uint> temp = new List<uint>();
        foreach (KeyValuePair<int, int> pair in _formationDic)
        {
            int templateId = pair.Value;
            if (templateId > 0)
            {
                temp.Add((uint)templateId);
            }
        }

        if (temp.Count == 0)
        {
            cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
            AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, ViSealedDB<UITextStruct>.Data(389).Name);
            return;
        }

        _SaveBattleMate();

        bool tempBool = true;
        // A slot missing from either dictionary counts as 0, so a removed hero (set to 0) and a
        // never-filled slot compare equal.
        for (int i = 0; i <= _ENABLED_HERO_NUM; i++)
        {
            int originHero = _originFormationDic.ContainsKey(i) ? _originFormationDic[i] : 0;
            int curHero = _formationDic.ContainsKey(i) ? _formationDic[i] : 0;
            if (originHero != curHero)
            {
                tempBool = false;
                break;
            }
        }
        if (tempBool)
        {
            _Close();
        }
    }

    /// <summary>
    /// Clicking an occupied slot removes its hero.
    /// </summary>
    private void _RoleOnClick(GameObject go)
    {
        if (go.transform.Find("Role") != null)
        {
            LeaveFormation(go.GetComponent<FormationCellComponent>()._pos);
        }
    }

    /// <summary>
    /// 1-based slots of the drag in progress; -1 means no drag.
    /// </summary>
    private int _fromPos = -1;
    private int _toPos = -1;
    /// <summary>
    /// A drag starts only from an occupied slot; effect1 marks the source and is pushed to local z
    /// -500.
    /// </summary>
    private void _RoleOnDragStart(GameObject go)
    {
        if (go.transform.Find("Role") != null)
        {
            _fromPos = go.GetComponent<FormationCellComponent>()._pos;
            effect1.SetActive(true);
            effect1.transform.position = go.transform.position;
            effect1.transform.localPosition = new Vector3(effect1.transform.localPosition.x, effect1.transform.localPosition.y, -500);
        }
    }

    /// <summary>
    /// Moves effect2 under the touch by converting screen pixels to UI root units centred on the
    /// camera, then to world space. Example: manualHeight 720 and aspect 16/9 give 1280; a touch at
    /// x 960 on a 1920-pixel screen maps to 960*1280/1920 - 640 = 0.
    /// </summary>
    private void _RoleOnDrag(GameObject go, Vector2 delta)
    {
        if (effect1.activeInHierarchy)
        {
            if (!effect2.activeInHierarchy)
            {
                effect2.SetActive(true);
            }
            float aspect = UIFrameCheck.GetUICamera().GetComponent<Camera>().aspect * cWndManager.mUIRootAgentRef.manualHeight;
            float Height = cWndManager.mUIRootAgentRef.manualHeight;
            effect2.transform.position = UIFrameCheck.GetUICamera().GetComponent<Camera>().transform.TransformPoint(new Vector2(UICamera.currentTouch.pos.x * aspect/Screen.width - aspect / 2, UICamera.currentTouch.pos.y * Height/Screen.height - Height / 2));
            effect2.transform.localPosition = new Vector3(effect2.transform.localPosition.x, effect2.transform.localPosition.y, -500);
        }
    }

    /// <summary>
    /// A ray from the mouse position is cast against the NGUI layer. A hit whose name contains
    /// "Pos" is parsed as a slot number from the fourth character, so "Pos3" gives 3.
    /// </summary>
    private void _RoleOnDragEnd(GameObject go)
    {
        effect1.SetActive(false);
        effect2.SetActive(false);
        if (_fromPos != -1)
        {
            RaycastHit hitInfo;
            Ray ray = UIFrameCheck.GetUICamera().GetComponent<Camera>().ScreenPointToRay(Input.mousePosition);
            int collitionMask = 1 << LayerMask.NameToLayer(UnityLayerAndTags.mUnityLayer_NGUI);

            if (Physics.Raycast(ray, out hitInfo, Mathf.Infinity, collitionMask))
            {
                GameObject hitGameObject = hitInfo.collider.gameObject;

                if (hitGameObject.name.Contains("Pos"))
                {
                    _toPos = Convert.ToInt32(hitGameObject.name.Substring(3));
                    // A target above _numLimit cancels the drag without changes.
                    if (_toPos > _numLimit)
                    {
                        _fromPos = -1;
                        _toPos = -1;
                        return;
                    }
                    // On an empty target, judged by _formationHeroDic, the hero ID and model move
                    // to the new slot, the source leaves both dictionaries, and the two Sign
                    // markers swap.
                    if (!_formationHeroDic.ContainsKey(_toPos))
                    {
                        _formationDic[_toPos] = _formationDic[_fromPos];
                        _formationHeroDic[_toPos] = _formationHeroDic[_fromPos];
                        _formationHeroDic[_toPos].transform.parent = _GetRolePosTrans(_toPos);
                        _formationHeroDic[_toPos].transform.localPosition = new Vector3(0, -170, -250);
                        FormationCellComponent cell = _formationHeroDic[_toPos].transform.parent.GetComponent<FormationCellComponent>();
                        cell.roleId = (uint)_formationDic[_toPos];
                        _formationDic.Remove(_fromPos);
                        _formationHeroDic.Remove(_fromPos);
                        _rolePosInfos[_fromPos - 1].transform.Find("Sign").gameObject.SetActive(true);
                        _rolePosInfos[_toPos - 1].transform.Find("Sign").gameObject.SetActive(false);
                    }
                    else
                    {
                        // On an occupied target, hero IDs and models swap, each model is
                        // reparented to the other slot and both slot components get their new
                        // roleId. Dropping on the source slot swaps it with itself and changes
                        // nothing.
                        int originFromRole = _formationDic[_fromPos];
                        int originToRole = _formationDic[_toPos];
                        _formationDic[_fromPos] = originToRole;
                        _formationDic[_toPos] = originFromRole;

                        GameObject originFromRobotObj = _formationHeroDic[_fromPos];
                        GameObject originToRobotObj = _formationHeroDic[_toPos];
                        Transform originFromTransform = _formationHeroDic[_fromPos].transform.parent;
                        Transform originToTransform = _formationHeroDic[_toPos].transform.parent;
                        _formationHeroDic[_toPos] = originFromRobotObj;
                        _formationHeroDic[_toPos].transform.parent = originToTransform;
                        _formationHeroDic[_toPos].transform.localPosition = new Vector3(0, -170, -250);
                        FormationCellComponent cell = _formationHeroDic[_toPos].transform.parent.GetComponent<FormationCellComponent>();
                        cell.roleId = (uint)_formationDic[_toPos];
                        _formationHeroDic[_fromPos] = originToRobotObj;
                        _formationHeroDic[_fromPos].transform.parent = originFromTransform;
                        _formationHeroDic[_fromPos].transform.localPosition = new Vector3(0, -170, -250);
                        cell = _formationHeroDic[_fromPos].transform.parent.GetComponent<FormationCellComponent>();
                        cell.roleId = (uint)_formationDic[_fromPos];
                    }
                    // Rebuilds the panel for the current type after the move.
                    _SetItemAttrList(_definitionType);
                }
            }
            // Reset after every completed drag, whether or not the ray hit a slot.
            _fromPos = -1;
            _toPos = -1;
        }
    }
	
	/// <summary>
	/// Returns the world position of panel cell "gc/Hero_&lt;pos&gt;".
	/// </summary>
	public Vector3 GetRoleBtnPos(Int32 pos) 
	{
       return heroPanel.transform.Find("gc/Hero_"+System.Convert.ToString(pos)).position;
    }
	
	public void SwitchZhuKongByPos( Int32 index ) 
	{
	}

    /// <summary>
    /// Adds a panel hero to the first empty slot. It fails with a tip when the template ID is ≤ 0,
    /// when an expedition hero has no HP, when IsHeroSelfChoose is true in seven-battle mode, or
    /// when the placed count has reached _numLimit. On success it updates fight power and the
    /// panel.
    /// </summary>
    public bool EnterFormation(UIFormationRoleCellComponent fromCell)
    {
        int templateID = fromCell._data.TemplateId;
        if (templateID <= 0)
        {
            ShowTipMessage(378);
            return false;
        }

        if(AllWndInstance.Instance.FormationWndInstance.formationType==IntercationType.BATTLE_EXPEDITION)
        {
            if(LocalPlayerControler.Instance.GetExpeditionHeroHp(templateID)<=0)
            {
                ShowTipMessage(77078);
                return false;
            }
        }
        if(AllWndInstance.Instance.FormationWndInstance.formationType==IntercationType.BATTLE_SEVEN_BATTLE)
        {
            if(UIDataMgr.Ins.UISevenVSSevenDataMgr.IsHeroSelfChoose(templateID))
            {
                ShowTipMessage(77079);
                return false;
            }
        }

        if (_GetInBattleCount() >= _numLimit)
        {
            ShowTipMessage(70063);
            return false;
        }

        // Slots are scanned from 1 upward, so with slots 1 and 3 filled, slot 2 is used.
        int pos = _GetEmptyPos();
        _formationDic[pos] = fromCell._data.TemplateId;
        _formationHeroDic[pos] = AddHeroToFormation((uint)templateID, _GetRolePosTrans(pos), pos);
        force.text = UICommon.GetFightValueStr(calculatTotalCombat(), UICommon.ValType.Image);
        initTabView();
        return true;
    }

    /// <summary>
    /// The slot's hero ID is set to 0 rather than removed, its model destroyed and dropped from
    /// _formationHeroDic, power and panel refreshed and the Sign shown again. Returns true even for
    /// an empty slot.
    /// </summary>
    public bool LeaveFormation(int fromPos)
    {
        int roleID = 0;
        if (_formationDic.ContainsKey(fromPos) && _formationDic[fromPos] > 0)
        {
            roleID = _formationDic[fromPos];
        }
        if (_formationDic.ContainsKey(fromPos) && _formationDic[fromPos] > 0)
        {
            _formationDic[fromPos] = 0;
        }
        FormationCellComponent[] cellCompLst = _GetRolePosTrans(fromPos).GetComponentsInChildren<FormationCellComponent>(true);
        foreach (FormationCellComponent cellComp in cellCompLst)
        {
            Transform tRole = cellComp.transform.Find("Role");
            if (tRole != null)
            {
                NGUITools.Destroy(tRole.gameObject);
            }
        }
        _formationHeroDic.Remove(fromPos);

        force.text = UICommon.GetFightValueStr(calculatTotalCombat(), UICommon.ValType.Image);
        initTabView();
        _rolePosInfos[fromPos - 1].transform.Find("Sign").gameObject.SetActive(true);

        return true;
    }

    /// <summary>
    /// A slot counts as empty when missing or 0; -1 means all four are filled.
    /// </summary>
    private int _GetEmptyPos()
    {
        int emptyPos = -1;
        for (int i = 0; i < _ENABLED_HERO_NUM; i++)
        {
            if (!_formationDic.ContainsKey(i + 1) || _formationDic[i + 1] == 0)
            {
                emptyPos = i + 1;
                break;
            }
        }

        return emptyPos;
    }

    /// <summary>
    /// Collects the placed hero IDs in dictionary enumeration order. Defence-style types save
    /// through SaveDefenceForm under the queue ID; other types store the list through
    /// SaveInfoBeforeBattle.
    /// </summary>
    private void _SaveBattleMate()
    {
        BattlePetContainer.Instance.InitSize(_ENABLED_HERO_NUM);
        BattleForm battleForm;
        battleForm = new BattleForm();

        battleForm.HeroList = new List<int>();
        _GetHeroList(ref battleForm.HeroList);
        if (AllWndInstance.Instance.FormationWndInstance.formationType == IntercationType.BATTLE_ARENA_DEFENCE
            || AllWndInstance.Instance.FormationWndInstance.formationType == IntercationType.TREASURE_ELITE
            || AllWndInstance.Instance.FormationWndInstance.formationType == IntercationType.LINGZHEN_DEFENCE
            || AllWndInstance.Instance.FormationWndInstance.formationType == IntercationType.BATTLE_TOWER)
        {
            // The byte cast keeps only the low 8 bits of the queue ID, so 260 would become 4.
            PlayerClientCellInvoker.SaveDefenceForm(Player.LocalPlayer, (byte)AllWndInstance.Instance.FormationWndInstance.IBattleQueueID, battleForm);
        }
        else
        {
            LocalPlayerControler.Instance.SaveInfoBeforeBattle(battleForm.HeroList);
        }
    }

    /// <summary>
    /// Appends IDs &gt; 0 to newList without clearing it and returns whether newList is non-empty.
    /// </summary>
    public bool _GetHeroList(ref List<int> newList)
    {
        foreach (KeyValuePair<int, int> pair in _formationDic)
        {
            int roleId = pair.Value;
            ViDebuger.Note("_GetHeroList: roleId:" + roleId);
            if (roleId > 0)
            {
                newList.Add(roleId);
            }
        }
        return (newList.Count > 0);
    }

    private void _TipBackBtnOnClick(GameObject go)
    {
        tipPanel.SetActive(false);
    }
    private void _TipCancelBtnOnClick(GameObject go)
    {
        tipPanel.SetActive(false);
    }

    /// <summary>
    /// Sets the confirm flag and retries Go so the under-filled warning is skipped; the flag stays
    /// set afterwards.
    /// </summary>
    private void _TipConfirmBtnOnClick(GameObject go)
    {
        _tipPanelConfirm = true;
        _GoToBattleOnClick(null);
        tipPanel.SetActive(false);
    }

    /// <summary>
    /// At least one hero must be placed, and slot 1 must be filled. If fewer than _numLimit are
    /// placed and the warning is unconfirmed, the tip panel shows the limit and the count.
    /// Otherwise the line-up is saved and a battle space of the formation type starts with a
    /// per-type argument.
    /// </summary>
    public void _GoToBattleOnClick(GameObject go)
    {
        SoundManager.Instance.PlayBtnScrollOpenSound();

        int inBattleCount = _GetInBattleCount();
        int limitCount = _numLimit;
        if (inBattleCount <= 0)
        {
            ShowTipMessage(384);
            return;
        }
        // Pads slots 1..4 with 0 so slot 1 can be read by index without a missing key.
        for (int i = 1; i <= _ENABLED_HERO_NUM; i++)
        {
            if (!_formationDic.ContainsKey(i))
            {
                _formationDic[i] = 0;
            }
        }

        if (_formationDic[1] == 0)
        {
            ShowTipMessage(444);
            return;
        }

        List<int> heroList = new List<int>();
        _GetHeroList(ref heroList);

        // Example: limit 3 with 2 placed shows the tip panel; after confirm the same call goes on
        // to start the battle.
        if ((inBattleCount < limitCount) && !_tipPanelConfirm)
        {
            tipPanel.SetActive(true);
            tipPanel.transform.Find("Info1").GetComponent<UILabel>().text = string.Format(_GetTextName(467), limitCount);
            tipPanel.transform.Find("Info2").GetComponent<UILabel>().text = string.Format(_GetTextName(468), inBattleCount);
            tipPanel.transform.Find("LabelConfirm").GetComponent<UILabel>().text = _GetTextName(75043);
        }
        else
        {
            BattleForm battleForm;
            battleForm = new BattleForm();
            battleForm.HeroList = heroList;
            _SaveBattleMate();
            ViVector3 coordinate;
            coordinate = new ViVector3();
            // The last valid ground height replaces y, so the start point sits on ground.
            Vector3 vConv = cCharacterManager.Player.RootPosition;
            vConv.y = cCharacterManager.Player.LastStandValidGroundHeight;
            coordinate.x = vConv.x;
            coordinate.y = vConv.y;
            coordinate.z = vConv.z;
            IntercationType type = AllWndInstance.Instance.FormationWndInstance.formationType;
            if (type == IntercationType.BATTLE_MISSION)
            {
                int missonID = (int)AllWndInstance.Instance.FormationWndInstance.GetData<MissionFormationBaseData>().MissionID;
                UIDataMgr.Ins.Task.CurMissionId = missonID;
                UIDataMgr.Ins.Task.StartCheck = true;
                PlayerClientCellInvoker.StartBattleSpace(Player.LocalPlayer, (short)type, battleForm, coordinate, missonID, 0);
            }
            else if (type == IntercationType.TREASURE_SPACE)
            {
                PlayerClientCellInvoker.StartBattleSpace(Player.LocalPlayer, (short)type, battleForm, coordinate, AllWndInstance.Instance.FormationWndInstance.treasureLevelId, 0);
            }
            else if (type == IntercationType.TREASURE_PVP)
            {
                PlayerClientCellInvoker.StartBattleSpace(Player.LocalPlayer, (short)type, battleForm, coordinate, AllWndInstance.Instance.FormationWndInstance.treasureLevelId, 0);
            }
            else if (type == IntercationType.LINGZHEN)
            {
                PlayerClientCellInvoker.StartBattleSpace(Player.LocalPlayer, (short)type, battleForm, coordinate, AllWndInstance.Instance.FormationWndInstance.lingZhenId, AllWndInstance.Instance.FormationWndInstance.lingZhenNumber);
            }
            else if (type == IntercationType.BATTLE_EXPEDITION)
            {
                // For this and the other listed types, CurPage is cleared and refilled with the
                // window modules for that type before the battle starts.
                PageTurnMgr.CurPage.Clear();
                PageTurnMgr.CurPage.Add(WndModuleDefine.WNDMODULE.WND_ACTIVITYNEW);
                PageTurnMgr.CurPage.Add(WndModuleDefine.WNDMODULE.WND_Expedition);
                PlayerClientCellInvoker.StartBattleSpace(Player.LocalPlayer, (short)type, battleForm, coordinate, 0, 0);
            }
            else if (type == IntercationType.BATTLE_HUNTER)
            {
                PageTurnMgr.CurPage.Clear();
                PageTurnMgr.CurPage.Add(WndModuleDefine.WNDMODULE.WND_ACTIVITYNEW);
                PageTurnMgr.CurPage.Add(WndModuleDefine.WNDMODULE.WND_MonsterHunt);
                PlayerClientCellInvoker.StartBattleSpace(Player.LocalPlayer, (short)type, battleForm, coordinate, UIDataMgr.Ins.MonsterHuntData.CurHunterCampaign.ID, 0);
            }
            else if (type == IntercationType.BATTLE_TEST)
            {
                PlayerClientCellInvoker.StartBattleSpace(Player.LocalPlayer, (short)type, battleForm, coordinate, (int)AllWndInstance.Instance.FormationWndInstance.GetData<FormationBaseData>().LevelID, 0);
                AllWndInstance.Instance.FormationWndInstance.setBattleFormationRoleList(_formationDic);
            }
            else if (type == IntercationType.BATTLE_ARENA)
            {
                PageTurnMgr.CurPage.Clear();
                PageTurnMgr.CurPage.Add(WndModuleDefine.WNDMODULE.WND_ACTIVITYNEW);
                PageTurnMgr.CurPage.Add(WndModuleDefine.WNDMODULE.WND_ARENAMAIN);
                PlayerClientCellInvoker.StartBattleSpace(Player.LocalPlayer, (short)type, battleForm, coordinate, AllWndInstance.Instance.FormationWndInstance.arenaRank, 0);
            }
            else if (type == IntercationType.BATTLE_TRIAL_DALUOJINCHI || type == IntercationType.BATTLE_TRIAL_LEIYU || type == IntercationType.BATTLE_TRIAL_LINGSHOUGU || type == IntercationType.BATTLE_BAI_LONG_DIAN)
            {
                PageTurnMgr.CurPage.Clear();
                PageTurnMgr.CurPage.Add(WndModuleDefine.WNDMODULE.WND_ACTIVITYNEW);
                PageTurnMgr.CurPage.Add(WndModuleDefine.WNDMODULE.WND_DALUOJINCHI);
                PlayerClientCellInvoker.StartBattleSpace(Player.LocalPlayer, (short)type, battleForm, coordinate, (int)AllWndInstance.Instance.FormationWndInstance.levelId, 0);
            }
            else if (type == IntercationType.BATTLE_SEVEN_BATTLE)
            {
                PageTurnMgr.CurPage.Clear();
                PageTurnMgr.CurPage.Add(WndModuleDefine.WNDMODULE.WND_ACTIVITYNEW);
                PageTurnMgr.CurPage.Add(WndModuleDefine.WNDMODULE.WND_UISevenVSSevenWnd);
                PlayerClientCellInvoker.StartBattleSpace(Player.LocalPlayer, (short)type, battleForm, coordinate, UIDataMgr.Ins.UISevenVSSevenDataMgr.BattleType, 0);
            }
			else if (type == IntercationType.BATTLE_ELEMENT_BATTLE)
			{
				PageTurnMgr.CurPage.Clear();
				PageTurnMgr.CurPage.Add(WndModuleDefine.WNDMODULE.WND_MasterElementWnd);
				PlayerClientCellInvoker.StartBattleSpace(Player.LocalPlayer, (short)type, battleForm, coordinate, 0, 0);
			}
        }
    }
    /// <summary>
    /// Builds cell data from _list in its current order. A non-zero type keeps only heroes whose
    /// table DefinitionType equals it, and 0 keeps all. Each cell carries its fight power.
    /// </summary>
    protected virtual void _GetList(int type, ref List<FormationRoleCellData> list)
    {
        for (int i = 0; i < _list.Count; ++i)
        {
            if (type != 0)
            {
                if (ViSealedDB<HeroStruct>.Data(_list[i].TemplateId).DefinitionType != type)
                {
                    continue;
                }
            }
            FormationRoleCellData node = new FormationRoleCellData();
            node.TempleteID = _list[i].TemplateId;
            node.BattleForce = UIDataMgr.Ins.HeroDataMgr.GetMyHeroFightPower(node.TempleteID);
            list.Add(node);
        }
    }

    /// <summary>
    /// Same data as _GetList, sorted by the battle force comparer.
    /// </summary>
    protected virtual void _GetSortedList(int type, ref List<FormationRoleCellData> list)
    {
        _GetList(type, ref list);
        list.Sort(new FormationRoleCellDataComparer().GetCompareBattleForce);
    }

    /// <summary>
    /// Uses _GetList without sorting, since _SortList has already put _list in sorted order.
    /// </summary>
    protected virtual void _SetItemAttrList(int type)
    {
        List<FormationRoleCellData> list = new List<FormationRoleCellData>();
        _GetList(type, ref list);
        _UpdateStrangerList(list);
    }

    /// <summary>
    /// Hands the list to heroPanel; the 7 passed here matches the page step used by the arrow
    /// buttons.
    /// </summary>
    private void _UpdateStrangerList(List<FormationRoleCellData> list)
    {
        _formationRoleCellDic.Clear();
        _curHeroList = list;
        heroPanel.Begin(list, _OnRefreshHeroCallback, 7,0,0, null, _OnHeroIndexChangeCallback);
    }

    private bool _TryGetNode(int itemTempleteID, ref HeroProperty node)
    {
        for (int i = 0; i < _list.Count; i++)
        {
            if (_list[i].TemplateId == itemTempleteID)
            {
                node = _list[i];
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// Runs for each cell heroPanel shows. The cell gets its hero's data when the template ID is
    /// found in _list; the head is drawn from a blank HeroProperty otherwise. Only the first cell
    /// seen for each template ID is recorded.
    /// </summary>
    protected void _OnRefreshHeroCallback(UIDragPanelOptimise dragPanel, int index, GameObject go, System.Object dataElement)
    {
        FormationRoleCellData data = (FormationRoleCellData)dataElement;

        UIFormationRoleCellComponent cell = go.GetComponent<UIFormationRoleCellComponent>();

        HeroProperty node = new HeroProperty();

        if (_TryGetNode(data.TempleteID, ref node))
        {
            cell.initData(node, this);
        }
        cell.InitHeadObj(node);

		if(!_formationRoleCellDic.ContainsKey(data.TempleteID))
		{
			_formationRoleCellDic[data.TempleteID]=cell;
		}

    }

    /// <summary>
    /// With 7 or fewer heroes both arrows hide; at index 0 only right shows; at index ≥ Count-7
    /// only left; otherwise both. Example: 10 heroes at index 3 show only left.
    /// </summary>
    protected void _OnHeroIndexChangeCallback(UIDragPanelOptimise _itemPanel, int index, GameObject go, System.Object dataElement)
    {
        if (_curHeroList.Count <= 7)
        {
            leftBtn.SetActive(false);
            rightBtn.SetActive(false);
        }
        else
        {
            if (index == 0)
            {
                leftBtn.SetActive(false);
                rightBtn.SetActive(true);
            }
            else if (index >= _curHeroList.Count - 7)
            {
                leftBtn.SetActive(true);
                rightBtn.SetActive(false);
            }
            else
            {
                leftBtn.SetActive(true);
                rightBtn.SetActive(true);
            }
        }
    }
    /// <summary>
    /// Pages back by 7 but not below 0, so index 5 goes to 0.
    /// </summary>
    private void _LeftBtnOnClick(GameObject go)
    {
        SoundManager.Instance.PlayUISound(CommonResourceName.UISoundNameIndicator.UISound_UI_Click, 150, 1.0f);
        int temp = heroPanel.CurPosIndex - 7;
        if (temp < 0)
        {
            temp = 0;
        }
        heroPanel.ForceScroll(temp);
    }

    
    /// <summary>
    /// Pages forward by 7, capped at Count-7 so the last page is full; 12 heroes at index 0 go to
    /// 5.
    /// </summary>
    private void _RightBtnOnClick(GameObject go)
    {
        SoundManager.Instance.PlayUISound(CommonResourceName.UISoundNameIndicator.UISound_UI_Click, 150, 1.0f);

        int temp = heroPanel.CurPosIndex + 7;
        if (temp > _curHeroList.Count - 7)
        {
            temp = _curHeroList.Count - 7;
        }
        heroPanel.ForceScroll(temp);
    }

    /// <summary>
    /// Counts slots 1..4 holding an ID &gt; 0; keys outside that range are ignored.
    /// </summary>
    private int _GetInBattleCount()
    {
        int count = 0;
        for (int i = 1; i <= _ENABLED_HERO_NUM; i++)
        {
            if (_formationDic.ContainsKey(i) && _formationDic[i] > 0)
            {
                count++;
            }
        }

        return count;
    }

    private bool _TryGetFormationConditionData(uint keyID, ref FormationConditionData data)
    {
        data = FormationConditionDataManager.Instance.GetData(keyID);
        return (data != null);
    }
}
