/*
 * Builds and drives the hero rank-up (TuPo) panel. It shows current and next rank portraits, five
 * attribute rows with their gains, and the level, gold and material requirements, then sends the
 * rank-up request. Show runs SetData: UpDateUiData loads the current hero and its rank config row,
 * Init wires the button, and FillContent fills portraits, attributes and materials in that order.
 * Item-list and hero-property callbacks reread the data and refill the panel, and a hero update
 * that follows an accepted click also runs the success handling. The four atlases load on first
 * use and are destroyed in OnDestroy.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 突破界面
/// </summary>
public class UIHeroToPoCpt : BaseSubPanelComp
{
    /// <summary>
    /// Set only by UpDateUiData from the shared hero data's current hero; every rank config lookup
    /// is keyed from its Hero.ID and CurRank.
    /// </summary>
    private HeroComInfo _heroInfo;      //当前英雄信息
    private HeroComInfo _lastHeroInfo;      //上一个英雄信息
    public GameObject _curHeroGo;       //当前英雄头像
    public GameObject _nextHeroGo;      //突破后英雄头像
    public GameObject _maxHeroGo;       //最高突破英雄头像
    //属性信息
    public GameObject _hpGo;
    public GameObject _phyAttack;
    public GameObject _magAttack;
    public GameObject _phyDefence;
    public GameObject _magDefence;
    //按钮信息
    public GameObject _tuPoBtn;
    public GameObject _touXiangParent;
    public GameObject _condition;
    //label信息
    public UILabel _titleLab;
    public UILabel _needLevelLab;
    public UILabel _goldNumLab;
    public UILabel _tipLab;
    public UILabel _dianFengLab;
    public UILabel _maxTipLab;
    //item信息
    public UIGrid _grid;
    public GameObject _itemGo;
    /// <summary>
    /// Config row for the hero's current rank, the source of NeedLevel, JinbiCost, Material and
    /// Attributes, so UpDateUiData must refresh it before any Fill method or click handler reads
    /// it.
    /// </summary>
    private GameUnitRankStruct _curRankStruct;
    private MaterialStruct _material;   //材料配置信息
    private UIAtlas greyAtlas;          //灰色材料图集
    private UIAtlas normalAtlas;        //材料图集
    private UIAtlas greyAtlasCommon;    //灰色常用图集
    private UIAtlas normalAtlasCommon;  //CommomAtlas图集
    private AttributeList kAllAttr;     //属性列表
    /// <summary>
    /// Reset to true at each FillItem and cleared by SetIcon when any material is short; IsCanTuPo
    /// and OnClickTuPo read it, so it only reflects the current data after FillItem has run.
    /// </summary>
    private bool _materialIsFull;        //材料是否满足
    /// <summary>
    /// Set by OnClickTuPo right before the request is sent; _OnServantUpdate consumes it once to
    /// show the success window and chat message, then clears it.
    /// </summary>
    private bool _isTuPo;               //是否突破
    private readonly int _gap = 15;     //间隔
    /// <summary>
    /// Pool of cloned material slots reused by index across refills; FillItem adds to it when a
    /// rank needs more slots and never removes from it.
    /// </summary>
    private List<GameObject> _itemGos = new List<GameObject>();
    private ViAsynCallback<ViReceiveDataNode, object> _packageSlotUpdateCallBack =
        new ViAsynCallback<ViReceiveDataNode, object>();
    private ViAsynCallback<ViStreamInt32, ReceiveDataHeroProperty> _ServantCallback =
        new ViAsynCallback<ViStreamInt32, ReceiveDataHeroProperty>();
    /// <summary>
    /// Cleared when a click is accepted and set again by SetStatue, which is invoked by name one
    /// second later.
    /// </summary>
    private bool _isBack = true;       //为了防止过快点击碎片出现异常状态而写的开关
    
    #region 初始化
    public override void AddReference()
    {
        base.AddReference();
    }

    public override void AddEventListener()
    {
        base.AddEventListener();
        // Calls End on both callback holders before attaching them, the same call
        // RemoveEventListener uses to stop listening.
        _packageSlotUpdateCallBack.End();
        _ServantCallback.End();
        Player.LocalPlayer.Property.ItemList.CallbackList.
            Attach(_packageSlotUpdateCallBack, _PackageSlotUpdateCallBack);
        Player.LocalPlayer.Property.HeroPropertyList.UpdateArrayCallbackList.
            Attach(_ServantCallback, _OnServantUpdate);
    }

    public override void RemoveEventListener()
    {
        base.RemoveEventListener();
        _packageSlotUpdateCallBack.End();
        _ServantCallback.End();
    }

    public override void Show()
    {
        base.Show();
        // Every Show rereads the hero data and rebuilds the whole panel rather than keeping
        // earlier state.
        SetData();
    }

    public override void Hide()
    {
        base.Hide();
    }

    //判断是否达到最大突破等级
    private bool IsMax
    {
        get
        {
            // A CurRank of 19 or above counts as fully ranked up; portraits, attributes, materials
            // and the Next labels all branch on this.
            return _heroInfo.CurRank >= 19;
        }
    }

    private UIAtlas _greyAtlas
    {
        get
        {
            // Loaded on first access through ResourceMoudle and cached; OnDestroy destroys the
            // loaded GameObject. The three atlas properties below follow the same pattern.
            if (greyAtlas == null)
            {
                greyAtlas = 
                    ResourceMoudle.LoadGameObject("UIItemGreyAtlas", ResType.T_UIWnd).GetComponent<UIAtlas>();
            }
            return greyAtlas;
        }
    }

    private UIAtlas _normalAtlas
    {
        get
        {
            if (normalAtlas == null)
            {
                normalAtlas =
                    ResourceMoudle.LoadGameObject("UIItemAtlas", ResType.T_UIWnd).GetComponent<UIAtlas>();
            }
            return normalAtlas;
        }
    }

    private UIAtlas _greyAtlasCommon
    {
        get
        {
            if (greyAtlasCommon == null)
            {
                greyAtlasCommon =
                    ResourceMoudle.LoadGameObject("UICommonGrayAtlas", ResType.T_UIWnd).GetComponent<UIAtlas>();
            }
            return greyAtlasCommon;
        }
    }

    private UIAtlas _normalAtlasCommon
    {
        get
        {
            if (normalAtlasCommon == null)
            {
                normalAtlasCommon =
                    ResourceMoudle.LoadGameObject("UICommonAtlas", ResType.T_UIWnd).GetComponent<UIAtlas>();
            }
            return normalAtlasCommon;
        }
    }
    #endregion

    #region 设置UI数据
    //刷新
    private void SetData()
    {
        // Order matters: UpDateUiData must set _heroInfo, _curRankStruct and _material before Init
        // and FillContent read them.
        UpDateUiData();
        Init();
        FillContent();
    }

    //更新数据
    private void UpDateUiData()
    {
        UIDataMgr.Ins.HeroData.UpDateHeroList();
        _heroInfo = UIDataMgr.Ins.HeroData.CurHeroInfo;
        // Rank rows are keyed as hero ID times 1000 plus rank; for example, hero ID 12 at rank 3
        // reads row 12003.
        _curRankStruct = ViSealedDB<GameUnitRankStruct>.Data(_heroInfo.Hero.ID * 1000 + _heroInfo.CurRank);
        _material = _curRankStruct.Material.Data;
    }

    //初始化
    private void Init()
    {
        //监听按钮事件
        UIEventListener.Get(_tuPoBtn).onClick = OnClickTuPo;
        //按钮名
        GetElement<UILabel>(_tuPoBtn, "Label").text = _GetTextName(20007);
        //标题
        _titleLab.text = _GetTextName(20033);
    }

    //填充数据
    private void FillContent()
    {
        FillTouXiang();
        FillAttri();
        FillItem();
    }

    //填充头像
    private void FillTouXiang()
    {
        //如果满阶不显示底下三个按钮
        if (IsMax)
        {
            //止步按钮
            _tuPoBtn.SetActive(false);
            //点封显示
            _dianFengLab.gameObject.SetActive(true);
            _dianFengLab.text = _GetTextName(15149);
            //底下头像隐藏
            _touXiangParent.SetActive(false);
            //满阶时显示
            _maxHeroGo.SetActive(true);
            // At max rank the pair of portraits is hidden, and a single portrait shows the current
            // rank.
            FillIcon(_maxHeroGo, _heroInfo.CurRank);
        }
        else
        {
            //止步按钮
            _tuPoBtn.SetActive(true);
            //点封显示
            _dianFengLab.gameObject.SetActive(false);
            //底下头像显示
            _touXiangParent.SetActive(true);
            //满阶时显示
            _maxHeroGo.SetActive(false);
            FillIcon(_curHeroGo, _heroInfo.CurRank);
            // The next-rank portrait looks up the row for CurRank + 1, which this branch reaches
            // only below max rank.
            FillIcon(_nextHeroGo, _heroInfo.CurRank + 1);
        }
    }

    //填充头像
    private void FillIcon(GameObject go, int rank)
    {
        //英雄信息
        GameUnitRankStruct rankStruct = 
            ViSealedDB<GameUnitRankStruct>.Data(_heroInfo.Hero.ID * 1000 + rank);
        //名字
        go.transform.Find("Name").gameObject.SetActive(true);
        // The name is colored by rank, and its text ID is parsed from rankStruct.Note, so Note
        // must hold an integer string or int.Parse throws.
        GetElement<UILabel>(go, "Name").text = string.Format("{0}{1}[-]",
            UICommon.GetNameColorByRank(rank, SystemType.hero), _GetTextName(int.Parse(rankStruct.Note)));
        //隐藏Kuang
        go.transform.Find("Kuang").gameObject.SetActive(false);
        //隐藏头像
        go.transform.Find("Icon").gameObject.SetActive(false);
        //隐藏等级
        go.transform.Find("Level").gameObject.SetActive(false);
        //隐藏星级
        go.transform.Find("Stars").gameObject.SetActive(false);
        //显示头像
        Transform tmp = go.transform.Find("P_UIRoleItemIcon");
        // Passes the existing P_UIRoleItemIcon child to the factory when one is found, otherwise
        // null, and draws it at 0.7 scale with the hero's star and level.
        tmp = UIItemTempleteFactory.CreateItemTemplete(
            UICommon.GetConsumeItems(_heroInfo.Hero.ID, 102, 0, string.Empty),
            Vector3.one * 0.7f, Vector3.zero, go.transform, rank, _heroInfo.CurStar, false,
            _heroInfo.CurLevel.ToString(), string.Empty, string.Empty, string.Empty,
            tmp == null ? null : tmp.gameObject, false).transform;
        tmp.gameObject.SetActive(true);
    }

    //属性
    private void FillAttri()
    {
        // Current total attributes of the hero; SetAttribute reads the current value of each row
        // from here.
        kAllAttr = AttributeControler.Instance.SelfHeroAttr(_heroInfo.Hero.ID);
        //下一阶配置
        GameUnitRankStruct rankStruct = _curRankStruct;
        // At max rank rankStruct stays on the current row; its Num values are still passed, but
        // SetAttribute shows the max text instead of a sum.
        if (!IsMax)
        {
            rankStruct = ViSealedDB<GameUnitRankStruct>.Data(_heroInfo.Hero.ID * 1000 + _heroInfo.CurRank + 1);
        }
        //总生命
        PropertyIndex index = (PropertyIndex)_curRankStruct.Attributes[0].Idx.Value;
        int attrValue = rankStruct.Attributes[0].Num;
        SetAttribute(_hpGo, index, attrValue, IsMax);
        //物攻
        index = (PropertyIndex)_curRankStruct.Attributes[1].Idx.Value;
        attrValue = rankStruct.Attributes[1].Num;
        SetAttribute(_phyAttack, index, attrValue, IsMax);
        //法攻
        index = (PropertyIndex)_curRankStruct.Attributes[2].Idx.Value;
        attrValue = rankStruct.Attributes[2].Num;
        SetAttribute(_magAttack, index, attrValue, IsMax);
        //物防
        index = (PropertyIndex)_curRankStruct.Attributes[3].Idx.Value;
        attrValue = rankStruct.Attributes[3].Num;
        SetAttribute(_phyDefence, index, attrValue, IsMax);
        //法防
        index = (PropertyIndex)_curRankStruct.Attributes[4].Idx.Value;
        attrValue = rankStruct.Attributes[4].Num;
        SetAttribute(_magDefence, index, attrValue, IsMax);
    }

    //内容属性
    private void SetAttribute(GameObject go, PropertyIndex index, int addValue, bool IsMax)
    {
        //属性名字
        UILabel lab = GetElement<UILabel>(go, "Word");
        lab.text = UICommon.GetAttriNameByPropertyIndex(index);
        //当前属性
        lab = GetElement<UILabel>(go, "Cur");
        lab.text = kAllAttr.Get(index).ToString();
        //下一阶段属性 满阶则显示为MAX
        lab = GetElement<UILabel>(go, "Next");
        if (!IsMax)
        {
            // Next value is the current total plus the next rank's gain; for example, current 1000
            // with Num 200 shows 1200.
            lab.text = (kAllAttr.Get(index) + addValue).ToString();
        }
        else
        {
            lab.text = _GetTextName(15188);
        }
        //箭头
        go = GetGo(go, "Arrow");
        if (!IsMax)
        {
            go.SetActive(true);
        }
        else
        {
            go.SetActive(false);
        }
    }

    /// <summary>
    /// Exposes the pooled slot list itself, so callers see the same objects FillItem reuses.
    /// </summary>
    public List<GameObject> Items
    {
        get
        {
            return _itemGos;
        }
    }
    
    //道具
    private void FillItem()
    {
        //条件
        _tipLab.text = _GetTextName(15193);
        //文字
        if (IsMax)
        {
            _condition.SetActive(false);
            _maxTipLab.gameObject.SetActive(true);
            _maxTipLab.text = _GetTextName(15195);
        }
        else
        {
            _condition.SetActive(true);
            _maxTipLab.gameObject.SetActive(false);
            //等级条件
            int level = 
                LocalPlayerControler.Instance.GetLocalHeroCampBattleHeroProperty((ulong)_heroInfo.ID).Level;
            // The level label turns green when the hero's level meets NeedLevel and red otherwise;
            // IsCanTuPo and OnClickTuPo repeat the same comparison.
            if (level >= _curRankStruct.NeedLevel)
            {
                _needLevelLab.text = string.Format("[00ff00]{0}[-]",
                    (string.Format(_GetTextName(15194), _curRankStruct.NeedLevel)));
            }
            else
            {
                _needLevelLab.text = string.Format("{0}{1}[-]",
                    UICommon.RedStr,
                    (string.Format(_GetTextName(15194), _curRankStruct.NeedLevel)));
            }
            //金钱条件
            if (Player.LocalPlayer.JinBi >= _curRankStruct.JinbiCost)
            {
                _goldNumLab.text = string.Format("{0}", _curRankStruct.JinbiCost);
                UICommon.SetLabEffectByType(_goldNumLab, LabType.JinBi);
            }
            else
            {
                _goldNumLab.text = _curRankStruct.JinbiCost.ToString();
                _goldNumLab.color = UICommon.Red;
                _goldNumLab.applyGradient = false;
            }
        }
        //材料
        _materialIsFull = true;
        _itemGo.SetActive(false);
        // Hides every pooled slot first, so slots beyond this rank's material count stay hidden
        // after the loop.
        for (int i = 0; i < _itemGos.Count;i++ )
        {
            _itemGos[i].SetActive(false);
        }
        for (int i = 0; i < _material.Materials.Length; i++)
        {
            GameObject go;
            if (i < _itemGos.Count)
            {
                go = _itemGos[i];
            }
            else
            {
                // Clones the template when the pool is too small; the template itself stays
                // hidden.
                go = GameObject.Instantiate(_itemGo) as GameObject;
                _itemGos.Add(go);
            }
            go.transform.parent = _grid.transform;
            go.transform.localPosition = Vector3.zero;
            go.transform.localScale = Vector3.one;
            go.transform.localEulerAngles = Vector3.zero;
            // The slot name holds its material index, which OnShowZhuiSu parses back to look up
            // the item.
            go.name = i.ToString();
            go.SetActive(true);
            //设置材料的图标
            SetIcon(go, _material.Materials[i]);
        }

        // The grid is repositioned after the slots are reparented and reset to zero, so they are
        // laid out in order.
        _grid.repositionNow = true;
        _grid.Reposition();
        // The button effect depends on _materialIsFull, so this must follow the loop, where
        // SetIcon updates that flag.
        GetGo(_tuPoBtn, "Effect_Anniu").SetActive(IsCanTuPo());
    }

    //材料信息
    private void SetIcon(GameObject go, MaterialStruct.FuncNode st)
    {
        if (go == null)
        {
            return;
        }
        bool haveEnough = true;
        //显示追溯图标
        UIEventListener.Get(go).onClick = OnShowZhuiSu;
        //材料信息
        ItemStruct iSt = (ItemStruct)st.ReqJewlry;
        // A missing item returns with haveEnough still true, so such a slot never clears
        // _materialIsFull.
        if (iSt == null)
        {
            return;
        }
        //背包中该道具数量
        int oneMaterialCount = st.ReqJewlryCount;
        int haveCount = Player.LocalPlayer.GetItemCount(iSt.ID);
        if (haveCount < oneMaterialCount)
        {
            haveEnough = false;
        }
        UILabel lab = GetElement<UILabel>(go, "ExpNum");
        if (haveCount >= oneMaterialCount)
        {
            // Owned count is green when enough and red when short; for example, 3 owned of 5
            // needed shows a red 3 followed by /5.
            lab.text = string.Format(@"[00ff00]{0}[-]/{1}", haveCount, oneMaterialCount);
        }
        else
        {
            lab.text = string.Format(@"[ff0000]{0}[-]/{1}", haveCount, oneMaterialCount);
        }
        //显示图标
        Transform tmp = go.transform.Find("P_UIRoleItemIcon");
        tmp = UIItemTempleteFactory.CreateItemTemplete(
            UICommon.GetConsumeItems(iSt.ID, 101, 0, string.Empty),
            Vector3.one * 0.6f, Vector3.zero, go.transform, 0, 0, false,
            string.Empty, string.Empty, string.Empty, string.Empty,
            tmp == null ? null : tmp.gameObject, false).transform;
        (tmp.GetComponent<BoxCollider>() as Collider).enabled = false;
        if (!haveEnough)
        {
            //图标换成灰色图集
            UIItemTempleteFactory.GetIcon(tmp.gameObject).atlas = _greyAtlas;
            UIItemTempleteFactory.SetFrameGrey(tmp.gameObject);
        }
        else
        {
            //图标换成正常图集
            UIItemTempleteFactory.GetIcon(tmp.gameObject).atlas = _normalAtlas;
            UIItemTempleteFactory.ResetFrame(tmp.gameObject);
        }
        //遮罩(英雄使用遮罩，装备使用底框变灰)
        GetGo(go, "Icon").SetActive(!haveEnough);
        if (!haveEnough)
        {
            // Only ever clears the flag, so one short material keeps it false for the rest of the
            // refill.
            _materialIsFull = haveEnough;
        }
    }

    private bool IsCanTuPo()
    {
        //等级条件
        int level =
            LocalPlayerControler.Instance.GetLocalHeroCampBattleHeroProperty((ulong)_heroInfo.ID).Level;
        // Same three checks as OnClickTuPo, but without showing any notice; it drives only the
        // button effect.
        if (_curRankStruct.NeedLevel > level)
        {
            return false;
        }
        //金钱条件
        if (_curRankStruct.JinbiCost > Player.LocalPlayer.JinBi)
        {
            return false;
        }
        //材料是否满足
        if (!_materialIsFull)
        {
            return false;
        }
        return true;
    }
    #endregion

    #region 回调函数
    /// <summary>
    /// Any change to the item list rereads the rank data and refills just the conditions and
    /// materials.
    /// </summary>
    private void _PackageSlotUpdateCallBack(uint eventID, ViReceiveDataNode node, object val)
    {
        UpDateUiData();
        FillItem();
    }

    public void _OnServantUpdate(uint eventID, ViStreamInt32 Key, ReceiveDataHeroProperty Value)
    {
        UpDateUiData();
        // Any hero-property update that arrives while _isTuPo is set is treated as the rank-up
        // result.
        if (_isTuPo)        //突破成功
        {
            CornerMaskManager.Instance.SetTargetActive(ECornerMark.eHeroBreak);
            _isTuPo = false;
            //父界面的按钮点击效果
            cWndManager.Instance.OutCallActiveResidentWnd(
                WndModuleDefine.WNDMODULE.WND_TuPoSuccess);
            // UpDateUiData has already run, so CurRank is now the new rank, and this row names it.
            GameUnitRankStruct rankStruct =
            ViSealedDB<GameUnitRankStruct>.Data(_heroInfo.Hero.ID * 1000 + _heroInfo.CurRank);
            string name = string.Format("{0}{1}[-]",
                            UICommon.GetNameColorByRank(_heroInfo.CurRank, SystemType.hero),
                            _GetTextName(int.Parse(rankStruct.Note)));
            // The text takes two arguments: the hero name colored by rank, then the colored rank
            // name.
            string str = string.Format(_GetTextName(9999008), //"衍天星弩"升到了9星！",
                            UICommon.GetNameColorByRank(_heroInfo.CurRank, SystemType.hero)+_GetTextName(_heroInfo.Hero.NameID)+"[-]",
                            name);
            UIDataMgr.Ins.ChatData.ReceiveSystemMsg(str);
        }
        //刷新数据
        FillTouXiang();
        FillAttri();
        FillItem();
    }

    //突破激活按钮
    public void OnClickTuPo(GameObject go)
    {
        SoundManager.Instance.PlayButtonClickSound();
        // Ignores clicks until SetStatue runs, which lifts the lock one second after each accepted
        // click whether or not the server has replied.
        if (!_isBack)
        {
            return;
        }
        _isBack = false;
        Invoke("SetStatue", 1.0f);
        //等级条件
        int level =
            LocalPlayerControler.Instance.GetLocalHeroCampBattleHeroProperty((ulong)_heroInfo.ID).Level;
        if (_curRankStruct.NeedLevel > level)
        {
            cWndManager.Instance.OutCallActiveResidentWnd(
                WndModuleDefine.WNDMODULE.WND_TouchNotice);
            // Replaces the "param" placeholder in the notice text with the required level.
            string str = ViSealedDB<UITextStruct>.Data(20034).Name.Replace("param", _curRankStruct.NeedLevel.ToString());
            AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, str);
            return;
        }

        //金钱条件
        if (_curRankStruct.JinbiCost > Player.LocalPlayer.JinBi)
        {
            cWndManager.Instance.OutCallActiveResidentWnd(
                WndModuleDefine.WNDMODULE.WND_TouchNotice);
            string str = ViSealedDB<UITextStruct>.Data(72).Name;
            AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, str);
            return;
        }

        //材料是否满足
        if (!_materialIsFull)
        {
            cWndManager.Instance.OutCallActiveResidentWnd(
                WndModuleDefine.WNDMODULE.WND_TouchNotice);
            string str = ViSealedDB<UITextStruct>.Data(20036).Name;
            AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, str);
            return;
        }

        // When all three checks pass, the request is sent, and the panel refresh waits for
        // _OnServantUpdate instead of running here.
        _lastHeroInfo = _heroInfo;
        _isTuPo = true;
        PlayerClientCellInvoker.
            QualityUpServant(LocalPlayerControler.Instance.LocalPlayer, _heroInfo.Hero.ID);
    }

    private void SetStatue()
    {
        _isBack = true;
    }

    //追溯
    public void OnShowZhuiSu(GameObject go)
    {
        SoundManager.Instance.PlayButtonClickSound();
        // The slot name was set to its material index in FillItem.
        int index = int.Parse(go.name);
        MaterialStruct material = _curRankStruct.Material.Data;
        ItemStruct iSt = (ItemStruct)material.Materials[index].ReqJewlry;
        cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_ItemSourceWnd);
        AllWndInstance.Instance.ItemSourceWndInstance.Comp.SetItemData(iSt, null);
    }

    //新手引导展开追溯界面
    public void OnClickForXinShou(int index)
    {
        // The index is not bounds-checked here and must lie within the current rank's Materials
        // array.
        MaterialStruct material = _curRankStruct.Material.Data;
        ItemStruct iSt = (ItemStruct)material.Materials[index].ReqJewlry;
        cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_ItemSourceWnd);
        AllWndInstance.Instance.ItemSourceWndInstance.Comp.SetItemData(iSt, null);
    }

    private void OnDestroy()
    {
        // Destroys only the atlases that were actually loaded through the lazy properties.
        if (greyAtlas != null)
        {
            DestroyImmediate(greyAtlas.gameObject);
        }
        if (normalAtlas != null)
        {
            DestroyImmediate(normalAtlas.gameObject);
        }
        if (greyAtlasCommon != null)
        {
            DestroyImmediate(greyAtlasCommon.gameObject);
        }
        if (normalAtlasCommon != null)
        {
            DestroyImmediate(normalAtlasCommon.gameObject);
        }
    }
    #endregion
}
