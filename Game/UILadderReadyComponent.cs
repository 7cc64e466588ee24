/*
 * Prepares a tower-challenge screen from the player's saved tower formation and tower state, and
 * starts the challenge. AddReference builds the whole view once: it fills each member slot from
 * UILadderDataMgr's BattleForm hero list and totals the team's fight power. It also fills four
 * buff rows, one paid in diamonds and three in gold, and greys the rows already bought.
 * AddEventListener subscribes to TowerInfo changes so the buy buttons are re-greyed after a
 * purchase, and RemoveEventListener ends that subscription. The challenge button either starts the
 * tower directly or first opens the buff window when the current score earns a bonus.
 */
using System.Collections.Generic;

using UnityEngine;

public class UILadderReadyComponent : BaseSubPanelComp
{
    public GameObject memberBtn;
    public GameObject members;
    public UILabel force;
    public GameObject buffs;
    public GameObject challengeBtn;

    /// <summary>
    /// Each normal/grey atlas pair is chosen per sprite by ownership or equip state. Owned heroes
    /// and equipped items use the normal atlas; the rest use the grey one.
    /// </summary>
    public UIAtlas normalAtlasHeroNew;
    public UIAtlas greyAtlasHeroNew;
    public UIAtlas normalAtlasCommon;
    public UIAtlas greyAtlasCommon;
    public UIAtlas normalAtlas;
    public UIAtlas greyAtlas;
    /// <summary>
    /// Template that FillItem clones when an item container has fewer children than the hero has
    /// equipment slots.
    /// </summary>
    public GameObject itemGo;

    /// <summary>
    /// Grid spacing for cloned item icons. Columns step right by posX and rows step down by posY,
    /// three icons per row.
    /// </summary>
    readonly float posX = 36.8f;
    readonly float posY = -33.3f;

    /// <summary>
    /// The four buff rows, Buff0 to Buff3, found under the buffs object. A row's position in this
    /// list is the buff index sent to the server and tested against BeginBuffFlag.
    /// </summary>
    List<GameObject> _buffs;

    /// <summary>
    /// 存储右下标脚角、边角、中心角、左上角、左下角角标对应关系。
    /// </summary>
    Dictionary<int, Dictionary<ReHeroListCpt.CornerType, string>> _cornerDic;

    /// <summary>
    /// Attached to TowerInfo's callback list in AddEventListener and ended in RemoveEventListener.
    /// While attached, each TowerInfo refresh re-runs _SetBuyBuffBtnsState.
    /// </summary>
    ViAsynCallback<ViReceiveDataNode, object> _TowerInfoRefreshCallback = new ViAsynCallback<ViReceiveDataNode, object>();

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
        // The buff rows must be collected before _InitBuffs and _SetBuyBuffBtnsState run, because
        // both loop over _buffs. InitCornerDic must likewise run before _InitMembersAndForce,
        // which reads _cornerDic through FillCornerAndKuang.
        _buffs = new List<GameObject>();
        for (var i = 0; i < 4; i++)
        {
            _buffs.Add(buffs.transform.Find("Buff" + i).gameObject);
        }
        InitCornerDic();
        _InitMembersAndForce();
        _InitBuffs();
        _SetBuyBuffBtnsState();

        // Loads the shared top bar with the currency display and title. Its back button returns to
        // the parent window.
        UICommon.LoadTopTitle(transform, ETopType.E_Diamond_Gold_Tower, "JiuTianTizi", _BackBtnOnClick, null);
    }



    public override void AddEventListener()
    {
        base.AddEventListener();
        UIEventListener.Get(memberBtn).onClick = _MemberBtnOnClick;
        UIEventListener.Get(challengeBtn).onClick = _ChallengeBtnOnClick;

        Player.LocalPlayer.Property.TowerInfo.CallbackList.Attach(_TowerInfoRefreshCallback, _OnTowerInfoRefreshCallBack);
    }

    public override void RemoveEventListener()
    {
        base.RemoveEventListener();
        // Ending the callback detaches the TowerInfo subscription, so the panel stops reacting to
        // tower updates while its listeners are removed.
        _TowerInfoRefreshCallback.End();
    }

    void _OnTowerInfoRefreshCallBack(uint eventID, ViReceiveDataNode node, object oldObject)
    {
        _SetBuyBuffBtnsState();
    }

    void _BackBtnOnClick(GameObject go)
    {
        _GetController().GetParent().Back();
    }

    #region 阵容
    void _InitMembersAndForce()
    {
        // Slot i shows hero i of the formation. Slots beyond the hero count are drawn as empty
        // "add" slots. If there are more heroes than slots, the extra heroes get no slot but still
        // count toward the total force below.
        List<GameObject> list = UnityAssisstant.GetChildren(members, "Member");
        List<int> heros = UIDataMgr.Ins.UILadderDataMgr.BattleForm.HeroList;
        for (int i = 0; i < list.Count; i++)
        {
            ReHeroListTemplateView cpt = list[i].transform.Find("Item").GetComponent<ReHeroListTemplateView>();

            bool isHasHero = i < heros.Count;

            var heroIcon = cpt.HeroIcon;
            // The hero art is shown as a tall 128x512 strip cropped to the horizontal middle of
            // the texture. It covers u from 0.372 to 0.627 and the full height.
            heroIcon.height = 512;
            heroIcon.width = 128;
            heroIcon.uvRect = new Rect(0.372f, 0.0f, 0.255f, 1f);

            cpt.JinDuContainer.SetActive(false);

            if (isHasHero)
            {
                ReHero info;
                UIDataMgr.Ins.HeroDataMgr.GetMyHeroInfo(ViSealedDB<HeroStruct>.Data(heros[i]), out info);
                UICommon.GetTextureByName(heroIcon, info.Hero.YuanHua, info.IsOwn);
                cpt.Normal.transform.Find("Add").gameObject.SetActive(false);

                UISprite s = cpt.Job;
                s.gameObject.SetActive(true);
                s.spriteName = UICommon.GetHeroClassSprNameByType((HeroStruct.DefinitionTypeEnum)info.Hero.DefinitionType);
                if (info.IsOwn)
                {
                    s.atlas = normalAtlasCommon;
                }
                else
                {
                    s.atlas = greyAtlasCommon;
                }

                s = cpt.Element;
                s.gameObject.SetActive(true);
                s.spriteName = UICommon.GetHeroElementSpr(info.Hero.ElementType);
                if (info.IsOwn)
                {
                    s.atlas = normalAtlasCommon;
                }
                else
                {
                    s.atlas = greyAtlasCommon;
                }

                cpt.LblName.text = string.Format("{0}{1}[-]", UICommon.GetNameColorByRank(info.StarUpData.Rank, SystemType.item), _GetTextName(info.Hero.NameID));
                cpt.LblJinDu.text = info.BreakData.Name;
                cpt.LblLevel.text = info.CurLevel.ToString();
                // Three-digit levels above 100 get tighter letter spacing. For example, level 101
                // gives 1.01 > 1, so the spacing is -2. Level 100 gives exactly 1.0 and keeps
                // spacing 0.
                if (info.CurLevel / 100.0f > 1.0f)
                {
                    cpt.LblLevel.spacingX = -2;
                }
                else
                {
                    cpt.LblLevel.spacingX = 0;
                }

                cpt.LblZiZhi.text = string.Format("{0}{1}", _GetTextName(16019), info.Hero.AttributeID);
                cpt.spShen.gameObject.SetActive(true);
                // Only the first badge reflects the hero's preview ID. The other two always pass
                // 0, which GetColorStr turns into the "Hui_Cheng_" prefix.
                SetFaShen(cpt.spShen, ReHeroHelper.GetCurrPreviewIDByRehero(info), 0);
                cpt.SpSheng.gameObject.SetActive(true);
                SetFaShen(cpt.SpSheng, 0, 1);
                cpt.spJue.gameObject.SetActive(true);
                SetFaShen(cpt.spJue, 0, 2);
                cpt.StarIcons[0].transform.parent.parent.gameObject.SetActive(true);
                FillStar(info.StarUpData, info.IsOwn, cpt.StarIcons);
                cpt.ItemsContainer.SetActive(true);
                FillItem(info, cpt.ItemsContainer);

                FillCornerAndKuang(info.StarUpData, info.BreakData, cpt, info.IsOwn);
            }
            else
            {
                // An empty slot shows the placeholder texture and the add marker, and clears every
                // hero-specific label and badge. Passing null to FillCornerAndKuang applies the
                // rank-2 side frames and hides every other decoration.
                UICommon.GetTextureByName(heroIcon, "YinZi", true);
                cpt.Normal.transform.Find("Add").gameObject.SetActive(true);

                cpt.Job.gameObject.SetActive(false);
                cpt.Element.gameObject.SetActive(false);
                cpt.LblName.text = string.Empty;
                cpt.LblJinDu.text = string.Empty;
                cpt.LblLevel.text = string.Empty;
                cpt.LblZiZhi.text = string.Empty;
                cpt.spShen.gameObject.SetActive(false);
                cpt.SpSheng.gameObject.SetActive(false);
                cpt.spJue.gameObject.SetActive(false);
                cpt.StarIcons[0].transform.parent.parent.gameObject.SetActive(false);
                cpt.ItemsContainer.SetActive(false);
                FillCornerAndKuang(null, null, cpt, false);
            }
        }
        int totalForce = 0;
        // The force sums GetMyHeroFightPower for every formation hero, whether or not it fits in a
        // slot. The total is then formatted as an image-style number into text entry 15597.
        for (int i = 0; i < heros.Count; i++)
        {
            var hero = (HeroProperty)LocalPlayerControler.Instance.LocalPlayer.GetHero(heros[i]);
            totalForce += UIDataMgr.Ins.HeroDataMgr.GetMyHeroFightPower(heros[i]);
        }
        force.text = string.Format(_GetTextName(15597), UICommon.GetFightValueStr(totalForce, UICommon.ValType.Image));
    }

    /// <summary>
    /// 初始化右下标脚角、边角、中心角、左上角、左下角角标对应关系。
    /// rank = 2 Green, rank = 3 Blue, rank = 4 Purple, rank = 5 Orange, rank = 6 Red
    /// </summary>
    private void InitCornerDic()
    {
        // Clearing an existing map before re-adding keys lets this run again without
        // Dictionary.Add throwing on duplicate ranks.
        if (_cornerDic != null)
        {
            _cornerDic.Clear();
        }
        else
        {
            _cornerDic = new Dictionary<int, Dictionary<ReHeroListCpt.CornerType, string>>();
        }

        Dictionary<ReHeroListCpt.CornerType, string> cornerDic1 = new Dictionary<ReHeroListCpt.CornerType, string>();
        cornerDic1.Add(ReHeroListCpt.CornerType.Kuang, "LvKuang1");
        cornerDic1.Add(ReHeroListCpt.CornerType.BottomFrame, "LvKuang2");
        cornerDic1.Add(ReHeroListCpt.CornerType.Point, "LvKuang3");
        cornerDic1.Add(ReHeroListCpt.CornerType.SmallZS, "LvKuang4");
        cornerDic1.Add(ReHeroListCpt.CornerType.BigZS, "LvKuang5");

        _cornerDic.Add(2, cornerDic1);

        Dictionary<ReHeroListCpt.CornerType, string> cornerDic2 = new Dictionary<ReHeroListCpt.CornerType, string>();
        cornerDic2.Add(ReHeroListCpt.CornerType.Kuang, "LanKuang1");
        cornerDic2.Add(ReHeroListCpt.CornerType.BottomFrame, "LanKuang2");
        cornerDic2.Add(ReHeroListCpt.CornerType.Point, "LanKuang3");
        cornerDic2.Add(ReHeroListCpt.CornerType.SmallZS, "LanKuang4");
        cornerDic2.Add(ReHeroListCpt.CornerType.BigZS, "LanKuang5");

        _cornerDic.Add(3, cornerDic2);

        Dictionary<ReHeroListCpt.CornerType, string> cornerDic3 = new Dictionary<ReHeroListCpt.CornerType, string>();
        cornerDic3.Add(ReHeroListCpt.CornerType.Kuang, "ZiKuang1");
        cornerDic3.Add(ReHeroListCpt.CornerType.BottomFrame, "ZiKuang2");
        cornerDic3.Add(ReHeroListCpt.CornerType.Point, "ZiKuang3");
        cornerDic3.Add(ReHeroListCpt.CornerType.SmallZS, "ZiKuang4");
        cornerDic3.Add(ReHeroListCpt.CornerType.BigZS, "ZiKuang5");

        _cornerDic.Add(4, cornerDic3);

        Dictionary<ReHeroListCpt.CornerType, string> cornerDic4 = new Dictionary<ReHeroListCpt.CornerType, string>();
        cornerDic4.Add(ReHeroListCpt.CornerType.Kuang, "ChengKuang1");
        cornerDic4.Add(ReHeroListCpt.CornerType.BottomFrame, "ChengKuang2");
        cornerDic4.Add(ReHeroListCpt.CornerType.Point, "ChengKuang3");
        cornerDic4.Add(ReHeroListCpt.CornerType.SmallZS, "ChengKuang4");
        cornerDic4.Add(ReHeroListCpt.CornerType.BigZS, "ChengKuang5");
        _cornerDic.Add(5, cornerDic4);

        Dictionary<ReHeroListCpt.CornerType, string> cornerDic5 = new Dictionary<ReHeroListCpt.CornerType, string>();
        cornerDic5.Add(ReHeroListCpt.CornerType.Kuang, "HongKuang1");
        cornerDic5.Add(ReHeroListCpt.CornerType.BottomFrame, "HongKuang2");
        cornerDic5.Add(ReHeroListCpt.CornerType.Point, "HongKuang3");
        cornerDic5.Add(ReHeroListCpt.CornerType.SmallZS, "HongKuang4");
        cornerDic5.Add(ReHeroListCpt.CornerType.BigZS, "HongKuang5");
        _cornerDic.Add(6, cornerDic5);

        Dictionary<ReHeroListCpt.CornerType, string> cornerDic6 = new Dictionary<ReHeroListCpt.CornerType, string>();
        cornerDic6.Add(ReHeroListCpt.CornerType.Kuang, "JinKuang1");
        cornerDic6.Add(ReHeroListCpt.CornerType.BottomFrame, "JinKuang2");
        cornerDic6.Add(ReHeroListCpt.CornerType.Point, "JinKuang3");
        cornerDic6.Add(ReHeroListCpt.CornerType.SmallZS, "JinKuang4");
        cornerDic6.Add(ReHeroListCpt.CornerType.BigZS, "JinKuang5");
        // Rank 7 is also mapped, so ranks 2 through 7 resolve. Any other rank makes
        // FillCornerAndKuang return early.
        _cornerDic.Add(7, cornerDic6);
    }

    /// <summary>
    /// Ownership picks the atlas: true gives the normal atlas, false the grey one.
    /// </summary>
    private UIAtlas GetHeroNewAtlas(bool bo)
    {
        if (bo)
            return normalAtlasHeroNew;
        return greyAtlasHeroNew;
    }

    /// <summary>
    /// Builds the sprite name as a colour prefix plus a suffix chosen by type: 0 gives "Shen", 1
    /// "Sheng" and 2 "Jue". Types outside 0 to 2 leave the sprite untouched. For example, value 3
    /// with type 2 gives "Zi_Jue", and value 0 with type 0 gives "Hui_Cheng_Shen". A value with no
    /// prefix, such as -1 or 6, yields the bare suffix.
    /// </summary>
    private void SetFaShen(UISprite sprit, int value, int type)
    {
        if (type < 0 || type > 2)
            return;

        if (value <= 0)
        {
            switch (type)
            {
                case 0:
                    sprit.spriteName = GetColorStr(value) + "Shen";
                    break;
                case 1:
                    sprit.spriteName = GetColorStr(value) + "Sheng";
                    break;
                case 2:
                    sprit.spriteName = GetColorStr(value) + "Jue";
                    break;
            }
            return;
        }

        switch (type)
        {
            case 0:
                sprit.spriteName = GetColorStr(value) + "Shen";
                break;
            case 1:
                sprit.spriteName = GetColorStr(value) + "Sheng";
                break;
            case 2:
                sprit.spriteName = GetColorStr(value) + "Jue";
                break;
        }
    }

    /// <summary>
    /// Levels 0 to 5 map to colour prefixes. Any other level returns an empty prefix.
    /// </summary>
    string GetColorStr(int level)
    {
        switch (level)
        {
            case 0:
                return "Hui_Cheng_";
            case 1:
                return "Lv_";
            case 2:
                return "Lan_";
            case 3:
                return "Zi_";
            case 4:
                return "Cheng_";
            case 5:
                return "Hong_";
        }
        return string.Empty;
    }

    /// <summary>
    /// 添加英雄所佩戴的装备
    /// </summary>
    private void FillItem(ReHero info, GameObject goParent)
    {
        GameUnitRankStruct rankStruct = ViSealedDB<GameUnitRankStruct>.Data(info.Hero.ID * 1000 + info.CurRank);
        var temp = rankStruct.Material.Data;

        // Existing children are reused in order, and new ones are only created past childCount.
        // This way repeated fills do not keep adding icons.
        int childCount = goParent.transform.childCount;

        List<NeedItem> lst;
        GetNeedItems(info, out lst);

        GameObject go;
        int i = 0;
        for (; i < lst.Count; i++)
        {
            if (i < childCount)
            {
                go = goParent.transform.GetChild(i).gameObject;
            }
            else
            {
                go = GameObject.Instantiate(itemGo) as GameObject;
                go.transform.parent = goParent.transform;
                // Places icon i in a three-column grid. For example, i = 4 sits at column 1 and
                // row 1, so x = 36.8 and y = -33.3. Because the cloned object is named by its
                // index, later fills find it again by child order.
                go.transform.localPosition = new Vector3((i % 3) * posX, (i / 3) * posY, 0.0f);
                go.transform.localScale = Vector3.one;
                go.transform.localEulerAngles = Vector3.zero;
                go.name = i.ToString();
            }

            go.SetActive(true);

            // Slot i's equipped state comes from IsRankSlotActive(i). The list order from
            // GetNeedItems must therefore match the hero's slot numbering.
            SetIcon(go, lst[i], info.IsRankSlotActive(i), info.CurLevel);
        }

        // Children past the last needed item are hidden rather than destroyed, so a later fill
        // with more items can reuse them.
        for (int j = i; j < childCount; j++)
        {
            goParent.transform.GetChild(j).gameObject.SetActive(false);
        }
    }

    private void SetIcon(GameObject go, NeedItem item, bool isEquip, int level)
    {
        if (go == null)
        {
            return;
        }

        if (item == null)
        {
            return;
        }

        // An icon created on an earlier fill is passed back to the factory. This lets it reuse the
        // existing icon instead of stacking a second one.
        Transform iconTran = go.transform.Find("P_UIRoleItemIcon");

        iconTran = UIItemTempleteFactory.CreateItemTemplete(UICommon.GetConsumeItems(item.Id), new Vector3(0.27f, 0.27f, 0.27f), Vector3.zero, go.transform,
            0, 0, false, string.Empty, string.Empty, string.Empty, string.Empty, iconTran == null ? null : iconTran.gameObject).transform;

        // The icon's collider is disabled so the icon itself does not take clicks.
        iconTran.GetComponent<BoxCollider>().enabled = false;

        UISprite numSpr = GetElement<UISprite>(go, "Add"); //这个是加号。

        if (isEquip)
        {
            UIItemTempleteFactory.GetIcon(((iconTran.gameObject))).atlas = normalAtlas;
            UIItemTempleteFactory.ResetFrame(((iconTran.gameObject)));
            UIItemTempleteFactory.ResetDi(((iconTran.gameObject)));
            numSpr.gameObject.SetActive(false);
        }
        else
        {
            // For an unequipped slot the plus marker appears only when the player holds at least
            // item.Num of the item. It is red when the item's required level exceeds the hero's
            // level, and green otherwise. For example, needing 2 while holding 3, with required
            // level 40 on a level-35 hero, shows the red plus.
            int count = Player.LocalPlayer.GetItemCount(item.Id);
            bool isHigh = count >= item.Num;

            UIItemTempleteFactory.GetIcon(((iconTran.gameObject))).atlas = greyAtlas;
            UIItemTempleteFactory.SetFrameGrey(((iconTran.gameObject)));
            UIItemTempleteFactory.SetDiGrey(((iconTran.gameObject)));
            numSpr.gameObject.SetActive(false);

            if (isHigh)
            {
                numSpr.gameObject.SetActive(true);
                if (item.Level > level)
                {
                    numSpr.spriteName = "JiaHao__hong";
                }
                else
                {
                    numSpr.spriteName = "JiaHao_Lv";
                }
            }
        }
    }

    /// <summary>
    /// 读取英雄需要的装备
    /// </summary>
    private void GetNeedItems(ReHero info, out List<NeedItem> lst)
    {
        // Always returns six entries, one per BreakData slot 1 to 6 in order. So FillItem handles
        // at most six icons.
        lst = new List<NeedItem>();

        NeedItem temp1 = new NeedItem(info.BreakData.SlotItem1, info.BreakData.SlotReqLevel1, info.BreakData.SlotItemNum1);
        lst.Add(temp1);
        NeedItem temp2 = new NeedItem(info.BreakData.SlotItem2, info.BreakData.SlotReqLevel2, info.BreakData.SlotItemNum2);
        lst.Add(temp2);
        NeedItem temp3 = new NeedItem(info.BreakData.SlotItem3, info.BreakData.SlotReqLevel3, info.BreakData.SlotItemNum3);
        lst.Add(temp3);
        NeedItem temp4 = new NeedItem(info.BreakData.SlotItem4, info.BreakData.SlotReqLevel4, info.BreakData.SlotItemNum4);
        lst.Add(temp4);
        NeedItem temp5 = new NeedItem(info.BreakData.SlotItem5, info.BreakData.SlotReqLevel5, info.BreakData.SlotItemNum5);
        lst.Add(temp5);
        NeedItem temp6 = new NeedItem(info.BreakData.SlotItem6, info.BreakData.SlotReqLevel6, info.BreakData.SlotItemNum6);
        lst.Add(temp6);
    }

    /// <summary>
    /// 添加英雄的星级部分的显示
    /// </summary>
    private void FillStar(StarUp star, bool isOwn, UISprite[] sp_array)
    {
        UISprite sp;
        // Star i, counted from 0, gets the rank's star sprite when StarNum > i, and the empty star
        // otherwise. For example, StarNum 3 with five icons lights the first three. Both ownership
        // branches assign the same names, so ownership does not change the stars.
        for (int i = 0; i < sp_array.Length; i++)
        {
            sp = sp_array[i];

            if (isOwn)
            {
                if (star.StarNum > i)
                {
                    sp.spriteName = UICommon.GetStarName(star.Rank);
                }
                else
                {
                    sp.spriteName = UICommon.GetStarName(0);
                }
            }
            else
            {
                if (star.StarNum > i)
                {
                    sp.spriteName = UICommon.GetStarName(star.Rank);
                }
                else
                {
                    sp.spriteName = UICommon.GetStarName(0);
                }
            }
        }
    }

    /// <summary>
    /// 添加对应星级的角标和边框
    /// </summary>
    private void FillCornerAndKuang(StarUp star, BreakData data, ReHeroListTemplateView view, bool isOwn)
    {
        Dictionary<ReHeroListCpt.CornerType, string> cornerDicTemp;
        // A null star, meaning an empty slot, uses the rank-2 set. A rank missing from _cornerDic
        // returns before anything is changed, so the slot keeps whatever decoration it showed
        // before.
        if (star == null)
        {
            cornerDicTemp = _cornerDic[2];
        }
        else
        {
            if (!_cornerDic.TryGetValue(star.Rank, out cornerDicTemp))
            {
                return;
            }
        }

        UISprite sprite = view.CornerLeft;
        sprite.spriteName = cornerDicTemp[ReHeroListCpt.CornerType.Kuang];
        sprite.atlas = GetHeroNewAtlas(isOwn);
        sprite = view.CornerRight;
        sprite.spriteName = cornerDicTemp[ReHeroListCpt.CornerType.Kuang];
        sprite.atlas = GetHeroNewAtlas(isOwn);

        // All optional decorations are hidden first, so a reused slot does not keep ornaments from
        // a higher FrameStyle.
        view.spBottomRightFrame.gameObject.SetActive(false);
        view.spBottomLeftFrame.gameObject.SetActive(false);
        view.spTopLeft.gameObject.SetActive(false);
        view.spTopRight.gameObject.SetActive(false);
        view.spBottomRight.gameObject.SetActive(false);
        view.spBottomLeft.gameObject.SetActive(false);
        view.spBottomZS.gameObject.SetActive(false);
        view.spTopZS.gameObject.SetActive(false);

        if (data == null)
        {
            return;
        }
        // FrameStyle adds decorations cumulatively. Style 2 adds the two bottom frames, style 3
        // also adds the four corner points, style 4 the small bottom ornament, and style 5 the
        // large top ornament. For example, FrameStyle 3 shows the bottom frames and points but
        // neither ornament.
        if (data.FrameStyle >= 2)
        {
            view.spBottomRightFrame.gameObject.SetActive(true);
            view.spBottomLeftFrame.gameObject.SetActive(true);
            view.spBottomRightFrame.spriteName = cornerDicTemp[ReHeroListCpt.CornerType.BottomFrame];
            view.spBottomLeftFrame.spriteName = cornerDicTemp[ReHeroListCpt.CornerType.BottomFrame];
            view.spBottomRightFrame.atlas = GetHeroNewAtlas(isOwn);
            view.spBottomLeftFrame.atlas = GetHeroNewAtlas(isOwn);
        }
        if (data.FrameStyle >= 3)
        {
            view.spTopLeft.gameObject.SetActive(true);
            view.spTopRight.gameObject.SetActive(true);
            view.spBottomRight.gameObject.SetActive(true);
            view.spBottomLeft.gameObject.SetActive(true);
            view.spTopLeft.spriteName = cornerDicTemp[ReHeroListCpt.CornerType.Point];
            view.spTopRight.spriteName = cornerDicTemp[ReHeroListCpt.CornerType.Point];
            view.spBottomRight.spriteName = cornerDicTemp[ReHeroListCpt.CornerType.Point];
            view.spBottomLeft.spriteName = cornerDicTemp[ReHeroListCpt.CornerType.Point];
            view.spTopLeft.atlas = GetHeroNewAtlas(isOwn);
            view.spTopRight.atlas = GetHeroNewAtlas(isOwn);
            view.spBottomRight.atlas = GetHeroNewAtlas(isOwn);
            view.spBottomLeft.atlas = GetHeroNewAtlas(isOwn);
        }
        if (data.FrameStyle >= 4)
        {
            view.spBottomZS.gameObject.SetActive(true);
            view.spBottomZS.spriteName = cornerDicTemp[ReHeroListCpt.CornerType.SmallZS];
            view.spBottomZS.atlas = GetHeroNewAtlas(isOwn);
        }
        if (data.FrameStyle >= 5)
        {
            view.spTopZS.gameObject.SetActive(true);
            view.spTopZS.spriteName = cornerDicTemp[ReHeroListCpt.CornerType.BigZS];
            view.spTopZS.atlas = GetHeroNewAtlas(isOwn);
        }
    }
    #endregion

    #region Buff
    private void _InitBuffs()
    {
        for (int i = 0; i < _buffs.Count; i++)
        {
            string type = string.Empty;
            UILabel itemCostLbl = _buffs[i].transform.Find("Cost/CostValue").GetComponent<UILabel>();
            UILabel infoLbl = _buffs[i].transform.Find("Info").GetComponent<UILabel>();
            // Description text IDs run 77023 to 77026, one per row index.
            infoLbl.text = _GetTextName(77023 + i);
            UILabel infoValueLbl = _buffs[i].transform.Find("InfoValue").GetComponent<UILabel>();
            UILabel nameLbl = _buffs[i].transform.Find("Name").GetComponent<UILabel>();
            // Row 0 is the score buff. It is priced in diamonds from TowerBuyBuffCost and shows
            // TowerBuffScoreTimes as a percentage. Rows 1 to 3 are the attack, defence and life
            // buffs, priced in gold from their BuyWish entry.
            if (i == 0)
            {
                type = "JiFen";
                itemCostLbl.text = ConstValue.TowerBuyBuffCost.Value.ToString();
                UICommon.SetLabEffectByType(itemCostLbl, LabType.ZuanShi);

                infoValueLbl.text = string.Format("{0}{1}%[-]", UICommon.GreenStr, ConstValue.TowerBuffScoreTimes.Value);
                nameLbl.text = _GetTextName(77061);
            }
            else
            {
                switch (i)
                {
                    case 1:
                        type = "Attack";
                        break;
                    case 2:
                        type = "Defend";
                        break;
                    case 3:
                        type = "Life";
                        break;
                }
                BuyWish wish = _GetConstBuyWishByUpType(type);
                // When no matching BuyWish exists, the cost and value labels keep whatever text
                // they already had. The name is still set.
                if(wish != null)
                {
                    itemCostLbl.text = wish.Goldcost.ToString();
                    UICommon.SetLabEffectByType(itemCostLbl, LabType.JinBi);

                    infoValueLbl.text = string.Format("{0}{1}%[-]", UICommon.GreenStr, wish.UpValue);
                }
                nameLbl.text = _GetTextName(77008 + i);
            }
            // Each label is offset by half the other's width so the two sit side by side around
            // the row's centre. NGUI widths are integers, so a 41-wide value label puts the info
            // label at x = -20.
            infoLbl.transform.localPosition = new Vector3(-infoValueLbl.width / 2, infoLbl.transform.localPosition.y, 0);
            infoValueLbl.transform.localPosition = new Vector3(infoLbl.width / 2, infoValueLbl.transform.localPosition.y, 0);

            UISprite goldIcon = _buffs[i].transform.Find("Cost/Icon").GetComponent<UISprite>();
            // The currency icon and cost label are spread the same way, with an extra 5 units on
            // each side as a gap.
            goldIcon.transform.localPosition = new Vector3(-itemCostLbl.width / 2 - 5, goldIcon.transform.localPosition.y, 0);
            itemCostLbl.transform.localPosition = new Vector3(goldIcon.width / 2 + 5, itemCostLbl.transform.localPosition.y, 0);

            UISprite buffIcon = _buffs[i].transform.Find("Icon").GetComponent<UISprite>();
            buffIcon.spriteName = _GetBuffPicName(type);

            GameObject buyBtnGo = _buffs[i].transform.Find("BuyBtn").gameObject;
            UILabel btnLabel = buyBtnGo.transform.Find("Label").GetComponent<UILabel>();
            btnLabel.text = _GetTextName(77027);
            // The click handler finds the row from the button's parent. BuyBtn must therefore stay
            // a direct child of its Buff row.
            UIEventListener.Get(buyBtnGo).onClick = _BuyBuffBtnOnClick;
        }
    }

    private BuyWish _GetConstBuyWishByUpType(string type)
    {
        // Uses only the first TowerBasicData record. It returns the first wish with Type 1 and a
        // matching UpType, or null when none matches.
        BuyWish[] wishArr = ViSealedXMLHashDB<TowerBasicData, TowerBasicDataCollect>.Datas[0].BuyWishSection.BuyWishDatas;
        for (int i = 0; i < wishArr.Length; i++)
        {
            if (wishArr[i].Type == 1 && wishArr[i].UpType == type)
            {
                return wishArr[i];
            }
        }
        return null;
    }

    private string _GetBuffPicName(string type)
    {
        switch (type)
        {
            case "JiFen":
                return "JiFen";
            case "Attack":
                return "GongJi";
            case "Defend":
                return "FangYu";
            case "Life":
                return "ShengMing";
        }
        // Any unrecognised type, including the empty string, falls back to "WenHao".
        return "WenHao";
    }

    /// <summary>
    /// Maps the three stat buff names to LadderBuffType. "JiFen" and any other string give
    /// Type_None.
    /// </summary>
    private LadderBuffType _GetBuffType(string type)
    {
        switch (type)
        {
            case "Attack":
                return LadderBuffType.Type_Atk;
            case "Defend":
                return LadderBuffType.Type_Def;
            case "Life":
                return LadderBuffType.Type_Hp;
        }
        return LadderBuffType.Type_None;
    }

    private bool _GetBuyBuffState(int index)
    {
        // Buff index i is bit i of BeginBuffFlag. For example, index 2 uses mask 4, so a flag of 5
        // (binary 101) reports it bought. Index 1 uses mask 2 and reports not bought.
        int bs = 1 << index;

        if ((Player.LocalPlayer.Property.TowerInfo.BeginBuffFlag.Value & bs) == bs)
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// This only switches bought rows to the grey "bought" look, text 77028. Rows not bought are
    /// left as they are, never reset.
    /// </summary>
    private void _SetBuyBuffBtnsState()
    {
        for (int i = 0; i < _buffs.Count; i++)
        {
            bool isBuy = _GetBuyBuffState(i);
            GameObject buyBtn = _buffs[i].transform.Find("BuyBtn").gameObject;
            if(isBuy)
            {
                UILabel buttonLabel = buyBtn.transform.Find("Label").GetComponent<UILabel>();
                buttonLabel.text = _GetTextName(77028);
                UICommon.SetLabEffectByType(buttonLabel, LabType.GreyButton);
                buyBtn.transform.Find("Background").GetComponent<UISprite>().spriteName = "AnNiuHui";
            }
        }
    }
    #endregion

    void _ChallengeBtnOnClick(GameObject go)
    {
        SoundManager.Instance.PlayUISound(CommonResourceName.UISoundNameIndicator.UISound_scroll_open);

        // An empty formation cannot start a challenge. It shows notice 384 and stops.
        if(UIDataMgr.Ins.UILadderDataMgr.BattleForm.HeroList.Count == 0)
        {
            cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
            AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, _GetTextName(384));
            return;
        }

        LocalPlayerControler.Instance.SweepFloor = 0;

        int score = Player.LocalPlayer.Property.TowerInfo.CurScore.Value;
        int buffUp = 0;
        var scoreDatas = UIDataMgr.Ins.UILadderDataMgr.ScoreForBuffDatas;
        // Takes the Buffup of the last entry, in list order, whose Scorerange the current score
        // reaches. For example, with ranges 100, 300 and 600 giving 1, 2 and 3, a score of 350
        // yields 2. A score below every range leaves 0.
        for (int i = 0;i < scoreDatas.Count;i++)
        {
            if (score >= scoreDatas[i].Scorerange)
            {
                buffUp = scoreDatas[i].Buffup;
            }
        }

        // With no score bonus the tower starts at once with no buff. Otherwise the buff window
        // opens and is given the score and bonus level to finish the start from there.
        if(buffUp == 0)
        {
            PlayerClientCellInvoker.StartTower(Player.LocalPlayer, UIDataMgr.Ins.UILadderDataMgr.BattleForm, (short)LadderBuffType.Type_None);
        }
        else
        {
            _GetController().SwitchToChild(WndModuleDefine.WNDMODULE.WND_BuyBuff);
            AllWndInstance.Instance.BuyBuffWndInstance.Comp.SetScoreBuyBuff(score, buffUp);
        }
    }

    void _BuyBuffBtnOnClick(GameObject go)
    {
        SoundManager.Instance.PlayUISound(CommonResourceName.UISoundNameIndicator.UISound_scroll_open);

        // The row index comes from the button's parent in _buffs. Row 0 is checked against
        // diamonds (YuanBao) and rows 1 to 3 against gold (JinBi).
        int i = _buffs.IndexOf(go.transform.parent.gameObject);
        int playerMoney;
        if (i == 0)
        {
            playerMoney = ConstValue.TowerBuyBuffCost.Value;
            if (playerMoney > Player.LocalPlayer.YuanBao)
            {
                cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
                AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, _GetTextName(287));
                return;
            }
        }
        else
        {
            string type = string.Empty;
            switch (i)
            {
                case 1:
                    type = "Attack";
                    break;
                case 2:
                    type = "Defend";
                    break;
                case 3:
                    type = "Life";
                    break;
            }
            playerMoney = _GetConstBuyWishByUpType(type).Goldcost;
            if (playerMoney > Player.LocalPlayer.JinBi)
            {
                cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
                AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, _GetTextName(72));
                return;
            }
        }
        // The currency check runs before this bought check. A player short of currency therefore
        // sees the shortage notice even for a row already bought.
        if(_GetBuyBuffState(i))
        {
            cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
            AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, _GetTextName(77028));
            return;
        }
        // Sends the row index to the server. The button is re-greyed when the resulting TowerInfo
        // update fires _OnTowerInfoRefreshCallBack.
        PlayerClientCellInvoker.BuyTowerBuff(Player.LocalPlayer, (sbyte)i);
    }

    private void _MemberBtnOnClick(GameObject go)
    {
        SoundManager.Instance.PlayUISound(CommonResourceName.UISoundNameIndicator.UISound_UI_Click);

        // The formation window is given BATTLE_TOWER data before it is switched to, so it opens on
        // the tower formation.
        FormationBaseData data = new FormationBaseData();
        data.FormationType = IntercationType.BATTLE_TOWER;
        AllWndInstance.Instance.FormationWndInstance.SetData(data);
        _GetController().SwitchToChild(WndModuleDefine.WNDMODULE.WND_FORMATION);
    }
    public ViewController GetController()
    {
        return _GetController();
    }
}
