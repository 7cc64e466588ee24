/*
 * Shows one hero's job-change page: FillItem loads the hero's card painting into _texture, then
 * FillContent writes the title, name, aptitude and description labels from the text table. SetData
 * is the entry point and needs a non-null hero. AddReference wires the close button, which
 * destroys the resident window.
 */
using System.Collections.Generic;
using HayUtil;
using UnityEngine;

/// <summary>
/// 英雄 转职系统 转职页面
/// </summary>
public class HeroZhuanJiCpt : BaseSubPanelComp
{
    public GameObject _itemGo;
    public GameObject _mainGo;
    public GameObject _closedBtn;
    public UITexture _texture;

    private ReHero _heroData;
    private Dictionary<CornerType, string> _cornerDic = new Dictionary<CornerType, string>(); 
   
    private enum CornerType
    {
        //框
        Kuang,
        //转羽毛（点）
        Point,
        //转羽毛（点）锐角
        BigZS,
        //转羽毛（点）锐角
        SmallZS,
        BottomFrame,
    }

    public override void AddReference()
    {
        base.AddReference();

        Init();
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

    void Init()
    {
        UIEventListener.Get(_closedBtn).onClick = OnClosed;
    }

    public void SetData(ReHero hero)
    {
        _heroData = hero;
        // _heroData is stored before the check, so a null call keeps a null hero, logs an error
        // and leaves the labels as they were.
        if (hero == null)
        {
            HayUtil.Debug.LogError("传入了非法的数据：hero==null");
            return;
        }

        FillContent();
    }

    void FillContent()
    {
        FillItem();
        //标题

        UILabel label = this.GetElement<UILabel>(_mainGo, "Tittle");
        label.text = _GetTextName(_heroData.ZhuanJi.ShortIntroduction);
        //名称
        label = this.GetElement<UILabel>(_mainGo, "Name");
        // The name always uses the colour for rank 7 rather than the hero's own rank.
        label.text = string.Format("{0}{1}[-]", 
            UICommon.GetNameColorByRank(7,SystemType.item),
            _GetTextName(_heroData.Hero.NameID));

        //资质
        label = this.GetElement<UILabel>(_mainGo, "ZiZhi");
        // Aptitude is text 16019 followed directly by the raw AttributeID number.
        label.text = string.Format ("{0}{1}",
               _GetTextName (16019),
               _heroData.Hero.AttributeID);
        //概述
        label = this.GetElement<UILabel>(_mainGo, "Content");
        // Turns literal backslash-n pairs in the stored text into real line breaks.
        label.text = _GetTextName(_heroData.ZhuanJi.Introduction).Replace("\\n", "\n"); 
    }

    void FillItem()
    {
        _texture.mainTexture = ResourceMoudle.LoadAsset<Texture2D>(SysInfosVars.GetPNGFileName(_heroData.Hero.CardPainting), ResType.T_UIDynamicTexture);
    }

    void OnClosed(GameObject go)
    {
        SoundManager.Instance.PlayBtnScrollCloseSound();
        cWndManager.Instance.OutCallDestoryResidentWnd(WndModuleDefine.WNDMODULE.WND_HeroZhuanJi, true);
    }
}
