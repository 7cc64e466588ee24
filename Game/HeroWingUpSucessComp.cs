/*
 * Shows the result popup after a wing star-up, a level-up or any other page type, with previous
 * stats on the left and new stats counting up on the right. The caller sets mPageType,
 * mReceiveData, mLastLevel and OnCloseCallback, then calls Refresh. Refresh hides the effects,
 * starts PlayTween, fills the left column, stores the new values in right, and schedules
 * ShowTitleEffect 0.6 seconds later. ShowTitleEffect reveals the stats and calls
 * PlayPropertyEffect, whose tweens and SetAttri coroutines animate each row with a shared delay.
 * Clicking the mask or the cancel label goes back through the window's parent and fires the close
 * callback once.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class HeroWingUpSucessComp : BaseSubPanelComp
{
    public UISprite TitleTexture;
    public UISprite effect;

    public UILabel LblLeftTitle;
    public UILabel LblRightTitle;

    public UIPlayTween PlayTween;
    public UILabel[] LblPropertyNames;
    public UILabel[] LblLeftPropertyValues;
    public UILabel[] LblRightPropertyValues;

    public UILabel LblCancel;
    public GameObject Mask;

    [HideInInspector]
    public UIHeroWingComp.ePageType mPageType;
    [HideInInspector]
    public ReceiveDataHeroProperty mReceiveData;
    /// <summary>
    /// Holds the star count for eUpStar and for the fallback branch, and the wing level for
    /// eUpLevel; Refresh reads it as the previous value.
    /// </summary>
    [HideInInspector]
    public int mLastLevel;
    [HideInInspector]
    public UIDelegate.Dele OnCloseCallback;

    public MeshRenderer TitleLightMesh;

    public GameObject TitleEffect;
    public GameObject ArrowEffect;

    public UIWidget AttriWidget;
    public TweenScale RightLabelBeginTw;
    public TweenScale RightLabelIdelTw;

    public TweenAlpha[] PropertyTwAlphas;
    public TweenPosition[] PropertyTwPos;
    public TweenAlpha[] PropertyArrowTwAlphas;
    public TweenPosition[] PropertyArrowTwPos;

    /// <summary>
    /// New stat values in MaxHP, PhyAttack, MagAttack, PhyDefence, MagDefence order, written by
    /// Refresh and read by SetAttri when the counters start. Entries that a failed lookup does not
    /// overwrite keep their earlier values.
    /// </summary>
    private int[] right = new int[5];

    public void Refresh()
    {
        DealWithTexture();
        string title = UICommon.GetTextName(90110200);

        TitleEffect.SetActive(false);
        ArrowEffect.SetActive(false);

        AttriWidget.alpha = 0;
        AttriWidget.gameObject.SetActive(false);

        RightLabelBeginTw.enabled = false;
        RightLabelIdelTw.enabled = false;
        
        LblCancel.gameObject.SetActive(false);
        // The rows stay hidden until PlayPropertyEffect activates them after the delay.
        for (int i = 0; i < PropertyTwAlphas.Length; ++i)
        {
            PropertyTwAlphas[i].gameObject.SetActive(false);
        }
        PlayTween.Play(true);

        // Invoke calls by method name, so renaming ShowTitleEffect breaks this without a compile
        // error. The stat values below are filled before it fires.
        Invoke("ShowTitleEffect", 0.6f);

        if (mPageType == UIHeroWingComp.ePageType.eUpStar)
        {
            WingStarUpData data = ReHeroHelper.GetWingStarUpData(mReceiveData.Wing.WingStar.Value, UIHeroWingWnd.mHeroStruct.DefinitionType);
            if (data != null)
            {
                // The left column and title are filled only when the previous star row exists; the
                // right side still uses the new row.
                WingStarUpData lastData = ReHeroHelper.GetWingStarUpData(mLastLevel, UIHeroWingWnd.mHeroStruct.DefinitionType);
                if(lastData != null)
                {
                    LblLeftPropertyValues[0].text = lastData.MaxHP.ToString();
                    LblLeftPropertyValues[1].text = lastData.PhyAttack.ToString();
                    LblLeftPropertyValues[2].text = lastData.MagAttack.ToString();
                    LblLeftPropertyValues[3].text = lastData.PhyDefence.ToString();
                    LblLeftPropertyValues[4].text = lastData.MagDefence.ToString();

                    LblLeftTitle.text = ReHeroHelper.GetColorName(lastData.PreviewID) + ReHeroHelper.GetSumChn(lastData.StarNum) + title;
                    LblLeftTitle.color = ReHeroHelper.GetColorByPreviewID(lastData.PreviewID);
                }

                right[0] = data.MaxHP;
                right[1] = data.PhyAttack;
                right[2] = data.MagAttack;
                right[3] = data.PhyDefence;
                right[4] = data.MagDefence;

                LblRightTitle.text = ReHeroHelper.GetColorName(data.PreviewID) + ReHeroHelper.GetSumChn(data.StarNum) + title;
                LblRightTitle.color = ReHeroHelper.GetColorByPreviewID(data.PreviewID);
            }
        }
        else if (mPageType == UIHeroWingComp.ePageType.eUpLevel)
        {
            // Here the previous row gates both sides: without it neither column changes, and the
            // right side also needs the current row.
            WingLevelUpData lastData = ReHeroHelper.GetWingLevelUpData(mLastLevel, UIHeroWingWnd.mHeroStruct.DefinitionType);
            if(lastData != null)
            {
                WingLevelUpData data = ReHeroHelper.GetWingLevelUpData(mReceiveData.Wing.WingLevel.Value, UIHeroWingWnd.mHeroStruct.DefinitionType);
                if(data != null)
                {
                    right[0] = data.MaxHP;
                    right[1] = data.PhyAttack;
                    right[2] = data.MagAttack;
                    right[3] = data.PhyDefence;
                    right[4] = data.MagDefence;
                    LblRightTitle.text = string.Format(UICommon.GetTextName(15643), mReceiveData.Wing.WingLevel.Value);
                    LblRightTitle.color = ReHeroHelper.GetColorByPreviewID(1);
                }
                LblLeftPropertyValues[0].text = lastData.MaxHP.ToString();
                LblLeftPropertyValues[1].text = lastData.PhyAttack.ToString();
                LblLeftPropertyValues[2].text = lastData.MagAttack.ToString();
                LblLeftPropertyValues[3].text = lastData.PhyDefence.ToString();
                LblLeftPropertyValues[4].text = lastData.MagDefence.ToString();

                LblLeftTitle.text = string.Format(UICommon.GetTextName(15643), mLastLevel);
                LblLeftTitle.color = ReHeroHelper.GetColorByPreviewID(1);
            }
        }
        else
        {
            // Any other page type: the left column shows +0 and the right takes the star row at
            // mLastLevel.
            LblLeftPropertyValues[0].text = "+0";
            LblLeftPropertyValues[1].text = "+0";
            LblLeftPropertyValues[2].text = "+0";
            LblLeftPropertyValues[3].text = "+0";
            LblLeftPropertyValues[4].text = "+0";
            WingStarUpData data = ReHeroHelper.GetWingStarUpData(mLastLevel, UIHeroWingWnd.mHeroStruct.DefinitionType);
            if(data != null)
            {
                right[0] = data.MaxHP;
                right[1] = data.PhyAttack;
                right[2] = data.MagAttack;
                right[3] = data.PhyDefence;
                right[4] = data.MagDefence;
            }

            LblLeftTitle.text = UICommon.GetTextName(90110320);
            LblLeftTitle.color = ReHeroHelper.GetColorByPreviewID(1);

            LblRightTitle.text = UICommon.GetTextName(90110330);
            LblRightTitle.color = ReHeroHelper.GetColorByPreviewID(1);
        }

        // The handlers are assigned, not added, so calling Refresh again does not stack clicks.
        UIEventListener.Get(Mask).onClick = OnMaskClick;
        UIEventListener.Get(LblCancel.gameObject).onClick = OnMaskClick;
        LblCancel.text = UICommon.GetTextName(15196);

        string maxHpStr = UICommon.GetTextName(90110230);
        string phyAtkStr = UICommon.GetTextName(90110240);
        string magAtkStr = UICommon.GetTextName(90110250);
        string phyDfStr = UICommon.GetTextName(90110260);
        string magDfStr = UICommon.GetTextName(90110270);

        // SetAttri later replaces these names through GetAttriNameByPropertyIndex once the delayed
        // effect runs.
        LblPropertyNames[0].text = maxHpStr;
        LblPropertyNames[1].text = phyAtkStr;
        LblPropertyNames[2].text = magAtkStr;
        LblPropertyNames[3].text = phyDfStr;
        LblPropertyNames[4].text = magDfStr;
    }

    private void OnMaskClick(GameObject go)
    {
        // The callback is cleared after it runs, so it fires once per setup until the caller
        // assigns a new one.
        AllWndInstance.Instance.HeroWingWndSuccessWnd.GetParent().Back();
        if(OnCloseCallback != null)
        {
            OnCloseCallback.Invoke();
            OnCloseCallback = null;
        }
    }

    void DealWithTexture()
    {
        if(mPageType == UIHeroWingComp.ePageType.eUpStar)
        {
            TitleTexture.spriteName = "ShengXingChengGong";
        }
        else if(mPageType == UIHeroWingComp.ePageType.eUpLevel)
        {
            TitleTexture.spriteName = "ShengJiChengGong";
        }
        else
        {
            TitleTexture.spriteName = "JiHuoChengGong";
        }
        // The effect sprite copies the title sprite, so both show the same image.
        effect.spriteName = TitleTexture.spriteName;
    }

    void ShowTitleEffect()
    {
        AttriWidget.gameObject.SetActive(true);
        TitleEffect.SetActive(true);
        AttriWidget.alpha = 1;
        LblCancel.gameObject.SetActive(true);
        PlayPropertyEffect();

        ArrowEffect.SetActive(true);
        RightLabelBeginTw.ResetToBeginning();
        RightLabelBeginTw.enabled = true;
        RightLabelIdelTw.ResetToBeginning();
        RightLabelIdelTw.enabled = true;
    }

    void PlayPropertyEffect()
    {
        // The row order matches right and the left column: row i uses indexList[i] and right[i].
        PropertyIndex[] indexList = new PropertyIndex[]
        {
            PropertyIndex.MaxHP,
            PropertyIndex.PhyAttack,
            PropertyIndex.MagAttack,
            PropertyIndex.PhyDefence,
            PropertyIndex.MagDefence
        };
        for(int i=0; i<PropertyTwAlphas.Length; ++i)
        {
            TweenAlpha tweenAlpha = PropertyTwAlphas[i];
            tweenAlpha.ResetToBeginning();
            tweenAlpha.enabled = true;

            tweenAlpha.gameObject.SetActive(true);
            // Only the first five rows get arrows and counters, matching the five entries of
            // right. The arrow alpha and position tweens copy the row's delay, and SetAttri gets
            // the same delay, so number and arrow start with the row's fade. When five or more
            // rows exist, the arrow and label arrays need at least five entries.
            if (i < 5)
            {
                TweenAlpha arrowAlpha = PropertyArrowTwAlphas[i];
                arrowAlpha.delay = tweenAlpha.delay;
                arrowAlpha.gameObject.SetActive(true);
                // A value of 0 makes the arrow transparent at once, before its tween restarts.
                arrowAlpha.value = 0;
                arrowAlpha.ResetToBeginning();
                arrowAlpha.enabled = true;

                TweenPosition arrowPos = PropertyArrowTwPos[i];
                arrowPos.delay = tweenAlpha.delay;
                arrowPos.ResetToBeginning();
                arrowPos.enabled = true;

                SetAttri(i, indexList[i], tweenAlpha.delay);
            }
        }
        for(int j=0; j<PropertyTwPos.Length; ++j)
        {
            TweenPosition tweenPos = PropertyTwPos[j];
            tweenPos.ResetToBeginning();
            tweenPos.enabled = true;
        }
    }

    void SetAttri(int index, PropertyIndex type, float delay)
    {
        UILabel lblAttriName = LblPropertyNames[index];
        lblAttriName.text = UICommon.GetAttriNameByPropertyIndex(type);
        
        UILabel lblAttri = LblRightPropertyValues[index];
        // The label starts at 0, and the coroutine counts up after the row's delay.
        lblAttri.text = "0";
        StartCoroutine(ShowNumEffect(lblAttri, right[index], delay, false));
    }

    IEnumerator ShowNumEffect(UILabel lab, int targetNum, float delay = 0, bool isPercent = false)
    {
        yield return new WaitForSeconds(delay);
        int count = 0;
        // Each 0.04-second step adds targetNum / 15, at least 1. A target of 300 steps by 20 and
        // shows 20, 40 … 300 in 15 steps; a target of 7 steps by 1 in 7 steps; a target of 0 or
        // below skips the loop.
        int gap = targetNum / 15;
        if (gap <= 0)
        {
            gap = 1;
        }
        while (count < targetNum)
        {
            yield return new WaitForSeconds(0.04f);
            count += gap;
            if (isPercent)
            {
                lab.text = string.Format("{0}%", count);
            }
            else
            {
                lab.text = count.ToString();
            }
        }
        // Counting moves in steps of gap, so this final assignment sets the exact target.
        if (isPercent)
        {
            lab.text = string.Format("{0}%", targetNum);
        }
        else
        {
            lab.text = targetNum.ToString();
        }
    }
}
