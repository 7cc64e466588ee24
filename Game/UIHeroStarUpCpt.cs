/*
 * Raises the current hero's star level with shards and shows what the next star brings. Show
 * refreshes the hero data into _heroInfo and fills three parts in order: the portrait icons, the
 * stat and promotion-rate comparison, and the shard progress bar. A star-up click checks the star
 * cap and the shard count, then sends the request and sets a pending flag. The server's hero
 * property update then redraws the whole panel and, only when that flag is set, opens the success
 * window and posts a chat message. Every fill method reads _heroInfo, so SetData must run before
 * any of them.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Sub-panel that raises the current hero's stars with shards, compares current and next-star stats
/// and the promotion rate, and refreshes after the server confirms.
/// </summary>
public class UIHeroStarUpCpt : BaseSubPanelComp
{
    public GameObject _curHeroGo;
    public GameObject _nextHeroGo;
    public GameObject _maxHeroGo;
    public GameObject _touXiangParent;
    public GameObject _hpGo;
    public GameObject _phyAttack;
    public GameObject _magAttack;
    public GameObject _phyDefence;
    public GameObject _magDefence;
    public GameObject _rate;
    public GameObject _addBtn;
    public UILabel _attriTitleLab;
    public UILabel _barTitleLab;
    public UILabel _maxTipLab;
    public UILabel _dianFengLab;
    public UILabel _expLab;
    public UISlider _slider;
    public GameObject _starUpBtn;

    /// <summary>
    /// Set only by a click that passes both checks, and cleared by the first hero update that
    /// follows it.
    /// </summary>
    bool _isStarUp = false;
    HeroComInfo _heroInfo;
    HeroComInfo _lastHeroInfo;
    List<GameObject> _touXiangItemGoList = new List<GameObject>();
    readonly int _gap = 13;
    AttributeList kAllAttr;
    AttributeList attr;

    /// <summary>
    /// False for one second after each star-up click; SetStatue resets it through Invoke.
    /// </summary>
    bool _isBack = true;

    ViAsynCallback<ViStreamInt32 , ReceiveDataHeroProperty> _ServantCallback = new ViAsynCallback<ViStreamInt32 , ReceiveDataHeroProperty>();

    public override void AddReference()
    {
        base.AddReference();

    }
    public override void AddEventListener()
    {
        base.AddEventListener();
        //神将升级
        _ServantCallback.End();
        Player.LocalPlayer.Property.HeroPropertyList.UpdateArrayCallbackList.Attach(_ServantCallback , _OnServantUpdate);
    }

    public override void RemoveEventListener()
    {
        base.RemoveEventListener();
        _ServantCallback.End();
    }
    public override void Show()
    {
        base.Show();
        SetData();
    }

    public override void Hide()
    {
        base.Hide();
    }
    
    /// <summary>
    /// Reads _heroInfo, so it is only valid after SetData or a server update has assigned it.
    /// </summary>
    bool IsMax
    {
        get
        {
            return _heroInfo.StarIsFull;
        }
    }
    #region Content

    /// <summary>
    /// The hero list is refreshed before CurHeroInfo is read, so the panel draws current data; Init
    /// wires the buttons before FillContent draws.
    /// </summary>
    void SetData()
    {
        UIDataMgr.Ins.HeroData.UpDateHeroList();
        _heroInfo = UIDataMgr.Ins.HeroData.CurHeroInfo;
        Init();
        FillContent();
    }

    void Init()
    {
        // Handlers are assigned with =, so calling Init on every Show replaces the handler rather
        // than adding another.
        UIEventListener.Get(_starUpBtn).onClick = OnClickStarUp;
        GetElement<UILabel>(_starUpBtn , "Label").text = _GetTextName(20011);
        UIEventListener.Get(_addBtn).onClick = OnClickAdd;
    }

    void FillContent()
    {
        FillTouXiang();
        FillAttri();
        FillBar();
    }

    void FillTouXiang()
    {
        // Icons from the previous fill are destroyed, but the list is never cleared, so it keeps
        // growing with references to destroyed objects.
        for (int i = 0; i < _touXiangItemGoList.Count; i++)
        {
            Destroy(_touXiangItemGoList[i]);
        }
        // At the cap a single icon shows the current star; otherwise two icons show the current
        // star and the current star plus one.
        if (IsMax)
        {
            _starUpBtn.SetActive(false);
            _dianFengLab.gameObject.SetActive(true);
            _dianFengLab.text = _GetTextName(15149);
            _touXiangParent.SetActive(false);
            _maxHeroGo.SetActive(true);
            FillIcon(_maxHeroGo , _heroInfo.CurStar);
        }
        else
        {
            _starUpBtn.SetActive(true);
            _dianFengLab.gameObject.SetActive(false);
            _touXiangParent.SetActive(true);
            _maxHeroGo.SetActive(false);
            FillIcon(_curHeroGo , _heroInfo.CurStar);
            FillIcon(_nextHeroGo , _heroInfo.CurStar + 1);
        }

    }

    /// <summary>
    /// The placeholder supplies the parent and position, starNum sets the stars drawn, and the
    /// hero's rank and level are passed for the icon's frame and label.
    /// </summary>
    void FillIcon(GameObject go , int starNum)
    {
        // The new icon is placed under the placeholder's parent at its position, and the
        // placeholder is hidden, so each fill swaps in a fresh icon.
        GameObject itemGoClone = UIItemTempleteFactory.CreateItemTemplete(UICommon.GetConsumeItems(_heroInfo.Hero.ID , 102 , 0 , string.Empty) , Vector3.one * 0.7f , Vector3.zero ,
                                                                                                                        go.transform.parent , _heroInfo.CurRank , starNum , false , _heroInfo.CurLevel.ToString());
        itemGoClone.SetActive(true);
        itemGoClone.transform.localPosition = go.transform.localPosition;
        itemGoClone.GetComponent<BoxCollider>().enabled = false;
        go.SetActive(false);

        _touXiangItemGoList.Add(itemGoClone);
    }

    void FillAttri()
    {
        _attriTitleLab.text = _GetTextName(15205);
        HeroAttrControler ctrol = new HeroAttrControler(_heroInfo.Hero.ID);
        kAllAttr = ctrol.GetAttr();
        attr = null;
        if (!IsMax)
        {
            // attr stays null at the cap, and SetAttribute reads it only in its not-max branch.
            attr = ctrol.GetStarDiff(_heroInfo.CurStar + 1);
        }

        SetAttribute(_hpGo , PropertyIndex.MaxHP , IsMax);
        SetAttribute(_phyAttack , PropertyIndex.PhyAttack , IsMax);
        SetAttribute(_magAttack , PropertyIndex.MagAttack , IsMax);
        SetAttribute(_phyDefence , PropertyIndex.PhyDefence , IsMax);
        SetAttribute(_magDefence , PropertyIndex.MagDefence , IsMax);

        UILabel lab = GetElement<UILabel>(_rate , "Word");
        lab.text = _GetTextName(15203);
        lab = GetElement<UILabel>(_rate , "Cur");
        // Example: at star 3 the label shows row 3's HeroStarUpPromotion followed by a percent
        // sign, and the next column shows row 4's.
        lab.text = string.Format("{0}%" , GetStarUpRate(_heroInfo.CurStar));
        lab = GetElement<UILabel>(_rate , "Next");
        if (!IsMax)
        {
            lab.text = string.Format("{0}%" , GetStarUpRate(_heroInfo.CurStar +1));
        }
        else
        {
            lab.text = _GetTextName(15188);
        }

        GameObject go = GetGo(_rate , "Arrow");
        if (!IsMax)
        {
            go.SetActive(true);
        }
        else
        {
            go.SetActive(false);
        }

        // The button glow follows the same rules as the click checks, so it lights only when a
        // click would send a request.
        GetGo(_starUpBtn , "Effect_Anniu").SetActive(IsCanUpStar());
    }

    void SetAttribute(GameObject go , PropertyIndex type , bool IsMax)
    {
        UILabel lab = GetElement<UILabel>(go , "Word");
        lab.text = UICommon.GetAttriNameByPropertyIndex(type);
        lab = GetElement<UILabel>(go , "Cur");
        lab.text = kAllAttr.Get(type).ToString();
        lab = GetElement<UILabel>(go , "Next");
        if (!IsMax)
        {
            lab.text = attr.Get(type).ToString();
        }
        else
        {
            lab.text = _GetTextName(15188);
        }

        go = GetGo(go , "Arrow");
        if (!IsMax)
        {
            go.SetActive(true);
        }
        else
        {
            go.SetActive(false);
        }
    }

    int GetStarUpRate(int star)
    {
        StarUpStruct data = ViSealedDB<StarUpStruct>.GetData(star);
        if (data != null)
        {
            return data.HeroStarUpPromotion;
        }
        else
        {
            // Stars with no table row fall back to row 5's promotion value.
            data = ViSealedDB<StarUpStruct>.GetData(5);
            return data.HeroStarUpPromotion;
        }
    }

    void FillBar()
    {
        _barTitleLab.text = _GetTextName(15202);

        if (IsMax)
        {
            // At the cap the shard count is replaced by a gold-tagged text; the slider below is
            // still set from the shard counts.
            _expLab.text = string.Format("{0}{1}[-]" , UICommon.GoldStr , _GetTextName(15200));
        }
        else
        {
            // The count turns gold once enough shards are held.
            if (_heroInfo.HadChipNum >= _heroInfo.NeedChipNum)
            {
                _expLab.text = string.Format("{0}{1}/{2}[-]" , UICommon.GoldStr , _heroInfo.HadChipNum , _heroInfo.NeedChipNum);
            }
            else
            {
                _expLab.text = string.Format("{0}/{1}" , _heroInfo.HadChipNum , _heroInfo.NeedChipNum);
            }
        }

        // upNum is the count of entries returned for this hero's ID; zero shows a colour-tagged
        // text, and any other count is formatted into text 15201.
        int upNum = LocalPlayerControler.Instance.GetStarUpedBloodListById(_heroInfo.Hero.ID).Count;
        if (upNum == 0)
        {
            _maxTipLab.text = string.Format("[00c8ff]{0}[-]" , _GetTextName(15599));
        }
        else
        {
            _maxTipLab.text = string.Format(_GetTextName(15201) , upNum);
        }

        // Float division, so the bar shows fractional progress. It can go above 1 when extra
        // shards are held; NeedChipNum of 0 gives infinity or NaN.
        _slider.value = (float)_heroInfo.HadChipNum / (float)_heroInfo.NeedChipNum;
    }

    /// <summary>
    /// The lock is taken before the checks, so even a refused click blocks the button for a second.
    /// The cap is checked before the shard count, so a hero at the cap always gets message 15206.
    /// </summary>
    public void OnClickStarUp(GameObject go)
    {
        if(!_isBack)
        {
            return;
        }
        _isBack = false;
        // Debounce: the button is locked for 1 s, released by the timer rather than the server
        // reply.
        Invoke("SetStatue" , 1);
        SoundManager.Instance.PlayButtonClickSound();
        if (IsMax)
        {
            cWndManager.Instance.OutCallActiveResidentWnd((WndModuleDefine.WNDMODULE.WND_TouchNotice));
            AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty , _GetTextName(15206));
            return;
        }
        if (_heroInfo.NeedChipNum > _heroInfo.HadChipNum)
        {
            cWndManager.Instance.OutCallActiveResidentWnd((WndModuleDefine.WNDMODULE.WND_TouchNotice));
            AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty , _GetTextName(15207));
            return;
        }

        _isStarUp = true;
        // Marks the request so the next hero update announces success exactly once.
        _lastHeroInfo = _heroInfo;
        // Nothing local changes here except the flag; the outcome arrives through
        // _OnServantUpdate.
        PlayerClientCellInvoker.LevelUpServantStar(LocalPlayerControler.Instance.LocalPlayer , _heroInfo.Hero.ID);
    }

    void SetStatue()
    {
        _isBack = true;
    }

    void OnClickAdd(GameObject go)
    {
        SoundManager.Instance.PlayButtonClickSound();
        cWndManager.Instance.OutCallActiveResidentWnd((WndModuleDefine.WNDMODULE.WND_ItemSourceWnd));
        // Opens the item source window for the hero's shard item, so the player can see where more
        // shards come from.
        AllWndInstance.Instance.ItemSourceWndInstance.Comp.SetItemData((ItemStruct)_heroInfo.Hero.ChipID , null);
    }
    #endregion
    #region 服务器推送

    /// <summary>
    /// Key is not checked, so an update to any entry redraws the panel from the current hero's
    /// data.
    /// </summary>
    public void _OnServantUpdate(uint eventID , ViStreamInt32 Key , ReceiveDataHeroProperty node)
    { 
      UIDataMgr.Ins.HeroData.UpDateHeroList();
      _heroInfo = UIDataMgr.Ins.HeroData.CurHeroInfo;
      // Any hero update redraws the whole panel; only updates after a star-up request open the
      // success window and post the chat message.
      FillContent();
      if (_isStarUp)
      {
          CornerMaskManager.Instance.SetTargetActive(ECornerMark.eHeroUpStar);
          _isStarUp = false;
          cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_HeroUpStarSuccess);
          // The message gets the hero's name wrapped in its rank colour and closed with [-], plus
          // the new star count read after the refresh.
          string content = string.Format(_GetTextName(9999009) , UICommon.GetNameColorByRank(_heroInfo.CurRank , SystemType.hero) + _GetTextName(_heroInfo.Hero.NameID) + "[-]" , _heroInfo.CurStar);
          UIDataMgr.Ins.ChatData.ReceiveSystemMsg(content);
      }
    }
    #endregion

    /// <summary>
    /// Example: 30 shards held with 40 needed gives false; 40 of 40 gives true. At the cap it gives
    /// false whatever shards are held.
    /// </summary>
    bool IsCanUpStar()
    {
        if (IsMax)
        {
            return false;
        }
        if (_heroInfo.NeedChipNum > _heroInfo.HadChipNum)
        {
            return false;
        }
        else
        {
            return true;
        }
    }
}
