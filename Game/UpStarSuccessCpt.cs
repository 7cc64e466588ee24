/*
 * Plays the sequence shown after a hero gains a star, with an optional first page showing
 * potential values. SetData stores the hero, the five previous potential values and a flag, then
 * calls Init. Init hides every effect, fills the labels and starts a timed chain: the model loads
 * at 0.1s, and its tween starts at 1s. When that tween finishes, the title appears, and 0.6s later
 * ShowTitleEffect counts up either the potential or the attribute values and reveals the new star.
 * Clicking the exit label moves from the potential page to the attribute page when the flag is
 * set, and otherwise leaves the window.
 */
using UnityEngine;
using System.Collections;

public class UpStarSuccessCpt : BaseSubPanelComp
{
    /// 升星成功
    public GameObject StartEffect;
    public UIPlayTween PlayTween;
    public UISprite TitleTexture;
    public GameObject TitleEffect;

    public UIWidget AttriWidget;

    public GameObject ArrowEffect;

    public TweenAlpha[] PropertyTwAlphas;
    public TweenPosition[] PropertyTwPos;

    public TweenAlpha[] PropertyArrowTwAlphas;
    public TweenPosition[] PropertyArrowTwPos;

    public UILabel[] LblPropertyNames;
    public UILabel[] LblPropertyLefts;
    public UILabel[] LblPropertyRights;

    public GameObject StarEffect;
    public UISprite StarIcon;

    public GameObject FaZhenEffectI;
    public GameObject FaZhenEffectII;
    public GameObject TitleLightEffect;
    public MeshRenderer TitleLightMesh;


    /// 潜能培养
    public TweenAlpha[] QianNengPropertyTwAlphas;
    public TweenPosition[] QianNengPropertyTwPos;

    public TweenAlpha[] QianNengPropertyArrowTwAlphas;
    public TweenPosition[] QianNengPropertyArrowTwPos;

    public UILabel[] LblQianNengPropertyRights;

    ///强化
    public TweenScale _beiTelvarelGuangTs;
    public UILabel _exitLab;

    public TweenPosition _modTp;//模型光圈
    public TweenAlpha _arrtiTp;//属性光圈

    public GameObject PlayerContainerFrom;
    public GameObject PlayerContainerTo;
    public TweenAlpha PlayerContainerToTwAlpha;
    
    /// <summary>
    /// Created by LoadMod and destroyed before each reload, so replaying does not stack models or
    /// effect objects.
    /// </summary>
    GameObject _fsmGo;
    GameObject _modGo;
    ReHero _heroInfo;

    public TweenAlpha _tweenAlpha;


    GameObject _lastStar;

    public GameObject TextureShow;
    public GameObject mHero;

    /// <summary>
    /// The previous potential values passed to SetData are in hundredths and shown in the left
    /// column; for example, 1234 is shown as 12.3.
    /// </summary>
    int MyLife;
    int MyWuLi;
    int MyFaGong;
    int MyWuFang;
    int MyFaFang;
    /// <summary>
    /// When true, the potential page is shown first. OnClickExit clears it to switch to the
    /// attribute page.
    /// </summary>
    bool IsShow;

    public Transform mLife;
    public Transform mWuLi;
    public Transform mFaGong;
    public Transform mWuFang;
    public Transform mFaFang;

    public GameObject mQianNeng;

    public override void AddReference()
    {
        base.AddReference();       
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

    /// <summary>
    /// kAllAttr holds the hero's full attributes and supplies the count-up targets in the right
    /// column. attr holds the star difference shown in the left column. FillAttri sets both.
    /// </summary>
    AttributeList kAllAttr;
    AttributeList attr;
    readonly int _gap = 82;
    /// <summary>
    /// This must run before anything else in the class, because Init and every later step read
    /// _heroInfo and the stored values.
    /// </summary>
    public void SetData(ReHero info,bool isShow,int lifeQian, int WuliQian, int FaGongQian, int WufangQian, int FaFangQian)
    {
        _heroInfo = info;
        MyLife = lifeQian;
        MyWuLi = WuliQian;
        MyFaGong = FaGongQian;
        MyWuFang = WufangQian;
        MyFaFang = FaFangQian;
        IsShow = isShow;           
        Init();
    }

    /// <summary>
    /// Resets every effect, label and tween to its hidden start state, so a repeated SetData
    /// replays the sequence from the beginning. Assigning onClick with "=" replaces the handler
    /// instead of adding a second one.
    /// </summary>
    void Init()
    {
        TitleTexture.gameObject.SetActive(false);
        StartEffect.SetActive(false);
        TitleEffect.SetActive(false);
        ArrowEffect.SetActive(false);
        StarEffect.SetActive(false);

        FaZhenEffectI.SetActive(false);
        FaZhenEffectII.SetActive(false);
        TitleLightEffect.SetActive(false);

        AttriWidget.alpha = 0f;

        for (int i = 0; i < PropertyTwAlphas.Length; i++)
            PropertyTwAlphas[i].gameObject.SetActive(false);

        _exitLab.text = string.Empty;
        UIEventListener.Get(_exitLab.gameObject).onClick = OnClickExit;
        _exitLab.gameObject.SetActive(false);

        _modTp.enabled = false;
        _arrtiTp.enabled = false;

        _beiTelvarelGuangTs.enabled = false;


        // Labels are filled before the chain starts, so the values are ready when the later timed
        // steps reveal them.
        FillAttri();
        FillQianNengAttri();

        if (IsShow)
        {
            mQianNeng.SetActive(true);
            mHero.SetActive(false);
        }
        else
        {
            mHero.SetActive(true);
            mQianNeng.SetActive(false);
        }
        // While the audio clips are still loading, the sound is skipped, but the effect chain
        // still starts.
        if (!AudioClipManager.AudioClipManagerIsWaitReady)
        {
            SoundManager.Instance.PlayUISound(CommonResourceName.UISoundNames[12]);
        }
        PlayStartEffect();
    }

    void SetBtnStatue()
    {
        _exitLab.gameObject.SetActive(true);
    }

    /// <summary>
    /// Row 0 always shows the star-up success rate. Its left value is the rate for CurStar - 1, and
    /// PlayPropertyEffect counts the right value up to the rate for CurStar; for example, CurStar 3
    /// shows star 2's rate, then star 3's rate.
    /// </summary>
    void FillAttri()
    {
        HeroAttrControler passAttr = new HeroAttrControler(_heroInfo.Hero.ID);
        kAllAttr = passAttr.GetAttr();
        attr = null;
        // attr is replaced with the attribute difference for the previous star, which feeds the
        // left column in SetAttri.
        attr = passAttr.GetStarDiff(_heroInfo.CurStar - 1);//获取当前激活属性

        LblPropertyNames[0].text = _GetTextName(15203);// "战斗星级";
        LblPropertyLefts[0].text = string.Format("{0}%", GetStarUpRate(_heroInfo.CurStar - 1));

        SetBeforeStar();
        PlayerContainerTo.SetActive(false);
    }

    /// <summary>
    /// Each row transform must have children named "Name", "Left" and "Right". Left shows the
    /// stored old values and Right shows the hero's current talent values, both divided by 100 and
    /// formatted to one decimal.
    /// </summary>
    void FillQianNengAttri()
    {
        mLife.Find("Name").GetComponent<UILabel>().text = ViSealedDB<UITextStruct>.Data(90050150).Name;
        mWuLi.Find("Name").GetComponent<UILabel>().text = ViSealedDB<UITextStruct>.Data(90050170).Name;
        mFaGong.Find("Name").GetComponent<UILabel>().text = ViSealedDB<UITextStruct>.Data(90050190).Name;
        mWuFang.Find("Name").GetComponent<UILabel>().text = ViSealedDB<UITextStruct>.Data(90050210).Name;
        mFaFang.Find("Name").GetComponent<UILabel>().text = ViSealedDB<UITextStruct>.Data(90050230).Name;

        mLife.Find("Left").GetComponent<UILabel>().text = (MyLife / 100.0f).ToString("f1");
        mWuLi.Find("Left").GetComponent<UILabel>().text = (MyWuLi / 100.0f).ToString("f1");
        mFaGong.Find("Left").GetComponent<UILabel>().text = (MyFaGong / 100.0f).ToString("f1");
        mWuFang.Find("Left").GetComponent<UILabel>().text = (MyWuFang / 100.0f).ToString("f1");
        mFaFang.Find("Left").GetComponent<UILabel>().text = (MyFaFang / 100.0f).ToString("f1");
       
        AttributeList passAttr = _heroInfo.BaseAttrList;
        mLife.Find("Right").GetComponent<UILabel>().text = (passAttr.Get(PropertyIndex.MaxHPTelent) / 100.0f).ToString("f1");
        mWuLi.Find("Right").GetComponent<UILabel>().text = (passAttr.Get(PropertyIndex.PhyAtkTelent) / 100.0f).ToString("f1");
        mFaGong.Find("Right").GetComponent<UILabel>().text = (passAttr.Get(PropertyIndex.MagAtkTelent) / 100.0f).ToString("f1");
        mWuFang.Find("Right").GetComponent<UILabel>().text = (passAttr.Get(PropertyIndex.PhyDefTelent) / 100.0f).ToString("f1");
        mFaFang.Find("Right").GetComponent<UILabel>().text = (passAttr.Get(PropertyIndex.MagDefTelent) / 100.0f).ToString("f1");
    }

    /// <summary>
    /// Shows the icon for the star count before the upgrade. A previous star of 0 rolls back to
    /// star 5 of the rank below; for example, rank 3 with star 1 shows rank 2 with star 5.
    /// </summary>
    void SetBeforeStar()
    {
        int prevStar = _heroInfo.StarUpData.StarNum - 1;
        int rankNum = _heroInfo.StarUpData.Rank;
        if (prevStar == 0)
        {
            rankNum--;
            prevStar = 5;
        }
        // Any existing icon child is handed to the factory as its last argument. The result's
        // collider is then disabled, so the icon does not take clicks.
        Transform tagItem = PlayerContainerFrom.transform.Find("P_UIRoleItemIcon");
        tagItem = UIItemTempleteFactory.CreateItemTemplete(
            UICommon.GetConsumeItems(_heroInfo.Hero.ID, 102), Vector3.one * 0.9f,
            Vector3.zero, PlayerContainerFrom.transform, rankNum, prevStar, false, string.Empty, string.Empty, string.Empty, string.Empty, tagItem == null ? null : tagItem.gameObject).transform;
        tagItem.gameObject.SetActive(true);
        tagItem.localPosition = new Vector3(10f, 0f, 0);
        tagItem.GetComponent<BoxCollider>().enabled = false;
    }

    /// <summary>
    /// Builds the icon with the current rank and star. It hides that icon's newest star and flies
    /// StarEffect into its place, while the container fades in from alpha 0.
    /// </summary>
    void SetCurrStar()
    {
        PlayerContainerTo.SetActive(true);

        Transform tagItem = PlayerContainerTo.transform.Find("P_UIRoleItemIcon");
        tagItem = UIItemTempleteFactory.CreateItemTemplete(
            UICommon.GetConsumeItems(_heroInfo.Hero.ID, 102), Vector3.one * 0.9f,
            Vector3.zero, PlayerContainerTo.transform, _heroInfo.StarUpData.Rank, _heroInfo.StarUpData.StarNum, false, string.Empty, string.Empty, string.Empty, string.Empty, tagItem == null ? null : tagItem.gameObject).transform;
        tagItem.gameObject.SetActive(true);

        // Star children are indexed from zero, so StarNum 4 maps to "Star3".
        UISprite star = tagItem.Find("Stars/Grid/Star" + (_heroInfo.StarUpData.StarNum - 1)).GetComponent<UISprite>();
        StarIcon.spriteName = star.spriteName;
        StarIcon.depth = star.depth;

        tagItem.localPosition = new Vector3(-5f, 0f, 0);
        tagItem.GetComponent<BoxCollider>().enabled = false;

        // The world position is copied first so the x matches the real star, and the local y is
        // then pinned to 69.
        StarEffect.transform.position = star.transform.position;
        StarEffect.transform.localPosition = new Vector3(StarEffect.transform.localPosition.x, 69, StarEffect.transform.localPosition.z);
        star.alpha = 0f;
        PlayerContainerToTwAlpha.value = 0f;
        PlayerContainerToTwAlpha.ResetToBeginning();
        PlayerContainerToTwAlpha.enabled = true;

        StarEffect.SetActive(true);

        // iTween.MoveFrom starts StarEffect at local (340, 115) and moves it back to the position
        // set above, after a 0.15s delay and over 0.15s.
        Hashtable ht = new Hashtable();
        ht["delay"] = 0.15f;
        ht["time"] = 0.15f;
        ht["easetype"] = iTween.EaseType.easeInExpo;
        ht["position"] = new Vector3(340, 115, StarEffect.transform.localPosition.z);
        ht["islocal"] = true;
        iTween.MoveFrom(StarEffect, ht);
    }

    /// <summary>
    /// For one attribute row, this writes the name, sets the left value from attr and starts the
    /// right value at "0". The right value then counts up to the full value after the row's tween
    /// delay.
    /// </summary>
    void SetAttri(int index, PropertyIndex type, float delay)
    {
        UILabel lab = LblPropertyNames[index];
        lab.text = UICommon.GetAttriNameByPropertyIndex(type);
        lab = LblPropertyLefts[index];
        lab.text = attr.Get(type).ToString();
        lab = LblPropertyRights[index];
        lab.text = "0";

        StartCoroutine(ShowNumEffect(lab, kAllAttr.Get(type), delay));
    }

    /// <summary>
    /// Counts up in about 15 steps, 0.04s apart, after the delay; for example, a target of 12.3
    /// gives steps of 0.82. A step of 0 or less is raised to 1. A target of 0 or less skips the
    /// loop, and the final assignment always writes the exact target.
    /// </summary>
    IEnumerator ShowNumEffectWithFloat(UILabel lab, float targetNum, float delay = 0f, bool isPercent = false)
    {
        yield return new WaitForSeconds(delay);
        float count = 0f;
        float gap = targetNum / 15f;
        if (gap <= 0) gap = 1f;
        while (count < targetNum)
        {
            yield return new WaitForSeconds(0.04f);
            count += gap;
            if (isPercent)
                lab.text = string.Format("{0}%", count.ToString("f1"));
            else
                lab.text = count.ToString("f1");
        }
        if (isPercent)
            lab.text = string.Format("{0}%", targetNum.ToString("f1"));
        else
            lab.text = targetNum.ToString("f1");
    }

    /// <summary>
    /// Integer version of the counter. The step is targetNum / 15 with integer division, raised to
    /// 1 when it is 0; for example, a target of 10 counts 1 through 10. The last step can pass the
    /// target, for example reaching 102 for a target of 100, and the lines after the loop then
    /// write the exact value.
    /// </summary>
    IEnumerator ShowNumEffect(UILabel lab, int targetNum, float delay = 0f, bool isPercent = false)
    {
        yield return new WaitForSeconds(delay);
        int count = 0;
        int gap = targetNum / 15;
        if (gap <= 0) gap = 1;
        while (count < targetNum)
        {
            yield return new WaitForSeconds(0.04f);
            count += gap;
            if (isPercent)
                lab.text = string.Format("{0}%", count);
            else
                lab.text = count.ToString();
        }
        if (isPercent)
            lab.text = string.Format("{0}%", targetNum);
        else
            lab.text = targetNum.ToString();
    }
    /// <summary>
    /// 获取该星级卡牌升成功概率
    /// </summary>
    /// <param name="star">从1开始 1-6星</param>
    /// <returns></returns>
    int GetStarUpRate(int star)
    {
        // When no star-up entry exists for this star, the entry for star 31 is used instead.
        StarUp starUp = _heroInfo.GetStarUpData(star);
        if (starUp != null)
            return starUp.StarUpPro;
        else
        {//当数值配置不上时用31星的数值
            starUp = _heroInfo.GetStarUpData(31);
            return starUp.StarUpPro;
        }
    }

    /// <summary>
    /// Called by name through Invoke, so renaming it breaks the chain. It returns early, leaving no
    /// model, when the hero has no prefab name or the load fails.
    /// </summary>
    void LoadMod()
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
            return;

        _modGo = ResourceMoudle.LoadGameObject(_heroInfo.Hero.PrefabName, UICommon.QueryUIShowModeResType(_heroInfo.Hero.PrefabName));
        if (_modGo == null)
            return;

        // Parenting under _modTp makes the model move with that tween. The model is turned 180
        // degrees on Y, and its scale comes from the hero's UIScale.
        _modGo.transform.parent = _modTp.transform;
        _modGo.transform.localEulerAngles = new Vector3(0, 180, 0);
        _modGo.transform.localPosition = new Vector3(0, -250, -1200);
        _modGo.transform.localScale = Vector3.one * (float)_heroInfo.Hero.UIScale;
        // The tween's layer is applied to the model and all its children, so they render together
        // with it.
        SeLayerRecursively(_modGo, _modTp.gameObject.layer);
        _modGo.gameObject.SetActive(true);

        // -- 加载播放点火效果
        _fsmGo = UICommon.LoadFsm((uint)_heroInfo.Hero.ID, _modGo);
        if (_fsmGo != null)
        {
            _fsmGo.transform.parent = _modTp.transform;
        }
        if (_fsmGo != null)
        {
            _fsmGo.SetActive(true);
        }
    }

    /// <summary>
    /// LoadMod, OnMoveHeroPos and OnTitleLightEffect are scheduled by name. Pending calls are
    /// cancelled first, so a repeated Init does not fire them twice.
    /// </summary>
    void PlayStartEffect()
    {
        StartEffect.SetActive(true);
      
        if (base.IsInvoking("LoadMod")) CancelInvoke("LoadMod");
        base.Invoke("LoadMod", 0.1f);
        if (base.IsInvoking("OnMoveHeroPos")) CancelInvoke("OnMoveHeroPos");
        base.Invoke("OnMoveHeroPos", 1f);
        if (base.IsInvoking("OnTitleLightEffect")) CancelInvoke("OnTitleLightEffect");
        base.Invoke("OnTitleLightEffect", 1f);        
    }

    void OnTitleLightEffect()
    {
        TitleLightEffect.SetActive(true);
    }

    void OnMoveHeroPos()
    {
        // This is a one-shot delegate, so OnModTpEnd runs once per play. The tween is reset so it
        // replays from its start.
        EventDelegate.Add(_modTp.onFinished, OnModTpEnd, true);
        _modTp.ResetToBeginning();
        _modTp.enabled = true;
    }    

    /// <summary>
    /// Row 0 is the star-up rate shown as a percent, and rows 1 to 5 use indice[i]; indice[0] is
    /// never read. The tween and label arrays are indexed in parallel up to
    /// PropertyTwAlphas.Length, which must not exceed the six entries in indice.
    /// </summary>
    void PlayPropertyEffect()
    {
        PropertyIndex[] indice = new PropertyIndex[] { PropertyIndex.PROPERTY_INDEX_NULL,PropertyIndex.MaxHP, PropertyIndex.PhyAttack, PropertyIndex.MagAttack, PropertyIndex.PhyDefence, PropertyIndex.MagDefence };
        for (int i = 0; i < PropertyTwAlphas.Length; i++)
        {
            TweenAlpha ta = PropertyTwAlphas[i];
            ta.ResetToBeginning();
            ta.enabled = true;
            ta.gameObject.SetActive(true);

            TweenAlpha arrowTa = PropertyArrowTwAlphas[i];
            // Each arrow copies its row's delay, so the arrow, the row fade and the number count
            // all start together.
            arrowTa.delay = ta.delay;
            arrowTa.gameObject.SetActive(true);
            arrowTa.value = 0f;
            arrowTa.ResetToBeginning();
            arrowTa.enabled = true;

            TweenPosition arrowTp = PropertyArrowTwPos[i];
            arrowTp.delay = ta.delay;
            arrowTp.ResetToBeginning();
            arrowTp.enabled = true;
            if (i == 0)
            {
                StartCoroutine(ShowNumEffect(LblPropertyRights[0], GetStarUpRate(_heroInfo.CurStar), ta.delay, true));
            }
            else
            {
                SetAttri(i, indice[i], ta.delay);
            }
        }

        for (int i = 0; i < PropertyTwPos.Length; i++)
        {
            TweenPosition tp = PropertyTwPos[i];
            tp.ResetToBeginning();
            tp.enabled = true;
        }
    }

    /// <summary>
    /// This is the potential page's version of PlayPropertyEffect. It counts each right label up to
    /// the hero's current talent value, in hundredths converted to one decimal.
    /// QianNengPropertyTwAlphas must not have more than the five entries in values.
    /// </summary>
    void PlayQianNengPropertyEffect()
    {
        AttributeList passAttr = _heroInfo.BaseAttrList;    
        float[] values = new float[5] { passAttr.Get(PropertyIndex.MaxHPTelent) / 100.0f, passAttr.Get(PropertyIndex.PhyAtkTelent) / 100.0f, passAttr.Get(PropertyIndex.MagAtkTelent) / 100.0f, passAttr.Get(PropertyIndex.PhyDefTelent) / 100.0f, passAttr.Get(PropertyIndex.MagDefTelent) / 100.0f };
        
        for (int i = 0; i < QianNengPropertyTwAlphas.Length; i++)
        {
            TweenAlpha ta = QianNengPropertyTwAlphas[i];
            ta.ResetToBeginning();
            ta.enabled = true;
            ta.gameObject.SetActive(true);

            TweenAlpha arrowTa = QianNengPropertyArrowTwAlphas[i];
            arrowTa.delay = ta.delay;
            arrowTa.gameObject.SetActive(true);
            arrowTa.value = 0f;
            arrowTa.ResetToBeginning();
            arrowTa.enabled = true;

            TweenPosition arrowTp = QianNengPropertyArrowTwPos[i];
            arrowTp.delay = ta.delay;
            arrowTp.ResetToBeginning();
            arrowTp.enabled = true;
            StartCoroutine(ShowNumEffectWithFloat(LblQianNengPropertyRights[i], values[i], ta.delay));
        }

        for (int i = 0; i < QianNengPropertyTwPos.Length; i++)
        {
            TweenPosition tp = QianNengPropertyTwPos[i];
            tp.ResetToBeginning();
            tp.enabled = true;
        }
    }

    /// <summary>
    /// Sets the layer depth-first on the object and every descendant.
    /// </summary>
    void SeLayerRecursively(GameObject obj, int value)
    {
        obj.layer = value;
        for (int i = 0; i < obj.transform.childCount; i++)
        {
            Transform tag = obj.transform.GetChild(i);
            SeLayerRecursively(tag.gameObject, value);
        }
    }

    /// <summary>
    /// Runs when the model tween finishes. It shows the title and its tween, turns on both circle
    /// effects, and calls ShowTitleEffect by name 0.6s later.
    /// </summary>
    void OnModTpEnd()
    {
        TitleTexture.gameObject.SetActive(true);
        PlayTween.Play(true);

        Invoke("ShowTitleEffect", 0.6f);
        FaZhenEffectI.SetActive(true);
        FaZhenEffectII.SetActive(true);   
    }

    /// <summary>
    /// Shows the potential rows or the attribute rows depending on IsShow. It then enables the exit
    /// label and ends by flying in the new star.
    /// </summary>
    void ShowTitleEffect()
    {
        TitleEffect.SetActive(true);
        AttriWidget.alpha = 1f;
        if (IsShow)
            PlayQianNengPropertyEffect();
        else
            PlayPropertyEffect();
        _exitLab.text = _GetTextName(15196);// "点击空白处退出";
        _exitLab.gameObject.SetActive(true);
        ArrowEffect.SetActive(true);
        SetCurrStar();
    }

    void OnArrtiTpEnd()
    {
        TextureShow.SetActive(true);
    }

    /// <summary>
    /// A first click on the potential page switches to the attribute page and replays its counts. A
    /// later click goes back from the parent window and refreshes fight power on the hero panel if
    /// that panel has a component.
    /// </summary>
    void OnClickExit(GameObject go) 
    {
        if (IsShow)
        {
            IsShow = false;
            mQianNeng.SetActive(false);
            mHero.SetActive(true);
            PlayPropertyEffect();
        }
        else
        {
            SoundManager.Instance.PlayBtnScrollCloseSound();
            _GetController().GetParent().Back();
            //刷新卡牌面板战斗力
            if (AllWndInstance.Instance.ReHeroMainIns.Comp != null)
            {
                AllWndInstance.Instance.ReHeroMainIns.Comp.RefreshFightPower();
            }
        }
    }
        
}
