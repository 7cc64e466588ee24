/*
 * Drives the floating bar above one character: name, title, normal or boss HP slider, job icon,
 * badge sprite, three function-state markers (WabaoRoot, FightRoot, EyesRoot) and a timed speech
 * bubble. Every InitHeadBar overload starts with ResetUI, which hides each child of goHeadBarRoot
 * and clears text, HP and stored name, then turns on only the parts that overload needs. SetHP
 * depends on the TotalHP and slider choice saved by the last InitHeadBar call. SetBubbleTalk
 * collects a talk chain, hides goHeadBarRoot while ShowNextStr and HideBubble run, and HideBubble
 * shows it again. The _active flag is separate from the GameObject's own active state and is only
 * read by the manager.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Object = UnityEngine.Object;

public class RoleHeadBarController : MonoBehaviour
{
    [Header("气泡")]
    public GameObject goBubbleTalk;

    public UILabel lblBubbleText;

    [Header("显示物件")]
    public GameObject goHeadBarRoot;

    public UILabel lblName;
    public GameObject goNameBack;

    public UILabel lblTitle;
    public UISprite spTeamIcon;

    public UISlider sdNormalHP;

    public UISlider sdBossHP;

    public UISprite spBossRound;

    public UISprite spJobIcon;

    //挖宝     
    public GameObject WabaoRoot;

    //决斗
    public GameObject FightRoot;

    //观战
    public GameObject EyesRoot;

    //勋章
    public UISprite spXunZhang;


    /// <summary>
    /// Rebuilt on each SetBubbleTalk call and filled by GetTalkData.
    /// </summary>
    private List<TalkBasicStruct> TalkDataList;

    /// <summary>
    /// Denominator for every slider value. A total of 0 makes the 0/0 float division in InitHeadBar
    /// produce NaN rather than throw.
    /// </summary>
    private float TotalHP;

    private float CurrentHP;

    /// <summary>
    /// Chooses which slider SetHP writes to. Only InitHeadBar(float, bool) can set it true;
    /// ResetUIData sets it back to false.
    /// </summary>
    private bool ISBossHPBar;

    /// <summary>
    /// Set only through SetActive and read back by GetActive; it never changes the GameObject
    /// itself.
    /// </summary>
    private bool _active;

    /// <summary>
    /// Name and NameColor are kept so ReSetNameColor can rebuild the label. Only the overloads that
    /// take a name colour store them; the others leave them empty after ResetUI.
    /// </summary>
    private string Name = string.Empty;
    private string NameColor = string.Empty;


    #region 气泡动画相关

    public void SetBubbleTalk(int TalkID)
    {
        if (!gameObject.activeSelf)
            return;
        // The old text is cleared before the chain is read, so a failed lookup leaves the label
        // empty instead of stale.
        lblBubbleText.text = string.Empty;

        TalkDataList = new List<TalkBasicStruct>();

        // The bool result is ignored; whatever entries were added before the chain stopped are
        // still shown.
        GetTalkData(TalkID, ref TalkDataList);
        if (TalkDataList == null)
            return;
        if (TalkDataList.Count == 0)
            return;

        if (!gameObject.activeSelf)
            return;

        // Only the first entry's DelayTime and LifeTime, each divided by 100, are used for the
        // whole chain.
        StartCoroutine(ShowNextStr(0, TalkDataList[0].DelayTime/100, TalkDataList[0].LifeTime/100, TalkDataList));
        // The normal head bar is hidden while the bubble shows; HideBubble or a later ResetUI
        // turns it back on.
        goHeadBarRoot.SetActive(false);
    }


    /// <summary>
    /// 初始化头顶栏，显示姓名
    /// </summary>
    /// <param name="nameColor"></param>
    /// <param name="roleName"></param>
    public void InitHeadBar(string nameColor, string roleName)
    {
        // ResetUI runs first so parts enabled by a previous init, such as an HP bar, do not stay
        // visible.
        ResetUI();
        NameColor = nameColor;
        Name = roleName;
        lblName.gameObject.SetActive(true);
        // The colour string is a prefix on the label text, so ReSetNameColor can swap it without
        // the caller passing the name again.
        lblName.text = nameColor + roleName;
    }


    public void InitHeadBar(string title, string namecolor, string rolename)
    {
        ResetUI();
        Name = rolename;
        NameColor = namecolor;
        lblTitle.gameObject.SetActive(true);
        lblName.gameObject.SetActive(true);
        lblName.text = namecolor + rolename;
        // The title gets the same colour prefix as the name.
        lblTitle.text = namecolor + title;
    }

    public void InitHeadBar(string title, string namecolor, string rolename, sbyte badgetId)
    {
        ResetUI();

        Name = rolename;
        NameColor = namecolor;
        lblTitle.gameObject.SetActive(true);
        lblName.gameObject.SetActive(true);
        lblName.text = namecolor + rolename;
        lblTitle.text = namecolor + title;

        // Of all the overloads, only this one turns on the name backing.
        goNameBack.SetActive(true);
        
        // Shows the badge sprite when badgetId is in the badge table, and hides it otherwise.
        ResetBadget(badgetId);
    }

    /// <summary>
    /// 初始化头顶栏，显示称号和姓名
    /// </summary>
    public void InitHeadBar(string title, string name, bool showTeamIcon)
    {
        ResetUI();

        // Moves both labels to x = 18 while keeping y and z. ResetUIData moves them back to x = 0
        // on the next init. This overload does not store Name, so a later ReSetNameColor would
        // leave only the colour.
        lblTitle.transform.localPosition = new Vector3(18, lblTitle.transform.localPosition.y,
            lblTitle.transform.localPosition.z);
        lblName.transform.localPosition = new Vector3(18, lblName.transform.localPosition.y,
            lblName.transform.localPosition.z);
        lblTitle.gameObject.SetActive(true);
        lblName.gameObject.SetActive(true);
        lblName.text = name;
        lblTitle.text = title;
        if (showTeamIcon)
            spTeamIcon.gameObject.SetActive(true);
        else
            spTeamIcon.gameObject.SetActive(false);
    }

    /// <summary>
    /// 显示姓名和血条
    /// </summary>
    /// <param name="name"></param>
    /// <param name="totalHP"></param>
    public void InitHeadBar(string name, float totalHP, BloodColor bloodColorType, bool showJobIcon = false)
    {
        ResetUI();
        TotalHP = totalHP;
        CurrentHP = totalHP;
        ISBossHPBar = false;
        lblName.gameObject.SetActive(true);
        lblName.text = name;
        SetBloodColor(bloodColorType);
        sdNormalHP.transform.parent.gameObject.SetActive(true);
        // This is always 1 at init, because CurrentHP was just set equal to totalHP.
        sdNormalHP.value = CurrentHP/totalHP;
        // Raises the name to y = 18 so it sits above the HP bar; ResetUIData returns it to y = 3.
        lblName.transform.localPosition = new Vector3(lblName.transform.localPosition.x, 18,
            lblName.transform.localPosition.z);
        spJobIcon.gameObject.SetActive(false);
    }

    /// <summary>
    /// 显示姓名和血条
    /// </summary>
    /// <param name="name"></param>
    /// <param name="totalHP"></param>
    public void InitHeadBar(string name, float totalHP, BloodColor bloodColorType, int JobType)
    {
        ResetUI();
        TotalHP = totalHP;
        CurrentHP = totalHP;
        ISBossHPBar = false;
        lblName.gameObject.SetActive(true);
        SetBloodColor(bloodColorType);
        sdNormalHP.transform.parent.gameObject.SetActive(true);
        sdNormalHP.value = CurrentHP/totalHP;
        lblName.text = name;
        lblName.transform.localPosition = new Vector3(lblName.transform.localPosition.x, 18,
            lblName.transform.localPosition.z);

        // Only JobType values 1 to 5 show the icon. For example, 0 or 6 hides it.
        if (JobType > 0 && JobType < 6)
        {
            spJobIcon.gameObject.SetActive(true);
            SetElement(JobType);
        }
        else
        {
            spJobIcon.gameObject.SetActive(false);
        }
    }

    private void SetBloodColor(BloodColor ColorType)
    {
        // Looks up the slider's "Foreground" child on every call. Only the normal slider is
        // recoloured, and any value not listed falls back to red.
        UISprite spforeground = sdNormalHP.transform.Find("Foreground").GetComponent<UISprite>();
        switch (ColorType)
        {
            case BloodColor.Red:
                spforeground.spriteName = "hp_red_s";
                break;
            case BloodColor.Orange:
                spforeground.spriteName = "hp_orange_s";
                break;
            case BloodColor.Green:
                spforeground.spriteName = "hp_green_s";
                break;
            case BloodColor.Blue:
                spforeground.spriteName = "hp_blue_s";
                break;
            default:
                spforeground.spriteName = "hp_red_s";
                break;
        }
    }

    /// <summary>
    /// 设置五行属性
    /// </summary>
    private void SetElement(int JobType)
    {
        // The sprite name comes entirely from UICommon.GetHeroElementSpr.
        this.spJobIcon.spriteName = UICommon.GetHeroElementSpr(JobType);
    }

    /// <summary>
    /// 显示血条
    /// </summary>
    /// <param name="totalHP"></param>
    public void InitHeadBar(float totalHP, bool isBossHPBar = false)
    {
        ResetUI();

        TotalHP = totalHP;
        CurrentHP = totalHP;
        ISBossHPBar = isBossHPBar;

        // Only one of the two slider parents is activated, and it matches the ISBossHPBar value
        // that SetHP will use later.
        if (isBossHPBar)
        {
            sdBossHP.transform.parent.gameObject.SetActive(true);
            sdBossHP.value = CurrentHP/totalHP;
        }
        else
        {
            sdNormalHP.transform.parent.gameObject.SetActive(true);
            sdNormalHP.value = CurrentHP/totalHP;
        }
    }

    /// <summary>
    /// The slider value is hpAmount divided by the saved TotalHP; for example, 50 out of 200 gives
    /// 0.25. CurrentHP is not updated here.
    /// </summary>
    public void SetHP(float hpAmount)
    {
        if (ISBossHPBar)
            sdBossHP.value = hpAmount/TotalHP;
        else
            sdNormalHP.value = hpAmount/TotalHP;
    }

    #endregion

    #region 状态控制

    /// <summary>
    /// Cached by ShowWaBao so the iTween update callback _SetSliderValue can reach the slider.
    /// </summary>
    private UISlider WaBaoslider;

    /// <summary>
    /// Shows the WaBao marker and turns off the fight and watch markers first.
    /// </summary>
    public void ShowWaBao(int time)
    {
        FightRoot.SetActive(false);
        EyesRoot.SetActive(false);
        WabaoRoot.SetActive(true);


        // The marker is placed at y = 95 when the local player's BadgeActiveID is nonzero and
        // exists in the badge table, and at y = 60 otherwise. This uses the local player's badge,
        // not the badge of the character this bar belongs to.
        if (Player.LocalPlayer.Property.BadgeActiveID.Value != 0 &&
            ViSealedXMLHashDB<BadgetData, BadgetDataCollect>.HasData(Player.LocalPlayer.Property.BadgeActiveID.Value))
        {
            WabaoRoot.transform.localPosition = new Vector3(0, 95, 0);
        }
        else
        {
            WabaoRoot.transform.localPosition = new Vector3(0f, 60, 0);
        }

        Transform tarnfrom = WabaoRoot.transform.FindChild("Slider");
        if (time > 0)
        {
            WaBaoslider = tarnfrom.GetComponent<UISlider>();
            // Tweens from 1 to 0 over time seconds and calls _SetSliderValue on this object at
            // each update. For example, time = 5 drains the slider over five seconds.
            iTween.ValueTo(gameObject,
                iTween.Hash("from", 1, "to", 0, "time", time, "onupdatetarget", this.gameObject, "onupdate",
                    "_SetSliderValue"));
            tarnfrom.gameObject.SetActive(true);
        }
        else
        {
            // When time is zero or negative, the marker shows without its countdown slider.
            tarnfrom.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Receives each tweened value; when it reaches 0, the slider's parent object is hidden.
    /// </summary>
    private void _SetSliderValue(float value)
    {
        WaBaoslider.value = value;
        if (value <= 0)
        {
            WaBaoslider.transform.parent.gameObject.SetActive(false);
        }
    }

    public void HideWaBao()
    {
        this.StopCoroutine("StartWaBaoSlider");
        WabaoRoot.SetActive(false);
    }

    /// <summary>
    /// Each Show method turns on its own marker and turns off the other two, while each Hide method
    /// turns off only its own marker.
    /// </summary>
    public void ShowGuanZhan()
    {
        FightRoot.SetActive(false);
        EyesRoot.SetActive(true);
        WabaoRoot.SetActive(false);
    }

    public void HideGuanZhan()
    {
        EyesRoot.SetActive(false);
    }

    public void ShowFight()
    {
        FightRoot.SetActive(true);
        EyesRoot.SetActive(false);
        WabaoRoot.SetActive(false);
    }

    public void HideFight()
    {
        FightRoot.SetActive(false);
    }

    public void SetFunction(RoleHeadFunType funType)
    {
        // Everything is hidden first, so at most one marker stays on. Normal and any unlisted
        // value leave all three hidden.
        HideAllFunType();
        switch (funType)
        {
            case RoleHeadFunType.Normal:
                break;
            case RoleHeadFunType.WaBao:
                WabaoRoot.SetActive(true);
                if (Player.LocalPlayer.Property.BadgeActiveID.Value != 0 &&
                    ViSealedXMLHashDB<BadgetData, BadgetDataCollect>.HasData(Player.LocalPlayer.Property.BadgeActiveID.Value))
                {
                    WabaoRoot.transform.localPosition = new Vector3(0, 95, 0);
                }
                else
                {
                    WabaoRoot.transform.localPosition = new Vector3(0f, 60, 0);
                }
                break;
            case RoleHeadFunType.JueDou:
                FightRoot.SetActive(true);
                break;
            case RoleHeadFunType.GuanZhan:
                EyesRoot.SetActive(true);
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Rebuilds the label from the stored Name. After an overload that did not store the name, the
    /// label gets only the colour string.
    /// </summary>
    public void ReSetNameColor(string nameColor)
    {
        NameColor = nameColor;
        lblName.text = NameColor + Name;
    }


    public void ResetBadget(sbyte badgetId)
    {
        if (ViSealedXMLHashDB<BadgetData, BadgetDataCollect>.HasData(badgetId))
        {
            var badget = ViSealedXMLHashDB<BadgetData, BadgetDataCollect>.Data(badgetId);
            spXunZhang.transform.localPosition = new Vector3(0, 43, 0);
            spXunZhang.gameObject.SetActive(true);
            // Uses the part of the badge's Image string before the first comma as the sprite name.
            spXunZhang.spriteName = badget.Image.Split(',')[0];
            // The sprite is first sized to its pixel dimensions and then scaled to 0.9 on every
            // axis.
            spXunZhang.MakePixelPerfect();
            spXunZhang.transform.localScale = Vector3.one*0.9f;
        }
        else
        {
            spXunZhang.gameObject.SetActive(false);
        }
    }

    #endregion


    #region 气泡动画

    /// <summary>
    /// Shows each entry's _Name in turn, waiting DelayTime after each one, and then starts
    /// HideBubble. For example, three lines with a delay of 2 and a show time of 4 stay up for
    /// about 6 + 4 = 10 seconds.
    /// </summary>
    private IEnumerator ShowNextStr(int currentcount, float DelayTime, float ShowTime, List<TalkBasicStruct> TalkDataList)
    {
        goBubbleTalk.SetActive(true);

        for (int i = 0; i < TalkDataList.Count; i++)
        {
            lblBubbleText.text = TalkDataList[i].TalkID.Data._Name;
            yield return Yielders.Get(DelayTime);
        }

        StartCoroutine(HideBubble(ShowTime));
    }

    /// <summary>
    /// Waits time seconds, then swaps the bubble out and the head bar back in.
    /// </summary>
    private IEnumerator HideBubble(float time)
    {
        yield return Yielders.Get(time);

        goBubbleTalk.SetActive(false);
        goHeadBarRoot.SetActive(true);
    }

    /// <summary>
    /// Follows NextID recursively, adding each record it finds. It stops with false when the id is
    /// not positive or the record is missing, and with true at a record whose TalkType is 2.
    /// Records added before a stop stay in the list.
    /// </summary>
    private bool GetTalkData(int talkID, ref List<TalkBasicStruct> list)
    {
        if (talkID > 0)
        {
            TalkBasicStruct data = ViSealedDB<TalkBasicStruct>.GetData(talkID);
            if (data == null)
                return false;
            list.Add(data);
            if (data.TalkType == 2)
                return true;

            var nextTalkID = data.NextID;

            return GetTalkData(nextTalkID, ref list);
        }
        return false;
    }

    #endregion

    /// <summary>
    /// Runs before every InitHeadBar and from the manager when a pooled bar is handed out, so every
    /// part starts hidden and empty.
    /// </summary>
    public void ResetUI()
    {
        lblName.transform.localPosition = Vector3.zero;
        goHeadBarRoot.SetActive(true);
        goBubbleTalk.SetActive(false);
        HideHeadBarChilds();
        ResetUIData();
    }

    private void HideHeadBarChilds()
    {
        // Hides only direct children of goHeadBarRoot; deeper objects keep their own state.
        for (int i = 0; i < goHeadBarRoot.transform.childCount; i++)
        {
            goHeadBarRoot.transform.GetChild(i).gameObject.SetActive(false);
        }
    }

    private void ResetUIData()
    {
        lblName.text = string.Empty;
        lblTitle.text = string.Empty;
        sdNormalHP.value = 1;
        sdBossHP.value = 1;
        ISBossHPBar = false;
        Name = string.Empty;
        NameColor = string.Empty;
        lblTitle.transform.localPosition = new Vector3(0, lblTitle.transform.localPosition.y,
            lblTitle.transform.localPosition.z);
        // Gives the name its base position of (0, 3). The HP overloads later raise it to y = 18.
        lblName.transform.localPosition = new Vector3(0, 3, lblName.transform.localPosition.z);

        HideAllFunType();

        // Restores the bar's scale to 1 in case a previous use changed it.
        transform.localScale = Vector3.one;
        WabaoRoot.SetActive(false);
        FightRoot.SetActive(false);
        EyesRoot.SetActive(false);
    }

    private void HideAllFunType()
    {
        WabaoRoot.SetActive(false);
        FightRoot.SetActive(false);
        EyesRoot.SetActive(false);
    }

    void OnDisable()
    {
        // Stops the bubble coroutines when the bar is disabled. If this happens mid-bubble,
        // goHeadBarRoot stays hidden until the next ResetUI.
        StopAllCoroutines();
    }


    /// <summary>
    /// Stores the flag only; the manager activates the GameObject itself.
    /// </summary>
    public void SetActive(bool active)
    {
        _active = active;
    }

    public bool GetActive()
    {
        return _active;
    }
}
