/*
 * Shows one of two global rank boards, ground or sky, taken from the data manager: the leader's
 * hero model and details, a scrolling entry list, and the local player's own rank and score.
 * AddReference loads the title bar, takes the starting board type from the stored battle detail
 * and slides the right panel in, but only on its first call, then calls Init. Init redraws
 * everything from the cached board of the current type. The switch button flips the type and hands
 * over to TryOpenSkyRankWnd, which either requests the board or calls Init again. Clicking or
 * dragging the model loads an extra object for it or rotates it.
 */
using UnityEngine;
using System.Collections.Generic;

public class UISkyRankComponent : BaseSubPanelComp
{
    public GameObject heroBtn;
    public UISprite sign;
    public GameObject info;
    public UILabel forceValue;
    public UILabel topName;
    public UILabel topScore;
    public UILabel selfRank;
    public UILabel selfScore;
    public GameObject switchBtn;
    public UIDragPanelOptimise rankPanel;
    public GameObject none;

    public UIFont goldFont;
    public UIFont silverFont;

    public GameObject right;

    private GameObject _topGo;
    private UITopTitleComp _title;

    public override void Show()
    {
        base.Show();
    }

    public override void Hide()
    {
        base.Hide();
    }

    public override void AddReference()
    {
        base.AddReference();
        _topGo = UICommon.LoadTopTitle(this, ETopType.E_Diamond_Gold, "TianBang", _BackBtnOnClick, null);
        _title = _topGo.GetComponent<UITopTitleComp>();
        // Because of _once, the starting type and the entrance animation happen only on the first
        // AddReference. Later calls keep the type chosen with the switch button.
        if (_once)
        {
            _once = false;
            _curType = (RankType) UIDataMgr.Ins.UISevenVSSevenDataMgr.SevenBattleDetail.RankType;
            _title.ShowTitleMove(0.5f, 0.1f);
            // Width of the UI root in its own units, aspect times manual height. For example,
            // aspect 16/9 and height 720 give 1280, and the panel is pushed right by that much
            // before being tweened back.
            float w = UIFrameCheck.GetUICamera().GetComponent<Camera>().aspect*cWndManager.mUIRootAgentRef.manualHeight;
            Vector3 pos = right.transform.localPosition;
            right.transform.localPosition += new Vector3(w, 0f, 0f);
            // The saved local position is converted to a world point because iTween's MoveTo
            // treats "position" as world space by default.
            iTween.MoveTo(right, iTween.Hash("position", right.transform.parent.TransformPoint(pos),
                "time", 0.7f, "delay", 0.1f));
        }
        Init();
    }

    public override void AddEventListener()
    {
        base.AddEventListener();

        UIEventListener.Get(heroBtn).onClick = _HeroOnClick;
        UIEventListener.Get(heroBtn).onDrag = _HeroOnDrag;
        UIEventListener.Get(switchBtn).onClick = _SwitchBtnOnClick;
    }

    public override void RemoveEventListener()
    {
        base.RemoveEventListener();
    }

    private void _BackBtnOnClick(GameObject go)
    {
        SoundManager.Instance.PlayUISound(CommonResourceName.UISoundNameIndicator.UISound_scroll_close, 150, 1.0f);
        _GetController().GetParent().Back();
    }

    private RankType _curType;
    private GlobalPlayerRankList _curRankList;
    private GameObject _heroModel;
    private GameObject _fsmGo;
    
    private bool _once = true;

    /// <summary>
    /// Redraws from the data manager's cached board for _curType, and if _curType is neither board
    /// the previous _curRankList is reused. The switch button's sprite names the other board, the
    /// one a click goes to.
    /// </summary>
    public void Init()
    {
        var switchSp = switchBtn.transform.Find("Background").GetComponent<UISprite>();
        if (_curType == RankType.RANK_SEVEN_BATTLE_DI)
        {
            UICommon.SetTopTitle(_topGo, "DiBang");
            _curRankList = UIDataMgr.Ins.UISevenVSSevenDataMgr.GroundRank;
            switchSp.spriteName = "QianWangTianBang";
        }
        else if (_curType == RankType.RANK_SEVEN_BATTLE_TIAN)
        {
            UICommon.SetTopTitle(_topGo, "TianBang");
            _curRankList = UIDataMgr.Ins.UISevenVSSevenDataMgr.SkyRank;
            switchSp.spriteName = "QianWangDiBang";
        }

        // An empty board shows the default model from ConstValue and the placeholder sign and
        // hides the leader details. Otherwise entry 0 is taken as the leader.
        if (_curRankList.List.Count == 0)
        {
            _ShowHeroModel(ConstValue.SetImageShow.Value);
            sign.spriteName = "XuWeiYiDai";
            info.SetActive(false);
        }
        else
        {
            GlobalPlayerRank first = _curRankList.List[0];
            _ShowHeroModel(first.Info.Info.ShowID);
            // The sign follows the RankType stored in the list itself, not _curType.
            if (_curRankList.RankType == (sbyte) RankType.RANK_SEVEN_BATTLE_DI)
            {
                sign.spriteName = "DiBangDiYi";
            }
            else if (_curRankList.RankType == (sbyte)RankType.RANK_SEVEN_BATTLE_TIAN)
            {
                sign.spriteName = "TianXiaDiYi";
            }
            info.SetActive(true);
            forceValue.text = UICommon.GetFightValueStr(_curRankList.List[0].Info.Info.FightPower, UICommon.ValType.Image);
            topName.text = string.Format(_GetTextName(77209), _curRankList.List[0].Info.Info.PlayerName);
            topScore.text = string.Format(_GetTextName(77210), _curRankList.List[0].Value);
        }
      
        rankPanel.Begin(_curRankList.List, _OnRefreshRankListCallback);
        rankPanel.ForceScroll(0);

        none.SetActive(_curRankList.List.Count == 0);
        // A SelfRank of 0 is treated as unranked and shows text 15043 in place of a number.
        if (_curRankList.SelfRank == 0)
        {
            selfRank.text = string.Format(_GetTextName(77211), _GetTextName(15043));
        }
        else
        {
            selfRank.text = string.Format(_GetTextName(77211), _curRankList.SelfRank);
        }
        selfScore.text = string.Format(_GetTextName(77212), _curRankList.SelfValue);
    }

    /// <summary>
    /// Fills one row for one entry. Rank is the board's Begin plus the entry's position from
    /// IndexOf, e.g. Begin 1 and index 2 give rank 3, the third frame and flag. Ranks up to 10 use
    /// goldFont, higher ones silverFont.
    /// </summary>
    protected void _OnRefreshRankListCallback(UIDragPanelOptimise _itemPanel, int index, GameObject go, object dataElement)
    {
        GlobalPlayerRank data = (GlobalPlayerRank)dataElement;
        // rank
        var rankTrans = go.transform.Find("Rank");
        int rank = _curRankList.Begin + _curRankList.List.IndexOf(data);
        var rankSp = rankTrans.Find("Sprite").GetComponent<UISprite>();
        var backSp = rankTrans.Find("Back").GetComponent<UISprite>();
        var rankLabel = rankTrans.Find("Label").GetComponent<UILabel>();
        switch (rank)
        {
            case 1:
                rankSp.spriteName = "JinKuang";
                backSp.spriteName = "QiZi_1";
                break;
            case 2:
                rankSp.spriteName = "YinKuang";
                backSp.spriteName = "QiZi_2";
                break;
            case 3:
                rankSp.spriteName = "TongKuang";
                backSp.spriteName = "QiZi_3";
                break;
            default:
                rankSp.spriteName = "HuiKuang";
                backSp.spriteName = "QiZi_4";
                break;
        }
        if (rank > 10)
        {
            rankLabel.bitmapFont = silverFont;
        }
        else
        {
            rankLabel.bitmapFont = goldFont;
        }
        rankLabel.text = rank.ToString();
        // icon
        var iconSp = go.transform.Find("NameIcon").GetComponent<UISprite>();  
        // Badge sprites are numbered from 1, so EquipedBadget 0 maps to HuiZhang_1.
        iconSp.spriteName = "HuiZhang_" + (data.Info.Info.EquipedBadget + 1);
        // name
        go.transform.Find("Name").GetComponent<UILabel>().text = data.Info.Info.PlayerName;
        // vip
        var vip1 = go.transform.Find("Vip/Label").GetComponent<UILabel>();
        vip1.text = UICommon.ConvertVIPText("VIP");
        var vip2 = go.transform.Find("Vip/Num").GetComponent<UILabel>();
        vip2.text = data.Info.Info.VipLv.ToString();
        // Ends the VIP caption against the number: its x is the number's x minus the number's
        // width plus 3, so a wider number pushes the caption further left.
        vip1.transform.localPosition = new Vector3(vip2.transform.localPosition.x - vip2.width + 3, vip1.transform.localPosition.y, 0);
        // level
        var level1 = go.transform.Find("Level").GetComponent<UILabel>();
        level1.text = _GetTextName(77213);
        var level2 = go.transform.Find("LevelValue").GetComponent<UILabel>();
        level2.text = data.Info.Info.Level.ToString();
        // Each value starts where its caption ends, at the caption's x plus its width. The same
        // two variables are reused below for the server, score and force rows.
        level2.transform.localPosition = new Vector3(level1.transform.localPosition.x + level1.width, level2.transform.localPosition.y, 0);
        // server
        level1 = go.transform.Find("Server").GetComponent<UILabel>();
        level1.text = _GetTextName(77215);
        level2 = go.transform.Find("ServerValue").GetComponent<UILabel>();
        level2.text = data.Info.ServerName;
        level2.transform.localPosition = new Vector3(level1.transform.localPosition.x + level1.width, level2.transform.localPosition.y, 0);
        // score
        level1 = go.transform.Find("Score").GetComponent<UILabel>();
        level1.text = _GetTextName(77214);
        level2 = go.transform.Find("ScoreValue").GetComponent<UILabel>();
        level2.text = data.Value.ToString();
        level2.transform.localPosition = new Vector3(level1.transform.localPosition.x + level1.width, level2.transform.localPosition.y, 0);
        // force
        level1 = go.transform.Find("Force").GetComponent<UILabel>();
        level1.text = _GetTextName(77216);
        level2 = go.transform.Find("ForceValue").GetComponent<UILabel>();
        level2.text = UICommon.GetFightValueStr(data.Info.Info.FightPower, UICommon.ValType.Text);
        level2.transform.localPosition = new Vector3(level1.transform.localPosition.x + level1.width, level2.transform.localPosition.y, 0);
        // btn
        var btn = go.transform.Find("CheckBtn").gameObject; 
        btn.transform.Find("Label").GetComponent<UILabel>().text = _GetTextName(77217);
        // The handler is reassigned on every refresh, and the clicked row is later identified by
        // its parent's name.
        UIEventListener.Get(btn).onClick = _CheckBtnOnClick;
    }

    private void _CheckBtnOnClick(GameObject go)
    {
        SoundManager.Instance.PlayUISound(CommonResourceName.UISoundNameIndicator.UISound_scroll_open, 150, 1.0f);
        // The index is parsed from the text after the first '_' in the parent's name, e.g. a
        // parent named Item_4 selects List[4]. The entry is kept in curCheck before that player's
        // info is requested by PlayerID.
        UIDataMgr.Ins.UISevenVSSevenDataMgr.curCheck = _curRankList.List[System.Convert.ToInt32(go.transform.parent.name.Split('_')[1])];
        long id = UIDataMgr.Ins.UISevenVSSevenDataMgr.curCheck.Info.Info.PlayerID;
        PlayerClientCellInvoker.SevenBattleRankInfo(Player.LocalPlayer, id);
    }

    /// <summary>
    /// The old model and its extra object are destroyed first, so if the hero ID has no data or its
    /// prefab fails to load, no model is shown.
    /// </summary>
    private void _ShowHeroModel(int id)
    {
        Destroy(_heroModel);
        Destroy(_fsmGo);

        HeroStruct data = ViSealedDB<HeroStruct>.Data(id);
        if (data == null)
        {
            return;
        }

        _heroModel = ResourceMoudle.LoadGameObject(data.PrefabName, UICommon.QueryUIShowModeResType(data.PrefabName));
        if (_heroModel == null)
        {
            return;
        }
        else
        {
            // Parented under heroBtn so it sits on the click and drag target, and moved with all
            // its children onto this panel's layer.
            _heroModel.transform.parent = heroBtn.transform;
            SeLayerRecursively(_heroModel.gameObject, gameObject.layer);
            _heroModel.gameObject.SetActive(true);
            Animator s = _heroModel.GetComponent<Animator>();
            // AlwaysAnimate keeps the Show animation running even when the renderer would
            // otherwise be culled as not visible.
            s.cullingMode = AnimatorCullingMode.AlwaysAnimate;
            s.Play("Show");

            _heroModel.transform.localPosition = new Vector3(0f, -215f, -300f);
            _heroModel.transform.localEulerAngles = new Vector3(2.5f, 180, 0);
            _heroModel.transform.localScale = Vector3.one * data.UIScale;
        }
    }

    private void SeLayerRecursively(GameObject obj, int value)
    {
        obj.layer = value;
        for (int i = 0; i < obj.transform.childCount; ++i)
        {
            Transform child = obj.transform.GetChild(i);
            SeLayerRecursively(child.gameObject, value);
        }
    }

    /// <summary>
    /// Once a model exists, the first click loads the extra object from the local player's avatar
    /// value and parents it under heroBtn. Later clicks forward to it through ClickUIPerfab. Since
    /// _ShowHeroModel destroys it, a new model gets a new one.
    /// </summary>
    private void _HeroOnClick(GameObject go)
    {
        if (_fsmGo == null && _heroModel != null)
        {
            _fsmGo = UICommon.LoadFsm((uint)Player.LocalPlayer.Property.Avartar.Value, _heroModel);
            _fsmGo.transform.parent = heroBtn.transform;
            _fsmGo.SetActive(true);
        }
        else
        {
            UICommon.ClickUIPerfab(_fsmGo);
        }
    }

    /// <summary>
    /// Turns the model 6 degrees about Y per drag event, whatever the drag length: left and right
    /// drags turn opposite ways, and a purely vertical drag does nothing.
    /// </summary>
    private void _HeroOnDrag(GameObject go, Vector2 delta)
    {
        if(delta.x < 0)
        {
            _heroModel.transform.Rotate(new Vector3(0, 6, 0));
        }
        else if(delta.x > 0)
        {
            _heroModel.transform.Rotate(new Vector3(0, -6, 0));
        }        
    }

    /// <summary>
    /// Only the type changes here. The redraw goes through the data manager, which either requests
    /// the new board or, when its cached copy is fresh, calls Init on this open window.
    /// </summary>
    private void _SwitchBtnOnClick(GameObject go)
    {
        SoundManager.Instance.PlayUISound(CommonResourceName.UISoundNameIndicator.UISound_UI_Click, 150, 1.0f);
        if (_curType == RankType.RANK_SEVEN_BATTLE_DI)
        {
            _curType = RankType.RANK_SEVEN_BATTLE_TIAN;
        }
        else
        {
            _curType = RankType.RANK_SEVEN_BATTLE_DI;
        }
        UIDataMgr.Ins.UISevenVSSevenDataMgr.TryOpenSkyRankWnd(_curType);
    }
}
