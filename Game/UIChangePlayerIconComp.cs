/*
 * Lets the player choose which hero is used as their avatar icon. GetData splits the hero list by
 * ownership into owned and unowned lists, sorts each, and joins them owned-first into the combined
 * list shown in newGetDragPanel. It also finds the index of the current avatar. Clicking a cell
 * updates the selection indexes, refreshes the panels and reloads the 3D model through LoadMod,
 * which reads _heroInfo, so _heroInfo must be set first. The use button compares the pick with
 * orgSelIndex, the index applied last, and sends SetAvatar only for a changed pick that is owned.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class UIChangePlayerIconComp : BaseSubPanelComp
{
    public GameObject               useBtn;
    public UISprite                 usebackground;
    public UILabel                  useLabel;
    public UILabel                  nameLabel;
    public UIDragPanelOptimise      hasGetDragPanel;
    public UIDragPanelOptimise      unGetDragPanel;
    public UIDragPanelOptimise      newGetDragPanel;
    public GameObject               _modParentGo;
    public GameObject               _boxGo;
    public GameObject               unLockObj;
    public UITexture                heroCard;
    Shader mGreyedShader;
    Shader mColoredShader;

    public UIAtlas mNormalAtlasCommon;
    public UIAtlas mGreyAtlasCommon;

    public GameObject BtnLeft;
    public GameObject BtnRight;

    private GameObject              _fsmGo;
    private GameObject              _modGo;
    /// <summary>
    /// Index of the pick in hasGetList or newGetList; owned heroes come first in newGetList, so for
    /// them both indexes agree. It is set to -1 when a hero in unGetList is picked.
    /// </summary>
    private int                     curSelIndex = 0;
    /// <summary>
    /// Index of the pick in unGetList; set to -1 when an owned hero is picked through OnIconClick.
    /// </summary>
    private int                     curSelTwoIndex = 0;
    /// <summary>
    /// Index of the avatar in effect, copied from curSelIndex at load and after a successful use; a
    /// pick equal to it counts as unchanged.
    /// </summary>
    private int                     orgSelIndex;
    private List<ReHero>            hasGetList = new List<ReHero>();
    private List<ReHero>            unGetList = new List<ReHero>();
    private List<ReHero>            newGetList = new List<ReHero>();
    /// <summary>
    /// True when the current pick is owned, the only case in which the use button applies it.
    /// </summary>
    private bool                    isSelGet = true;
    /// <summary>
    /// Hero shown as the 3D model; LoadMod and SetModeName read it, so it must be set before each
    /// LoadMod call.
    /// </summary>
    ReHero                          _heroInfo = null;
    /// <summary>
    /// Entry from the full hero data list whose ID matches _heroInfo, handed to the WND_HeroZhuanJi
    /// window by OnLockClick.
    /// </summary>
    ReHero                          heros = null;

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
        // GetData must run first, because it sets curSelIndex and _heroInfo, which orgSelIndex and
        // LoadMod below depend on.
        GetData();
        orgSelIndex = curSelIndex;
        GameObject topTitle = UICommon.LoadTopTitle(transform, ETopType.E_Diamond_Gold_Tili,
            "TiHuanZaoXing", _BackBtnOnClick, null);
        topTitle.transform.localPosition = new Vector3(0, 0, -500);
        LoadMod();
        useLabel.text = _GetTextName(20073);
        // Only the combined list is started here. The 9 passed in matches the 9 used by
        // OnHeroIndexChangeCallback and LeftOrRightOnClick for the arrow buttons.
        newGetDragPanel.Begin<ReHero>(newGetList, OnNewRefresh, 9, "0", 0,
            null, OnHeroIndexChangeCallback);
    }

    public override void AddEventListener()
    {
        base.AddEventListener();
        UIEventListener.Get(useBtn).onClick = SureOnClick;
        UIEventListener.Get(BtnLeft).onClick = LeftOrRightOnClick;
        UIEventListener.Get(BtnRight).onClick = LeftOrRightOnClick;
    }

    public override void RemoveEventListener()
    {
        base.RemoveEventListener();
    }

    public void OnLockClick(GameObject go)
    {
        // Unowned heroes don't open the window. For an owned hero, the matching entry is found by
        // ID in the full list and passed to the window after it is activated.
        if (unGetList.Contains(_heroInfo))
        {
            return;
        }
        for (int i = 0; i < UIDataMgr.Ins.HeroDataMgr.HeroInfoList.Count; i++)
        {
            if(_heroInfo.ID == UIDataMgr.Ins.HeroDataMgr.HeroInfoList[i].ID)
            {
                heros = UIDataMgr.Ins.HeroDataMgr.HeroInfoList[i];
                break;
            }
        }
        cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_HeroZhuanJi);
        AllWndInstance.Instance.HeroZhuanJiIns.Comp.SetData(heros);
    }

    public void _BackBtnOnClick(GameObject go)
    {
        _GetController().GetParent().Back();
    }

    public void SureOnClick(GameObject go)
    {
        // An unchanged pick only shows a message, and no request is sent.
        if(orgSelIndex == curSelIndex)
        {
            UICommon.ShowMessage(20072);
            return;
        }

        if (isSelGet)
        {
            // Sends the new avatar ID and then the honour-avatar request. orgSelIndex then moves
            // to the pick, so pressing again shows the unchanged message.
            PlayerClientCellInvoker.SetAvatar(Player.LocalPlayer, (uint)_heroInfo.Hero.ID);
            PlayerClientCellInvoker.GetZhuZaiZhengHonourAvatar(Player.LocalPlayer);
            orgSelIndex = curSelIndex;
            useLabel.text = _GetTextName(20073);
        }
        else
        {
            UICommon.ShowMessage(20070);
        }
    }

    #region 已拥有
    /// <summary>
    /// Fills one cell of the owned list. It passes the cell's existing P_UIRoleItemIcon child, or
    /// null if the cell has none yet, to CreateItemTemplete at 0.65 scale.
    /// </summary>
    private void OnOneRefresh(UIDragPanelOptimise dragPanel, int index, GameObject go, object dataElement)
    {
        ReHero heroinfo = (ReHero)dataElement;
        Transform tran = go.transform.Find("P_UIRoleItemIcon");
        tran = UIItemTempleteFactory.CreateItemTemplete(UICommon.GetConsumeItems(heroinfo.Hero.ID, 102), Vector3.one * 0.65f, Vector3.zero,
            go.transform, heroinfo.StarUpData.Rank, 0, false, string.Empty, string.Empty, string.Empty, string.Empty, tran == null ? null : tran.gameObject).transform;
        // The icon's own collider is disabled; clicks are handled on the cell itself through the
        // listener set at the end.
        tran.GetComponent<BoxCollider>().enabled = false;
        GameObject selBg = UnityAssisstant.GetChild(go, "SelBg");
        // Both conditions are needed, because curSelIndex can also hold an index into newGetList
        // for an unowned pick made through OnCkickHero.
        if (curSelIndex == index && isSelGet)
        {
            selBg.SetActive(true);
        }
        else
        {
            selBg.SetActive(false);
        }
        // The hero and its index are bound to the cell, so OnIconClick reads them back without
        // searching the list.
        UIBindData.AddData(go, heroinfo);
        UIBindData.AddData2(go, index);
        UIEventListener.Get(go).onClick = OnIconClick;
    }

    void OnIconClick(GameObject go)
    {
        SoundManager.Instance.PlayButtonClickSound();
        isSelGet = true;
        ReHero selInfo = (ReHero)UIBindData.GetData(go);
        int selIndex = (int)UIBindData.GetData2(go);
        // A click on the cell that is already picked changes nothing except isSelGet.
        if (curSelIndex != selIndex)
        {
            curSelIndex = selIndex;
            //刷新UI
            hasGetDragPanel.Begin<ReHero>(hasGetList, OnOneRefresh, 2, "1", hasGetDragPanel.ScrollValue);
            unGetDragPanel.Begin<ReHero>(unGetList, OnTwoRefresh, 3, "1", unGetDragPanel.ScrollValue);
            _heroInfo = selInfo;
            LoadMod();
            // The label depends on whether the new pick is the avatar already applied.
            if (curSelIndex == orgSelIndex)
            {
                useLabel.text = _GetTextName(20073);
            }
            else
            {
                useLabel.text = _GetTextName(20074);
            }
            useBtn.GetComponent<UIPanel>().IsGrayEffectEanbled = false;
            // Resetting this after the refresh is harmless: isSelGet is already true, so
            // OnTwoRefresh highlights nothing.
            curSelTwoIndex = -1;
        }
    }
    #endregion

    #region 未拥有
    /// <summary>
    /// Same as OnOneRefresh, but for the unowned list: the highlight follows curSelTwoIndex while
    /// isSelGet is false, and clicks go to OnUnIconClick.
    /// </summary>
    private void OnTwoRefresh(UIDragPanelOptimise dragPanel, int index, GameObject go, object dataElement)
    {
        ReHero heroinfo = (ReHero)dataElement;
        Transform tran = go.transform.Find("P_UIRoleItemIcon");
        tran = UIItemTempleteFactory.CreateItemTemplete(UICommon.GetConsumeItems(heroinfo.Hero.ID, 102), Vector3.one * 0.65f, Vector3.zero,
            go.transform, heroinfo.StarUpData.Rank, 0, false, string.Empty, string.Empty, string.Empty, string.Empty, tran == null ? null : tran.gameObject).transform;
        tran.GetComponent<BoxCollider>().enabled = false;
        GameObject selBg = UnityAssisstant.GetChild(go, "SelBg");
        if (curSelTwoIndex == index && !isSelGet)
        {
            selBg.SetActive(true);
        }
        else
        {
            selBg.SetActive(false);
        }
        UIBindData.AddData(go, heroinfo);
        UIBindData.AddData2(go, index);
        UIEventListener.Get(go).onClick = OnUnIconClick;
    }

    void OnUnIconClick(GameObject go)
    {
        SoundManager.Instance.PlayButtonClickSound();
        // isSelGet is set before the refresh, so OnOneRefresh already hides the owned highlight;
        // curSelIndex becomes -1 afterwards.
        isSelGet = false;
        ReHero selInfo = (ReHero)UIBindData.GetData(go);
        int selIndex = (int)UIBindData.GetData2(go);
        if (curSelTwoIndex != selIndex)
        {
            curSelTwoIndex = selIndex;
            //刷新UI
            hasGetDragPanel.Begin<ReHero>(hasGetList, OnOneRefresh, 2, "1", hasGetDragPanel.ScrollValue);
            unGetDragPanel.Begin<ReHero>(unGetList, OnTwoRefresh, 3, "1", unGetDragPanel.ScrollValue);
            _heroInfo = selInfo;
            LoadMod();
            curSelIndex = -1;
        }
        // The button is greyed and relabelled even when the same cell is clicked again.
        useBtn.GetComponent<UIPanel>().IsGrayEffectEanbled = true;
        useLabel.text = _GetTextName(20074);
    }
    #endregion

    #region 最新获得
    /// <summary>
    /// Fills a cell of the combined list at 0.75 scale with the hero's star count, sets the element
    /// and class sprites, and greys the cell when the hero is unowned.
    /// </summary>
    private void OnNewRefresh(UIDragPanelOptimise dragPanel, int index, GameObject go, object dataElement)
    {
        ReHero heroinfo = (ReHero)dataElement;
        Transform tran = go.transform.Find("P_UIRoleItemIcon");
        tran = UIItemTempleteFactory.CreateItemTemplete(
            UICommon.GetConsumeItems(heroinfo.Hero.ID, 102), Vector3.one * 0.75f,
            Vector3.zero,
            go.transform, heroinfo.StarUpData.Rank, heroinfo.StarUpData.StarNum,
            false, string.Empty, string.Empty, string.Empty, string.Empty,
            tran == null ? null : tran.gameObject)
            .transform;

        tran.GetComponent<BoxCollider>().enabled = false;
        GameObject selBg = UnityAssisstant.GetChild(go, "SelBg");
        // The highlight ignores isSelGet here, because in this list curSelIndex indexes newGetList
        // for both owned and unowned picks.
        if (curSelIndex == index)
        {
            selBg.SetActive(true);
        }
        else
        {
            selBg.SetActive(false);
        }
        UIBindData.AddData(go, heroinfo);
        UIBindData.AddData2(go, index);
        UIEventListener.Get(go).onClick = OnCkickHero;

        UISprite Element = go.transform.Find("Element").GetComponent<UISprite>();
        UISprite Job = go.transform.Find("Job").GetComponent<UISprite>();
        Element.spriteName = UICommon.GetHeroElementSpr(heroinfo.Hero.ElementType);
        Job.spriteName = UICommon.GetHeroClassSprNameByType((HeroStruct.DefinitionTypeEnum)heroinfo.Hero.DefinitionType);

        // A cell may already hold an icon (see the Find above), so the owned branch must undo
        // every grey change: the shader, frame, stars, corner sprites and the element and job
        // atlases.
        if (unGetList.Contains(heroinfo))
        {
            UIItemTempleteFactory.GetTexture(tran).shader = GetGreyedShader();
            UIItemTempleteFactory.SetFrameGrey(tran.gameObject);
            UIItemTempleteFactory.GetStarsComponent(tran.gameObject).SetStarGray(mGreyAtlasCommon);
            List<GameObject> corners = UIItemTempleteFactory.GetCorners(tran.gameObject);
            for (int i = 0; i < corners.Count; i++)
            {
                corners[i].GetComponent<UISprite>().atlas = mGreyAtlasCommon;
            }
            Element.atlas = mGreyAtlasCommon;
            Job.atlas = mGreyAtlasCommon;
        }
        else if (hasGetList.Contains(heroinfo))
        {
            UIItemTempleteFactory.GetTexture(tran).shader = GetColoredShader();
            UIItemTempleteFactory.ResetFrame(tran.gameObject);
            UIItemTempleteFactory.GetStarsComponent(tran.gameObject).SetStarGray(mNormalAtlasCommon);
            List<GameObject> corners = UIItemTempleteFactory.GetCorners(tran.gameObject);
            for (int i = 0; i < corners.Count; i++)
            {
                corners[i].GetComponent<UISprite>().atlas = mNormalAtlasCommon;
            }
            go.transform.Find("Element").GetComponent<UISprite>().atlas = mNormalAtlasCommon;
            go.transform.Find("Job").GetComponent<UISprite>().atlas = mNormalAtlasCommon;
        }
    }

    /// <summary>
    /// Shows the scroll arrows based on the first visible index. There are no arrows when the list
    /// has at most 9 entries, only the right arrow at index 0, only the left arrow once the index
    /// reaches Count - 9, and both otherwise. With 14 heroes, index 5 or above shows only the left
    /// arrow, and index 2 shows both.
    /// </summary>
    void OnHeroIndexChangeCallback(UIDragPanelOptimise itemPanel, int index, GameObject go, object dataElement)
    {
        if (newGetDragPanel.DataList.Count <= 9)
        {
            BtnLeft.SetActive(false);
            BtnRight.SetActive(false);
        }
        else if (index == 0)
        {
            BtnLeft.SetActive(false);
            BtnRight.SetActive(true);
        }
        else if (index >= (newGetDragPanel.DataList.Count - 9))
        {
            BtnLeft.SetActive(true);
            BtnRight.SetActive(false);
        }
        else
        {
            BtnLeft.SetActive(true);
            BtnRight.SetActive(true);
        }
    }

    /// <summary>
    /// Looks the shader up by name on first use and caches it in the field; GetColoredShader works
    /// the same way.
    /// </summary>
    private Shader GetGreyedShader()
    {
        if (mGreyedShader == null)
        {
            mGreyedShader = Shader.Find("Unlit/Transparent Greyed");
        }
        return mGreyedShader;
    }

    private Shader GetColoredShader()
    {
        if (mColoredShader == null)
        {
            mColoredShader = Shader.Find("Unlit/Transparent Colored");
        }
        return mColoredShader;
    }

    /// <summary>
    /// Handles a click in the combined list. A new index reloads the model, and then, even for the
    /// same cell, the button look and isSelGet are set according to which ownership list holds the
    /// hero.
    /// </summary>
    void OnCkickHero(GameObject go)
    {
        SoundManager.Instance.PlayButtonClickSound();
        ReHero selInfo = (ReHero)UIBindData.GetData(go);
        int selIndex = (int)UIBindData.GetData2(go);
        if (curSelIndex != selIndex)
        {
            curSelIndex = selIndex;
            //刷新UI
            newGetDragPanel.Begin<ReHero>(newGetList, OnNewRefresh, 9, "0", newGetDragPanel.ScrollValue,
                null, OnHeroIndexChangeCallback);
            _heroInfo = selInfo;
            LoadMod();
        }

        if (unGetList.Contains(selInfo))
        {
            usebackground.spriteName = "AnNiuHui";
            UICommon.SetLabelEffectNewVer(useLabel, LabType.GreyLabelGradient);
            useLabel.text = _GetTextName(20074);
            isSelGet = false;
        }
        else if (hasGetList.Contains(selInfo))
        {
            usebackground.spriteName = "LingQuAnNiu";
            UICommon.SetLabelEffectNewVer(useLabel, LabType.ButtonNoramlLabelGradient);
            // Owned heroes come first in newGetList, so their index matches hasGetList, and
            // comparing it with orgSelIndex shows whether this is the applied avatar.
            if (curSelIndex == orgSelIndex)
            {
                useLabel.text = _GetTextName(20073);
            }
            else
            {
                useLabel.text = _GetTextName(20074);
            }
            isSelGet = true;
        }
    }
    #endregion

    /// <summary>
    /// Rebuilds all three lists from the hero data: owned and unowned heroes are each sorted with
    /// ReHero.CompareForAll, then newGetList is filled with owned followed by unowned.
    /// </summary>
    void GetData()
    {
        hasGetList.Clear();
        unGetList.Clear();
        newGetList.Clear();

        for (int i = 0; i < UIDataMgr.Ins.HeroDataMgr.HeroInfoList.Count; i++)
        {
            ReHero hero = UIDataMgr.Ins.HeroDataMgr.HeroInfoList[i];
            if (hero.IsOwn)
            {
                hasGetList.Add(hero);
            }
            else
            {
                unGetList.Add(hero);
            }
        }
        if (hasGetList.Count != 0)
        {
            hasGetList.Sort(ReHero.CompareForAll);
        }
        if (unGetList.Count != 0)
        {
            unGetList.Sort(ReHero.CompareForAll);
        }

        // Looks for the current avatar among owned heroes; if none matches, curSelIndex and
        // _heroInfo keep their earlier values.
        for (int i = 0, iMax = hasGetList.Count; i < iMax; i++)
        {
            ReHero hero = hasGetList[i];
            if (hero.Hero.ID == Player.LocalPlayer.Property.Avartar.Value)
            {
                curSelIndex = i;
                _heroInfo = hero;
            }
        }

        // Owned heroes go first, so an owned hero has the same index in hasGetList and newGetList.
        for (int i = 0; i < hasGetList.Count; i++)
        {
            newGetList.Add(hasGetList[i]);
        }
        for (int i = 0; i < unGetList.Count; i++)
        {
            newGetList.Add(unGetList[i]);
        }
    }

    #region 英雄模型界面
    /// <summary>
    /// Destroys the previous model and its FSM object before loading _heroInfo's prefab. It returns
    /// with nothing shown when the prefab name is empty or loading returns null.
    /// </summary>
    private void LoadMod()
    {
        if (_fsmGo != null)
        {
            Destroy(_fsmGo);
        }
        if (_modGo != null)
        {
            Destroy(_modGo);
        }
        if (string.IsNullOrEmpty(_heroInfo.Hero.PrefabName))
        {
            return;
        }
        _modGo = ResourceMoudle.LoadGameObject(_heroInfo.Hero.PrefabName,
            UICommon.QueryUIShowModeResType(_heroInfo.Hero.PrefabName));
        if (_modGo == null)
        {
            return;
        }
        _modGo.transform.parent = _modParentGo.transform;
        _modGo.transform.localEulerAngles = new Vector3(0, 180, 0);
        _modGo.transform.localPosition = new Vector3(0, -170, -400);
        _modGo.transform.localScale = Vector3.one * _heroInfo.Hero.UIScale;
        // A Unity layer belongs to each object separately, so it is copied down the whole model
        // tree to match _modParentGo.
        SeLayerRecursively(_modGo, _modParentGo.layer);
        _modGo.gameObject.SetActive(true);

        _fsmGo = UICommon.LoadFsm((uint)_heroInfo.Hero.ID, _modGo);
        if (_fsmGo != null)
        {
            _fsmGo.transform.parent = _modParentGo.transform;
        }
        if (_fsmGo != null)
        {
            _fsmGo.SetActive(true);
        }

        // These are assignments, so each reload replaces the previous handlers instead of adding
        // more.
        UIEventListener.Get(_boxGo).onClick = OnClickPlay;
        UIEventListener.Get(_boxGo).onDrag = RoleBgBtnOnDrag;
        SetModeName();
    }

    void SetModeName()
    {
        // The plain name set first is overwritten at once by the rank-coloured name, closed with
        // NGUI's [-] colour tag.
        string mzName = _GetTextName(_heroInfo.Hero.NameID);
        nameLabel.text = mzName;
        nameLabel.text = string.Format("{0}{1}[-]", UICommon.GetNameColorByRank(_heroInfo.StarUpData.Rank), _GetTextName(_heroInfo.Hero.NameID));
    }

    /// <summary>
    /// Depth-first: sets the object's layer, then recurses into each child.
    /// </summary>
    private void SeLayerRecursively(GameObject obj, int value)
    {
        obj.layer = value;
        for (int i = 0; i < obj.transform.childCount; i++)
        {
            Transform child = obj.transform.GetChild(i);
            SeLayerRecursively(child.gameObject, value);
        }
    }

    private void OnClickPlay(GameObject go)
    {
        SoundManager.Instance.PlayButtonClickSound();
        UICommon.ClickUIPerfab(_fsmGo);
    }

    /// <summary>
    /// Each drag event turns the model a fixed 6 degrees about Y, whatever the distance: +6 for a
    /// leftward delta and -6 for a rightward one. A zero delta.x does nothing.
    /// </summary>
    private void RoleBgBtnOnDrag(GameObject go, Vector2 delta)
    {
        if (delta.x < 0)
        {
            _modGo.transform.Rotate(new Vector3(0.0f, 6.0f, 0.0f));
        }
        else if (delta.x > 0)
        {
            _modGo.transform.Rotate(new Vector3(0.0f, -6.0f, 0.0f));
        }
    }
    #endregion

    /// <summary>
    /// Tells the two buttons apart by GameObject name. Left scrolls to index 0, and Right scrolls
    /// to Count - 9, the same threshold at which OnHeroIndexChangeCallback hides the right arrow;
    /// for example, 14 heroes scroll to index 5.
    /// </summary>
    void LeftOrRightOnClick(GameObject go)
    {
        SoundManager.Instance.PlayButtonClickSound();
        if (go.name.Contains("Left"))
        {
            newGetDragPanel.ForceScroll(0);
        }
        else if (go.name.Contains("Right"))
        {
            int startIndex = newGetList.Count - 9;
            newGetDragPanel.ForceScroll(startIndex);
        }
    }
}
