/*
 * Shows the result screen after a hero's star level rises: two portraits with the star count
 * before and after, the star-up rate before and after, and five base attributes old against new.
 * SetData fills the fixed parts from the local player's data, then starts a coroutine that rolls
 * random digits into every "PlusLabel" for half a second before writing the real new values. The
 * old state is the current star level minus one and the last property snapshot kept by the role
 * board window, while the new state is read live. SetType must come before SetData, because every
 * helper branches on _type.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Heroup Tips.
/// </summary>
public class UIUpStarSuccessComponent : UIRoleBoardLeftBase
{
    /// <summary>
    /// Invoked by _Close when the back button is clicked; while it is null, a click only plays the
    /// sound.
    /// </summary>
    protected UIDelegate.Dele _OnBackBtnDel;

    #region -------------Attribute------------

    private GameObject _leftIconGo;

    private GameObject _rightIconGo;

    private UIGrid _arrGrid;

    private GameObject _itemGo;

    private GameObject _backObj;

    private UILabel _titleLab;

    /// <summary>
    /// Selects the data source and the rank sprite set; SetType accepts only 1 or 2 and otherwise
    /// leaves the value unchanged.
    /// </summary>
    private int _type = 1; // 1.hero np,2.beast

    #endregion

    #region -----------Body-----------

    /// <summary>
    /// Attribute rows cloned from _itemGo by _SetAttrList, kept so ClearAttrList can destroy them
    /// before a repeated SetData adds five new ones.
    /// </summary>
    private List<GameObject> mAttributeList = new List<GameObject>();

    #endregion

    #region -------------Event-----------------

    public override void AddEventListener()
    {
        base.AddEventListener();
        UIEventListener.Get(_backObj).onClick = _BackBtnOnClick;
    }

    void _BackBtnOnClick(GameObject go)
    {
        // The delegate runs first and the click sound follows, so the sound plays whatever the
        // delegate does to this panel.
        _Close();
        SoundManager.Instance.PlayUISound(CommonResourceName.UISoundNames[33], 150, 1f);
    }

    void _Close()
    {
        if (_OnBackBtnDel != null)
        {
            _OnBackBtnDel();
        }
    }

    public override void RemoveEventListener()
    {
        base.RemoveEventListener();
    }

    public override void Show()
    {
        base.Show();
        cWndManager.Instance.OpenScaleWnd(this.gameObject);
    }

    public override void Hide()
    {
        base.Hide();
    }

    #endregion

    #region --------------Method--------------

    #region Method

    public override void AddReference()
    {
        base.AddReference();

        _leftIconGo = GetGo(gameObject, "LeftIcon");
        _rightIconGo = GetGo(gameObject, "RightIcon");
        _itemGo = GetGo(gameObject, "Attributes/Template");
        // The template stays inactive so only its clones under the grid are visible; _SetAttrList
        // activates each clone.
        _itemGo.SetActive(false);

        _backObj = GetGo(gameObject, "Return");
        GetElement<UILabel>(_backObj, "Label").text = _GetTextName(183);

        _arrGrid = GetElement<UIGrid>(this.gameObject, "Attributes/gc");
        _titleLab = GetElement<UILabel>(this.gameObject, "Title");
        // Expects a sibling named "Victory" under the same parent, otherwise Find returns null and
        // this line throws. Every material on every renderer beneath it gets render queue 5000, so
        // those renderers draw after anything with a lower queue.
        Renderer[] rendererArr = this.transform.parent.Find("Victory").GetComponentsInChildren<Renderer>();
        for (int i = 0; i < rendererArr.Length;i++ )
        {
            Material[] matArr = rendererArr[i].materials;
            for(int j = 0; j< matArr.Length;j++)
            {
                matArr[j].renderQueue = 5000;
            }
        }
    }

    public void SetType(int type)
    {
        // Values outside 1..2 are ignored and the previous type stays, e.g. SetType(3) after
        // SetType(1) keeps 1.
        if(type > 2 || type <= 0)
        {
            return;
        }
        _type = type;
    }

    public override void SetData(ulong id) 
    {
        // The base call comes first because the helpers below read the inherited _id. _SetAttrList
        // must finish before the coroutine starts, since the coroutine finds the rows by their
        // clone name.
        base.SetData(id);
        _SetOldIcon();
        _SetNewIcon();
        _SetStarUpRote();
        _SetAttrList();

        StartCoroutine(_ShowUpStarInfo());
       
    }

    private void _SetOldIcon()
    {
        int star = 0;
        int level = 0;
        int rank = 0;
        string iconName = string.Empty;

        if (_type == 1)
        {
            HeroProperty heroProperty = LocalPlayerControler.Instance.GetLocalHeroCampBattleHeroProperty(_id);
            HeroStruct heroStruct = ViSealedDB<HeroStruct>.Data(heroProperty.TemplateId);

            // The star count before the upgrade is taken as the current count minus one, e.g. a
            // hero now at 4 stars shows 3 on the left; level, rank and icon are the current values
            // on both sides.
            star = LocalPlayerControler.Instance.GetStarLevelOfEnitity(_id) - 1;
            level = heroProperty.Level;
            rank = heroProperty.Rank;
            iconName = heroStruct.IconName;
        }

        SetItem(_leftIconGo, iconName, level, rank, star);
    }

    private void _SetNewIcon()
    {
        int star = 0;
        int level = 0;
        int rank = 0;
        string iconName = string.Empty;

        if (_type == 1)
        {
            HeroProperty heroProperty = LocalPlayerControler.Instance.GetLocalHeroCampBattleHeroProperty(_id);
            HeroStruct heroStruct = ViSealedDB<HeroStruct>.Data(heroProperty.TemplateId);

            star = LocalPlayerControler.Instance.GetStarLevelOfEnitity(_id);
            level = heroProperty.Level;
            rank = heroProperty.Rank;
            iconName = heroStruct.IconName;
        }

        SetItem(_rightIconGo, iconName, level, rank, star);
    }

    private void _SetStarUpRote()
    {
        int lastStar = 0;
        int nowStar = 0;


        // The "Rate" node holds Caption, Label with the old rate, and PlusLabel, which the
        // coroutine later fills with the new rate.
        GameObject goVar = GetGo(gameObject, "Rate");

        if(_type == 1)
        {
            _titleLab.text = _GetTextName(15118);
            lastStar = LocalPlayerControler.Instance.GetStarLevelOfEnitity(_id) - 1;
            nowStar = LocalPlayerControler.Instance.GetStarLevelOfEnitity(_id);
        }

        GetElement<UILabel>(goVar, "Caption").text = _GetTextName(15078);
        // Shows the rate for the star level before the upgrade, e.g. at 4 stars GetStarUpRate(3),
        // while the coroutine later puts GetStarUpRate(4) into PlusLabel.
        GetElement<UILabel>(goVar, "Label").text = GetStarUpRate(lastStar).ToString();
    }

    private void _SetAttrList()
    {
        ClearAttrList();
        // The order of this array must match GetTextByIndex, because index i supplies both the
        // caption and the attribute type; _ShowUpStarInfo and _NumChange repeat the same order.
        AttType[] attTypes = { AttType.Life, AttType.PhyAttack, AttType.MagAttack, AttType.PhyDefense, AttType.MagDefense };
        for (int i = 0; i < 5; i++)
        {
            // The coroutine searches the grid for children named "Template(Clone)", so these
            // copies are expected to carry that name.
            GameObject item = NGUITools.AddChild(_arrGrid.gameObject, _itemGo);
            item.SetActive(true);
            GetElement<UILabel>(item, "Caption").text = GetTextByIndex(i);
            // Label gets the value from the last property snapshot; PlusLabel stays empty until
            // the coroutine writes the current value.
            GetElement<UILabel>(item, "Label").text = GetArrByType(attTypes[i],DataType.Last);
            mAttributeList.Add(item);
        }
    }

#endregion


    /// <summary>
    /// Runs once per SetData: for 0.5 s _NumChange rewrites every PlusLabel with random digits
    /// every 0.01 s, then the real values replace them. The method is invoked by name, so renaming
    /// _NumChange silently stops the rolling effect.
    /// </summary>
    IEnumerator _ShowUpStarInfo() {
        
        InvokeRepeating("_NumChange", 0f, 0.01f);
        yield return new WaitForSeconds(0.5f);
        CancelInvoke("_NumChange");

        GameObject goVar = GetGo(gameObject, "Rate");

        int curStar = 0;

        if (_type == 1)
        {
            curStar = LocalPlayerControler.Instance.GetStarLevelOfEnitity(_id);
        }

        GetElement<UILabel>(goVar, "PlusLabel").text = GetStarUpRate(curStar).ToString();
        AttType[] attTypes = { AttType.Life, AttType.PhyAttack, AttType.MagAttack, AttType.PhyDefense, AttType.MagDefense };
        // Rows are matched to attTypes by position, so the grid children are expected in creation
        // order and no more than five.
        List<GameObject> infos = UnityAssisstant.GetChildren(_arrGrid.gameObject, "Template(Clone)");
        for (int i = 0; i < infos.Count; i++)
        {
            GetElement<UILabel>(infos[i], "PlusLabel").text = GetArrByType(attTypes[i],DataType.Current);
        }
        StopCoroutine(_ShowUpStarInfo());
    }

    /// <summary>
    /// Each tick writes as many random digits as the final value has, so the label width matches
    /// what will land, e.g. a final rate of 120 gives three random digits and a final attribute of
    /// 4500 gives four. The final values are recomputed for every digit written.
    /// </summary>
    void _NumChange()
    {
        GameObject goVar = GetGo(gameObject, "Rate");
        int curStar = 0;
        if (_type == 1)
        {
            curStar = LocalPlayerControler.Instance.GetStarLevelOfEnitity(_id);
        }

        for(int i = 0; i < GetStarUpRate(curStar).ToString().Length; i++)
        {
            if(i == 0)
            {
                GetElement<UILabel>(goVar, "PlusLabel").text = Random.Range(0, 10).ToString();
            }
            else
            {
                GetElement<UILabel>(goVar, "PlusLabel").text += Random.Range(0, 10).ToString();
            }
        }

        AttType[] attTypes = { AttType.Life, AttType.PhyAttack, AttType.MagAttack, AttType.PhyDefense, AttType.MagDefense };
        List<GameObject> infos = UnityAssisstant.GetChildren(_arrGrid.gameObject, "Template(Clone)");
        for (int i = 0; i < infos.Count; i++)
        {
            for (int j = 0; j < GetArrByType(attTypes[i],DataType.Current).Length; j++)
            {
                if(j == 0)
                {
                    GetElement<UILabel>(infos[i], "PlusLabel").text = Random.Range(0,10).ToString();
                }
                else
                {
                    GetElement<UILabel>(infos[i], "PlusLabel").text +=  Random.Range(0, 10).ToString();
                }
            }
        }
    }

    /// <summary>
    /// Fills one portrait: texture by icon name, rank frame sprite (hero set for type 1, beast set
    /// otherwise), level text and star row.
    /// </summary>
    private void SetItem(GameObject goParent, string iconName, int level, int rank,int star)
    {
        GameObject goIcon = null;

        goIcon = GetGo(goParent, "HeroIcon");
        goIcon.SetActive(true);

        if (goIcon != null)
        {
            UICommon.GetTextureByName(goIcon.GetComponent<UITexture>(), iconName);
        }

        UISprite rankSpr = GetElement<UISprite>(goParent, "Rank");
        if(_type == 1)
        {
            rankSpr.spriteName = UICommon.GetHeroSprNameByRank(rank);
        }
        else
        {
            rankSpr.spriteName = UICommon.GetHeroSprNameByRank(rank, SystemType.beast);
        }

        GetElement<UILabel>(goParent, "LevelLabel").text = level.ToString();

        SetStar(goParent, star);
    }

    private void SetStar(GameObject goParent, int star)
    {
        // The "Star" child is a hidden template; earlier copies are found by its name plus
        // "(Clone)" and removed before new ones are made.
        UIGrid gridVar = GetElement<UIGrid>(goParent, "Stars");
        GameObject oneStar = GetGo(goParent, "Star");
        oneStar.SetActive(false);
        // Walks the children backwards so detaching one does not shift the indices still to be
        // visited.
        for (int i = gridVar.transform.childCount - 1; i >= 0; i--)
        {
            Transform child = gridVar.transform.GetChild(i);
            if (child.gameObject != oneStar && child.name == oneStar.name + "(Clone)")
            {
                // Detaching first matters because Destroy only takes effect at the end of the
                // frame; without it Reposition below would still lay out the old stars.
                child.parent = null;
                GameObject.Destroy(child.gameObject);
            }
        }
        // One copy per star; a count of zero or less leaves the row empty.
        for (int i = 0; i < star; i++)
        {
            GameObject gO = GameObject.Instantiate(oneStar);
            gO.transform.parent = gridVar.transform;
            gO.transform.localPosition = Vector3.zero;
            gO.transform.localScale = Vector3.one;
            gO.SetActive(true);
        }

        // Repositions immediately so the new stars are laid out in this frame rather than on the
        // grid's next update.
        gridVar.repositionNow = true;
        gridVar.Reposition();
    }

    /// <summary>
    /// Maps a row index to its caption in the same order as the attTypes arrays; any other index
    /// gives an empty string.
    /// </summary>
    private string GetTextByIndex(int index)
    {
        switch (index)
        {
            case 0:
                return _GetTextName(21);
            case 1:
                return _GetTextName(15060);
            case 2:
                return _GetTextName(15061);
            case 3:
                return _GetTextName(42);
            case 4:
                return _GetTextName(43);
        }

        return string.Empty;
    }

    /// <summary>
    /// Last reads the base attributes of the snapshot held by the role board window's component,
    /// Current those of the live hero property for _id. The chosen stat is cast to uint and
    /// returned as text, and "0" results when _type is not 1 or the type has no case.
    /// </summary>
    private string GetArrByType(AttType Atype, DataType dType)
    {
        uint value = 0;
        if(_type == 1)
        {
            AttributeList _attr;
            if (dType == DataType.Last)
            {
                _attr = AttributeList.HeroBaseAttr(AllWndInstance.Instance.RoleBoardInstance.Comp._lastPlayerProperty);
            }
            else
            {
                _attr = AttributeList.HeroBaseAttr(LocalPlayerControler.Instance.GetLocalHeroCampBattleHeroProperty(_id));
            }

            switch (Atype)
            {
                case AttType.Life:
                    value = (uint)_attr.Get(PropertyIndex.MaxHP);
                    break;
                case AttType.PhyAttack:
                    value = (uint)_attr.Get(PropertyIndex.PhyAttack);
                    break;
                case AttType.MagAttack:
                    value = (uint)_attr.Get(PropertyIndex.MagAttack);
                    break;
                case AttType.PhyDefense:
                    value = (uint)_attr.Get(PropertyIndex.PhyDefence);
                    break;
                case AttType.MagDefense:
                    value = (uint)_attr.Get(PropertyIndex.MagDefence);
                    break;
            }
        }

        return value.ToString();
    }

    // 获取星级提升效果
    private int GetStarUpRate(int star)
    {
        // Looks up the row keyed by star level; with no row, or a _type other than 1 or 2, the
        // rate falls back to 1.
        StarUpStruct starstruc = ViSealedDB<StarUpStruct>.GetData(star);
        if (starstruc != null)
        {
            if (_type == 1)
            {
                return starstruc.HeroStarUpPromotion;
            }
            else if (_type == 2)
            {
                return starstruc.BeastStarUpPromotion;
            }
        }
        
        return 1;
    }

    /// <summary>
    /// Destroys the rows of a previous SetData and empties the list; Destroy is deferred, so the
    /// old clones stay children until the frame ends.
    /// </summary>
    private void ClearAttrList()
    {
        if (mAttributeList.Count > 0)
        {
            foreach (GameObject go in mAttributeList)
            {
                GameObject.Destroy(go);
            }
            mAttributeList.Clear();
        }
    }

    private string ConvertTo100Fomat(string sendStr)
    {
        if (sendStr.Contains("."))
        {
            return sendStr;
        }

        if (sendStr.Length >= 2)
        {
            string str1 = sendStr.Substring(0, sendStr.Length - 2);
            string str2 = sendStr.Substring(sendStr.Length - 2, 2);
            string str3 = sendStr.Substring((sendStr.Length - 1), 1);
            if (str1 == string.Empty)
            {
                str1 = "0";
            }
            if (str2 == "00")
            {
                return str1;
            }
            else
            {
                if (str3 == "0")
                {
                    str2 = str2.Substring(0, 1);
                }
                return str1 + "." + str2;
            }
        }
        else
        {
            return "0";
        }
    }
    #endregion
    /// <summary>
    /// Stores the callback the back button invokes; a later call replaces the previous one.
    /// </summary>
    public void SetBackDele(UIDelegate.Dele backDele)
    {
        _OnBackBtnDel = backDele;
    }

    /// <summary>
    /// Chooses in GetArrByType between the pre-upgrade snapshot (Last) and the live hero data
    /// (Current).
    /// </summary>
    private enum DataType
    {
        Last,
        Current,
    }
}
