/*
 * Runs a trial screen in one of four modes taken from the current activity's XiTongType. Modes 1
 * and 3 show one boss, the day's damage total, a treasure-box state and a currency sweep priced
 * from a tiered table. Modes 2 and 4 show a difficulty list, a team-power check against the
 * recommended power, and the drop rewards of the selected difficulty. AddEventListener attaches
 * three data callbacks and the button handlers. The first Show runs TrailInit, which reads trial
 * data, sets the difficulty pointer and fills the side panel, and then FillTrailContent, which
 * loads models, reward rows and the sweep button. mCurrentType, _curDifIndex, trial and str are
 * read by most methods, and most buttons share the _isCanClick flag, which SetStatue clears after
 * a delay.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public partial class DaLuoJinChiCpt : BaseSubPanelComp
{
    #region 变量组件

    /// <summary>
    /// Sweep confirmation popup for mode 1. InitData turns it on together with messageBoxPanelGo,
    /// and both ConfirmBtnClick and OnMessageBoxCloseClick turn it off again.
    /// </summary>
    public GameObject daLuoJinChiPanelGo;
    /// <summary>
    /// InitData writes indices 0 to 2: the best-score line, the floored reward count, and the
    /// footer text.
    /// </summary>
    public List<UILabel> daLuoJinChiLabelList;
    public GameObject lingShouGuPanelGo;
    /// <summary>
    /// InitData writes index 0 as the title, indices 1 to 4 as one entry per dropDic item, and
    /// index 5 as the footer, so the list needs at least six labels.
    /// </summary>
    public List<UILabel> lingShouGuLabelList;
    public GameObject messageBoxPanelGo;
    public GameObject     messageBoxCloseBtn;
    public GameObject     messageBoxCancelBtn;
    public GameObject     messageBoxShabeBtn;
    public GameObject     messageBoxConfirmBtn;
    /// <summary>
    /// Baseline copy of TrialPropertyData. IsNeedUpdate compares against it to decide whether a
    /// reward callback should redraw the box icon.
    /// </summary>
    private TrialProperty _lastTrialProperty;

    public GameObject challengeBtn;
    public GameObject SaoDaoBtn;
    public GameObject mLingShou;
    public GameObject mLeiYu;
    public GameObject mJinChi;
    public GameObject mBaiRongDian;

    //第二种类型新添加变量对象
    public GameObject mDamageCenter;
    public GameObject mHelp;
    public GameObject mHelpBtn;
    public GameObject mModel;
    /// <summary>
    /// Mode number from 1 to 4. It stays 0 until TrailInit runs, and any other value falls into the
    /// default or empty branches of every switch.
    /// </summary>
    private int mCurrentType = 0;

    /// <summary>
    /// Scrolling difficulty list. TrailInit activates it only for modes 2 and 4.
    /// </summary>
    public UIDragPanelOptimise mMosterListPanel;

    public GameObject mMonsterG;
    public GameObject   mRewardGc;

    public UITexture myTextureShow;

    /// <summary>
    /// One difficulty entry in the list: the icon sprite, the sprite name of the word image, and
    /// the localized text shown as the current level.
    /// </summary>
    public struct ItemShow
    {
        public string spriteName;
        public string Name;
        public string Text;
    }
    /// <summary>
    /// Gates the full build to the first Show. Later shows only rebuild the top bar.
    /// </summary>
    private bool _IsFirst = true;

    /// <summary>
    /// List item currently marked Chosen. OnRefreshBeastCallback sets it, and OnClickDifFight reads
    /// it to clear the old mark, so it must be set before any difficulty click.
    /// </summary>
    private GameObject _curDifBtn;
    /// <summary>
    /// Selected difficulty. It indexes Playerlevels, LevelIds, the comma parts of
    /// RecommendCapacity, and str. Only SetCurrentPageCurrentDifIndex (modes 2 and 4) and
    /// OnClickDifFight change it, so in modes 1 and 3 it stays 0.
    /// </summary>
    private int _curDifIndex;

    private Trials trial;

    public Transform mShowText;

    /// <summary>
    /// The three callbacks below are attached in AddEventListener and ended in RemoveEventListener.
    /// </summary>
    private ViAsynCallback<ViReceiveDataNode, object> _ResValueCallback = new ViAsynCallback<ViReceiveDataNode, object>();
    private ViAsynCallback<ViReceiveDataNode, object> _RewardCallback = new ViAsynCallback<ViReceiveDataNode, object>();

    private ViAsynCallback<ViReceiveDataNode, object> _TimesCallback = new ViAsynCallback<ViReceiveDataNode, object>();
    
    public Transform mMain;
    /// <summary>
    /// Difficulty entries filled by InitBtnIconShow and bound to mMosterListPanel. FilLeftPanel and
    /// OnClickDifFight index them by _curDifIndex, so they must be filled first.
    /// </summary>
    private List<ItemShow> str = new List<ItemShow>();
    /// <summary>
    /// Atlas for unlocked difficulty icons. GreyAtlas replaces it on locked ones.
    /// </summary>
    public UIAtlas NormalAtlas;
    public UIAtlas GreyAtlas;
    /// <summary>
    /// Click guard shared by the challenge, box, back, fight, sweep and difficulty handlers. Each
    /// handler clears it and schedules SetStatue, and other clicks return early until SetStatue
    /// sets it again.
    /// </summary>
    private bool _isCanClick = true;

    /// <summary>
    /// Animator of the most recently loaded model. StartMonsterAnimation overwrites it on every
    /// load.
    /// </summary>
    private Animator _Animator;
    /// <summary>
    /// Last model loaded by GetMonsterModel or GetMonsterModelByName. The drag handler uses its
    /// parent and name to find which models to rotate.
    /// </summary>
    private GameObject MonsterGo;
    /// <summary>
    /// True from PlayAnimator until the PlayIdle coroutine resumes. While it is set, a click on the
    /// model does not restart the animation.
    /// </summary>
    private bool SpecialActionIsPlaying;
    /// <summary>
    /// Top bar returned by LoadTopTitleBySpecifyTrans. Both TrailInit and later Show calls load and
    /// place it.
    /// </summary>
    private GameObject myBackGo;
    public GameObject mSaoDangScreen;
    #endregion

    public override void AddReference()
    {
        base.AddReference();
    }

    public override void AddEventListener()
    {
        base.AddEventListener();

        //回调
        Player.LocalPlayer.Property.GlobalTrialPropertyList.CallbackList.Attach(_ResValueCallback, _OnResValueCallBack);
        // Trial property changes only redraw the box icon, and only when IsNeedUpdate sees a
        // changed index or damage sum. Changes to the global trial list rerun TrailInit
        // completely.
        Player.LocalPlayer.Property.TrialPropertyList.CallbackList.Attach(_RewardCallback, _OnRewardCallback);
        // Control list changes only rewrite the remaining-attempts label.
        Player.LocalPlayer.Property.ControlList.CallbackList.Attach(_TimesCallback, _OnTimesCallback);

        //控件附加事件
        UIEventListener.Get(challengeBtn).onClick = _ChallengeBtnOnClick;
        // The challenge handler set above is only a default. DiBuContent reassigns it per mode:
        // OnClickFight for modes 1 and 3, and _ChallengeBtnOnClick for modes 2 and 4.
        UIEventListener.Get(mHelpBtn).onClick = _HelpBtnOnClick;
        UIEventListener.Get(SaoDaoBtn).onClick = SaoDaoClickFight;
        // The close, cancel and third button all close the popup in the same way. Only the confirm
        // button starts a sweep.
        UIEventListener.Get(messageBoxCloseBtn).onClick = OnMessageBoxCloseClick;
        UIEventListener.Get(messageBoxCancelBtn).onClick = OnMessageBoxCloseClick;
        UIEventListener.Get(messageBoxShabeBtn).onClick = OnMessageBoxCloseClick;
        UIEventListener.Get(messageBoxConfirmBtn).onClick = ConfirmBtnClick;
    }

    public override void RemoveEventListener()
    {
        base.RemoveEventListener();

        _ResValueCallback.End();
        _RewardCallback.End();
        _TimesCallback.End();
    }

    public override void Show()
    {
        base.Show();

        // Full build happens once. TrailInit must come before FillTrailContent because the fill
        // methods read mCurrentType, trial, str and _curDifIndex, which TrailInit sets.
        if (_IsFirst)
        {
            TrailInit();
            FillTrailContent();
            _IsFirst = false;
        }
        else
        {
            string Name = string.Empty;
            // Maps the mode to the same title key TrailInit uses, so the two switches must stay in
            // step. A mode outside 1 to 4 leaves Name empty.
            switch (mCurrentType)
            {
                case 1:
                    Name = "DaLuoJinChi";
                    break;
                case 2:
                    Name = "LeiyuZi";
                    break;
                case 3:
                    Name = "LingShouGu";
                    break;
                case 4:
                    Name = "BaiLongDian";
                    break;
            }

            myBackGo = UICommon.LoadTopTitleBySpecifyTrans(mMain, Controller, ETopType.E_Diamond_Gold,Name , _BackBtnOnClick, null);
            // Same local offset TrailInit gives the bar.
            myBackGo.transform.localPosition = new Vector3(0, 0, -900);
        }
    }

    public override void Hide()
    {
        base.Hide();
    }

    #region 初始化
    private void TrailInit()
    {
        // Seeds the baseline before any reward callback can call IsNeedUpdate.
        _lastTrialProperty = UIDataMgr.Ins.TrialDataNew.TrialPropertyData;
        trial = UIDataMgr.Ins.TrialDataNew.CurTrial;
        string ShowName = string.Empty;
        // The mode comes from the activity, not from the trial, so every mode switch below depends
        // on this value.
        mCurrentType = UIDataMgr.Ins.ActivityDataNew.CurActivity.XiTongType;

        //设置当前难度指针
        if (mCurrentType == 2 || mCurrentType == 4)
        {
            // Runs only for list modes. It needs trial assigned above, and it must run before
            // DiBuContent, because the power comparison reads RecommendCapacity at _curDifIndex.
            SetCurrentPageCurrentDifIndex();
        }

        // Fills the side panel and rebinds the challenge button for the mode. ControlShowWhat then
        // decides which mode root is visible.
        DiBuContent();

        ControlShowWhat();

        // Per mode, chooses whether the difficulty list shows, the background texture and the
        // title key. Modes 2 and 4 share the same background.
        switch (mCurrentType)
        {
            case 1:
                mMosterListPanel.gameObject.SetActive(false);
                ShowName = "DaLuoJinChi";
                //修改底部图片
                myTextureShow.mainTexture = GetUiTexture("BG_2");

                break;
            case 2:
                ShowName = "LeiyuZi";

                mMosterListPanel.gameObject.SetActive(true);

                //修改底部图片
                myTextureShow.mainTexture = GetUiTexture("BG_1");


                // Appends six entries to str, which FilLeftPanel indexes later during
                // FillTrailContent.
                InitBtnIconShow();
                break;
            case 3:
                mMosterListPanel.gameObject.SetActive(false);
                ShowName = "LingShouGu";
                //修改底部图片
                myTextureShow.mainTexture = GetUiTexture("BG_3");
                break;
            case 4:
                ShowName = "BaiLongDian";
                mMosterListPanel.gameObject.SetActive(true);

                InitBtnIconShow();


                //修改底部图片
                myTextureShow.mainTexture = GetUiTexture("BG_1");
                break;

        }

        //修改底部图片内存释放
        myTextureShow.mbReleaseResWhenDestroyManualFlag =true;

        //顶部栏

        myBackGo = UICommon.LoadTopTitleBySpecifyTrans(mMain, Controller, ETopType.E_Diamond_Gold,ShowName , _BackBtnOnClick, null);
        // Puts the freshly loaded bar at the offset Show also uses on later visits.
        myBackGo.transform.localPosition = new Vector3(0, 0, -900);
    }
    /// <summary>
    /// Activates exactly one of the four mode roots for modes 1 to 4. Other values leave all four
    /// as they were.
    /// </summary>
    private void ControlShowWhat()
    {
        switch (mCurrentType)
        {
            case 1:
                mJinChi.SetActive(true);
                mLeiYu.SetActive(false);
                mLingShou.SetActive(false);
                mBaiRongDian.SetActive(false);
                break;
            case 2:
                mJinChi.SetActive(false);
                mLeiYu.SetActive(true);
                mLingShou.SetActive(false);
                mBaiRongDian.SetActive(false);
                break;
            case 3:
                mJinChi.SetActive(false);
                mLeiYu.SetActive(false);
                mLingShou.SetActive(true);
                mBaiRongDian.SetActive(false);
                break;
            case 4:
                mJinChi.SetActive(false);
                mLeiYu.SetActive(false);
                mLingShou.SetActive(false);
                mBaiRongDian.SetActive(true);
                break;
        }

    }
    /// <summary>
    /// Builds the entries in difficulty order, so entry i matches Playerlevels[i] and LevelIds[i].
    /// OnClickDifFight recovers i from the list item's name after the "Item_" prefix, so item order
    /// and naming must match this order.
    /// </summary>
    private void InitBtnIconShow()
    {
        ItemShow item = new ItemShow();
        item.spriteName = "NanDu_1";
        item.Name = "JianDan";
        item.Text = _GetTextName(90310100);
        str.Add(item);

        item = new ItemShow();
        item.spriteName = "NanDu_2";
        item.Name = "PuTong";
        item.Text = _GetTextName(90310110);
        str.Add(item);

        item = new ItemShow();
        item.spriteName = "NanDu_3";
        item.Name = "KunNan";
        item.Text = _GetTextName(90310120);
        str.Add(item);

        item = new ItemShow();
        item.spriteName = "NanDu_4";
        item.Name = "DiYu";
        item.Text = _GetTextName(90310130);
        str.Add(item);

        item = new ItemShow();
        item.spriteName = "NanDu_5";
        item.Name = "Emo";
        item.Text = _GetTextName(90310140);
        str.Add(item);

        item = new ItemShow();
        item.spriteName = "NanDu_6";
        item.Name = "ShiShi";
        item.Text = _GetTextName(90310150);
        str.Add(item);
    }
    /// <summary>
    /// 左边界面填充
    /// </summary>
    public void DiBuContent()
    {
        string Content;
        int nextNeedNum = 0;
        // Text id of the recommended hero. Modes 1 and 3 show it through _GetTextName.
        int herName = trial.RecommendHero;//推荐战将
        //大落瑾池
        switch (mCurrentType)
        {
            // Modes 1 and 3 share the damage-center layout, with different label keys.
            case 1:
                nextNeedNum = UIDataMgr.Ins.TrialDataNew.NextNeedNum;
                // Zero NextNeedNum shows fixed text 15199. Otherwise, when the activity still
                // reports type 1, the number is formatted directly (for example 12000 through
                // GetFormateNumStr); any other type wraps it in the text-15052 format.
                Content = (nextNeedNum == 0) ? _GetTextName(15199) : (UIDataMgr.Ins.ActivityDataNew.CurActivity.XiTongType == 1) ? UICommon.GetFormateNumStr(nextNeedNum) : string.Format(_GetTextName(15052), nextNeedNum);
                mDamageCenter.SetActive(true);
                // The help block shifts right by 39 while the damage center is visible. Modes 2
                // and 4 move it back to zero.
                mHelp.transform.localPosition = new Vector3(39, 0,0);
                mDamageCenter.transform.FindChild("Damage/Damagetext").GetComponent<UILabel>().text = _GetTextName(15218);
                mDamageCenter.transform.FindChild("NextDamage/NextDamagetext").GetComponent<UILabel>().text = _GetTextName(15219);
                // Today's damage sum, formatted as a number. Mode 3 instead wraps it in the
                // text-15052 format.
                mDamageCenter.transform.FindChild("Damage/DamageNum").GetComponent<UILabel>().text = UICommon.GetFormateNumStr(UIDataMgr.Ins.TrialDataNew.TrialPropertyData.DayDamageSum);
                mDamageCenter.transform.FindChild("NextDamage/NextDamageNum").GetComponent<UILabel>().text = Content;
                DealWithBaoXiang();
                mJinChi.transform.Find("Info/Force/ShowHero").GetComponent<UILabel>().text = _GetTextName(herName);
                // Modes 1 and 3 fight through OnFight, which always uses the first level id.
                UIEventListener.Get(challengeBtn).onClick = OnClickFight;
                // The box button opens the reward window. DealWithBaoXiang above sets its icon
                // state.
                UIEventListener.Get(GetGo(mDamageCenter, "Reward")).onClick = OnClickLingQu;

                break;
            case 2:
                mDamageCenter.SetActive(false);
                mHelp.transform.localPosition = Vector3.zero;
                // Compares the saved team's power with the recommended power of the selected
                // difficulty.
                DealWithLeiYuFightPower();
                UIEventListener.Get(challengeBtn).onClick = _ChallengeBtnOnClick;

                break;
            case 3:
                nextNeedNum = UIDataMgr.Ins.TrialDataNew.NextNeedNum;
                Content = (nextNeedNum == 0) ? _GetTextName(15199) : (UIDataMgr.Ins.ActivityDataNew.CurActivity.XiTongType == 1) ? UICommon.GetFormateNumStr(nextNeedNum) : string.Format(_GetTextName(15052), nextNeedNum);


                mDamageCenter.SetActive(true);
                mDamageCenter.transform.FindChild("Damage/Damagetext").GetComponent<UILabel>().text = _GetTextName(76048);
                mDamageCenter.transform.FindChild("NextDamage/NextDamagetext").GetComponent<UILabel>().text = _GetTextName(76047);
                // Mode 3 wraps the day's damage sum in the text-15052 format instead of the plain
                // number formatting mode 1 uses.
                mDamageCenter.transform.FindChild("Damage/DamageNum").GetComponent<UILabel>().text = string.Format(_GetTextName(15052),UIDataMgr.Ins.TrialDataNew.TrialPropertyData.DayDamageSum);
                mDamageCenter.transform.FindChild("NextDamage/NextDamageNum").GetComponent<UILabel>().text = Content;
                mHelp.transform.localPosition = new Vector3(39, 0,0);
     
                DealWithBaoXiang();
                // Recommended hero label under the LingShou root, matching the JinChi label in
                // mode 1.
                mLingShou.transform.Find("Info/Force/ShowHero").GetComponent<UILabel>().text = _GetTextName(herName);
                UIEventListener.Get(challengeBtn).onClick = OnClickFight;
                UIEventListener.Get(GetGo(mDamageCenter, "Reward")).onClick = OnClickLingQu;

                break;
            case 4:
                mDamageCenter.SetActive(false);
                mHelp.transform.localPosition = Vector3.zero;
                DealWithBaiLongDianPower();
                UIEventListener.Get(challengeBtn).onClick = _ChallengeBtnOnClick;
                break;
            default:
                break;
        }
        // The strategy text applies to every mode, including unknown ones, so trial must be set
        // before this call.
        mShowText.FindChild("content").GetComponent<UILabel>().text = _GetTextName(trial.StrategyDescribe);

        //剩余挑战次数
        int restFight = trial.Times - UIDataMgr.Ins.TrialDataNew._ControlProperty.UseCount;
        // Remaining attempts are Times minus UseCount: with Times 5 and UseCount 2 the label reads
        // "2" less... reads "3". _OnTimesCallback repeats this calculation when usage changes.
        mHelp.transform.Find("RestTimes").GetComponent<UILabel>().text = restFight.ToString();
    }
    /// <summary>
    /// Sums the fight power of the saved LeiYu formation and compares it with the recommended power
    /// at _curDifIndex. It then shows the required power, a direction sprite and the absolute
    /// difference, and lays the three out as one centered row.
    /// </summary>
    private void DealWithLeiYuFightPower()
    {
        BattleForm formPanelInfos = new BattleForm();
        int FightTotal = 0;
        //获取现在阵容
        LocalPlayerControler.Instance.TryGetBattleForm(IntercationType.BATTLE_TRIAL_LEIYU, ref formPanelInfos);
        // An empty LeiYu formation falls back to the mission formation, so a player who never
        // arranged this team still sees a sum.
        if (formPanelInfos.HeroList.Count == 0)
        {
            LocalPlayerControler.Instance.TryGetBattleForm(IntercationType.BATTLE_MISSION, ref formPanelInfos);
        }
        for (int i = 0; i < formPanelInfos.HeroList.Count; i++)
        {
            FightTotal += UIDataMgr.Ins.HeroDataMgr.GetMyHeroFightPower(formPanelInfos.HeroList[i]);
        }
       
        // Recommended power for the selected difficulty. GetCurrentPower returns 0 if that part
        // cannot be parsed.
        int neeForceValue = GetCurrentPower();

        mLeiYu.transform.Find("Info/Force/ForceValue/NeedForce").GetComponent<UILabel>().text = UICommon.GetFightValueStr(neeForceValue, UICommon.ValType.Text);

        UILabel comFightTotalLab = mLeiYu.transform.Find("Info/Force/ForceValue/SelfForce").GetComponent<UILabel>();
        UILabel FightTotalLab = mLeiYu.transform.Find("Info/Force/ForceValue/NeedForce").GetComponent<UILabel>();
        UISprite spriteFlag = mLeiYu.transform.Find("Info/Force/ForceValue/Sprite").GetComponent<UISprite>();
        Transform ForceBack = mLeiYu.transform.Find("Info/Force/ForceValue");

        // The difference shown is never negative. For example, 52000 against a need of 50000 shows
        // 2000 with the green sprite unflipped and the Up effect; 48000 against 50000 shows 2000
        // with the red sprite flipped vertically and the Down effect.
        if (FightTotal >= neeForceValue)
        {
            comFightTotalLab.text = UICommon.GetFightValueStr(FightTotal - neeForceValue, UICommon.ValType.Text);
            FightTotalLab.text = UICommon.GetFightValueStr(neeForceValue, UICommon.ValType.Text);
            spriteFlag.spriteName = "LvJiaHao";
            spriteFlag.flip = UIBasicSprite.Flip.Nothing;
            UICommon.SetLabEffectByType(comFightTotalLab, LabType.Up);
            
        }
        else
        {
            spriteFlag.spriteName = "HongJiaHao";
            spriteFlag.flip = UIBasicSprite.Flip.Vertically;
            comFightTotalLab.text = UICommon.GetFightValueStr(neeForceValue - FightTotal, UICommon.ValType.Text);
            FightTotalLab.text = UICommon.GetFightValueStr(neeForceValue, UICommon.ValType.Text);
            UICommon.SetLabEffectByType(comFightTotalLab, LabType.Down);
        }
        //重新设置坐标
        spriteFlag.transform.localPosition = new Vector3(FightTotalLab.transform.localPosition.x + FightTotalLab.width + 10, spriteFlag.transform.localPosition.y, 0);
        // Chains the row left to right: the sprite sits 10 units after the need label's width, and
        // the self label sits 10 units after the sprite's width. Label widths must already reflect
        // the new text.
        comFightTotalLab.transform.localPosition = new Vector3(spriteFlag.transform.localPosition.x + spriteFlag.width + 10, comFightTotalLab.transform.localPosition.y, 0);
        // Centers the row on x 266. Widths of 80, 20 and 60 give a total of 80+10+20+10+60 = 180,
        // so x = 266 - 90 = 176. Integer division drops half units.
        ForceBack.localPosition = new Vector3(266 - (FightTotalLab.width + 10 + spriteFlag.width + 10 + comFightTotalLab.width) / 2, ForceBack.localPosition.y, 0);
    }

    /// <summary>
    /// Sets the box icon, flash effect and red dot from the trial reward data, checking three
    /// states in priority order.
    /// </summary>
    private void DealWithBaoXiang()
    {
        var reddot = mDamageCenter.transform.Find("Reward/RedDot").gameObject;
        var flashObj =  mDamageCenter.transform.Find("Reward/Effect_UI_baoxiangstar_2").gameObject;

        UISprite icon = mDamageCenter.transform.Find("Reward/Icon").GetComponent<UISprite>();
        // Having all rewards claimed wins even if CanGetBoxNum is non-zero, so a finished box
        // never flashes.
        if (UIDataMgr.Ins.TrialDataNew.IsHaveGetAllReward)
        {
            icon.spriteName = "YiLingQu";
            icon.MakePixelPerfect();
            flashObj.SetActive(false);
            reddot.SetActive(false);
        }
        else if (UIDataMgr.Ins.TrialDataNew.CanGetBoxNum == 0)
        {
            // Nothing to claim yet: closed-box icon with no flash and no red dot.
            icon.spriteName = "BaoXiang_3";
            icon.MakePixelPerfect();
            flashObj.SetActive(false);
            reddot.SetActive(false);
        }
        else
        {
            // At least one box is claimable: claim icon, flash and red dot on. MakePixelPerfect
            // resizes the sprite to each icon's native size.
            icon.spriteName = "KeLingQu";
            icon.MakePixelPerfect();
            flashObj.SetActive(true);
            reddot.SetActive(true);
        }


    }

    /// <summary>
    /// Same calculation and layout as DealWithLeiYuFightPower, but using the BaiLongDian formation
    /// and the mBaiRongDian labels.
    /// </summary>
    private void DealWithBaiLongDianPower()
    {
        BattleForm formPanelInfos = new BattleForm();
        int FightTotal = 0;
        //获取现在阵容
        LocalPlayerControler.Instance.TryGetBattleForm(IntercationType.BATTLE_BAI_LONG_DIAN, ref formPanelInfos);
        // An empty BaiLongDian formation falls back to the mission formation.
        if (formPanelInfos.HeroList.Count == 0)
        {
            LocalPlayerControler.Instance.TryGetBattleForm(IntercationType.BATTLE_MISSION, ref formPanelInfos);
        }
        for (int i = 0; i < formPanelInfos.HeroList.Count; i++)
        {
            FightTotal += UIDataMgr.Ins.HeroDataMgr.GetMyHeroFightPower(formPanelInfos.HeroList[i]);
        }

        int neeForceValue = GetCurrentPower();

        UILabel comFightTotalLab = mBaiRongDian.transform.Find("Info/Force/ForceValue/SelfForce").GetComponent<UILabel>();
        UISprite spriteFlag = mBaiRongDian.transform.Find("Info/Force/ForceValue/Sprite").GetComponent<UISprite>();
        UILabel FightTotalLab = mBaiRongDian.transform.Find("Info/Force/ForceValue/NeedForce").GetComponent<UILabel>();

        Transform ForceBack = mBaiRongDian.transform.Find("Info/Force/ForceValue");
        // Same sign rule as in LeiYu: green and Up when the team meets the need, red flipped and
        // Down otherwise, with the absolute difference shown.
        if (FightTotal >= neeForceValue)
        {
            comFightTotalLab.text = UICommon.GetFightValueStr(FightTotal - neeForceValue, UICommon.ValType.Text);
            FightTotalLab.text = UICommon.GetFightValueStr(neeForceValue, UICommon.ValType.Text);
            spriteFlag.spriteName = "LvJiaHao";
            spriteFlag.flip = UIBasicSprite.Flip.Nothing;
            UICommon.SetLabEffectByType(comFightTotalLab, LabType.Up);
        }
        else
        {
            spriteFlag.spriteName = "HongJiaHao";
            spriteFlag.flip = UIBasicSprite.Flip.Vertically;
            comFightTotalLab.text = UICommon.GetFightValueStr(neeForceValue - FightTotal, UICommon.ValType.Text);
            FightTotalLab.text = UICommon.GetFightValueStr(neeForceValue, UICommon.ValType.Text);
            UICommon.SetLabEffectByType(comFightTotalLab, LabType.Down);
        }
        //重新设置坐标
        spriteFlag.transform.localPosition = new Vector3(FightTotalLab.transform.localPosition.x + FightTotalLab.width + 10, spriteFlag.transform.localPosition.y, 0);
        comFightTotalLab.transform.localPosition = new Vector3(spriteFlag.transform.localPosition.x + spriteFlag.width + 10, comFightTotalLab.transform.localPosition.y, 0);
        // Centers the row on x 266 using the same width sum as the LeiYu row.
        ForceBack.localPosition = new Vector3(266 - (FightTotalLab.width + 10 + spriteFlag.width + 10 + comFightTotalLab.width) / 2, ForceBack.localPosition.y, 0);
    }

    /// <summary>
    /// Splits RecommendCapacity on commas and takes the part at _curDifIndex. "30000,60000,120000"
    /// at index 1 gives 60000. A part that does not parse gives 0. The string must have more than
    /// _curDifIndex parts.
    /// </summary>
    private int GetCurrentPower()
    {
        string[] mStr = UIDataMgr.Ins.TrialDataNew.CurTrial.RecommendCapacity.Split(',');
        int power = 0;
        if (int.TryParse(mStr[_curDifIndex], out power))
        {
            return power;
        }
        return 0;
    }
    #endregion

    #region  填充函数

    /// <summary>
    /// Loads models and fills rewards for the mode, then sets the sweep button. For modes 2 and 4,
    /// FilLeftPanel already ends in DealWithSaoDangShow through RewardItem, so the last call
    /// repeats it.
    /// </summary>
    private void FillTrailContent()
    {
        switch (mCurrentType)
        {
            case 1:
                //本界面怪物模型显示
                FillTrailModelContent();
                FillRewardJinChi();
                break;
            case 3:
                //本界面怪物模型显示
                FillTrailModelContent();
                FillRewardLingShouGu();
                break;
            case 2:
                // FilLeftPanel reads str and _curDifIndex, both set during TrailInit.
                FilLeftPanel();
                //本界面怪物模型显示
                FillLeiYuModelContent();
                break;
            case 4:
                FilLeftPanel();
                FillBaiRongDianModelContent();
                break;
            default:
                HayUtil.Debug.Log("this had an error!");
                break;
        }
        DealWithSaoDangShow();
    }
    /// <summary>
    /// Shows a single fixed item as the mode 1 reward, hides the remaining Item slots, and shifts
    /// the row so the visible icons stay centered.
    /// </summary>
    private void FillRewardJinChi()
    {
        List<GameObject> Iconlist = UnityAssisstant.GetChildren(mRewardGc, "Item");
        List<int> ItemList = new List<int>() { 9000003 };
        int len = ItemList.Count;

        for (int i = 0; i < Iconlist.Count; i++)
        {
            if (i < len)
            {
                // The multiplier marker appears only while the DALUO double-reward rate is above
                // 1.
                Iconlist[i].transform.Find("spMultiple").gameObject.SetActive(Player.LocalPlayer.GetDoubleRewardRate(DoubleRewardType.TYPE_DALUO) > 1);
                Iconlist[i].SetActive(true);
                Transform mIconItem = Iconlist[i].transform.Find("P_UIRoleItemIcon");
                // Passes the slot's existing P_UIRoleItemIcon child, or null when there is none,
                // as the last argument, together with the slot transform, scale 0.63 and zero
                // offset.
                mIconItem = UIItemTempleteFactory.CreateItemTemplete(UICommon.GetConsumeItems(ItemList[i]), UnityEngine.Vector3.one * 0.63f, UnityEngine.Vector3.zero, Iconlist[i].transform, 0, 0, false, "", "", "", "", null == mIconItem  ? null : mIconItem.gameObject).transform;   
                mIconItem.gameObject.SetActive(true);
                UIEventListener.Get(mIconItem.gameObject).onClick = _ItemInfoOnClick;
            }
            else
            {
                Iconlist[i].SetActive(false);
            }

            // Sits inside the loop but computes the same value on every pass: one item gives
            // (3-1)*40+246 = 326. With no Item children, the position is not touched.
            mRewardGc.transform.localPosition = new Vector3((3 - len) * 40 + 246, -31.5f, 0);
        }
    }

    /// <summary>
    /// Same layout as FillRewardJinChi, but with three fixed items and the LINGSHOU double-reward
    /// check.
    /// </summary>
    private void FillRewardLingShouGu()
    {
        List<GameObject> Iconlist = UnityAssisstant.GetChildren(mRewardGc, "Item");
        List<int> ItemList = new List<int>() { 10002, 10003, 10004 };
        int len = ItemList.Count;
        for (int i = 0; i < Iconlist.Count; i++)
        {
            if (i < len)
            {
                Iconlist[i].transform.Find("spMultiple").gameObject.SetActive(Player.LocalPlayer.GetDoubleRewardRate(DoubleRewardType.TYPE_LINGSHOU) > 1);
                Iconlist[i].SetActive(true);
                Transform mIconItem = Iconlist[i].transform.Find("P_UIRoleItemIcon");
                mIconItem = UIItemTempleteFactory.CreateItemTemplete(UICommon.GetConsumeItems(ItemList[i]), UnityEngine.Vector3.one * 0.63f, UnityEngine.Vector3.zero, Iconlist[i].transform, 0, 0, false, "", "", "", "", null == mIconItem  ? null : mIconItem.gameObject).transform;   
                mIconItem.gameObject.SetActive(true);
                UIEventListener.Get(mIconItem.gameObject).onClick = _ItemInfoOnClick;
            }
            else
            {
                Iconlist[i].SetActive(false);
            }
        }
        // Three items give (3-3)*40+246 = 246, so the row is not shifted.
        mRewardGc.transform.localPosition = new Vector3((3 - len) * 40 + 246, -31.5f, 0);
    }

    
    #region 按钮回调
    /// <summary>
    /// Challenge handler for modes 2 and 4. The sound plays before the guard check, so clicks that
    /// the guard blocks still play it.
    /// </summary>
    private void _ChallengeBtnOnClick(GameObject go)
    {
        SoundManager.Instance.PlayUISound(CommonResourceName.UISoundNameIndicator.UISound_scroll_open, 150, 1f);
            if (!_isCanClick)
            {
                return;
            }
            else
            {
                _isCanClick = false;
                // Invoke looks SetStatue up by its string name, so renaming that method would
                // leave _isCanClick false and silently block these buttons.
                Invoke("SetStatue", 1);
            }
            // Uses the difficulty picked in the list.
            OnDifFight(_curDifIndex);
    }
    /// <summary>
    /// Checks the selected difficulty, then either opens the formation window for the mode or
    /// enters the level directly.
    /// </summary>
    private void OnDifFight(int index)
    {
        Trials dilis = UIDataMgr.Ins.TrialDataNew.CurTrial;
        // Config arrays of different lengths stop here with no message, which keeps index safe
        // across Playerlevels and LevelIds.
        if (dilis.Playerlevels.Length != dilis.LevelIds.Length)
        {
            return;
        }
        // Level gate: text 359 is formatted with the required level.
        if (Player.LocalPlayer.Property.Level.Value < dilis.Playerlevels[index])
        {
            UICommon.ShowMessage(String.Format(_GetTextName(359), dilis.Playerlevels[index]));
            return;
        }
        // No attempts left when UseCount has reached Times.
        if (UIDataMgr.Ins.TrialDataNew.CurTrial.Times <= UIDataMgr.Ins.TrialDataNew._ControlProperty.UseCount)
        {
            UICommon.ShowMessage(_GetTextName(356));
            return;
        }
        // With no heroes the formation step is skipped and the level is entered directly.
        bool hasHero = LocalPlayerControler.Instance.LocalPlayer.Property.HeroPropertyList.Array.Count > 0;
        if (hasHero)
        {
            // Combines trial type and difficulty: Type 2 at index 3 gives 2003.
            int id_dif = dilis.Type * 1000 + index;
            FormationBaseData baseData = new FormationBaseData();
            switch (mCurrentType)
            {
                case 1:
                    baseData.FormationType = IntercationType.BATTLE_TRIAL_DALUOJINCHI;
                    break;
                case 2:
                    baseData.FormationType = IntercationType.BATTLE_TRIAL_LEIYU;
                    break;
                case 3:
                    baseData.FormationType = IntercationType.BATTLE_TRIAL_LINGSHOUGU;
                    break;
                case 4:
                    baseData.FormationType = IntercationType.BATTLE_BAI_LONG_DIAN;
                    break;
            }
            //区分难度
            baseData.LevelID = (uint)dilis.LevelIds[index];
            // Data must be set on the formation window before switching to it.
            AllWndInstance.Instance.FormationWndInstance.SetData(baseData, id_dif);
            _GetController().SwitchToChild(WndModuleDefine.WNDMODULE.WND_FORMATION);
        }
        else
        {
            //直接进入关卡
            PlayerClientCellInvoker.GotoSpace(Player.LocalPlayer, (uint)UIDataMgr.Ins.TrialDataNew.CurTrial.LevelIds[index]);
        }
    }
    /// <summary>
    /// Target of the string-based Invoke calls. It re-enables the shared click guard.
    /// </summary>
    private void SetStatue()
    {
        _isCanClick = true;
    }

    #region 领取宝箱
    /// <summary>
    /// Box button for modes 1 and 3. Opens the resident trial reward window.
    /// </summary>
    private void OnClickLingQu(GameObject go)
    {
            if (!_isCanClick)
            {
                return;
            }
            else
            {
                _isCanClick = false;
                Invoke("SetStatue", 1);
            }
            SoundManager.Instance.PlayBtnScrollOpenSound();
            cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TrailReward);
    }
    #endregion

    /// <summary>
    /// 返回按钮回调
    /// </summary>
    /// <param name="go"></param>
    private void _BackBtnOnClick(GameObject go)
    {
            // Guarded so that a double tap cannot run the close-and-back sequence twice.
            if (!_isCanClick)
            {
                return;
            }
            else
            {
                _isCanClick = false;
                Invoke("SetStatue", 1);
            }
            SoundManager.Instance.PlayBtnScrollCloseSound();
            // Closes this panel first, then asks the controller's parent to go back.
            _ClientClose();
            _GetController().GetParent().Back();
    }

    /// <summary>
    /// Challenge handler for modes 1 and 3. After the guard and sound, OnFight does the checks.
    /// </summary>
    private void OnClickFight(GameObject go)
    {
            if (!_isCanClick)
            {
                return;
            }
            else
            {
                _isCanClick = false;
                Invoke("SetStatue", 1);
            }
            SoundManager.Instance.PlayBtnScrollOpenSound();
            //挑战
            OnFight();
    }
    /// <summary>
    /// Sweep button. For every mode, a currency balance below SkipCost only shows a message box.
    /// Otherwise, modes 1 and 3 open the reward preview popup, and modes 2 and 4 open the sweep
    /// window and start it at once.
    /// </summary>
    private void SaoDaoClickFight(GameObject go)
    {

        if (!_isCanClick)
        {
            return;
        }
        else
        {
            _isCanClick = false;
            Invoke("SetStatue", 1);
        }
        SoundManager.Instance.PlayBtnScrollOpenSound();
        int frequency = 0;
        Trials dilis = UIDataMgr.Ins.TrialDataNew.CurTrial;
        switch (mCurrentType)
        {
            case 1:
                //花费元宝扫荡
                if (Player.LocalPlayer.YuanBao < dilis.SkipCost)
                {
                    // The confirm action of this box shows only the fixed text given in the
                    // lambda.
                    UICommon.ShowMessageBox(UICommon.GetTextName(90095470), () =>
                    {
                        UICommon.ShowMessage("暂未开放！！！");
                    }, null, false, 2);
                }
                else
                {
                    // Modes 1 and 3 go through the InitData popup; the sweep starts only from
                    // ConfirmBtnClick.
                    InitData(mCurrentType);
                }
                break;
            case 2:
                // Modes 2 and 4 check remaining attempts before the currency check, so an
                // exhausted trial shows text 77069 whatever the balance.
                if (dilis.Times <= UIDataMgr.Ins.TrialDataNew._ControlProperty.UseCount)
                {
                    UICommon.ShowMessage(_GetTextName(77069));
                    return;
                }
                // Sweeps every remaining attempt: Times 5 with UseCount 2 gives 3.
                frequency = dilis.Times-UIDataMgr.Ins.TrialDataNew._ControlProperty.UseCount;
                //雷峪子花费元宝扫荡
                if (Player.LocalPlayer.YuanBao < dilis.SkipCost)
                {
                    UICommon.ShowMessageBox(UICommon.GetTextName(90095470), () =>
                    {
                        UICommon.ShowMessage("暂未开放！！！");
                    }, null, false, 2);
                }
                else
                {
                    // The window is activated first, then given its title and sweep info, and
                    // finally its sweep button handler is called directly to start.
                    cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_SaoDang);
                    AllWndInstance.Instance.SaoDangWndInstance.Comp.SetTitleName(UICommon.GetTextName(90310050));
                    // Passes the selected difficulty, unlike the mode 1 and 3 sweeps, which pass
                    // no index.
                    AllWndInstance.Instance.SaoDangWndInstance.Comp.SetSaoDangInfo(frequency, SaoDangType.Type_LeiYu, _curDifIndex);
                    AllWndInstance.Instance.SaoDangWndInstance.Comp.SaoDangYiBtnOnClick(null);
                    
                }
                break;
            case 3:
                //花费元宝扫荡
                if (Player.LocalPlayer.YuanBao < dilis.SkipCost)
                {
                    UICommon.ShowMessageBox(UICommon.GetTextName(90095470), () =>
                    {
                        UICommon.ShowMessage("暂未开放！！！");
                    }, null, false, 2);
                }
                else
                {
                    InitData(mCurrentType);
                }
                break;
            case 4:
                if (dilis.Times <= UIDataMgr.Ins.TrialDataNew._ControlProperty.UseCount)
                {
                    UICommon.ShowMessage(_GetTextName(77069));
                    return;
                }
                //白龙典花费元宝扫荡
                if (Player.LocalPlayer.YuanBao < dilis.SkipCost)
                {
                    UICommon.ShowMessageBox(UICommon.GetTextName(90095470), () =>
                    {
                        UICommon.ShowMessage("暂未开放！！！");
                    }, null, false, 2);
                }
                else
                {
                    // Same remaining-attempts count as mode 2, computed only after the currency
                    // check passes.
                    frequency = dilis.Times-UIDataMgr.Ins.TrialDataNew._ControlProperty.UseCount;
                    cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_SaoDang);
                    AllWndInstance.Instance.SaoDangWndInstance.Comp.SetTitleName(UICommon.GetTextName(90310060));
                    AllWndInstance.Instance.SaoDangWndInstance.Comp.SetSaoDangInfo(frequency, SaoDangType.Type_BaiRongDian, _curDifIndex);
                    AllWndInstance.Instance.SaoDangWndInstance.Comp.SaoDangYiBtnOnClick(null);
                }
                break;
            default:
                break;
        }
    }
    #endregion

    #region 按钮
    /// <summary>
    /// Fills the sweep preview popup from the best score TopParam. Mode 1 turns the score into a
    /// reward count through a tiered rate table. Mode 3 splits the score into counts of four items.
    /// </summary>
    public void InitData(int CurrentType)
    {
        //级别 ,目标value
        int CurBestTop = (int)UIDataMgr.Ins.TrialDataNew.TrialPropertyData.TopParam;
        trial = UIDataMgr.Ins.TrialDataNew.CurTrial;
        List<TaxData> taxDataList = ViSealedXMLDB<TaxDataList>.GetData(0).list;
        TaxData taxData = null;
        // Finds the tax table whose ID equals trial.CountId. When none matches, mCount stays 0.
        for (int i = 0; i < taxDataList.Count; i++)
        {
            if (taxDataList[i].ID == trial.CountId)
            {
                taxData = taxDataList[i];
                break;
            }
        }
        float mCount = 0.0f;
        if (taxData != null)
        {
            // Each row pair is a segment from Rows[i-1].Num to Rows[i].Num charged at
            // Rows[i-1].Key. Full segments below the score are added whole; the segment containing
            // the score adds only its part. Scores past the last row also add the overflow at the
            // last row's Key.
            for (int i = 1; i < taxData.Rows.Count; i++)
            {
                //取得上一段的终点坐标
                int endX = taxData.Rows[i - 1].Num;
                //取得当前段的终点坐标
                int endY = taxData.Rows[i].Num;

                if (CurBestTop < endY && CurBestTop >= endX)
                {
                    // Example with Nums 0,100,300 and Keys 0.5,0.2,0.1 and a score of 155: the
                    // first segment adds 100*0.5 = 50, then this branch adds 55*0.2 = 11, giving
                    // 61.
                    mCount += (CurBestTop - endX) * taxData.Rows[i - 1].Key;
                    break;
                }
                else if (CurBestTop > endY)
                {
                    if (i == taxData.Rows.Count - 1)
                    {
                        mCount += (endY - endX) * taxData.Rows[i - 1].Key;
                        // With the same table and a score of 400: 50 from the first segment,
                        // 200*0.2 = 40 from the second, and 100*0.1 = 10 of overflow, giving 100.
                        mCount += (CurBestTop - endY) * taxData.Rows[i].Key;
                    }
                    else
                    {
                        mCount += (endY - endX) * taxData.Rows[i - 1].Key;
                    }
                }
            }
        }
        // Drops any fraction before display, so 61.5 shows as 61.
        mCount = Mathf.Floor(mCount);
        switch (CurrentType)
        {
            case 1:
                messageBoxPanelGo.SetActive(true);
                daLuoJinChiPanelGo.SetActive(true);
                daLuoJinChiLabelList[0].text = string.Format(UICommon.GetTextName(90310021), CurBestTop);
                daLuoJinChiLabelList[1].text = string.Format("x [87F34B]{0}[-]", mCount);

                daLuoJinChiLabelList[2].text = UICommon.GetTextName(90310010);
                break;
            case 3:
                List<int> mlingshouIDdrops = new List<int>() { };
                // Item ids are tried largest first, and the dictionary keeps this order for the
                // labels.
                mlingshouIDdrops.Add(10004);
                mlingshouIDdrops.Add(10003);
                mlingshouIDdrops.Add(10002);
                mlingshouIDdrops.Add(10001);


                Dictionary<int, int> dropDic = new Dictionary<int, int>();
                foreach (int id in mlingshouIDdrops)
                {
                    dropDic.Add(id, 0);
                }
                int tempCurBestTop = CurBestTop;
                int count = 0;
                // Greedy split of the score by each item's m_EffectValue. With values of, say,
                // 500, 100, 20 and 5 and a score of 1234, it gives 2, 2, 1 and 2, and the leftover
                // 4 adds one more of the last item, making 3. The loop stops early once the
                // remainder is 0.
                for (int ids = 0; ids < mlingshouIDdrops.Count; ++ids)
                {
                    if (tempCurBestTop == 0)
                    {
                        break;
                    }
                    ItemStruct itemT = ViSealedDB<ItemStruct>.Data(mlingshouIDdrops[ids]);

                    count = tempCurBestTop / itemT.m_EffectValue;
                    if (count > 0)
                    {
                        tempCurBestTop = tempCurBestTop % itemT.m_EffectValue;
                        dropDic[mlingshouIDdrops[ids]] = count;
                    }
                    else
                    {
                        tempCurBestTop = tempCurBestTop % itemT.m_EffectValue;
                    }

                    // A leftover smaller than the last item's value still rounds up by one of that
                    // item.
                    if (ids == mlingshouIDdrops.Count - 1 && tempCurBestTop != 0)
                    {
                        if (dropDic.ContainsKey(mlingshouIDdrops[ids]))
                        {
                            dropDic[mlingshouIDdrops[ids]] += 1;
                        }
                        else
                        {
                            dropDic[mlingshouIDdrops[ids]] = 1;
                        }
                     
                        
                    }
                }

                int i = 0;
                messageBoxPanelGo.SetActive(true);
                lingShouGuPanelGo.SetActive(true);
                lingShouGuLabelList[0].text = string.Format(UICommon.GetTextName(90310030), CurBestTop);
                // Labels 1 to 4 receive the dictionary values in enumeration order; zero counts
                // are shown too.
                foreach (var item in dropDic)
                {
                    lingShouGuLabelList[i + 1].text = string.Format("x [87F34B]{0}[-]", item.Value);
                    i++;
                }

                lingShouGuLabelList[5].text = UICommon.GetTextName(90310010);
                break;
            default:
                break;
        }
        
    }
    /// <summary>
    /// Runs the sweep first, then hides the popup and both content panels.
    /// </summary>
    private void  ConfirmBtnClick(GameObject go)
    {
        ConfirmBtnClick();
        messageBoxPanelGo.SetActive(false);
        lingShouGuPanelGo.SetActive(false);
        daLuoJinChiPanelGo.SetActive(false);
    }
    /// <summary>
    /// 关闭确认提示栏
    /// </summary>
    /// <param name="go"></param>
    private void OnMessageBoxCloseClick(GameObject go)
    {
        // Hides the popup and both content panels without starting anything.
        messageBoxPanelGo.SetActive(false);
        lingShouGuPanelGo.SetActive(false);
        daLuoJinChiPanelGo.SetActive(false);
    }
    /// <summary>
    /// Sweeps all remaining attempts for modes 1 and 3. It repeats the config-length and attempts
    /// checks because game state may have changed while the popup was open.
    /// </summary>
    private void ConfirmBtnClick()
    {

        SoundManager.Instance.PlayUISound(CommonResourceName.UISoundNameIndicator.UISound_scroll_open, 150, 1f);
        Trials dilis = UIDataMgr.Ins.TrialDataNew.CurTrial;
        if (dilis.Playerlevels.Length != dilis.LevelIds.Length)
        {
            return;
        }
        if (UIDataMgr.Ins.TrialDataNew.CurTrial.Times <= UIDataMgr.Ins.TrialDataNew._ControlProperty.UseCount)
        {
            UICommon.ShowMessage(UICommon.GetTextName(356));
            return;
        }

        // Times 5 with UseCount 2 sweeps 3 times.
        int frequency = dilis.Times - UIDataMgr.Ins.TrialDataNew._ControlProperty.UseCount;

        // The sweep window is activated before its title and info are set.
        cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_SaoDang);
        if (mCurrentType == 1)
        {
            AllWndInstance.Instance.SaoDangWndInstance.Comp.SetTitleName(UICommon.GetTextName(15579));
            AllWndInstance.Instance.SaoDangWndInstance.Comp.SetSaoDangInfo(frequency, SaoDangType.Type_DaLuoJinChi);
            AllWndInstance.Instance.SaoDangWndInstance.Comp.SaoDangYiBtnOnClick(null);
        }
        else if (mCurrentType == 3)
        {
            AllWndInstance.Instance.SaoDangWndInstance.Comp.SetTitleName(UICommon.GetTextName(90310040));
            AllWndInstance.Instance.SaoDangWndInstance.Comp.SetSaoDangInfo(frequency, SaoDangType.Type_LingShouGu);
            AllWndInstance.Instance.SaoDangWndInstance.Comp.SaoDangYiBtnOnClick(null);
        }
    }

    /// <summary>
    /// Challenge flow for modes 1 and 3. It always targets the first level id, and the formation id
    /// is the trial type times 1000 (Type 1 gives 1000). There is no level gate here.
    /// </summary>
    private void OnFight()
    {
        //次数用完
        Trials dilis = UIDataMgr.Ins.TrialDataNew.CurTrial;
        if (dilis.Times <= UIDataMgr.Ins.TrialDataNew._ControlProperty.UseCount)
        {
            UICommon.ShowMessage(_GetTextName(358));
            return;
        }
        bool hasHero = LocalPlayerControler.Instance.LocalPlayer.Property.HeroPropertyList.Array.Count > 0;
        if (hasHero)
        {
            int id_dif = dilis.Type * 1000;
            FormationBaseData baseData = new FormationBaseData();
            switch (mCurrentType)
            {
                case 1:
                    baseData.FormationType = IntercationType.BATTLE_TRIAL_DALUOJINCHI;
                    break;
                case 2:
                    baseData.FormationType = IntercationType.BATTLE_TRIAL_LEIYU;
                    break;
                case 3:
                    baseData.FormationType = IntercationType.BATTLE_TRIAL_LINGSHOUGU;
                    break;
                case 4:
                    baseData.FormationType = IntercationType.BATTLE_BAI_LONG_DIAN;
                    break;
            }
           
            //区分难度
            baseData.LevelID = (uint)dilis.LevelIds[0];
            AllWndInstance.Instance.FormationWndInstance.SetData(baseData, id_dif);
            _GetController().SwitchToChild(WndModuleDefine.WNDMODULE.WND_FORMATION);
        }
        else
        {
            //直接进入关卡
            PlayerClientCellInvoker.GotoSpace(Player.LocalPlayer, (uint)UIDataMgr.Ins.TrialDataNew.CurTrial.LevelIds[0]);
        }
    }

    /// <summary>
    /// Loads one copy of the trial monster, placed by the trial's own UI position fields.
    /// </summary>
    private void FillTrailModelContent()
    {
        GetMonsterModel(mModel);
    }

    private void FillLeiYuModelContent()
    {
        // Each call loads another copy of the trial monster. Its trial-based placement is then
        // overwritten by these fixed positions, angles and scales.
        SetModelTransform(GetMonsterModel(mModel), new Vector3(-115, -195, -200), -139, 100);
        SetModelTransform(GetMonsterModel(mModel), new Vector3(-17, -257, -500), -178, 120);
        SetModelTransform(GetMonsterModel(mModel), new Vector3(262, -219, -300), 154, 100);

        GameObject leiYuanSu = GetMonsterModelByName(mModel, "NPC_Bone82_LeiYuanSu_1");
        SetModelTransform(leiYuanSu, new Vector3(66, -152, -100), -171, 200);
        // MonsterGo now refers to this model, so the name set here is the name the drag handler
        // uses to find the models it rotates.
        leiYuanSu.name = "NPC_Bone82_LeiYuanSu(Clone)";
    }

    /// <summary>
    /// Three copies of one named model at fixed positions, angles and scales. The drag lookup uses
    /// the name of the last copy loaded.
    /// </summary>
    private void FillBaiRongDianModelContent()
    {
        SetModelTransform(GetMonsterModelByName(mModel, "NPC_Bone08_LiuYuSiShi"), new Vector3(-43, -230, -55), -129.5f, 270);
        SetModelTransform(GetMonsterModelByName(mModel, "NPC_Bone08_LiuYuSiShi"), new Vector3(138, -237, -92), 63, 300);
        SetModelTransform(GetMonsterModelByName(mModel, "NPC_Bone08_LiuYuSiShi"), new Vector3(55, -239, -315), 159, 350);
    }

    /// <summary>
    /// Sets local position, yaw only, and a uniform scale: scale 100 means Vector3(100,100,100).
    /// </summary>
    private static void SetModelTransform(GameObject model, Vector3 position, float angleY, float scale)
    {
        model.transform.localPosition = position;
        model.transform.localEulerAngles = new Vector3(0, angleY, 0);
        model.transform.localScale = Vector3.one * scale;
    }

    /// <summary>
    /// 加载当前试炼的怪物模型
    /// </summary>
    private GameObject GetMonsterModel(GameObject goParent)
    {
        // Makes sure the parent has a click and drag area before the model is parented to it.
        AttachModelCollider(goParent);

        MonsterBasic monster = UIDataMgr.Ins.TrialDataNew.Monster;
        Trials curTrial = UIDataMgr.Ins.TrialDataNew.CurTrial;
        // Tries the resource type the UI mode reports for the prefab, then falls back to NPC
        // resources when that load returns null.
        MonsterGo = ResourceMoudle.LoadGameObject(monster.PrefabName, UICommon.QueryUIShowModeResType(monster.PrefabName));
        if (MonsterGo == null)
        {
            MonsterGo = ResourceMoudle.LoadGameObject(monster.PrefabName, ResType.T_NPC);
        }
        AttachMonsterToParent(goParent);

        // Trial UI position and angle fields are stored times 100: UIPOSX 1500 gives x 15.
        // BossScale multiplies a base of 100, so 1.2 gives 120.
        MonsterGo.transform.localPosition = new Vector3(curTrial.UIPOSX / 100f, curTrial.UIPOSY / 100f, curTrial.UIPOSZ / 100f);
        MonsterGo.transform.localEulerAngles = new Vector3(0, curTrial.UIAngle / 100f, 0);
        MonsterGo.transform.localScale = new Vector3(100, 100, 100) * curTrial.BossScale;

        StartMonsterAnimation();
        return MonsterGo;
    }

    /// <summary>
    /// 按名字加载怪物模型
    /// </summary>
    private GameObject GetMonsterModelByName(GameObject goParent, string Name)
    {
        // Loads from NPC resources only, with no fallback. The callers set the transform
        // afterwards.
        AttachModelCollider(goParent);

        MonsterGo = ResourceMoudle.LoadGameObject(Name, ResType.T_NPC);
        AttachMonsterToParent(goParent);

        StartMonsterAnimation();
        return MonsterGo;
    }

    /// <summary>
    /// Adds the collider and the click and drag handlers only when the parent has no collider yet,
    /// so repeated loads do not register them twice. Center and size are reset on every call.
    /// </summary>
    private void AttachModelCollider(GameObject goParent)
    {
        BoxCollider collider = goParent.GetComponent<BoxCollider>();
        if (collider == null)
        {
            collider = goParent.AddComponent<BoxCollider>();
            UIEventListener.Get(goParent).onClick = _RoleBgBtnOnClick;
            UIEventListener.Get(goParent).onDrag = _RoleBgBtnOnDrag;
        }
        collider.center = new Vector3(0, -26, 0);
        collider.size = new Vector3(405, 380, 0);
    }

    private void AttachMonsterToParent(GameObject goParent)
    {
        // Applies the parent's layer to the whole model hierarchy before parenting it.
        SeLayerRecursively(MonsterGo, goParent.layer);
        MonsterGo.SetActive(true);
        MonsterGo.transform.parent = goParent.transform;
    }

    /// <summary>
    /// AlwaysAnimate keeps the model animating when the renderer is culled, and turning off root
    /// motion keeps the model in its set place. The model must carry an Animator on its root.
    /// </summary>
    private void StartMonsterAnimation()
    {
        UICommon.HideModelEffect(MonsterGo);
        _Animator = MonsterGo.GetComponent<Animator>();
        _Animator.cullingMode = AnimatorCullingMode.AlwaysAnimate;
        _Animator.applyRootMotion = false;
        PlayAnimator();
    }

    /// <summary>
    /// 点击模型：重播展示动作（上一次未播完时不重播）
    /// </summary>
    private void _RoleBgBtnOnClick(GameObject go)
    {
        // A click while the Show animation is still pending is ignored.
        if (SpecialActionIsPlaying)
            return;
        PlayAnimator();
    }

    /// <summary>
    /// 拖动旋转模型
    /// </summary>
    private void _RoleBgBtnOnDrag(GameObject go, Vector2 delta)
    {
        // Finds every sibling that shares MonsterGo's name, so all copies of one model turn
        // together. A left drag adds 6 degrees of yaw, a right drag subtracts 6, and zero delta
        // does nothing, whatever the drag size.
        List<GameObject> models = UnityAssisstant.GetChildren(MonsterGo.transform.parent.gameObject, MonsterGo.name);
        if (delta.x < 0)
        {
            foreach (GameObject model in models)
            {
                model.transform.Rotate(new Vector3(0, 6, 0));
            }
        }
        else if (delta.x > 0)
        {
            foreach (GameObject model in models)
            {
                model.transform.Rotate(new Vector3(0, -6, 0));
            }
        }
    }

    private void PlayAnimator()
    {
        // The coroutine stops at its first yield, so this method sets the flag after the coroutine
        // starts, and the coroutine clears it when it resumes on a later frame.
        StartCoroutine(PlayIdle(_Animator, 0));
        SpecialActionIsPlaying = true;
    }

    /// <summary>
    /// Walks every child depth-first so nested renderers get the same layer.
    /// </summary>
    private void SeLayerRecursively(GameObject obj, int value)
    {
        obj.layer = value;
        foreach (Transform child in obj.transform)
        {
            SeLayerRecursively(child.gameObject, value);
        }
    }

    private IEnumerator PlayIdle(Animator anim, float animLength)
    {
        yield return new WaitForSeconds(animLength);
        // The model's Animator must have a state named "Show".
        anim.Play("Show");
        SpecialActionIsPlaying = false;
    }

    /// <summary>
    /// Opens the touch notice window. Trial types 1 and 3 show their own text with RewardNum; any
    /// other type opens the window with no message.
    /// </summary>
    public void OnRewardBack(List<RewardProperty> rewards)
    {
        cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
        int trialType = UIDataMgr.Ins.TrialDataNew.CurTrial.Type;
        if (trialType == 1)
        {
            AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, string.Format(_GetTextName(364), UIDataMgr.Ins.TrialDataNew.RewardNum));
        }
        else if (trialType == 3)
        {
            AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, string.Format(_GetTextName(369), UIDataMgr.Ins.TrialDataNew.RewardNum));
        }
    }

    /// <summary>
    /// 难度列表及奖励填充
    /// </summary>
    private void FilLeftPanel()
    {
        // Re-reads the current trial, then fills the reward row for the selected difficulty before
        // binding the list.
        trial = UIDataMgr.Ins.TrialDataNew.CurTrial;
        RewardItem();
        if (mCurrentType == 2)
        {
            // str must already hold an entry at _curDifIndex.
            mLeiYu.transform.FindChild("CurrentLevel").GetComponent<UILabel>().text = str[_curDifIndex].Text;
        }
        else if (mCurrentType == 4)
        {
            mBaiRongDian.transform.FindChild("CurrentLevel").GetComponent<UILabel>().text = str[_curDifIndex].Text;
        }
        mMosterListPanel.Begin<ItemShow>(str, OnRefreshBeastCallback, 6, 0);
        // Caps the scroll argument at 2: index 4 gives 2 and index 1 gives 1.
        mMosterListPanel.ForceScroll(_curDifIndex >= 2 ? 2 : _curDifIndex);
    }

    /// <summary>
    /// Shows or hides the currency cost on the sweep button from SkipCost, then shows the sweep
    /// button per mode and moves the challenge button between x 399 (with sweep) and x 327
    /// (without).
    /// </summary>
    private void DealWithSaoDangShow()
    {
        int CurBestTop = (int)UIDataMgr.Ins.TrialDataNew.TrialPropertyData.TopParam;

        Transform mYBTrans = SaoDaoBtn.transform.Find("LblDiamond");
        // A SkipCost of 0 hides the cost label entirely.
        if (trial.SkipCost == 0)
        {
            mYBTrans.gameObject.SetActive(false);
        }
        else
        {
            mYBTrans.gameObject.SetActive(true);
            mYBTrans.Find("Label").GetComponent<UILabel>().text = trial.SkipCost.ToString();
        }

            switch (mCurrentType)
            {
                case 1:
                    // Modes 1 and 3 allow sweeping once any best score exists.
                    if (CurBestTop > 0)
                    {
                        SaoDaoBtn.SetActive(true);
                        challengeBtn.transform.localPosition = new Vector3(399, challengeBtn.transform.localPosition.y, 0);
                    }
                    else
                    {
                        SaoDaoBtn.SetActive(false);
                        challengeBtn.transform.localPosition = new Vector3(327, challengeBtn.transform.localPosition.y, 0);
                    }
                    break;
                case 2:
                    // Modes 2 and 4 compare TopParam with the selected index: TopParam 2 shows
                    // sweep at index 1 and hides it at index 2.
                    if (UIDataMgr.Ins.TrialDataNew.TrialPropertyData.TopParam > _curDifIndex)
                    {
                        SaoDaoBtn.SetActive(true);
                        challengeBtn.transform.localPosition = new Vector3(399, challengeBtn.transform.localPosition.y, 0);
                    }
                    else
                    {
                        SaoDaoBtn.SetActive(false);
                        challengeBtn.transform.localPosition = new Vector3(327, challengeBtn.transform.localPosition.y, 0);
                    }

                    break;
                case 3:
                    if (CurBestTop > 0)
                    {
                        //扫荡需要元宝
                        SaoDaoBtn.SetActive(true);
                        challengeBtn.transform.localPosition = new Vector3(399, challengeBtn.transform.localPosition.y, 0);
                    }
                    else
                    {
                        SaoDaoBtn.SetActive(false);
                        challengeBtn.transform.localPosition = new Vector3(327, challengeBtn.transform.localPosition.y, 0);
                    }

                    break;
                case 4:
                    if (UIDataMgr.Ins.TrialDataNew.TrialPropertyData.TopParam > _curDifIndex)
                    {
                        SaoDaoBtn.SetActive(true);
                  
                        challengeBtn.transform.localPosition = new Vector3(399, challengeBtn.transform.localPosition.y, 0);
                    }
                    else
                    {
                        SaoDaoBtn.SetActive(false);
                        challengeBtn.transform.localPosition = new Vector3(327, challengeBtn.transform.localPosition.y, 0);
                    }
                    break;
                default:
                    break;
            }

    }
    /// <summary>
    /// 设置玩家当前等级下的最高难度
    /// 原因 某些关卡在高等级时没有解锁了点亮了一些难度，但之后低等级的进入，会点亮新的难度1（存在_CurBestTop的值中），再次需要设置指针在当前可攻略的最难难度
    /// </summary>
    private void SetCurrentPageCurrentDifIndex()
    {
        // Keeps the last index that both meets the level requirement and is not above TopParam.
        // With Playerlevels {1,20,40,60}, level 45 and TopParam 1, indices 0 and 1 qualify, giving
        // 1. If nothing qualifies, _curDifIndex keeps its previous value.
        int i = 0;
        for (i = 0; i < trial.Playerlevels.Length; i++)
        {
            if (Player.LocalPlayer.Property.Level.Value >= trial.Playerlevels[i])
            {
                if (UIDataMgr.Ins.TrialDataNew.TrialPropertyData.TopParam >= i)
                {
                    _curDifIndex = i;
                }
            }
        }
    }
    /// <summary>
    /// For modes 2 and 4, a difficulty is open when TopParam is at least its index, and index 0 is
    /// always open. Every other mode reports all difficulties open. With TopParam 2, index 3 is
    /// closed.
    /// </summary>
    private bool IsOpenNext(int level = 0)
    {
        bool isOpenNext = false;
        switch (mCurrentType)
        {
            case 2:
                //判断下一难度是否开启
                if (UIDataMgr.Ins.TrialDataNew.TrialPropertyData.TopParam >= level || level == 0)
                {
                        isOpenNext = true;
                }
                break;
            case 4:
                //判断下一难度是否开启
                if (UIDataMgr.Ins.TrialDataNew.TrialPropertyData.TopParam >= level || level == 0)
                {
                    isOpenNext = true;
                }
                break;
            default:
                isOpenNext = true;

                break;
        }
        return isOpenNext;
    }
    /// <summary>
    /// Draws one list item: the selection mark, an unlocked or locked look, an optional level hint,
    /// and the sprites. It also rebinds the click handler on every refresh.
    /// </summary>
    private void OnRefreshBeastCallback(UIDragPanelOptimise dragPanel, int index, GameObject go, System.Object dataElement)
    {
        ItemShow item = (ItemShow)dataElement;
        
        // Remembering the drawn selected item is what lets OnClickDifFight clear its mark later.
        if (_curDifIndex == index)
        {
            _curDifBtn = go;
             go.transform.Find("Chosen").gameObject.SetActive(true);
         }else{
            go.transform.Find("Chosen").gameObject.SetActive(false);
        }
        //有一个为打开即可打开现难度
        bool isTrue = Player.LocalPlayer.Property.Level.Value >= trial.Playerlevels[index];
        // An item reached by level can still be greyed when IsOpenNext says the earlier difficulty
        // is not cleared.
        if (isTrue)
        {
            if (IsOpenNext(index))
            {
                go.transform.Find("Icon").GetComponent<UISprite>().atlas = NormalAtlas;
                go.transform.Find("Frame").gameObject.SetActive(true);
                go.transform.Find("FrameGrey").gameObject.SetActive(false);
                go.transform.Find("Black").gameObject.SetActive(false);
            }
            else
            {
                go.transform.Find("Icon").GetComponent<UISprite>().atlas = GreyAtlas ;
               go.transform.Find("Frame").gameObject.SetActive(false);
                go.transform.Find("FrameGrey").gameObject.SetActive(true);
                go.transform.Find("Black").gameObject.SetActive(true);
            }
            
        }
        else
        {
          
            // Locked by level: grey atlas, grey frame and black cover.
            go.transform.Find("Icon").GetComponent<UISprite>().atlas = GreyAtlas;
            go.transform.Find("Frame").gameObject.SetActive(false);
            go.transform.Find("FrameGrey").gameObject.SetActive(true);
            go.transform.Find("Black").gameObject.SetActive(true);
            // The required-level hint always shows on the first entry. On other entries it shows
            // only right after the highest level-reachable index, and only once the first entry is
            // reachable. With Playerlevels {10,30,50} and level 35, the highest reachable index is
            // 1, so only entry 2 shows its hint.
            if (index == 0)
            {
                Transform tempTrans = go.transform.Find("Level");
                tempTrans.gameObject.SetActive(true);
                tempTrans.GetComponent<UILabel>().text = string.Format(_GetTextName(94), trial.Playerlevels[index]);
            }
            else
            {
                if (GetMaxCurDifIndex() == index - 1 && Player.LocalPlayer.Property.Level.Value >= trial.Playerlevels[0])
                {
                    Transform tempTrans = go.transform.Find("Level");
                    tempTrans.gameObject.SetActive(true);
                    tempTrans.GetComponent<UILabel>().text = string.Format(_GetTextName(94), trial.Playerlevels[index]);
                }
            }
        }

         go.transform.Find("Icon").GetComponent<UISprite>().spriteName = item.spriteName;
         go.transform.Find("Word").GetComponent<UISprite>().spriteName = item.Name;
        // Each item passes its own GameObject to OnClickDifFight, which reads the index from the
        // item name.
        UIEventListener.Get(go).onClick = OnClickDifFight;
        
    }
    /// <summary>
    /// Highest index whose level requirement the player meets. It returns 0 both when only the
    /// first entry is met and when none is met.
    /// </summary>
    private int GetMaxCurDifIndex()
    {
        int level = 0;
        for (int i = 0; i < trial.Playerlevels.Length; i++)
        {
            if (Player.LocalPlayer.Property.Level.Value >= trial.Playerlevels[i])
            {
                level = i;
            }
        }
        return level;
    }
    /// <summary>
    /// 关卡选择
    /// </summary>
    /// <param name="go"></param>
    private void OnClickDifFight(GameObject go)
    {
        SoundManager.Instance.PlayUISound(CommonResourceName.UISoundNameIndicator.UISound_UI_Click, 150, 1f);
        
            if (!_isCanClick)
            {
                return;
            }
            else
            {
                _isCanClick = false;
                // Difficulty taps use a shorter 0.3-second guard than the other buttons.
                Invoke("SetStatue", 0.3f);
            }
            // "Item_3" gives 3. A name without that prefix, or with non-digits after it, makes
            // Substring or int.Parse throw.
            string s = go.name.Substring("Item_".Length);
            int result = int.Parse(s);
            
            if (Player.LocalPlayer.Property.Level.Value < trial.Playerlevels[result])
            {
                UICommon.ShowMessage(String.Format(_GetTextName(359), trial.Playerlevels[result]));
                return;
            }
            // Level is met but the earlier difficulty is not cleared, so text 77072 is shown.
            if (Player.LocalPlayer.Property.Level.Value >= trial.Playerlevels[result] && !IsOpenNext(result))
            {
                UICommon.ShowMessage(77072);
                return;
            }
            // Tapping the already selected item changes nothing.
            if (go == _curDifBtn)
            {
                return;
            }
            // Moves the Chosen mark from the old item to the tapped one, then updates the index.
            _curDifBtn.transform.Find("Chosen").gameObject.SetActive(false);
            _curDifBtn = go;
            _curDifBtn.transform.Find("Chosen").gameObject.SetActive(true);
            _curDifIndex = result;

            // Redraws rewards (which also resets the sweep button for the new index) before
            // updating the level text and the power row.
            RewardItem();
            if (mCurrentType == 2)
            {
                mLeiYu.transform.FindChild("CurrentLevel").GetComponent<UILabel>().text = str[_curDifIndex].Text;
                DealWithLeiYuFightPower();
            }
            else if(mCurrentType == 4)
            {
                mBaiRongDian.transform.FindChild("CurrentLevel").GetComponent<UILabel>().text = str[_curDifIndex].Text;
                DealWithBaiLongDianPower();
            }
    }
    /// <summary>
    /// Reads the selected level's BasicDropID and finds the reward entry with that ID. It fills one
    /// slot per item up to the number of Item slots and hides the rest. Modes 2 and 4 also show the
    /// double-reward marker.
    /// </summary>
    private void RewardItem()
    {
        //无限制奖励
        int RewardId = SpaceDataManager.Instance.GetData(UIDataMgr.Ins.TrialDataNew.CurTrial.LevelIds[_curDifIndex]).BasicDropID;
        List<GameObject> goList = UnityAssisstant.GetChildren(mRewardGc, "Item");
        int itemCount = 0;
        for (int i = 0; i < ViSealedXMLDB<RewardDatalist>.GetData(0).missionList.Count; i++)
        {

            RewardData rd = ViSealedXMLDB<RewardDatalist>.GetData(0).missionList[i];
            if (rd.ID == RewardId)
            {
                itemCount = rd.Items.Count;
                for (int j = 0; j < goList.Count; j++)
                {

                    if (j < itemCount)
                    {
                        goList[j].SetActive(true);
                        switch (mCurrentType)
                        {
                            case 2:
                                goList[j].transform.Find("spMultiple").gameObject.SetActive(Player.LocalPlayer.GetDoubleRewardRate(DoubleRewardType.TYPE_LEIYU) > 1);
                                break;
                            case 4:
                                goList[j].transform.Find("spMultiple").gameObject.SetActive(Player.LocalPlayer.GetDoubleRewardRate(DoubleRewardType.TYPE_BAILONG) > 1);
                                break;
                        }
                        
                        Transform mIconItem = goList[j].transform.Find("P_UIRoleItemIcon");
                        // Unlike the fixed rewards, the item count is passed so the icon can show
                        // it.
                        mIconItem = UIItemTempleteFactory.CreateItemTemplete(UICommon.GetConsumeItems(rd.Items[j]), Vector3.one * 0.63f, Vector3.zero, goList[j].transform, 0, 0, false, "", "", "", rd.Items[j].Num.ToString(), null == mIconItem ? null : mIconItem.gameObject).transform;
                        mIconItem.gameObject.SetActive(true);
                        UIEventListener.Get(mIconItem.gameObject).onClick = _ItemInfoOnClick;
                    }
                    else
                    {
                        goList[j].SetActive(false);
                    }
                }
                // Only the first matching reward entry is used.
                break;
            }
        }
        // Moves the row like FillRewardJinChi. If no drop list matches, itemCount stays 0 and the row
        // shifts 120 px right.
        mRewardGc.transform.localPosition = new Vector3((3 - itemCount) * 40 + 246, -31.5f, 0);

        // The sweep button depends on _curDifIndex in list modes, so it is refreshed whenever
        // rewards are.
        DealWithSaoDangShow();
    }
    #endregion
    /// <summary>
    /// Opens the item detail window with the UIItemTempleteData on the clicked icon. The icon must
    /// carry that component, which CreateItemTemplete is expected to attach.
    /// </summary>
    private void _ItemInfoOnClick(GameObject go)
    {
        SoundManager.Instance.PlayButtonClickSound();
        cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_ItemData);
        UIItemTempleteData data = go.GetComponent<UIItemTempleteData>();
        AllWndInstance.Instance.ItemDataWndInstance.SetData(data, go.transform);
    }
    /// <summary>
    /// Resolves the PNG file name for the key and loads it as a dynamic UI texture.
    /// </summary>
    private Texture2D GetUiTexture(string name)
    {
        string filename = SysInfosVars.GetPNGFileName(name);
        Texture2D prefab = ResourceMoudle.LoadAsset<Texture2D>(filename, ResType.T_UIDynamicTexture);
        return prefab;
    }
    //查看帮助
    private void _HelpBtnOnClick(GameObject go)
    {
        SoundManager.Instance.PlayUISound(CommonResourceName.UISoundNameIndicator.UISound_UI_Click, 150, 1f);
        // The description text holds literal backslash-n pairs, which are turned into real line
        // breaks before display.
        UIRuleDescriptionWnd.OpenWnd(_GetTextName(77073), _GetTextName(trial.PlayDescribe).Replace(@"\n", "\n"), Controller);
    }

    /// <summary>
    /// Reports a change when the trial index id or the day's damage sum differs from the snapshot.
    /// It updates the snapshot either way, so a change is reported only once.
    /// </summary>
    private bool IsNeedUpdate()
    {
        TrialProperty t = UIDataMgr.Ins.TrialDataNew.TrialPropertyData;

        if (_lastTrialProperty.AllIndexID != t.AllIndexID || _lastTrialProperty.DayDamageSum != t.DayDamageSum)
        {
            _lastTrialProperty = t;
            return true;
        }
        _lastTrialProperty = t;
        return false;
    }
    #endregion

    #region 回调
    /// <summary>
    /// 获得试炼数据回调刷新
    /// </summary>
    /// <param name="eventID"></param>
    /// <param name="node"></param>
    /// <param name="oldObject"></param>
    private void _OnResValueCallBack(uint eventID, ViReceiveDataNode node, object oldObject)
    {
        // Rebuilds the side panel, mode roots, background and top bar. FillTrailContent is not
        // called here, so models and reward rows are not reloaded.
        TrailInit();
    }
    /// <summary>
    /// 获得奖励回调
    /// </summary>
    /// <param name="eventID"></param>
    /// <param name="node"></param>
    /// <param name="oldObject"></param>
    private void _OnRewardCallback(uint eventID, ViReceiveDataNode node, object oldObject)
    {
        // Redraws the box only when the tracked fields changed.
        if (IsNeedUpdate())
        {
            DealWithBaoXiang();
        }
    }

    private void _OnTimesCallback(uint eventID, ViReceiveDataNode node, object oldObject)
    {
        // Same remaining-attempts calculation as DiBuContent: Times 3 with UseCount 1 shows "2".
        Trials dilis = UIDataMgr.Ins.TrialDataNew.CurTrial;
        int restFight = dilis.Times - UIDataMgr.Ins.TrialDataNew._ControlProperty.UseCount;
        mHelp.transform.Find("RestTimes").GetComponent<UILabel>().text = restFight.ToString();
    }
    #endregion
}
