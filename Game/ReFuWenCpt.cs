/*
 * Drives a hero panel with six item slots for the current rank, and a button that activates slots
 * or raises the rank. Slot requirements are read from the hero's current break data into
 * NeedItemList, which shares its order with _itemList and with the hero's slot indices 0 to 5. A
 * click sends a request to the server and records the old fight number, the attribute gains and a
 * pending flag (_isChuanDai or _isTuPo). OnHeroPropertyUpdate later reads these to play effects,
 * floating text and the success window. Floating labels are recycled between a pool and a flying
 * list, and _isBack with delayed SetStatue calls limits how often requests can be sent.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;


/// <summary>
/// 附文界面


/// </summary>

public class ReFuWenCpt:HeroSubUiBase, IUINohero
{
    public GameObject _effectGo;
    public GameObject _jinDuGo;
    public GameObject _showGo;
    public GameObject _itemGos;
    public GameObject _itemGosTop;
    public GameObject _itemGosBottom;
    public GameObject _equipBtn;
    public GameObject _explainBtn;
    public UILabel _tipsLab;
    public GameObject _FeiSecond;

    private ReHero _lastHeroData;//进阶时传递给成功界面的英雄数据

    private int  _lastFightNum;//战力增加的old值
    /// <summary>
    /// Click gate: a click clears it and a delayed SetStatue sets it again, after 1 second for slot
    /// activation or 3 seconds for a rank-up.
    /// </summary>
    private bool _isBack = true;
    /// <summary>
    /// Set when a rank-up request is sent, then read and cleared by the next OnHeroPropertyUpdate
    /// to play the rank-up effect and open the success window.
    /// </summary>
    private bool _isTuPo = false;
    private bool _isChuanDai = false;//装备附文之后会有封印激活效果=》使个label刷新
    /// <summary>
    /// FillItem rewrites this for each inactive slot it draws, so it keeps the value of the last
    /// inactive slot. OnOneKeyEquip uses it to choose between message 15672 and message 80068 when
    /// no slot can be activated.
    /// </summary>
    private bool _isLevelEnough = true;

    /// <summary>
    /// The six slot objects in slot order, built once in Init. Index i here must match
    /// NeedItemList[i] and IsRankSlotActive(i).
    /// </summary>
    private List<GameObject> _itemList;
    /// <summary>
    /// Slots whose activation effect plays when the server update arrives. PlayEquipEffect turns
    /// their effects on, and InitEffectStatue empties the list.
    /// </summary>
    private List<GameObject> _selectItemList = new List<GameObject>();

    /// <summary>
    /// Local positions of the six slots in three columns and two rows. Entries 0 to 2 are the top
    /// row and 3 to 5 the bottom row, indexed by slot number.
    /// </summary>
    private List<Vector3> VectorList = new List<Vector3>() { 
        new Vector3(108, -8.5f),
        new Vector3(246, -8.5f),
        new Vector3(382, -8.5f),
        new Vector3(108, -125.5f, 0),
        new Vector3(246, -125.5f, 0),
        new Vector3(382, -125.5f, 0) };

    /// <summary>
    /// True only until the first non-max FillContent. That first fill shows the slots after a 0.4
    /// second delay through DealWithItem, and later fills draw them at once.
    /// </summary>
    private bool ShowItemOrNot = true;
    public GameObject mNotMax;//普通非满阶显示
    public GameObject mKong;//满阶额外显示


    /// <summary>
    /// Read-only pair of one property and its amount, parsed from one entry of a slot's attribute
    /// string.
    /// </summary>
    struct AttriStruct
    {
        private PropertyIndex _index;
        double _num;
        public AttriStruct(PropertyIndex index, double num)
        {
            _index = index;
            _num = num;
        }
        public PropertyIndex Index
        {
            get { return _index; }
        }
        public double Num
        {
            get { return _num; }
        }
    }

    /// <summary>
    /// Makes the panel display-only. It removes every slot's click handler and add icon, destroys
    /// the equip button's BoxCollider so the button can no longer take clicks, and greys out the
    /// button's sprite and label.
    /// </summary>
    void IUINohero.FixNohero()
    {
        //fix顶部按钮
        for (int i = 0; i < _itemGosTop.transform.childCount; i++)
        {
            UIEventListener.Get(_itemGosTop.transform.GetChild(i).gameObject).onClick = null;
            _itemGosTop.transform.GetChild(i).Find("AddSpr").gameObject.SetActive(false);
        }
        //fix底部按钮
        for (int i = 0; i < _itemGosBottom.transform.childCount; i++)
        {
            UIEventListener.Get(_itemGosBottom.transform.GetChild(i).gameObject).onClick = null;
            _itemGosBottom.transform.GetChild(i).Find("AddSpr").gameObject.SetActive(false);
        }
        UIEventListener.Get(_equipBtn).onClick = null;
        GameObject.Destroy(_equipBtn.GetComponent<BoxCollider>());
        _equipBtn.GetComponentInChildren<UISprite>().spriteName = "AnNiuHui";
        UICommon.SetLabelEffectNewVer(_equipBtn.GetComponentInChildren<UILabel>(), LabType.GreyLabelGradient);
    }

    /// <summary>
    /// True only when all six slot indices report active. It checks a fixed count of 6 and does not
    /// use _itemList.Count.
    /// </summary>
    bool _isFull
    {
        get
        {
            for (int i = 0; i < 6; i++)
            {
                if (_heroData.IsRankSlotActive(i) == false)
                {
                    return false;
                }
            }
            return true;
        }
    }

    //-------------------------------------------------------------基础



    public override void Init()
    {
        // Repeated calls return here, so handlers are attached and missing slots are cloned only
        // once.
        if (_hadInit == true)
        {
            return;
        }
        _hadInit = true;
        base.Init();

        _itemList = new List<GameObject>();
        GameObject itemgo;


        // Clone template for missing slots; Init requires the Top child of _itemGos to have at
        // least one child.
        GameObject temp = _itemGos.transform.Find("Top").GetChild(0).gameObject;
        int _topSize = _itemGosTop.transform.childCount;//顶部按钮的个数
        int _bottomSize = _itemGosBottom.transform.childCount;//底部的个数


        // Slots 0 to 2 go in the top row and 3 to 5 in the bottom row. A missing child is cloned
        // from the first child of the top row and placed at VectorList[i]. The bottom row indexes
        // its children by i - 3, so it reuses a child only when the bottom row holds more than
        // i - 3 children.
        for (int i = 0; i < 6; i++)
        {
            if (i < 3)//上面一排
            {
                if (i < _topSize)//使用已有的第i个
                {
                    itemgo = _itemGosTop.transform.GetChild(i).gameObject;
                    // The position is overwritten even for existing children, so the layout comes
                    // from VectorList and not from the prefab.
                    itemgo.transform.localPosition = VectorList[i];
                    if (itemgo != null)
                    {
                        _itemList.Add(itemgo);
                        UIEventListener.Get(itemgo).onClick = OnClickItem;
                    }
                }
                else
                {
                    GameObject tempGo = GameObject.Instantiate(temp) as GameObject;
                    if (tempGo != null)
                    {
                        tempGo.transform.parent = _itemGosTop.transform;
                        // The name is set to the slot index because OnClickItem turns go.name back
                        // into the index with int.Parse. Existing children keep their own names,
                        // which must also parse to their slot index.
                        tempGo.name = i.ToString();
                        tempGo.transform.localPosition = VectorList[i];
                        tempGo.transform.localScale = Vector3.one;
                        _itemList.Add(tempGo);
                        UIEventListener.Get(tempGo).onClick = OnClickItem;
                    }
                }
            }
            else
            {
                if (i - 3 < _bottomSize)//使用已有的第i个
                {
                    itemgo = _itemGosBottom.transform.GetChild(i - 3).gameObject;
                    itemgo.transform.localPosition = VectorList[i];
                    if (itemgo != null)
                    {
                        _itemList.Add(itemgo);
                        UIEventListener.Get(itemgo).onClick = OnClickItem;
                    }
                }
                else
                {
                    GameObject tempGo = GameObject.Instantiate(temp) as GameObject;
                    if (tempGo != null)
                    {
                        tempGo.transform.parent = _itemGosBottom.transform;
                        tempGo.name = i.ToString();
                        tempGo.transform.localPosition = VectorList[i];
                        tempGo.transform.localScale = Vector3.one;
                        _itemList.Add(tempGo);
                        UIEventListener.Get(tempGo).onClick = OnClickItem;
                    }
                }
            }
        }

        InitFlyWord();
        UIEventListener.Get(_equipBtn).onClick = OnOneKeyEquip;
        UIEventListener.Get(_explainBtn).onClick = OnClickExplain;
        // Init requires a TweenPosition on _itemGosTop, because the component is used here without
        // a null check.
        TweenPosition com = _itemGosTop.GetComponent<TweenPosition>();
        com.onFinished.Add(new EventDelegate(() =>
        { 
            StartCoroutine(ReDraw());//刷新下panel，不然会出现放缩之后还保留着原有轨迹的情况
        }));
    }

    /// <summary>
    /// Waits 0.1 seconds before marking the TeControl panel dirty, so it runs after the
    /// tween-finished callback has returned.
    /// </summary>
    IEnumerator ReDraw()
    {
        yield return new WaitForSeconds(0.1f);
        UIPanel panel = transform.Find("TeControl").GetComponent<UIPanel>();
        panel.SetDirty();
    }
   
    //------点击响应

    private void SetStatue()
    {
        _isBack = true;
    }

    //-------------------------------------------------------------显示


    public override void Show(ReHero reHero)
    {
        _heroData = reHero;
        base.Show(reHero);

        _effectGo.SetActive(false);
        _topGo.SetActive(true);

        FillContent();
    }


    /// <summary>
    /// Takes one of two branches. When no next rank exists, it hides both slot rows, stops their
    /// tweens and shows the max-rank text. Otherwise it shows the slots and sets the button label
    /// to 20007 when all slots are active (rank-up) or to 15682 when they are not (activate).
    /// </summary>
    protected override void FillContent()
    {
        base.FillContent();
        // GetBreakData(CurRank + 1) returning null is what marks the hero as being at max rank.
        if (null == _heroData.GetBreakData(_heroData.CurRank + 1))//满阶
        {
            mNotMax.SetActive(false);
            mKong.SetActive(true);
            ShowItemOrNot = false;//下次不用改变item显示与否状态，因为本次已经不显示了
            TweenPosition tp1 = _itemGosTop.transform.GetComponent<TweenPosition>();
            TweenPosition tp2 = _itemGosBottom.transform.GetComponent<TweenPosition>();
            if (tp1 != null)
            { 
                tp1.enabled = false;
                _itemGosTop.transform.localPosition = Vector3.zero;
                _itemGosTop.SetActive(false);
            }
            if (tp2 != null)
            { 
                tp2.enabled = false;
                _itemGosBottom.transform.localPosition = Vector3.zero;
                _itemGosBottom.SetActive(false);
            }
            mKong.transform.Find("Label").GetComponent<UILabel>().text = ViSealedDB<UITextStruct>.Data(90300030).Name;
        }
        else
        {
            mNotMax.SetActive(true);
            mKong.SetActive(false);
            // Puts the max-rank fade back to full alpha for the next time mKong is shown.
            mKong.transform.GetComponent<TweenAlpha>().from = 1;//出现位置

            if (ShowItemOrNot == true)//刚进入界面时，延迟显示封印阶
            {
                ShowItemOrNot = false;
                Invoke("DealWithItem", 0.4f);
            }
            else
            {
                _itemGosTop.SetActive(true);
                _itemGosBottom.SetActive(true);
                FillItem();
                DealWithTeXiao();
            }


            UILabel label = this.GetElement<UILabel>(_equipBtn, "Label");
            if (_isFull == true)
            {
                label.text = _GetTextName(20007);
            }
            else
            {
                label.text = _GetTextName(15682);
            }
        }
        //设置阶数信息

        UILabel lab = this.GetElement<UILabel>(_jinDuGo, "Nane3");
        // Below max rank, Nane1 shows the current rank name and Nane2 the next one while Nane3 is
        // emptied. At max rank only Nane3 shows the current name.
        if (null != _heroData.GetBreakData(_heroData.CurRank + 1))
        {
            _showGo.SetActive(true);
            lab.text = string.Empty;
            lab = this.GetElement<UILabel>(_showGo, "Nane1");
            lab.text = _heroData.BreakData.Name;
            lab = this.GetElement<UILabel>(_showGo, "Nane2");
            lab.text = _heroData.GetBreakData(_heroData.CurRank + 1).Name;
        }
        else
        {
            _showGo.SetActive(false);
            lab = this.GetElement<UILabel>(_jinDuGo, "Nane3");
            lab.text = _heroData.BreakData.Name;
        }

        Invoke("DealWithNameShow", 0.15f);


        CornerMaskManager.Instance.SetTargetActive(ECornerMark.eHeroFuwen);

        
        // The percentage is the current DominateRate minus the rank-1 DominateRate, plus 1. For
        // example, a rank-1 rate of 5 and a current rate of 12 give 12 - 5 + 1 = 8, shown as "8%".
        _tipsLab.text = string.Format("[dfbe86]{0}[-][87f34b]{1}%[-]", _GetTextName(15674), 
            (_heroData.BreakData.DominateRate - _heroData.GetBreakData(1).DominateRate + 1));
    }

    /// <summary>
    /// Shows the button effect when all slots are active or when at least one slot can be activated
    /// now, and always hides it when GroupNum() is 2. The eligible slots come from NeedItemList, so
    /// the effect reflects the requirements from the last FillItem. A missing "Move" child is
    /// created first through GetBtnEffectGameObject.
    /// </summary>
    public void DealWithTeXiao()
    {
        List<sbyte> list;
        GetData(out list);
        GameObject anniu_ui = GetGo(_equipBtn, "Effect_Anniu");
        Transform anniu = anniu_ui.transform.Find("Move");
        if (null == anniu)
        {
            GetBtnEffectGameObject(anniu_ui);
        }

        if (_heroData.GroupNum() == 2)//群侠不显示一键装备效果
        {
            anniu_ui.SetActive(false);
            return;
        }
        if (_isFull || list.Count != 0)
        {
            anniu_ui.SetActive(true);
        }
        else
        {
            anniu_ui.SetActive(false);
        }
    }
    /// <summary>
    /// Delayed first-time slot display queued by FillContent; it draws the slots without refreshing
    /// the button effect.
    /// </summary>
    private void DealWithItem()
    {
        _itemGosTop.SetActive(true);
        _itemGosBottom.SetActive(true);
        FillItem();//---第一次
    }

    private void DealWithNameShow()
    {
        _FeiSecond.SetActive(true);
    }

    List<NeedItem> NeedItemList = new List<NeedItem>();
    /// <summary>
    /// Rebuilds each slot's icon from NeedItemList, reusing the slot's existing P_UIRoleItemIcon
    /// when present. Active slots show a normal icon with no count. Inactive slots are greyed and
    /// show owned/needed counts with a marker: a green plus when materials are short, a red plus
    /// when the hero's level is too low, and the ready effect (own heroes only) when the slot can
    /// be activated.
    /// </summary>
    private void FillItem()
    {
        // Must run first so that NeedItemList matches the hero's current break data before any
        // index is read.
        GetNeedItems();

        for (int i = 0; i < _itemList.Count; i++)
        {
            Transform material = _itemList[i].transform.Find("P_UIRoleItemIcon");//找到模板
            material = UIItemTempleteFactory.CreateItemTemplete(UICommon.GetConsumeItems(
                NeedItemList[i].Id,
                101,
                0,
                string.Empty), Vector3.one * 0.9f, Vector3.zero, _itemList[i].transform, 0, 0, false, string.Empty,
                string.Empty, string.Empty, string.Empty, material == null ? null : material.gameObject, false).transform;
            material.GetComponent<BoxCollider>().enabled = false;
            material.gameObject.SetActive(true);//显示物品

            UISprite addSpr = this.GetElement<UISprite>(_itemList[i], "AddSpr");
            UILabel numLabel = this.GetElement<UILabel>(_itemList[i], "Num");
            GameObject effect = GetGo(_itemList[i], "Effect");
            effect.SetActive(false);


            bool isActive = _heroData.IsRankSlotActive(i);
            if (isActive == true)
            {
                UIItemTempleteFactory.GetIcon(material.gameObject).atlas = _normalAtlas;
                UIItemTempleteFactory.ResetFrame(material.gameObject);
                UIItemTempleteFactory.ResetDi(material.gameObject);


                addSpr.gameObject.SetActive(false);
                numLabel.gameObject.SetActive(false);

            }
            else
            {

                // Owned count from the local player's inventory, shown against the amount the slot
                // needs.
                int _curMaterialNum_Old = Player.LocalPlayer.GetItemCount(NeedItemList[i].Id);

                bool isFull = NeedItemList[i].MaterialIsFull;
                if (isActive == false)
                {
                    UIItemTempleteFactory.GetIcon(material.gameObject).atlas = _greyAtlas;
                    UIItemTempleteFactory.SetDiGrey(material.gameObject);
                    UIItemTempleteFactory.SetFrameGrey(material.gameObject);
                }
                else
                {
                    UIItemTempleteFactory.GetIcon(material.gameObject).atlas = _normalAtlas;
                    UIItemTempleteFactory.ResetDi(material.gameObject);
                    UIItemTempleteFactory.ResetFrame(material.gameObject);
                }

                addSpr.gameObject.SetActive(false);
                if (isFull == false)
                {
                    addSpr.gameObject.SetActive(true);
                    addSpr.spriteName = "JiaHao_Lv";

                    numLabel.gameObject.SetActive(true);
                    // With 3 owned and 5 needed the label reads "3/5[-]".
                    numLabel.text = string.Format("{0}/{1}[-]", _curMaterialNum_Old, NeedItemList[i].Num);

                    _isLevelEnough = true;
                }
                else
                {
                    numLabel.gameObject.SetActive(true);
                    // Only the owned count is wrapped in the green colour tag, so 5 owned of 5
                    // needed shows green "5" then "/5".
                    numLabel.text = string.Format("{0}{1}[-]/{2}", UICommon.GreenStr, _curMaterialNum_Old, NeedItemList[i].Num);

                    if (NeedItemList[i].Level > _heroData.CurLevel)//等级不足
                    {
                        addSpr.gameObject.SetActive(true);
                        addSpr.spriteName = "JiaHao__hong";
                        _isLevelEnough = false;
                    }
                    else
                    {
                        if (_heroData.IsOwn == true)//玩家自己的英雄才显示可装备
                        {
                            effect.SetActive(true);
                        }
                        _isLevelEnough = true;
                    }
                }
            }
        }
    }

    /// <summary>
    /// Builds six requirements from the current break data, with slot k taking SlotItem(k+1),
    /// SlotReqLevel(k+1) and SlotItemNum(k+1). The order must match _itemList, because both lists
    /// are indexed by slot number.
    /// </summary>
    private void GetNeedItems()
    {
        NeedItemList.Clear();

        NeedItem temp1 = new NeedItem(_heroData.BreakData.SlotItem1, _heroData.BreakData.SlotReqLevel1, _heroData.BreakData.SlotItemNum1);
        NeedItemList.Add(temp1);

        NeedItem temp2 = new NeedItem(_heroData.BreakData.SlotItem2, _heroData.BreakData.SlotReqLevel2, _heroData.BreakData.SlotItemNum2);
        NeedItemList.Add(temp2);

        NeedItem temp3 = new NeedItem(_heroData.BreakData.SlotItem3, _heroData.BreakData.SlotReqLevel3, _heroData.BreakData.SlotItemNum3);
        NeedItemList.Add(temp3);

        NeedItem temp4 = new NeedItem(_heroData.BreakData.SlotItem4, _heroData.BreakData.SlotReqLevel4, _heroData.BreakData.SlotItemNum4);
        NeedItemList.Add(temp4);

        NeedItem temp5 = new NeedItem(_heroData.BreakData.SlotItem5, _heroData.BreakData.SlotReqLevel5, _heroData.BreakData.SlotItemNum5);
        NeedItemList.Add(temp5);

        NeedItem temp6 = new NeedItem(_heroData.BreakData.SlotItem6, _heroData.BreakData.SlotReqLevel6, _heroData.BreakData.SlotItemNum6);
        NeedItemList.Add(temp6);
    }

    /// <summary>
    /// When the slot cannot be activated (materials short, level too low, or already active), it
    /// opens the item source window with the slot, hero, rank, level, item and needed count.
    /// Otherwise it sends a request for this one slot. Before sending, it stores the current fight
    /// number and the slot's attribute gains so the property update can show the difference.
    /// </summary>
    private void OnClickItem(GameObject go)
    {
        if (!_isBack)
        {
            return;
        }
        _isBack = false;
        // Blocks further slot and button clicks for 1 second whichever branch follows.
        Invoke("SetStatue", 1);

        // int.Parse throws if the slot name is not a number, so every slot object must be named by
        // its index.
        int index = int.Parse(go.transform.name);//索引
        NeedItem temp = NeedItemList[index];
        if (null == temp)
        {
            return;
        }

        if (temp.MaterialIsFull == false ||
            temp.Level > _heroData.CurLevel ||
            _heroData.IsRankSlotActive(index))//条件不足，则跳转
        {
            SoundManager.Instance.PlayButtonClickSound();
            cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_ItemSourceWnd);


            AllWndInstance.Instance.ItemSourceWndInstance.Comp.SetFuWenItemData(index,
                                                                                _heroData.Hero.ID,
                                                                                _heroData.CurRank,
                                                                                _heroData.CurLevel,
                                                                                temp.Item,AllWndInstance.Instance.ReHeroMainIns);
            AllWndInstance.Instance.ItemSourceWndInstance.Comp.SetNeedNum(temp.Num);
            return;
        }

        //装备附文成功---飘字特效
        List<sbyte> lst = new List<sbyte>();
        lst.Add((sbyte)index);

        _isChuanDai = true;
        // Captured before the request because OnHeroPropertyUpdate replaces _heroData with the
        // updated hero.
        _lastFightNum = _heroData.FightNum;
        SetAttriData(lst);

        List<GameObject> l = new List<GameObject>();
        l.Add(go);
        SetEquipFuWenData(l);//装备附文----光效

        SoundManager.Instance.PlayUISound(CommonResourceName.UISoundNames[40], 150, 1.0f);
        PlayerClientCellInvoker.ActiveHeroRankSlot(Player.LocalPlayer, _heroData.Hero.ID, lst);
        GameObject effectGO =  GetGo(go, "Effect_ui_tupo_cailiaojihuo");
        // Turning the effect off and then on restarts it even if it was already playing.
        effectGO.SetActive(false);
        effectGO.SetActive(true);
    }

    /// <summary>
    /// When all slots are active, it requests a rank-up, keeps the hero for the success window, and
    /// blocks clicks for 3 seconds. Otherwise it activates every slot GetData finds in one request,
    /// or shows a message when none qualify.
    /// </summary>
    private void OnOneKeyEquip(GameObject go)
    {
        if (!_isBack)
        {
            return;
        }
        _isBack = false;

        if (_isFull == true)//进阶
        {
            SoundManager.Instance.PlayBtnScrollOpenSound();
            Invoke("SetStatue", 3.0f);//阻止及时发包
            _lastHeroData = _heroData;

            _isTuPo = true;
            _lastFightNum = _heroData.FightNum;

            List<sbyte> lst = new List<sbyte>();
            // The rank-up path passes the single value -1 to SetAttriData instead of slot indices.
            lst.Add(-1);
            SetAttriData(lst);
            PlayerClientCellInvoker.QualityUpServant(LocalPlayerControler.Instance.LocalPlayer, _heroData.Hero.ID);
            // Cleared so the coming property update runs only the rank-up branch, even after an
            // earlier slot click has set it.
            _isChuanDai = false;
        }
        else//--------没有进阶
        {
            Invoke("SetStatue", 1);
            List<sbyte> lst;
            GetData(out lst);



            // No slot qualifies. The message depends on _isLevelEnough as left by the last
            // FillItem.
            if (lst.Count == 0)
            {
                SoundManager.Instance.PlayBtnScrollCloseSound();
                if (_isLevelEnough == true)
                {
                    UICommon.ShowMessage(15672);
                }
                else
                {
                    UICommon.ShowMessage(80068);
                }

                return;
            }


            SoundManager.Instance.PlayUISound(CommonResourceName.UISoundNames[40], 150, 1.0f);


            //要装备的发出动画函数



            List<GameObject> t = new List<GameObject>();
            for (int i = 0; i < lst.Count; i++)
            {
                // The values in lst are slot indices, so they pick the matching slot objects whose
                // effects play once the server answers.
                t.Add(_itemList[lst[i]]);
            }
            SetEquipFuWenData(t);//装备附文----特效1

            //装备纹章
            _lastFightNum = _heroData.FightNum;
            _isChuanDai = true;
            //纹章战力值显示
            SetAttriData(lst);

            // Sent last, after the effects are queued and the old fight number and gains are
            // stored, because the reply handler relies on all three.
            PlayerClientCellInvoker.ActiveHeroRankSlot(Player.LocalPlayer, _heroData.Hero.ID, lst);//发包
        }

    }


    private void OnClickExplain(GameObject go)
    {
        SoundManager.Instance.PlayButtonClickSound();
        cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TelvarelJieShuoMing);
    }

    /// <summary>
    /// A slot qualifies when it is inactive, its materials are enough and its required level is at
    /// or below the hero's level. For example, if only slots 1 and 4 pass all three checks, lst is
    /// [1, 4].
    /// </summary>
    private void GetData(out List<sbyte> lst)
    {
        lst = new List<sbyte>();
        for (int i = 0; i < NeedItemList.Count; i++)
        {
            //查询是否允许装备---------------是否激活-----------------是否足够-----等级是否足够
            if (_heroData.IsRankSlotActive(i) == false && NeedItemList[i].MaterialIsFull == true && NeedItemList[i].Level <= _heroData.CurLevel)
            {
                //可以装备
                lst.Add((sbyte)i);
            }
        }
    }


    /// <summary>
    /// Reloads the hero from the data manager and then handles whichever pending flag is set. A
    /// rank-up plays its effect and floating text and opens the success window after 1.5 seconds. A
    /// slot activation shows the fight-number change, floating text and slot effects, then redraws.
    /// Each flag is cleared before it is acted on, so later updates do not replay the effects.
    /// </summary>
    protected override void OnHeroPropertyUpdate(uint eventID, ViStreamInt32 Key, ReceiveDataHeroProperty Value)
    {
        base.OnHeroPropertyUpdate(eventID, Key, Value);
        _heroData = UIDataMgr.Ins.HeroDataMgr.CurHeroInfo;

        if (_isTuPo == true)
        {
            _isTuPo = false;
            PlayTuPoEffect();
            Invoke("OpenUI", 1.5f);
        }
        if (_isChuanDai == true)
        {
            _isChuanDai = false;
            RefreshFightPower();

            PlayPiaoZi();
            PlayEquipEffect();
            FillContent();
        }

        DealWithTeXiao();
        if (AllWndInstance.Instance.GuideControll.GuideComp != null)
        {
            AllWndInstance.Instance.GuideControll.GuideComp.TrigerGuideBySeverMessage();
        }
    }

    /// <summary>
    /// Item changes refresh the hero list and redraw, so owned counts and slot readiness follow the
    /// inventory.
    /// </summary>
    protected override void OnItemUpdateCallBack(uint eventID, ViReceiveDataNode node, object val)
    {
        base.OnItemUpdateCallBack(eventID, node, val);
        UIDataMgr.Ins.HeroDataMgr.UpDateHeroList();
        _heroData = UIDataMgr.Ins.HeroDataMgr.CurHeroInfo;
        FillContent();

        DealWithTeXiao();
    }

    /// <summary>
    /// Uses _lastHeroData, the hero stored when the rank-up was requested, rather than the
    /// refreshed _heroData.
    /// </summary>
    private void OpenUI()
    {
        AllWndInstance.Instance.ReHeroMainIns.SwitchToChild(WndModuleDefine.WNDMODULE.WND_TuPoSuccess);
        AllWndInstance.Instance.TuPoSuccessIns.Comp.SetData(_lastHeroData);
    }

    private void PlayTuPoEffect()
    {
        _effectGo.SetActive(false);
        _effectGo.SetActive(true);

        PlayPiaoZi();
    }

    /// <summary>
    /// Shows the change from the stored _lastFightNum to the hero's current fight number.
    /// </summary>
    public void RefreshFightPower()
    {
        UICommon.LoadFightEffect(_lastFightNum, _heroData.FightNum);
    }

    /// <summary>
    /// Plays the activation effect on the queued slots, then hides all slot effects and clears the
    /// queue after 0.4 seconds. CancelInvoke restarts that timer when calls overlap.
    /// </summary>
    private void PlayEquipEffect()
    {
        for (int i = 0; i < _selectItemList.Count; i++)
        {
            GameObject effectGO = GetGo(_selectItemList[i], "Effect_ui_tupo_cailiaojihuo");
            effectGO.SetActive(true);
        }
        CancelInvoke("InitEffectStatue");
        Invoke("InitEffectStatue", 0.4f);
    }

    /// <summary>
    /// InitEffectStatue runs first, so slots queued by an earlier click are dropped.
    /// </summary>
    private void SetEquipFuWenData(List<GameObject> lst)//装备附文特效
    {
        InitEffectStatue();

        for (int i = 0; i < lst.Count; i++)
        {
            _selectItemList.Add(lst[i]);
        }
        
    }

    private void InitEffectStatue()
    {
        for (int i = 0; i < _itemList.Count; i++)
        {
            GetGo(_itemList[i], "Effect_ui_tupo_cailiaojihuo").SetActive(false);
        }
        _selectItemList.Clear();
    }

    #region  飘字
    public UILabel _flyWordItem;
    public GameObject _flyWordParent;
    /// <summary>
    /// Attribute gains summed by property over all slots in the last request; PlayPiaoZi shows one
    /// floating label for each entry.
    /// </summary>
    private Dictionary<PropertyIndex, double> _attriDic = new Dictionary<PropertyIndex, double>();

    /// <summary>
    /// Hides every label still in flight, resets its tweens and returns it to the pool, so the next
    /// showing starts with no label mid-tween.
    /// </summary>
    private void OnDisable()
    {
        for (int i = 0; i < flyingLabList.Count; i++)
        {
            TweenPosition po1 = flyingLabList[i].transform.GetComponent<TweenPosition>();
            po1.enabled = false;
            po1.ResetToBeginning();
            TweenScale po2 = flyingLabList[i].transform.GetComponent<TweenScale>();
            po2.enabled = false;
            po2.ResetToBeginning();
            TweenAlpha po3 = flyingLabList[i].transform.GetComponent<TweenAlpha>();
            po3.enabled = false;
            po3.ResetToBeginning();

            flyingLabList[i].transform.localScale = Vector3.zero;
            flyingLabList[i].gameObject.SetActive(false);
            flyLabPool.Add(flyingLabList[i]);//放入备用
        }
        flyingLabList.Clear();//全部回收
    }

    /// <summary>
    /// Sets up the template label's tweens: it scales from 0 to 1 over 0.4 seconds, then moves from
    /// the origin to _targetPos over 0.6 seconds after a 0.4 second delay. The template stays
    /// hidden at zero scale, and OnFinished is hooked to the end of the move.
    /// </summary>
    private void InitFlyWord()
    {

        _flyWordItem.gameObject.SetActive(false);
        _flyWordItem.transform.localScale = Vector3.zero;

        TweenScale ts = _flyWordItem.transform.GetComponent<TweenScale>();
        ts.from = Vector3.zero;
        ts.to = Vector3.one;
        ts.duration = 0.4f;
        ts.enabled = false;

        TweenAlpha ta = _flyWordItem.transform.GetComponent<TweenAlpha>();
        ta.from = 1.0f;
        ta.to = 0.4f;
        ta.duration = 0.6f;
        ta.delay = 0.4f;
        ts.enabled = false;

        TweenPosition tpo = _flyWordItem.transform.GetComponent<TweenPosition>();
        tpo.from = Vector3.zero;
        tpo.to = _targetPos;
        tpo.duration = 0.6f;
        tpo.delay = 0.4f;
        tpo.enabled = false;
        tpo.AddOnFinished(OnFinished);
    }

    /// <summary>
    /// Starts one label for each summed property and passes its position in the loop so SetTime can
    /// space them out. For example, three properties get scale delays of 0, 0.1 and 0.2 seconds and
    /// move delays of 0.4, 0.5 and 0.6 seconds.
    /// </summary>
    private void PlayPiaoZi()
    {
        int i = 0;
        foreach (var data in _attriDic)
        {
            StartCoroutine(SetFlyWord(GetCurContent(data.Key, (int)data.Value), i));
            ++i;
        }
    }

    private string GetCurContent(PropertyIndex index, int num)
    {
        string name = UICommon.GetAttriNameByPropertyIndex(index);
        // The value has been cast to int, so fractional gains are truncated. For example, 120.7
        // becomes "  +120" after the property name.
        return string.Format("{0}  +{1}", name, num);
    }

    /// <summary>
    /// Reuses an inactive pooled label when one exists, or else clones the template and adds the
    /// clone to the flying list. It then places the label under _flyWordParent, sets its text and
    /// staggered delays, and starts the three tweens.
    /// </summary>
    IEnumerator SetFlyWord(string text, int i)
    {
        yield return new WaitForSeconds(0f);
        UILabel lab = null;
        if (GetLab(ref lab) == false)
        {
            GameObject instanceGo = GameObject.Instantiate(_flyWordItem.gameObject) as GameObject;
            lab = instanceGo.GetComponent<UILabel>();
            flyingLabList.Add(lab);
        }

        lab.transform.parent = _flyWordParent.transform;
        lab.transform.localScale = Vector3.zero;
        lab.transform.localPosition = Vector3.one;
        lab.gameObject.SetActive(true);
        lab.text = text;

        SetTime(lab, i);

        lab.transform.GetComponent<TweenScale>().enabled = true;
        lab.transform.GetComponent<TweenPosition>().enabled = true;
        lab.transform.GetComponent<TweenAlpha>().enabled = true;
    }

    /// <summary>
    /// Delays grow by _delayTime for each label so the labels appear one after another; the fade
    /// and the move keep their 0.4 second offset after the scale.
    /// </summary>
    private void SetTime(UILabel lab, int i)
    {
        TweenScale ts = lab.transform.GetComponent<TweenScale>();
        ts.delay = i * _delayTime;

        TweenAlpha ta = lab.transform.GetComponent<TweenAlpha>();
        ta.delay = 0.4f + i * _delayTime;

        TweenPosition tpo = lab.transform.GetComponent<TweenPosition>();
        tpo.delay = 0.4f + i * _delayTime;
    }

    /// <summary>
    /// Returns one finished label to the pool, the first flying label whose position equals
    /// _targetPos exactly. The loop stops after RemoveAt, which also keeps the shifted indices from
    /// being skipped.
    /// </summary>
    private void OnFinished()
    {
        for (int i = 0; i < flyingLabList.Count; i++)
        {
            if (flyingLabList[i].transform.localPosition == _targetPos)
            {
                TweenPosition po1 = flyingLabList[i].transform.GetComponent<TweenPosition>();
                po1.enabled = false;
                po1.ResetToBeginning();
                TweenScale po2 = flyingLabList[i].transform.GetComponent<TweenScale>();
                po2.enabled = false;
                po2.ResetToBeginning();
                TweenAlpha po3 = flyingLabList[i].transform.GetComponent<TweenAlpha>();
                po3.enabled = false;
                po3.ResetToBeginning();

                flyingLabList[i].transform.localScale = Vector3.zero;
                flyingLabList[i].gameObject.SetActive(false);
                flyLabPool.Add(flyingLabList[i]);//放入备用
                flyingLabList.RemoveAt(i);

                break;
            }
        }
    }

    /// <summary>
    /// Moves the first inactive pooled label into the flying list and returns true, or returns
    /// false when the pool holds no inactive label.
    /// </summary>
    private bool GetLab(ref UILabel lab)
    {
        for (int i = 0; i < flyLabPool.Count; i++)
        {
            if (flyLabPool[i].gameObject.activeSelf == false)
            {
                lab = flyLabPool[i];
                flyingLabList.Add(lab);
                flyLabPool.RemoveAt(i);
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Looks up break data by hero ID times 1000 plus the current rank, so hero 12 at rank 3 uses
    /// key 12003. When that key is missing the dictionary stays empty and no floating text appears.
    /// Each index's attribute string is parsed, and the amounts for the same property are added
    /// together.
    /// </summary>
    private void SetAttriData(List<sbyte> lst)
    {
        _attriDic.Clear();

        if (ViSealedXMLHashDB<BreakHeroData, BreakHeroDataCollect>.HasData(_heroData.Hero.ID * 1000 + _heroData.CurRank) == false)
        {
            return;
        }
        BreakHeroData bData = ViSealedXMLHashDB<BreakHeroData, BreakHeroDataCollect>.GetData(_heroData.Hero.ID * 1000 + _heroData.CurRank);
        List<AttriStruct> lstAttri = new List<AttriStruct>();
        for (int j = 0; j < lst.Count; j++)
        {
            // Cleared for each slot so that only the dictionary holds the running totals.
            lstAttri.Clear();
            GetSinglePartAttri(bData.Get(lst[j]), ref lstAttri);
            for (int i = 0; i < lstAttri.Count; i++)
            {
                AttriStruct temp = lstAttri[i];
                if (_attriDic.ContainsKey(temp.Index))
                {
                    _attriDic[temp.Index] += temp.Num;
                }
                else
                {
                    _attriDic.Add(temp.Index, temp.Num);
                }
            }
        }
    }
    /// <summary>
    /// Parses a string of the form "name,value;name,value". Entries with fewer than two comma
    /// fields or with a name AttributeList does not map are skipped. For example, two valid entries
    /// give two AttriStruct values, and int.Parse throws on a value that is not an integer.
    /// </summary>
    private void GetSinglePartAttri(string strVal, ref List<AttriStruct> lst)
    {
        string[] strs = strVal.Split(';');
        if (strs == null) return;
        
        for (int i = 0; i < strs.Length; i++)
        {
            string[] strAs = strs[i].Split(',');
            if (strAs.Length < 2)
            {
                continue;
            }
            PropertyIndex p = AttributeList.GetType(strAs[0]);
            if (p != PropertyIndex.PROPERTY_INDEX_NULL)
            {
                lst.Add(new AttriStruct(p, int.Parse(strAs[1])));
            }
        }
    }

    /// <summary>
    /// Idle labels waiting to be reused; GetLab takes from it, and OnFinished and OnDisable add to
    /// it.
    /// </summary>
    List<UILabel> flyLabPool = new List<UILabel>();
    /// <summary>
    /// Labels currently animating; a label is found in only one of the two lists at a time.
    /// </summary>
    List<UILabel> flyingLabList = new List<UILabel>();
    /// <summary>
    /// End point of the move, also used by OnFinished to tell which label has arrived.
    /// </summary>
    readonly Vector3 _targetPos = new Vector3(0f, 280, 0);
    /// <summary>
    /// Extra delay, in seconds, added for each later floating label.
    /// </summary>
    readonly float _delayTime = 0.1f;
    #endregion
}
