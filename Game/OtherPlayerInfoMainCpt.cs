/*
 * Shows another player's details from the OtherDetailProperty snapshot in UIDataMgr: one tab per
 * lineup type with up to four 3D hero models and a fight value, name and guild rows, a rank
 * sub-panel, and buttons that send friend, block and chat requests. The first AddReference runs
 * _Init once, which sets the labels, takes the data snapshot, selects the first tab and builds the
 * rank rows; every AddReference then refreshes the bottom rows. AddEventListener walks _tabBtns,
 * which only _Init fills, so it needs AddReference to have run first. Hero models are cached by
 * template ID across tab switches and tracked by slot number for placement. Closing steps the
 * parent controller back and then runs the callback given to SetData.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Shows another player's profile: lineups per mode with 3D hero models, rank values, and buttons
/// for friend, chat, invite and block.
/// </summary>
public class OtherPlayerInfoMainCpt : BaseSubPanelComp
{
    public GameObject tabBtns;
    public GameObject rolePosInfo;
    public UILabel force;
    public GameObject nameGo;
    public GameObject groupGo;
    public GameObject groupJobGo;
    public GameObject addFriendBtn;
    public GameObject chatBtn;
    public GameObject inviteBtn;
    public GameObject shieldBtn;
    public GameObject rankBtn;
    public GameObject rankPanelGo;
    public GameObject rankTemplete;
    public GameObject lineTemplete;
    public GameObject rankBackBtn;
    public GameObject rankCloseBtn;
    public UILabel sign;

    /// <summary>
    /// Tab buttons found by name under tabBtns in _Init; a button's index in this list picks the
    /// lineup type in _TabBtnOnClick.
    /// </summary>
    private List<GameObject> _tabBtns;
    private IntercationType _curType; // 当前类型
    /// <summary>
    /// Maps slot number 1..4 to the model now placed there, or to null for an empty slot; rewritten
    /// for every slot on each _ShowHeroModuels.
    /// </summary>
    private Dictionary<int, GameObject> _heroModelPosDic = new Dictionary<int, GameObject>(); // 对应上阵位置ID关系
    /// <summary>
    /// Maps hero template ID to its loaded model; an entry is destroyed and removed when the newly
    /// chosen lineup no longer holds that hero.
    /// </summary>
    private Dictionary<int, GameObject> _heroModelIdDic = new Dictionary<int, GameObject>(); // 伙伴对应模型关系
    /// <summary>
    /// Read only once, in the first AddReference; later AddReference calls and tab switches reuse
    /// this same reference.
    /// </summary>
    private OtherDetailProperty _curData;
    /// <summary>
    /// Number of slots (Pos1..Pos4) that _ShowHeroModuels walks; heroes past this count in a lineup
    /// are not shown.
    /// </summary>
    private static readonly int _ENABLED_HERO_NUM = 4;
    private UIHeroData.CloseBack _closeBack;
    private bool _isFirst;
    
    public override void AddReference()
    {
        base.AddReference();
        sign.text = _GetTextName(77238);

        // Labels, the current data snapshot and the rank panel are built only once per component;
        // _FillBottom runs on every AddReference.
        if (!_isFirst)
        {
            _isFirst = true;
            _Init();
        }

        _FillBottom();

        UICommon.LoadTopTitle(this, ETopType.E_None, "ChaKanXinXiZi", _OnClickExit, null);
    }

    /// <summary>
    /// Each onClick is assigned, not added, so calling this again replaces the handlers instead of
    /// stacking them; back and close on the rank panel share one handler.
    /// </summary>
    public override void AddEventListener()
    {
        base.AddEventListener();

        for (int i = 0; i < _tabBtns.Count; i++)
        {
            UIEventListener.Get(_tabBtns[i]).onClick = _TabBtnOnClick;
        }

        UIEventListener.Get(addFriendBtn).onClick = _AddFriendBtnOnClick;
        UIEventListener.Get(chatBtn).onClick = _ChatBtnOnClick;
        UIEventListener.Get(inviteBtn).onClick = _InviteBtnOnClick;
        UIEventListener.Get(shieldBtn).onClick = _ShieldBtnOnClick;
        UIEventListener.Get(rankBtn).onClick = _RankBtnOnClick;
        UIEventListener.Get(rankBackBtn).onClick = _RankPanelBackBtnOnClick;
        UIEventListener.Get(rankCloseBtn).onClick = _RankPanelBackBtnOnClick;
    }

    public override void RemoveEventListener()
    {
        base.RemoveEventListener();
    }

    public override void Show()
    {
        base.Show();
    }

    public override void Hide()
    {
        base.Hide();
    }

    /// <summary>
    /// Stores the callback that _OnClickExit runs after going back; with null, nothing extra runs
    /// on close.
    /// </summary>
    public void SetData(UIHeroData.CloseBack back)
    {
        _closeBack = back;
    }

    private void _Init()
    {
        // Tab label text IDs run in sequence from 77150 by tab index, so tab 0 uses 77150 and tab
        // 2 uses 77152, for both the selected and unselected look.
        _tabBtns = UnityAssisstant.GetChildren(tabBtns, "Tab");
        for (int i = 0; i < _tabBtns.Count; i++)
        {
            _tabBtns[i].transform.Find("Select/Background/Label").GetComponent<UILabel>().text = _GetTextName(77150 + i);
            _tabBtns[i].transform.Find("UnSelect/Background/Label").GetComponent<UILabel>().text = _GetTextName(77150 + i);
        }

        nameGo.transform.Find("Title").GetComponent<UILabel>().text = _GetTextName(77147);
        groupGo.transform.Find("Title").GetComponent<UILabel>().text = _GetTextName(77148);
        groupJobGo.transform.Find("Title").GetComponent<UILabel>().text = _GetTextName(77149);

        addFriendBtn.transform.Find("Label").GetComponent<UILabel>().text = _GetTextName(15590);
        chatBtn.transform.Find("Label").GetComponent<UILabel>().text = _GetTextName(15591);
        inviteBtn.transform.Find("Label").GetComponent<UILabel>().text = _GetTextName(77153);
        shieldBtn.transform.Find("Label").GetComponent<UILabel>().text = _GetTextName(80076);
        rankBtn.transform.Find("Label").GetComponent<UILabel>().text = _GetTextName(77154);

        // Must be set before the first tab fill and _SetRankPanel below, since both read it.
        _curData = UIDataMgr.Ins.HeroDataMgr.OtherDetailProperty;

        _TabBtnOnClick(_tabBtns[0]);

        // Rank rows are built only here, once per component; opening the rank panel later only
        // shows these same rows.
        _SetRankPanel();
    }

    private void _TabBtnOnClick(GameObject go)
    {
        SoundManager.Instance.PlayButtonClickSound();

        IntercationType type;

        // IndexOf returns -1 for a button that is not in the list, which falls to default and acts
        // like tab 0.
        switch (_tabBtns.IndexOf(go))
        {
            case 0:
                type = IntercationType.BATTLE_ARENA_DEFENCE;
                break;
            case 1:
                type = IntercationType.BATTLE_EXPEDITION;
                break;
            case 2:
                type = IntercationType.BATTLE_TOWER;
                break;
            default:
                type = IntercationType.BATTLE_ARENA_DEFENCE;
                break;
        }

        // Clicking the tab that is already selected does nothing. _curType starts at its enum
        // default, so if that equals BATTLE_ARENA_DEFENCE, the first _Init call returns here
        // before filling anything.
        if (_curType == type)
        {
            return;
        }

        _curType = type;

        _FillContent();
    }

    private void _FillContent()
    {
        _ShowHeroModuels();

        int forceNum = 0;

        // Find returns null when the player has no lineup of this type, and reading FightPower
        // from that would throw.
        forceNum = _curData.FormationList.Find(data => data.Type == (int)_curType).FightPower;

        force.text = UICommon.GetFightValueStr(forceNum,UICommon.ValType.Image);
    }

    /// <summary>
    /// Runs on every AddReference but reads the _curData taken in _Init, so each run sets the same
    /// texts and lines up the same labels again.
    /// </summary>
    private void _FillBottom()
    {
        UILabel title;
        UILabel content;

        title = nameGo.transform.Find("Title").GetComponent<UILabel>();
        content = nameGo.transform.Find("Content").GetComponent<UILabel>();
        content.text = _curData.Name;
        // Places each content label right after its title's width, so titles of different lengths
        // still line up with their content.
        content.transform.localPosition = new Vector3(title.transform.localPosition.x + title.width, content.transform.localPosition.y, 0);

        title = groupGo.transform.Find("Title").GetComponent<UILabel>();
        content = groupGo.transform.Find("Content").GetComponent<UILabel>();
        // An empty guild name shows the fallback text 75041 instead of a blank.
        content.text = _curData.GuildName == string.Empty ? _GetTextName(75041) : _curData.GuildName;
        content.transform.localPosition = new Vector3(title.transform.localPosition.x + title.width, content.transform.localPosition.y, 0);

        title = groupJobGo.transform.Find("Title").GetComponent<UILabel>();
        content = groupJobGo.transform.Find("Content").GetComponent<UILabel>();
        content.text = _curData.GuildName == string.Empty ? _GetTextName(75041) : _curData.GuildName;
        content.transform.localPosition = new Vector3(title.transform.localPosition.x + title.width, content.transform.localPosition.y, 0);
    }

    /// <summary>
    /// Syncs the four slots with the current tab's lineup. It first destroys cached models whose
    /// hero left the lineup. Then, for each slot, it loads a new model, moves a cached one into
    /// place, or hides the slot's stars and info.
    /// </summary>
    private void _ShowHeroModuels()
    {
        // A null HeroList is treated below as an empty lineup by every check that reads it.
        BaseFormation formation = _curData.FormationList.Find(data => data.Type == (int)_curType);
        List<int> list = new List<int>();

        // Destroys any model whose hero is no longer in the chosen lineup. Removal is done after
        // the loop because a dictionary can't change while it is being enumerated.
        foreach (var kvp in _heroModelIdDic)
        {
            if (formation.HeroList == null || !formation.HeroList.Exists(property => property.TemplateId == kvp.Key))
            {
                list.Add(kvp.Key);
                GameObject.Destroy(kvp.Value);
            }
        }

        for (int i = 0; i < list.Count; i++)
        {
            _heroModelIdDic.Remove(list[i]);
        }

        bool isEmpty = true;

        // Slot i+1 shows the i-th hero of HeroList; a lineup of two, for example, fills Pos1 and
        // Pos2 and clears Pos3 and Pos4.
        for (int i = 0; i < _ENABLED_HERO_NUM; i++)
        {
            Transform trans = _GetRolePosTrans(i + 1);
            GameObject stars = trans.Find("Stars").gameObject;
            GameObject info = trans.Find("Info").gameObject;

            if (formation.HeroList != null && i < formation.HeroList.Count)
            {
                stars.SetActive(true);
                info.SetActive(true);

                if (!_heroModelIdDic.ContainsKey(formation.HeroList[i].TemplateId))
                {
                    // Models are keyed by template ID, so a hero that stays across tabs has its
                    // model moved to the new slot instead of being loaded again.
                    _heroModelPosDic[i + 1] = _SetHero((uint)formation.HeroList[i].TemplateId, trans, i + 1);

                    // The same object goes into both maps, so the slot entry and the template
                    // entry point at one model.
                    _heroModelIdDic[formation.HeroList[i].TemplateId] = _heroModelPosDic[i + 1];
                }
                else
                {
                    GameObject go = _heroModelIdDic[formation.HeroList[i].TemplateId];
                    _heroModelPosDic[i + 1] = go;
                    go.transform.parent = trans;
                    // Must match the offset that _SetHero uses, so a reused model sits where a new
                    // one would.
                    go.transform.localPosition = new Vector3(0, -170, -250);
                }

                _SetHeroInfo(formation.HeroList[i], trans);

                isEmpty = false;
            }
            else
            {
                stars.SetActive(false);
                info.SetActive(false);
                // Slot numbers start at 1, matching the Pos1..Pos4 children.
                _heroModelPosDic[i + 1] = null;
            }
        }
        // Shows the hint text only when no slot holds a hero.
        sign.gameObject.SetActive(isEmpty);
    }

    /// <summary>
    /// Name color and star sprites follow the StarUp row for the hero's Star value, the rank text
    /// comes from the BreakData row for its Rank, and the level is formatted with text 94.
    /// </summary>
    private void _SetHeroInfo(HeroBaseProperty info, Transform trans)
    {
        HeroStruct hs = ViSealedDB<HeroStruct>.Data(info.TemplateId);
        StarUp sp = ViSealedXMLHashDB<StarUp, StarUpCollect>.GetData(info.Star);

        trans.Find("Info/Name").GetComponent<UILabel>().text = string.Format("{0}{1}[-]", UICommon.GetNameColorByRank(sp.Rank, SystemType.item), _GetTextName(hs.NameID));
        trans.Find("Info/Rank").GetComponent<UILabel>().text = UICommon.LightBrownStr + ViSealedXMLHashDB<BreakData, BreakDataCollect>.GetData(info.Rank).Name + "[-]";
        trans.Find("Info/Level").GetComponent<UILabel>().text = string.Format(_GetTextName(94), info.Level);

        List<GameObject> stars = UnityAssisstant.GetChildren(trans.Find("Stars").gameObject, "Star");

        _SetStars(stars, sp.StarNum, sp.Rank);
    }

    /// <summary>
    /// Lights the first star slots in the rank's style and grays the rest; with 5 slots and star 3,
    /// slots 0 to 2 get GetStarName(rank) and slots 3 and 4 get HuiXing.
    /// </summary>
    private void _SetStars(List<GameObject> stars, int star, int rank)
    {
        for (int i = 0; i < stars.Count; i++)
        {
            UISprite sprite = stars[i].GetComponent<UISprite>();

            if (i < star)
            {
                sprite.spriteName = UICommon.GetStarName(rank);
            }
            else
            {
                sprite.spriteName = "HuiXing";
            }
        }
    }

    /// <summary>
    /// Loads the prefab named in HeroStruct and parents it under the slot. It is turned 180° about
    /// Y and scaled to 0.75 times the hero's UIScale, so UIScale 2 gives 1.5. It is then put on the
    /// NGUI layer and set playing Idle. Its -170, -250 offset matches the reuse branch in
    /// _ShowHeroModuels.
    /// </summary>
    private GameObject _SetHero(uint roleId, Transform parentTransform, int toPos)
    {
        HeroStruct hs = ViSealedDB<HeroStruct>.Data(roleId);
        string path = hs.PrefabName;

        GameObject goRole = ResourceMoudle.LoadGameObject(path, UICommon.QueryUIShowModeResType(path));

        goRole.SetActive(true);
        goRole.transform.parent = parentTransform;
        goRole.transform.localPosition = new Vector3(0, -170, -250);
        goRole.transform.localEulerAngles = new Vector3(0, 180f, 0);
        goRole.transform.localScale = Vector3.one * hs.UIScale * 0.75f;
        goRole.layer = UnityLayerAndTags.mUnityLayer_NGUI_LayerIndex;
        goRole.name = "Role";

        SkinnedMeshRenderer[] renders = goRole.GetComponentsInChildren<SkinnedMeshRenderer>(true);
        foreach (SkinnedMeshRenderer render in renders)
        {
            render.transform.gameObject.layer = UnityLayerAndTags.mUnityLayer_NGUI_LayerIndex;
            // Sets every child to the NGUI layer so the UI camera draws the whole model; a model
            // with several skinned meshes is walked once for each mesh.
            _SeLayerRecursively(goRole, UnityLayerAndTags.mUnityLayer_NGUI_LayerIndex);
        }

        // The prefab root must carry an Animator; otherwise GetComponent returns null and the Play
        // call throws.
        Animator an = goRole.GetComponent<Animator>();
        an.Play("Idle");

        return goRole;
    }

    /// <summary>
    /// Depth-first: sets the layer on obj, then on every descendant below it.
    /// </summary>
    private void _SeLayerRecursively(GameObject obj, int value)
    {
        obj.layer = value;
        for (var i = 0; i < obj.transform.childCount; ++i)
        {
            var child = obj.transform.GetChild(i);
            _SeLayerRecursively(child.gameObject, value);
        }
    }

    /// <summary>
    /// Slots are found by name, so rolePosInfo needs children named Pos1 to Pos4, each with Stars
    /// and Info children; Find returns null for a name that isn't there.
    /// </summary>
    private Transform _GetRolePosTrans(int pos)
    {
        return rolePosInfo.transform.Find("Pos" + pos);
    }

    /// <summary>
    /// Closes this panel and steps the parent controller back before running the SetData callback,
    /// so the callback runs after the back navigation.
    /// </summary>
    private void _OnClickExit(GameObject go)
    {
        SoundManager.Instance.PlayBtnScrollCloseSound();
        _ClientClose();
        _GetController().GetParent().Back();

        if (_closeBack != null)
        {
            _closeBack();
        }
    }

    /// <summary>
    /// Sends a friend application for this one player, with the ID cast to ulong for the UInt64
    /// list that FriendApply takes.
    /// </summary>
    private void _AddFriendBtnOnClick(GameObject go)
    {
        SoundManager.Instance.PlayButtonClickSound();

        Player player = Player.LocalPlayer;
        List<ulong> ids = new List<ulong>();
        ids.Add((ulong)_curData.PlayerID);

        PlayerClientCellInvoker.FriendApply(player, ids);
    }

    /// <summary>
    /// Opens the chat window first, then passes this player's ID and name to its
    /// SetPrivateOtherData, so the window exists when it gets them.
    /// </summary>
    private void _ChatBtnOnClick(GameObject go)
    {
        SoundManager.Instance.PlayBtnScrollCloseSound();

        cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_ChatMain);

        AllWndInstance.Instance.ChatMainWndIns.Comp.SetPrivateOtherData(_curData.PlayerID, _curData.Name);
    }

    private void _InviteBtnOnClick(GameObject go)
    {
        SoundManager.Instance.PlayButtonClickSound();

        UICommon.ShowMessage(_GetTextName(74));
    }

    private void _ShieldBtnOnClick(GameObject go)
    {
        SoundManager.Instance.PlayButtonClickSound();

        FriendProcessProperty property = new FriendProcessProperty();
        property.TargetPlayerID = _curData.PlayerID;
        property.ProcessType = 2;

        PlayerClientCellInvoker.FriendBlackList(Player.LocalPlayer, property);
    }

    /// <summary>
    /// Only shows the panel; its rows were built once in _Init.
    /// </summary>
    private void _RankBtnOnClick(GameObject go)
    {
        SoundManager.Instance.PlayButtonClickSound();

        rankPanelGo.SetActive(true);
    }

    /// <summary>
    /// Builds a two-column grid from rankTemplete, starting at the template's own y. dir starts at
    /// -1, so the first kept entry goes left and the second right, and then y drops 70. With 5 kept
    /// entries, rows sit at y, y-70 and y-140, and the last row holds one left-hand entry.
    /// </summary>
    private void _SetRankPanel()
    {
        float y = rankTemplete.transform.localPosition.y;
        int dir = -1;
        int num = 0;
        for (int i = 0; i < _curData.RankList.Count; i++)
        {
            // Only these five rank entries get a row; other indices in RankList are skipped.
            if (i == (int)RankIndex.RI_MAIN || i == (int)RankIndex.RI_EXPEDITION || i == (int)RankIndex.RI_TOWER || i == (int)RankIndex.RI_ARENA
                || i == (int)RankIndex.RI_ARENA_DEFENSE)
            {
                GameObject panel = GameObject.Instantiate(rankTemplete);
                panel.transform.parent = rankTemplete.transform.parent;
                panel.transform.localRotation = rankTemplete.transform.localRotation;
                panel.transform.localScale = rankTemplete.transform.localScale;
                // Rows alternate between left (x = -100) and right (x = 100), and y drops 70 after
                // each right-hand entry, giving two columns.
                panel.transform.localPosition = new Vector3(100 * dir, y, 0);
                panel.SetActive(true);

                UILabel title = panel.transform.Find("Rank").GetComponent<UILabel>();
                switch (i)
                {
                    case (int)RankIndex.RI_MAIN: title.text = _GetTextName(76011) + "："; break;
                    case (int)RankIndex.RI_EXPEDITION: title.text = _GetTextName(76012) + "："; break;
                    case (int)RankIndex.RI_TOWER: title.text = _GetTextName(76014) + "："; break;
                    case (int)RankIndex.RI_ARENA: title.text = _GetTextName(76013) + "："; break;
                    case (int)RankIndex.RI_ARENA_DEFENSE: title.text = _GetTextName(76015) + "："; break;
                }

                UILabel value = panel.transform.Find("Value").GetComponent<UILabel>();
                // A stored rank of 0 is shown with the "not owned" text instead of the number.
                value.text = UICommon.LightBrownStr + (_curData.RankList[i] == 0 ? _GetTextName(15043) : _curData.RankList[i] + "") + "[-]";//玩家数据中默认0为未拥有
                // Uses the same title-width alignment as the rows in _FillBottom.
                value.transform.localPosition = new Vector3(title.transform.localPosition.x + title.width, value.transform.localPosition.y, 0);

                dir *= -1;

                if (dir == -1)
                {
                    y -= 70;
                }

                num++;
            }
        }

        // Divider lines start at lineTemplete's own y and step down 70, the same spacing as the
        // rank rows.
        y = lineTemplete.transform.localPosition.y;
        // Puts one divider between each pair of row lines; for example 5 entries make 3 rows, so 2
        // lines.
        num = Mathf.CeilToInt(num / 2f) - 1;
        for (int i = 0; i < num; i++)
        {
            GameObject line = GameObject.Instantiate(lineTemplete);
            line.transform.parent = lineTemplete.transform.parent;
            line.transform.localRotation = lineTemplete.transform.localRotation;
            line.transform.localScale = lineTemplete.transform.localScale;
            line.transform.localPosition = new Vector3(0, y, 0);
            line.SetActive(true);

            y -= 70;
        }
    }

    /// <summary>
    /// Back and close both just hide the panel; the rows stay in place for the next open.
    /// </summary>
    private void _RankPanelBackBtnOnClick(GameObject go)
    {
        SoundManager.Instance.PlayBtnScrollCloseSound();
        rankPanelGo.SetActive(false);
    }
}
