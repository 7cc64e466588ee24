/*
 * Builds a scrolling list of activities for the selected tab. It asks the activity data model for
 * that tab's activities and clones a hidden template row for each one, spacing the rows 178 units
 * apart. Each row is styled as open or locked based on task progress, VIP level and the model's
 * own open check. AddReference drives setup: Init wires the tabs and title, FillContent builds the
 * rows, and then a one-off slide-in animation plays. Tab clicks change the model's current tab and
 * rebuild the list, while row clicks and the public Open methods set the model's current activity
 * and switch the controller to the matching child window. This component owns the row clones and
 * the lazily loaded atlases, and Clean destroys them.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class ActivityCptNew : BaseSubPanelComp
{
    /// <summary>
    /// Tab toggles. Init wires each one's click handler and shows it only when its content list in
    /// the activity data model is non-empty.
    /// </summary>
    public GameObject _tab1;
    public GameObject _tab2;
    public GameObject _tab3;

    /// <summary>
    /// Hidden template row. RefreshTemplateView clones it once per activity, and FillIcon expects
    /// each clone to carry an ActivityCptTemplateView, a GotoBtn and a child named spMultiple.
    /// </summary>
    public GameObject _item;
    /// <summary>
    /// Container the row clones are parented to. ResetListPostion scrolls by moving it and finds
    /// rows among its children by name.
    /// </summary>
    public GameObject _parent;
    public UIScrollView _view;
    /// <summary>
    /// Read only in Init, which copies its atlas into NormalAtlas. NormalAtlasCommonSprite supplies
    /// normalAtlasCommon the same way.
    /// </summary>
    public UISprite NormalAtlasSprite;
    public UISprite NormalAtlasCommonSprite;
    /// <summary>
    /// Disabled by PlayITweenEffect while the rows slide in, and enabled again one second later by
    /// BoxColliderEnable.
    /// </summary>
    public BoxCollider BoxCollider;

    /// <summary>
    /// SetTextureByName looks up the row background in UIActivityNewBGAtlas first and falls back to
    /// UIActivityNewBG2Atlas. NormalGreyAtlas is the RightBg atlas for rows that are not open.
    /// </summary>
    public UIAtlas UIActivityNewBGAtlas;
    public UIAtlas UIActivityNewBG2Atlas;
    public UIAtlas NormalGreyAtlas;

    private bool _isFilled = false;
    private UITopTitleComp _title;
    private GameObject _theLastBtn;


    private UIAtlas normalAtlasCommon;

    private UIAtlas NormalAtlas;
    private UIAtlas grayAtlas;
    private UIAtlas _grayAtlas
    {
        get { return grayAtlas; }
    }

    /// <summary>
    /// Vertical distance between row slots. Row i sits at y = -i * 178, so the fourth row (i = 3)
    /// is at -534. StartMoveToEffect repeats the same 178 as a literal.
    /// </summary>
    private readonly int _itemGap = 178;

    /// <summary>
    /// Activities of the current tab, refilled by GetActivitys on each RefreshTemplateView. Entry i
    /// here matches row i in _itemGoList, and the click and Open handlers look activities up in
    /// this list.
    /// </summary>
    List<Activity> _curActivityList = new List<Activity>();
    List<GameObject> _itemGoList = new List<GameObject>();

    /// <summary>
    /// Loads the item icon atlas prefab on first use. Clean destroys it and resets the field, so
    /// the next access loads it again.
    /// </summary>
    protected UIAtlas _normalItemAtlas
    {
        get
        {
            if (normalItemAtlas == null)
            {
                normalItemAtlas = ResourceMoudle.LoadGameObject("UIItemAtlas", ResType.T_UIWnd).GetComponent<UIAtlas>();
            }
            return normalItemAtlas;
        }
    }
    private UIAtlas normalItemAtlas;

    /// <summary>
    /// Grey counterpart of _normalItemAtlas, used for reward item icons of activities that are not
    /// open. It is loaded on first use and destroyed by Clean.
    /// </summary>
    protected UIAtlas _greyItemAtlas
    {
        get
        {
            if (greyItemAtlas == null)
            {
                greyItemAtlas = ResourceMoudle.LoadGameObject("UIItemGreyAtlas", ResType.T_UIWnd).GetComponent<UIAtlas>();
            }
            return greyItemAtlas;
        }
    }
    private UIAtlas greyItemAtlas;

    /// <summary>
    /// Grey common atlas for non-item reward icons of closed activities. It is loaded lazily like
    /// the item atlases and destroyed by Clean.
    /// </summary>
    protected UIAtlas _greyAtlasCommon
    {
        get
        {
            if (greyAtlasCommon == null)
            {
                greyAtlasCommon = ResourceMoudle.LoadGameObject("UICommonGrayAtlas", ResType.T_UIWnd).GetComponent<UIAtlas>();
            }
            return greyAtlasCommon;
        }
    }
    private UIAtlas greyAtlasCommon;

    /// <summary>
    /// Parent of the current row's goto button, reassigned for each open row in FillIcon before its
    /// corner marker is added. redPointPostion is the marker position passed along with it.
    /// </summary>
    Transform redPointContainer;
    Vector3 redPointPostion = new Vector3(419, 19.6f, 0);

    bool _isFirst = false;
    /// <summary>
    /// Set by the first PlayITweenEffect, so the entry animation runs once for this component's
    /// lifetime even though every AddReference schedules it.
    /// </summary>
    bool HadPlay = false;

    //=====================
    // Command
    //=====================
    public override void AddReference()
    {
        // Order matters here. Init creates _title and reads the atlases that the rows use, and
        // PlayITweenEffect needs both the title and the rows that FillContent builds.
        base.AddReference();
        Init();

        FillContent();
        _isFilled = true;
        // Cancelling first keeps repeated AddReference calls from queuing several runs. The zero
        // delay still defers the animation until Unity next processes invokes, which is after the
        // rows are built.
        CancelInvoke("PlayITweenEffect");
        Invoke("PlayITweenEffect", 0f);
    }

    public override void AddEventListener()
    {
        base.AddEventListener();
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

    void OnDestroy()
    {
        // Clean destroys the row clones and the lazily loaded atlases before the serialized
        // references are dropped.
        Clean();

        NormalAtlasSprite = null;
        NormalAtlasCommonSprite = null;
        UIActivityNewBGAtlas = null;
        UIActivityNewBG2Atlas = null;
        NormalGreyAtlas = null;

        normalAtlasCommon = null;
        NormalAtlas = null;
    }
    protected override void _ClientClose()
    {
        base._ClientClose();
        // Destroys the item icon atlas immediately, rather than at frame end as the Destroy in
        // Clean does.
        if (normalItemAtlas != null)
        {
            DestroyImmediate(normalItemAtlas.gameObject);
        }
    }

#region Computed Properties
#endregion

#region Logic

    private void Init()
    {
        // Copies the atlases off the two serialized sprites. SetViewOpenState and
        // SetRewardIconByType use them for open rows.
        NormalAtlas = NormalAtlasSprite.atlas;
        normalAtlasCommon = NormalAtlasCommonSprite.atlas;
        UIEventListener.Get(_tab1).onClick = OnClickTab1;
        UIEventListener.Get(_tab2).onClick = OnClickTab2;
        UIEventListener.Get(_tab3).onClick = OnClickTab3;

        // A tab is shown only when the data model has content for it, so an empty tab cannot be
        // selected from this panel.
        if (UIDataMgr.Ins.ActivityDataNew.Tab1Content.Count == 0)
        {
            _tab1.SetActive(false);
        }
        else
        {
            _tab1.SetActive(true);
        }
        if (UIDataMgr.Ins.ActivityDataNew.Tab2Content.Count == 0)
        {
            _tab2.SetActive(false);
        }
        else
        {
            _tab2.SetActive(true);
        }

        if (UIDataMgr.Ins.ActivityDataNew.Tab3Content.Count == 0)
        {
            _tab3.SetActive(false);
        }
        else
        {
            _tab3.SetActive(true);
        }



        SetLab(_tab1, _GetTextName(366));
        SetLab(_tab2, _GetTextName(367));
        SetLab(_tab3, _GetTextName(15360));
        // The title variant depends on the tab that is current when the panel is set up. The first
        // tab gets one title name and every other tab gets the other.
        if (UIDataMgr.Ins.ActivityDataNew.CurTab == ActivityTab.tabOne)
        {

            _title = UICommon.LoadTopTitle(transform, ETopType.E_Diamond_Gold, "LiLian", OnClickExit, null).GetComponent<UITopTitleComp>();
        }
        else
        {
            _title = UICommon.LoadTopTitle(transform, ETopType.E_Diamond_Gold, "TelvarelJi", OnClickExit, null).GetComponent<UITopTitleComp>();
        }
    }

    /// <summary>
    /// Each tab has two labels: one under Background for the unselected state and one under
    /// Checkmark for the selected state. Both get the same text, each with its matching style.
    /// </summary>
    private void SetLab(GameObject go, string str)
    {
        UILabel lab = GetElement<UILabel>(go, "Background/Label");
        lab.text = str;
        UICommon.SetLabEffectByType(lab, LabType.UnSelectTab);
        lab = GetElement<UILabel>(go, "Checkmark/Label");
        lab.text = str;
        UICommon.SetLabEffectByType(lab, LabType.SelectTab);
    }

    /// <summary>
    /// Rebuilds the list for the current tab with the scroll view back at its start. The panel is
    /// moved to y 154 and its clip offset is set to the opposite amount, so the visible window
    /// stays in place while the content starts at the top.
    /// </summary>
    private void FillContent()
    {
        _view.ResetPosition();
        _view.panel.transform.localPosition = new Vector3(0f, 154f, 0f);
        _view.panel.clipOffset = new Vector2(0, -154f);
        // Hides the existing rows and the template before RefreshTemplateView destroys and
        // rebuilds them.
        SetListStatue();
        _item.SetActive(false);
        RefreshTemplateView();
    }

    /// <summary>
    /// Destroys all previous rows and clones a fresh one per activity. Because the list is cleared
    /// first, the Count &lt;= i branch instantiates on every iteration. Each clone is named with
    /// its activity Id, which OnClickItem and ResetListPostion rely on.
    /// </summary>
    public void RefreshTemplateView()
    {
        foreach (GameObject go in _itemGoList)
        {
            if (go != null)
            {
                // Destroy is deferred to the end of the frame, so the old rows remain children of
                // _parent until then.
                GameObject.Destroy(go);
            }
        }

        _itemGoList.Clear();

        // Fills _curActivityList by reference with the activities of the current tab.
        UIDataMgr.Ins.ActivityDataNew.GetActivitys(ref _curActivityList);

        for (int i = 0; i < _curActivityList.Count; i++)
        {
            GameObject go;
            if (_itemGoList.Count <= i)
            {
                go = Instantiate(_item) as GameObject;
                _itemGoList.Add(go);
            }

            go = _itemGoList[i];
            go.name = _curActivityList[i].Id.ToString();
            go.transform.parent = _parent.transform;
            go.transform.localEulerAngles = Vector3.zero;
            go.transform.localScale = Vector3.one;
            // Stacks rows downward by _itemGap. With 178, rows 0, 1 and 2 land at y = 0, -178 and
            // -356.
            go.transform.localPosition = new Vector3(0, -i * _itemGap, 0f);
            FillIcon(go, _curActivityList[i]);
            go.SetActive(true);

        }

    }

    /// <summary>
    /// Styles one row in this order: background sprite, goto button, then corner marker and
    /// multiple badge if open, reward text, opening time or task requirement, remaining attempts,
    /// and finally the open or grey colours.
    /// </summary>
    private void FillIcon(GameObject btnGo, Activity ac)
    {
        // A row is open only when the needed task is finished, the VIP level is high enough and
        // the model's open check passes. The open-time label below checks only the model and task
        // conditions, so a row closed by VIP level alone still shows its opening time.
        bool isOpen = IsOpen(ac);
        ActivityCptTemplateView view = btnGo.GetComponent<ActivityCptTemplateView>();
        // With its collider disabled, the background sprite takes no clicks.
        view.Di.GetComponent<BoxCollider>().enabled = false;
        UISprite tex = view.Di;
        SetTextureByName(tex, ac.Pic, isOpen);
        GameObject btn = view.GotoBtn;
        btn.SetActive(true);


        // The multiple badge starts hidden. It is shown only for open activities whose double
        // reward rate for their type is above 1.
        GameObject AddMulti = btnGo.transform.Find("spMultiple").gameObject;
        AddMulti.SetActive(false);
        // Closed rows get the grey button sprite and no corner marker. Open rows get the goto
        // sprite and text 131.
        if (!isOpen)
        {
            UICommon.SetButtonSpr(btn, "AnNiuHui");
        }
        else
        {
            UICommon.SetButtonSpr(btn, "GotoAnNiu");
            view.Label.text = _GetTextName(131);

            redPointContainer = btn.transform.parent;
            // Each XiTong / XiTongType pair listed maps to one corner marker kind. XiTong 1 is
            // split into four markers by XiTongType 1 to 4, while the other systems use XiTongType
            // 0. Pairs not listed get no marker and no badge.
            if (ac.XiTong == 1 && ac.XiTongType == 1)
            {
                CornerMaskManager.Instance.AddCornerMaker(redPointContainer, redPointPostion, ECornerMark.eLiLianDaLuoJinCi, "-1");
                AddMulti.SetActive(Player.LocalPlayer.GetDoubleRewardRate(DoubleRewardType.TYPE_DALUO) > 1);
            }
            else if (ac.XiTong == 1 && ac.XiTongType == 2)
            {
                AddMulti.SetActive(Player.LocalPlayer.GetDoubleRewardRate(DoubleRewardType.TYPE_LEIYU) > 1);
                CornerMaskManager.Instance.AddCornerMaker(redPointContainer, redPointPostion, ECornerMark.eLiLianLeiYu, "-1");
            }
            else if (ac.XiTong == 1 && ac.XiTongType == 3)
            {
                AddMulti.SetActive(Player.LocalPlayer.GetDoubleRewardRate(DoubleRewardType.TYPE_LINGSHOU) > 1);
                CornerMaskManager.Instance.AddCornerMaker(redPointContainer, redPointPostion, ECornerMark.eLiLianLinShouGu, "-1");
            }
            else if (ac.XiTong == 1 && ac.XiTongType == 4)
            {
                AddMulti.SetActive(Player.LocalPlayer.GetDoubleRewardRate(DoubleRewardType.TYPE_BAILONG) > 1);
                CornerMaskManager.Instance.AddCornerMaker(redPointContainer, redPointPostion, ECornerMark.eLiLianBaiLongDian, "-1");
            }
            else if (ac.XiTong == 5 && ac.XiTongType == 0)
            {
                CornerMaskManager.Instance.AddCornerMaker(redPointContainer, redPointPostion, ECornerMark.eLiLianLieShouZhan, "-1");
            }
            else if (ac.XiTong == 8 && ac.XiTongType == 0)
            {
                AddMulti.SetActive(Player.LocalPlayer.GetDoubleRewardRate(DoubleRewardType.TYPE_TOWER) > 1);
                CornerMaskManager.Instance.AddCornerMaker(redPointContainer, redPointPostion, ECornerMark.eLiLianJiuTianTi, "-1");
            }
            else if (ac.XiTong == 2 && ac.XiTongType == 0)
            {
                AddMulti.SetActive(Player.LocalPlayer.GetDoubleRewardRate(DoubleRewardType.TYPE_ARENA) > 1);
                CornerMaskManager.Instance.AddCornerMaker(redPointContainer, redPointPostion, ECornerMark.eLiLianWuDaoHui, "-1");
            }
            else if (ac.XiTong == 9 && ac.XiTongType == 0)
            {
                CornerMaskManager.Instance.AddCornerMaker(redPointContainer, redPointPostion, ECornerMark.eLiLianLinLuJiZhan, "-1");
            }
            else if (ac.XiTong == 10 && ac.XiTongType == 0)
            {
                AddMulti.SetActive(Player.LocalPlayer.GetDoubleRewardRate(DoubleRewardType.TYPE_SKY_MONSTER) > 1);
                CornerMaskManager.Instance.AddCornerMaker(redPointContainer, redPointPostion, ECornerMark.eSkyMonster, "-1");
            }
            else if (ac.XiTong == 11 && ac.XiTongType == 0)
            {
                CornerMaskManager.Instance.AddCornerMaker(redPointContainer, redPointPostion, ECornerMark.eSevenArena, "-1");
            }
        }

        // The click handler is assigned to every row, open or closed. OnClickItem repeats the open
        // and task checks and shows a notice instead of opening.
        UIEventListener.Get(btn).onClick = OnClickItem;

        UILabel lblRewardStr = view.LblRewardPrompt;
        lblRewardStr.text = _GetTextName(ac.UIText1ID);

        UILabel lblOpenTime = view.OpenTime;
        // Text priority: if the model says the activity is closed, show the configured
        // opening-time text; else if the needed task is unfinished, show a grey prompt with the
        // task's chapter; otherwise show the opening-time text again. If the task row is missing,
        // the label keeps its previous text.
        if (!UIDataMgr.Ins.ActivityDataNew.IsOpen(ac))
        {
            lblOpenTime.text = GetShowInfo(_GetTextName(ac.UIText2ID), ac.OpenTime);
        }
        else if (!Player.LocalPlayer.Property.FinishTask.Contain(new ViStreamInt32(ac.NeedTask)))
        {
            TaskTableData taskInfo = UIDataMgr.Ins.TaskBusinessData.GetTask(ac.NeedTask);
            if (taskInfo != null)
            {
                lblOpenTime.text = "[b4b4b4]" + string.Format(_GetTextName(90100060), taskInfo.ChapterID) + "[-]";
            }
        }
        else
        {
            lblOpenTime.text = GetShowInfo(_GetTextName(ac.UIText2ID), ac.OpenTime);
        }

        // The remaining-attempts label is hidden for activity ids 10002, 10005, 10006 and 10009
        // and for closed rows. For other ids it shows GetCanJoinTimes through text 296.
        UILabel lblJoinTimes = view.JoinTimes;
        lblJoinTimes.gameObject.SetActive(true);
        string times = GetCanJoinTimes(ac);
        if (ac.Id != 10002 && ac.Id != 10006 && ac.Id != 10005)
        {
            lblJoinTimes.gameObject.SetActive(true);
            lblJoinTimes.text = "[dfbe86]" + string.Format(_GetTextName(296), GetCanJoinTimes(ac)) + "[-]";
            if (isOpen)
            {
                lblJoinTimes.gameObject.SetActive(true);
            }
            else
            {
                lblJoinTimes.gameObject.SetActive(false);
            }
        
        }
        else
        {
            lblJoinTimes.gameObject.SetActive(false);
        }
        if(ac.Id==10009)
        {
            lblJoinTimes.gameObject.SetActive(false);
        }

        //灵路讨伐
        if (ac.XiTong == 9)
        {
            var times2 = UIDataMgr.Ins.ExpeditionModel.GetRemainNum();
            string str;
            // For example, 0 remaining of a maximum of 3 formats red as 0/3, and 2 remaining
            // formats green as 2/3.
            if (times2 <= 0)
            {
                str = string.Format("[ff0000]{0}/{1}[-]", times2, UIDataMgr.Ins.ExpeditionModel.UseNumMax);
            }
            else
            {
                str = string.Format("[00ff00]{0}/{1}[-]", times2, UIDataMgr.Ins.ExpeditionModel.UseNumMax);
            }

            lblJoinTimes.text = "[dfbe86]" + string.Format(_GetTextName(296), str) + "[-]";
        }
        else if (ac.XiTong == 10)
        {
            var times2 = UIDataMgr.Ins.SkyMonsterModel.GetTelvarelLiNum();
            string str;
            // Red or green follows the flag from the model; the numbers shown are the current
            // TelvarelLi over the maximum.
            if (!times2)
            {
                str = string.Format("[ff0000]{0}/{1}[-]", Player.LocalPlayer.TelvarelLi, ConstValue.TelvarelLiMax.Value);
            }
            else
            {
                str = string.Format("[00ff00]{0}/{1}[-]", Player.LocalPlayer.TelvarelLi, ConstValue.TelvarelLiMax.Value);
            }
            lblJoinTimes.text = "[dfbe86]" + string.Format(_GetTextName(90112540), str) + "[-]";
        }

        // Applied last so the open or grey colours override whatever the template carried.
        SetViewOpenState(view, isOpen);
    }

    /// <summary>
    /// Looks the sprite up in the first background atlas and otherwise uses the second. The early
    /// return triggers only when the second atlas field is null. Rows that are not open are tinted
    /// green instead of white.
    /// </summary>
    void SetTextureByName(UISprite tex, string name, bool isNormal = true)
    {
        UIAtlas atlas = null;
        if (UIActivityNewBGAtlas.GetSprite(name) != null)
        {
            atlas = UIActivityNewBGAtlas;
        }
        else
        {
            atlas = UIActivityNewBG2Atlas;
        }

        if (atlas == null)
        {
            return;
        }

        tex.atlas = atlas;
        tex.spriteName = name;
        if (isNormal)
        {
            tex.color = Color.white;
        }
        else
        {
            tex.color = Color.green;
        }
    }

  

    /// <summary>
    /// Fills the {0} and {1} placeholders of text with the start and end hours of the first
    /// comma-separated range in str. For example, "10:00-12:00,20:00-22:00" gives "10" and "12".
    /// Later ranges are ignored, a first range without a dash (including an empty str) returns text
    /// unchanged, and text without {0} is returned as is.
    /// </summary>
    string GetShowInfo(string text, string str)
    {
        if (text.Contains("{0}"))
        {
            string[] data = str.Split(',');
            for (int i = 0; i < data.Length; i++)
            {
                string[] data2 = data[i].Split('-');
                if (data2.Length < 2)
                {
                    return text;
                }

                string[] timeStr1 = data2[0].Split(':');
                string[] timeStr2 = data2[1].Split(':');

                return string.Format(text, timeStr1[0], timeStr2[0]);
            }
        }
        else
        {
            return text;
        }
        return text;
    }

    /// <summary>
    /// Places a reward icon at pos_x and returns the width it takes plus a 4-unit gap, so a caller
    /// can advance pos_x. Item rewards are fixed at 35 wide and return 39. Other resource types use
    /// the cost icon at pixel-perfect size scaled by 0.9, so a 40-wide icon returns 36 + 4 = 40. A
    /// missing item row leaves width at 0 and returns 4.
    /// </summary>
    int SetRewardIconByType(ActivityCptTemplateView view, Item item, UISprite sprite, int pos_x, bool is_open)
    {
        int width = 0;
        if (sprite == null)
        {
            // When no sprite is passed in, a new icon is cloned from the template RewardIcon under
            // RewardIconContainer.
            sprite = NGUITools.AddChild(view.RewardIconContainer, view.RewardIcon.gameObject).GetComponent<UISprite>();
        }
        if (sprite != null)
        {
            sprite.gameObject.SetActive(true);
            sprite.transform.localPosition = new Vector3(pos_x, sprite.transform.localPosition.y, sprite.transform.localPosition.z);

            ResValueType itemType = (ResValueType)item.Type;
            if (itemType == ResValueType.RES_VALUE_ITEM)
            {
                ItemStruct item_data = ViSealedDB<ItemStruct>.Data(item.ID);
                if (item_data != null)
                {
                    sprite.atlas = is_open ? _normalItemAtlas : _greyItemAtlas;
                    sprite.spriteName = item_data.GetIcon(0);
                    sprite.transform.localScale = Vector3.one;
                    sprite.height = 35;
                    sprite.width = 35;
                    width = 35;
                }
            }
            else
            {
                sprite.atlas = is_open ? normalAtlasCommon : _greyAtlasCommon;
                sprite.spriteName = UICommon.GetCostIcon(itemType);
                sprite.MakePixelPerfect();

                sprite.transform.localScale = new Vector3(0.9f, 0.9f, 1f);
                // The int cast truncates: 0.9 * 33 = 29.7 becomes 29.
                width = (int)(sprite.transform.localScale.x * sprite.width);
            }
        }
        return width + 4;
    }

    /// <summary>
    /// Open rows get a white-to-gold label gradient, the normal RightBg atlas and a warm reward
    /// prompt colour. Closed rows get white-to-grey, NormalGreyAtlas and a grey prompt.
    /// </summary>
    void SetViewOpenState(ActivityCptTemplateView view, bool is_open)
    {
        if (is_open)
        {
            view.Label.gradientTop = UICommon.GetColorByNum(255, 255, 255);
            view.Label.gradientBottom = UICommon.GetColorByNum(255, 240, 140);

            view.RightBg.atlas = NormalAtlas;

            view.LblRewardPrompt.color = UICommon.GetColorByNum(255, 232, 202);
        }
        else
        {
            view.Label.gradientTop = UICommon.GetColorByNum(255, 255, 255);
            view.Label.gradientBottom = UICommon.GetColorByNum(179, 179, 179);

            view.RightBg.atlas = NormalGreyAtlas;

            view.LblRewardPrompt.color = UICommon.GetColorByNum(180, 180, 180);
        }
    }

    /// <summary>
    /// All three conditions must hold. VIP level is compared with &gt;=, so a level equal to ac.Vip
    /// is enough.
    /// </summary>
    bool IsOpen(Activity ac)
    {
        bool isOpen = true;
        if (Player.LocalPlayer.Property.FinishTask.Contain(new ViStreamInt32(ac.NeedTask))
            && Player.LocalPlayer.Property.VIPLevel.Value >= ac.Vip
            && UIDataMgr.Ins.ActivityDataNew.IsOpen(ac))
        {
            isOpen = true;
        }
        else
        {
            isOpen = false;
        }
        return isOpen;
    }

    /// <summary>
    /// Only deactivates the current rows. RefreshTemplateView destroys them afterwards.
    /// </summary>
    void SetListStatue()
    {
        for (int i = 0; i < _itemGoList.Count; i++)
        {
            _itemGoList[i].SetActive(false);
        }
    }

    /// <summary>
    /// Returns the attempts text for a row by activity Id. Ids without a case, as well as 10006 and
    /// 20002, give "0/0". Some sources return ready-formatted strings; others return numbers turned
    /// into strings by concatenating "".
    /// </summary>
    string GetCanJoinTimes(Activity ac)
    {
        string times = "0/0";
        const string FORMAT_WORD = "[00ff00]{0}/{1}[-]";
        const string RED_FORMAT_WORD = "[ff0000]{0}/{1}[-]";
        switch (ac.Id)
        {
            case 10001:
                times = UIDataMgr.Ins.TrialDataNew.GetCanJoinTimes(ac);
                break;
            case 10002:
                times = UIDataMgr.Ins.LingZang.GetCanJoinTimes() + "";
                break;
            case 10003:
                times = UIDataMgr.Ins.TrialDataNew.GetCanJoinTimes(ac);
                break;
            case 10004:
                times = UIDataMgr.Ins.TrialDataNew.GetCanJoinTimes(ac);
                break;
            case 10005:
                times = UIDataMgr.Ins.MonsterHuntData.GetCanJoinTimes(ac) + "";
                break;
            case 10006:
                break;
            case 20001:
                times = UIDataMgr.Ins.ArenaDataNew.GetCanJoinTimes + "";
                break;
            case 20002:
                break;
            case 10008:
                times = UIDataMgr.Ins.TrialDataNew.GetCanJoinTimes(ac) + "";
                break;
            case 20008:
                times = UIDataMgr.Ins.UISevenVSSevenDataMgr.GetCanJoinTimes()+"";
                break;
            case 20006:
                // For 20006 the maximum is the VIP level's GodMonsterNum plus bought attempts, and
                // remaining is that maximum minus used attempts. With 3 from VIP, 2 bought and 5
                // used it shows red 0/5; with 1 used it shows green 4/5.
                var vipData = ViSealedXMLDB<VIPDatalist>.GetData().GetDataByLevel(Player.LocalPlayer.Property.VIPLevel);
                var reset = Player.LocalPlayer.GetControlProperty(ControlType.CONTROL_TYPE_GOD_MONSTER);
                int Max = vipData.GodMonsterNum + reset.BuyCount;
                int useNum = Max - reset.UseCount;
                times = useNum <= 0 ? RED_FORMAT_WORD : FORMAT_WORD;
                times = string.Format(times, useNum, Max);
                break;
        }
        return times;
    }

#endregion

#region Event Handlers
    /// <summary>
    /// Both exit paths destroy the rows and atlases before asking the parent controller to go back.
    /// </summary>
    void OnClickExit(GameObject go)
    {
        SoundManager.Instance.PlayBtnScrollCloseSound();
        Clean();
        _GetController().GetParent().Back();
    }

    public void Back()
    {
        Clean();
        _GetController().GetParent().Back();
    }

    /// <summary>
    /// Clicking the tab that is already selected only plays the click sound. Otherwise the model's
    /// tab changes, the list is rebuilt and the switch sound plays.
    /// </summary>
    void OnClickTab1(GameObject go)
    {
        SoundManager.Instance.PlayButtonClickSound();
        if (UIDataMgr.Ins.ActivityDataNew.CurTab == ActivityTab.tabOne)
        {
            return;
        }
        UIDataMgr.Ins.ActivityDataNew.CurTab = ActivityTab.tabOne;
        FillContent();
        SoundManager.Instance.PlayUISound(CommonResourceName.UISoundNames[34], 150, 1);
    }

    public void OnClickTab2(GameObject go)
    {
        SoundManager.Instance.PlayButtonClickSound();
        if (UIDataMgr.Ins.ActivityDataNew.CurTab == ActivityTab.tabTwo)
        {
            return;
        }
        UIDataMgr.Ins.ActivityDataNew.CurTab = ActivityTab.tabTwo;
        FillContent();
        SoundManager.Instance.PlayUISound(CommonResourceName.UISoundNames[34], 150, 1);

    }

    void OnClickTab3(GameObject go)
    {
        SoundManager.Instance.PlayButtonClickSound();
        if (UIDataMgr.Ins.ActivityDataNew.CurTab == ActivityTab.tabThree)
        {
            return;
        }
        UIDataMgr.Ins.ActivityDataNew.CurTab = ActivityTab.tabThree;
        FillContent();
        SoundManager.Instance.PlayUISound(CommonResourceName.UISoundNames[34], 150, 1);
    }

    void OnClickItem(GameObject go)
    {
        SoundManager.Instance.PlayButtonClickSound();
        // The clicked object is the goto button, and its parent must be the row named with the
        // activity Id in RefreshTemplateView. int.Parse throws if that name is not numeric.
        int id = int.Parse(go.transform.parent.name);
        Activity ac = _curActivityList.Find(delegate(Activity obj) { return obj.Id == id; });
        // CurActivity is set before the checks, so it changes even when the activity cannot be
        // opened.
        UIDataMgr.Ins.ActivityDataNew.CurActivity = ac;
        SoundManager.Instance.PlayUISound(CommonResourceName.UISoundNames[34], 150, 1);
        // Follows the label logic in FillIcon: a closed activity shows notice 363, and an
        // unfinished task shows the chapter prompt. VIP level is not checked here.
        if (!UIDataMgr.Ins.ActivityDataNew.IsOpen(ac))
        {
            cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
            AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, _GetTextName(363));
            return;
        }

        if (!Player.LocalPlayer.Property.FinishTask.Contain(new ViStreamInt32(ac.NeedTask)))
        {
            TaskTableData taskInfo = UIDataMgr.Ins.TaskBusinessData.GetTask(ac.NeedTask);
            cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
            AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, string.Format(UICommon.GetTextName(90100060), taskInfo.ChapterID));
            return;
        }

        // Routes by XiTong. Most systems switch the controller to a child window. XiTong 2 and 9
        // go through a request on their data model, XiTong 7 only shows a notice, XiTong 10 also
        // needs its function unlocked, and XiTong 11 is handed to its data manager. Unlisted
        // values do nothing.
        if (ac.XiTong == 1)
        {
            _GetController().SwitchToChild(WndModuleDefine.WNDMODULE.WND_DALUOJINCHI);
        }
        else if (ac.XiTong == 2)//武道会
        {
            UIDataMgr.Ins.ArenaDataNew.RequestArenaBaseInfo(_GetController());
        }
        else if (ac.XiTong == 4)//灵藏
        {
            _GetController().SwitchToChild(WndModuleDefine.WNDMODULE.WND_ReLingZang);
        }
        else if (ac.XiTong == 5)
        {
            _GetController().SwitchToChild(WndModuleDefine.WNDMODULE.WND_MonsterHunt);
        }
        else if (ac.XiTong == 7)//秘境
        {
            cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
            AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, _GetTextName(15662));

        }
        else if (ac.XiTong == 8)//禁塔
        {
            _GetController().SwitchToChild(WndModuleDefine.WNDMODULE.WND_Ladder);
        }
        else if (ac.XiTong == 9)//灵路
        {
            UIDataMgr.Ins.ExpeditionModel.ReqExpeditionInfo();
        }
        else if (ac.XiTong == 10)//野怪
        {
            //野怪活动
            if (ReHeroHelper.CheckOpenFunctionState(OpenFunctionType.SkyMonster))
            {
                _GetController().SwitchToChild(WndModuleDefine.WNDMODULE.WND_UISkyMonsterWnd);
            }
        }
        else if (ac.XiTong == 11)
        {
            UIDataMgr.Ins.UISevenVSSevenDataMgr.TryOpenSevenVSSevenWnd();
        }
    }

    /// <summary>
    /// Switches without setting CurActivity, unlike the Open methods below, which look the activity
    /// up first.
    /// </summary>
    public void OpenLieShouZhan()
    {
        _GetController().SwitchToChild(WndModuleDefine.WNDMODULE.WND_MonsterHunt);
    }

    /// <summary>
    /// Returns the first activity in the current list whose XiTong equals type and, when xiTongType
    /// is positive, whose XiTongType also matches. The default of -1, and also 0, match on XiTong
    /// only. ac is reset after each miss, so no match returns null.
    /// </summary>
    Activity GetActivityByType(int type, int xiTongType = -1)
    {
        Activity ac = null;
        for (int i = 0; i < _curActivityList.Count; i++)
        {
            ac = _curActivityList[i];
            if (xiTongType > 0)
            {
                if (ac.XiTong == type && ac.XiTongType == xiTongType)
                {
                    break;
                }
                ac = null;
            }
            else
            {
                if (ac.XiTong == type)
                {
                    break;
                }
                ac = null;
            }
        }
        return ac;
    }

    /// <summary>
    /// Opens the arena window directly, without the base-info request that OnClickItem and
    /// OpenWuDaoHui use.
    /// </summary>
    public void OpenArena()
    {
        _GetController().SwitchToChild(WndModuleDefine.WNDMODULE.WND_ARENAMAIN);
    }

    /// <summary>
    /// The public Open methods find their activity by XiTong (and by XiTongType for XiTong 1), make
    /// it CurActivity and open the same target as OnClickItem. They return silently when the
    /// current tab has no such activity, and they skip the open and task checks.
    /// </summary>
    public void OpenDaLuoJinChi()
    {
        Activity ac = GetActivityByType(1, 1);
        if (ac == null)
        {
            return;
        }
        UIDataMgr.Ins.ActivityDataNew.CurActivity = ac;
        _GetController().SwitchToChild(WndModuleDefine.WNDMODULE.WND_DALUOJINCHI);
    }

    public void OpenJiuTianTi()
    {
        Activity ac = GetActivityByType(8);
        if (ac == null)
        {
            return;
        }
        UIDataMgr.Ins.ActivityDataNew.CurActivity = ac;
        _GetController().SwitchToChild(WndModuleDefine.WNDMODULE.WND_Ladder);
    }

    public void OpenWuDaoHui()
    {
        Activity ac = GetActivityByType(2);
        if (ac == null)
        {
            return;
        }
        UIDataMgr.Ins.ActivityDataNew.CurActivity = ac;
        UIDataMgr.Ins.ArenaDataNew.RequestArenaBaseInfo(_GetController());
    }

    public void OpenLingluJiZhani()
    {
        Activity ac = GetActivityByType(9);
        if (ac == null)
        {
            return;
        }
        UIDataMgr.Ins.ActivityDataNew.CurActivity = ac;
        UIDataMgr.Ins.ExpeditionModel.ReqExpeditionInfo();
    }

    /// <summary>
    /// XiTongType 1 to 4 of XiTong 1 all open WND_DALUOJINCHI. Only the CurActivity set before the
    /// switch differs between them.
    /// </summary>
    public void OpenLeiYu()
    {
        Activity ac = GetActivityByType(1, 2);
        if (ac == null)
        {
            return;
        }
        UIDataMgr.Ins.ActivityDataNew.CurActivity = ac;
        _GetController().SwitchToChild(WndModuleDefine.WNDMODULE.WND_DALUOJINCHI);
    }

    public void OpenBaiLongDian()
    {
        Activity ac = GetActivityByType(1, 4);
        if (ac == null)
        {
            return;
        }
        UIDataMgr.Ins.ActivityDataNew.CurActivity = ac;
        _GetController().SwitchToChild(WndModuleDefine.WNDMODULE.WND_DALUOJINCHI);
    }

    public void OpenLingShouGu()
    {
        Activity ac = GetActivityByType(1, 3);
        if (ac == null)
        {
            return;
        }
        UIDataMgr.Ins.ActivityDataNew.CurActivity = ac;
        _GetController().SwitchToChild(WndModuleDefine.WNDMODULE.WND_DALUOJINCHI);
    }

    public void OpenHunter()
    {
        Activity ac = GetActivityByType(5);
        if (ac == null)
        {
            return;
        }
        UIDataMgr.Ins.ActivityDataNew.CurActivity = ac;
        _GetController().SwitchToChild(WndModuleDefine.WNDMODULE.WND_MonsterHunt);
    }

    void OnClickBox(GameObject go)
    {

    }
#endregion

    /// <summary>
    /// Releases what this component owns: every row clone and each lazily loaded atlas. The fields
    /// are nulled so the lazy getters reload on next use. Called from the exit handler, Back and
    /// OnDestroy.
    /// </summary>
    void Clean()
    {
        for (int i = 0; i < _itemGoList.Count; i++)
        {
            Destroy(_itemGoList[i]);
        }
        _itemGoList.Clear();

        if (grayAtlas != null)
        {
            Destroy(grayAtlas.gameObject);
            grayAtlas = null;
        }

        if (normalItemAtlas != null)
        {

            Destroy(normalItemAtlas.gameObject);
            normalItemAtlas = null;

        }

        if (greyItemAtlas != null)
        {
            Destroy(greyItemAtlas.gameObject);
            greyItemAtlas = null;
        }

        if (greyAtlasCommon != null)
        {
            Destroy(greyAtlasCommon.gameObject);
            greyAtlasCommon = null;
        }

    }

    /// <summary>
    /// Takes the first queued page from PageTurnMgr.CurPage; an empty queue does nothing. The arena
    /// page goes through the base-info request, and any other page is switched to directly.
    /// </summary>
    public void OpenPage()
    {

        if (PageTurnMgr.CurPage.Count == 0)
        {
            return;
        }
        var page = PageTurnMgr.CurPage[0];
        PageTurnMgr.CurPage.RemoveAt(0);
        if (PageTurnMgr.CurPage.Count == 0)
        {
            PageTurnMgr.CurPage.Clear();
        }

        if (page == WndModuleDefine.WNDMODULE.WND_ARENAMAIN)
        {
            UIDataMgr.Ins.ArenaDataNew.RequestArenaBaseInfo(_GetController());
        }
        else
        {
            _GetController().SwitchToChild(page);
        }

    }

    public ViewController GetController()
    {
        return _GetController();
    }

    /// <summary>
    /// Scrolls so the row for the given activity is in view, then runs CreateWinFinish after 0.2
    /// seconds in every case. Rows at index 0 or 1, and unknown ids (where IndexOf gives -1), leave
    /// the position unchanged.
    /// </summary>
    public void ResetListPostion(int id)
    {
        var index = _curActivityList.IndexOf(_curActivityList.Find(a => { return a.Id == id; }));
        if (index < 2)
        {
            Invoke("CreateWinFinish", 0.2f);
            return;
        }
        float scrolloffset = 0;
        for (int i = 0; i < _parent.transform.childCount; i++)
        {
            // If several children match, the last one wins.
            if (_parent.transform.GetChild(i).name == id.ToString())
            {
                scrolloffset = _parent.transform.GetChild(i).localPosition.y;
            }
        }
        // The container's y becomes half the row's local y, negated, plus 170. For index 4 at -712
        // it is 356 + 170 = 526.
        _parent.transform.localPosition = new Vector3(_parent.transform.localPosition.x, -scrolloffset / 2 + 170, _parent.transform.localPosition.z);
        Invoke("CreateWinFinish", 0.2f);
    }

    void CreateWinFinish()
    {
        OpreationFactroy.Ins.CreateWinFinishExcuteList();
    }


    /// <summary>
    /// Pressing A replays the background fade and the row slide-in.
    /// </summary>
    void Update()
    {
        if (Input.GetKeyUp(KeyCode.A))
        {
            UITexture bg = transform.FindChild("Background/Texture").GetComponent<UITexture>();
            if (bg != null)
            {
                bg.alpha = 0;
                iTween.FadeTo(bg.gameObject, 1, 0.3f);
            }
            StartMoveToEffect();
        }
    }

    /// <summary>
    /// Runs once: it blocks the collider, starts the title and row animations, and re-enables the
    /// collider after one second. That is just after the last row's tween ends at 0.6 + 0.3 = 0.9
    /// seconds.
    /// </summary>
    void PlayITweenEffect()
    {
        if (HadPlay)
        {
            return;
        }
        HadPlay = true;
        BoxCollider.enabled = false;
        _title.ShowTitleMove(0.5f, 0.1f);
        StartMoveToEffect();
        CancelInvoke("BoxColliderEnable");
        Invoke("BoxColliderEnable", 1f);
    }

    void BoxColliderEnable()
    {
        BoxCollider.enabled = true;
    }

    /// <summary>
    /// The first four rows start 1000 units below their slot and tween up to it in world space,
    /// using TransformPoint of the slot, with delays of 0.3, 0.4, 0.5 and 0.6 seconds. For i = 1
    /// the row starts at y -1178 and ends at -178. iTween.Stop first cancels any running tween, so
    /// a replay starts from the reset position. Later rows are placed directly at their slot.
    /// </summary>
    void StartMoveToEffect()
    {
        for (int i = 0; i < _itemGoList.Count; i++)
        {
            iTween.Stop(_itemGoList[i]);
            if (i < 4)
            {
                _itemGoList[i].transform.localPosition = new Vector3(0f, -1000 + i * -178, 0);
                iTween.MoveTo(_itemGoList[i], iTween.Hash("position", _itemGoList[i].transform.parent.TransformPoint(_itemGoList[i].transform.localPosition + new Vector3(0, 1000, 0)), "time", 0.3f, "delay", 0.2f + 0.1f * (i + 1), "easetype", iTween.EaseType.easeOutQuad));
            }
            else
            {
                _itemGoList[i].transform.localPosition = new Vector3(0f, i * -178, 0);
            }
        }
    }
}
