/*
 * Plays an unlock presentation for newly opened functions, then flies the icon to its button on
 * the main interface. Show starts the ShowFunction coroutine. That coroutine copies and clears the
 * shared pending list in UIDataMgr, shows each entry for AnimationTime, and schedules the close
 * button after all of them. Tapping close runs Exit, which clones the icon, sends the clone to the
 * target found by ShowMenuEffect, destroys the window and reports the popup finished to
 * PopupShowManager. openFunctionTemp and MainIconAnimator carry state from the showing phase into
 * Exit.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using WndModuleDefine;

/// <summary>
/// @desc 打开功能组件
/// </summary>
public class UIOpenFunctionComp : BaseSubPanelComp
{
    //非固定路径结构
    public Animator atAnimator;
    /// <summary>
    /// Not assigned in this code; these are swapped onto atAnimator: begin for each entry, loop
    /// after AnimationTime, and exit when closing.
    /// </summary>
    public RuntimeAnimatorController amWinBegin;
    public RuntimeAnimatorController amWinLoop;
    public RuntimeAnimatorController amWinExit;

    public RuntimeAnimatorController amIconShow;
    public RuntimeAnimatorController amMainEffect;
    public UISprite spFunctionIcon;
    public GameObject goEffect;
    public UIPanel panAlpha;
    public UISprite spBackGround;

    /// <summary>
    /// Animator added to the target button in ShowMenuEffect and destroyed in Exit.
    /// </summary>
    private Animator MainIconAnimator;
    private OpenFunction openFunctionTemp;
    private UISprite spImage;

    /// <summary>
    /// Seconds each function is shown. It is also the delay before the loop animation and,
    /// multiplied by the entry count, the delay before the close button appears.
    /// </summary>
    private float AnimationTime = 1.5f;

    #region public method
    /// <summary>
    /// @override BaseSubPanelComp.AddReference
    /// @desc 添加组件引用
    /// </summary>
    public override void AddReference()
    {
        base.AddReference();
    }

    /// <summary>
    /// @override BaseSubPanelComp.Show
    /// @desc 显示
    /// </summary>
    public override void Show()
    {
        base.Show();
        //初始化UI内容
        this.transform.Find("Close").gameObject.SetActive(false);
        // Resets the effect and full-opacity background that Exit hides and dims; the close button
        // stays hidden until OpenCloseButton runs.
        goEffect.SetActive(true);
        this.spBackGround.alpha = 1;
        this.StartCoroutine(ShowFunction());

        SoundManager.Instance.PlayUISound(CommonResourceName.UISoundNames[49], 150, 1.0f);
    }

    /// <summary>
    /// 打开退出按钮
    /// </summary>
    private void OpenCloseButton()
    {
        this.transform.Find("Close").gameObject.SetActive(true);
    }

    /// <summary>
    /// 循环动画
    /// </summary>
    private void LoopAnimation()
    {
        atAnimator.runtimeAnimatorController = amWinLoop;
    }


    #endregion

    #region private method

    /// <summary>
    /// @override BaseComp.AddEventListener
    /// @desc 添加事件监听
    /// </summary>
    public override void AddEventListener()
    {
        base.AddEventListener();
    }

    /// <summary>
    /// @override BaseComp.RemoveEventListener
    /// @desc 解除事件监听
    /// </summary>
    public override void RemoveEventListener()
    {
        base.RemoveEventListener();
    }

    /// <summary>
    /// 显示要开启的功能
    /// </summary>
    private IEnumerator ShowFunction()
    {
        //实际显示的功能列表
        List<OpenFunction> functionList = new List<OpenFunction>();
        //没有要打开的功能时，默认打开英雄
        if (UIDataMgr.Ins.OpenFunctionData.ShowFunctionList.Count == 0)
        {
            //默认打开英雄按钮
            functionList.Add(new OpenFunction
            {
                Key = 100,
                Position = "UI Root/UICamera/Anchor/P_UIMain/Anchors/AnchorBottomRight/AnchorFix/HeroBtn",
                IconName = "YingXiong",
                Style = 1
            });
        }
        else
        {
            // Entries are copied into a local list before ClearShowFunctionList, so clearing the
            // shared data cannot empty what this coroutine shows. When the pending list is empty,
            // a single default hero-button entry is used instead, so functionList always has at
            // least one entry.
            for (int i = 0; i < UIDataMgr.Ins.OpenFunctionData.ShowFunctionList.Count; i++)
            {
                functionList.Add(UIDataMgr.Ins.OpenFunctionData.ShowFunctionList[i]);
            }
        }

        // Empties the shared pending list after copying, so these entries are consumed by this
        // showing.
        UIDataMgr.Ins.OpenFunctionData.ClearShowFunctionList();

        // The close handler is bound here, but the button stays hidden until OpenCloseButton makes
        // it visible.
        UIEventListener.Get(this.transform.Find("Close").gameObject).onClick = this._BackBtnOnClick;
        //没有要开启的功能，直接退出
        if (functionList.Count == 0)
        {
            this.transform.Find("Close").gameObject.SetActive(true);
            yield break;
        }
        else
        {
            // The Invoke below shows the close button after AnimationTime times the count. For
            // example, 3 entries give 4.5 seconds, matching the 1.5-second wait per entry.
            spFunctionIcon.gameObject.SetActive(true);
        }

        //全部功能展示完后开启退出按钮
        this.Invoke("OpenCloseButton", AnimationTime * functionList.Count);

        //展示每个功能
        for (int i = 0; i < functionList.Count; i++)
        {
            // Each entry restarts the begin controller and schedules LoopAnimation at the same
            // 1.5-second mark at which the coroutine moves on.
            atAnimator.runtimeAnimatorController = amWinBegin;
            //播放动画
            this.Invoke("LoopAnimation", AnimationTime);
            openFunctionTemp = functionList[i];
            // The entry is stored before the null check, so openFunctionTemp holds the last entry
            // taken. A null entry skips both the icon update and the wait, so the next entry
            // starts in the same frame.
            if (openFunctionTemp == null)
            {
                continue;
            }
            // Resets the icon to its display position and shows this entry's sprite before the
            // 1.5-second wait.
            spFunctionIcon.transform.localPosition = new Vector3(0, -18);
            this.spFunctionIcon.spriteName = openFunctionTemp.IconName;

            yield return new WaitForSeconds(AnimationTime);
        }
    }

    /// <summary>
    /// 点击退出
    /// </summary>
    /// <param name="go"></param>
    private void _BackBtnOnClick(GameObject go)
    {
        SoundManager.Instance.PlayUISound(CommonResourceName.UISoundNameIndicator.UISound_UI_Drop, 150, 1.0f);
        // Clearing the handler before starting Exit keeps a second tap from running the exit
        // sequence twice.
        UIEventListener.Get(this.transform.Find("Close").gameObject).onClick = null;
        this.StartCoroutine(Exit());
    }

    /// <summary>
    /// 退出动画
    /// </summary>
    /// <returns></returns>
    private IEnumerator Exit()
    {
        // Dims the background, hides the effect and plays the exit controller, then waits 0.2
        // seconds before cloning the icon.
        this.spBackGround.alpha = 0.1f;
        goEffect.SetActive(false);
        atAnimator.runtimeAnimatorController = amWinExit;
        yield return new WaitForSeconds(0.2f);
        // The clone keeps the original's world position but is parented here at unit scale. The
        // clone flies to the target while spFunctionIcon stays in place.
        GameObject goIcon = GameObject.Instantiate(spFunctionIcon.gameObject) as GameObject;
        goIcon.transform.SetParent(this.transform);
        goIcon.transform.localScale = Vector3.one;
        goIcon.transform.position = spFunctionIcon.transform.position;
        Animator am = goIcon.gameObject.AddComponent<Animator>();
        am.runtimeAnimatorController = amIconShow;


        // Reuses a TweenAlpha on panAlpha if one exists, fades the panel from 1 to 0 over 0.2
        // seconds, and destroys the component when finished.
        TweenAlpha ta = panAlpha.gameObject.GetComponent<TweenAlpha>();
        if (ta == null)
        {
            ta = panAlpha.gameObject.AddComponent<TweenAlpha>();
        }
        ta.from = 1;
        ta.to = 0;
        ta.duration = 0.2f;
        ta.AddOnFinished(new EventDelegate(() =>
        { 
            Destroy(ta);
        }));

        ShowMenuEffect(openFunctionTemp, goIcon);

        // The two waits total 1.3 seconds, longer than the 0.333-second delay plus 0.25-second
        // flight in ShowMoveEffect, so the clone has arrived before it is destroyed.
        yield return new WaitForSeconds(0.5f);
        yield return new WaitForSeconds(0.8f);
        cWndManager.Instance.OutCallDestoryResidentWnd(WNDMODULE.WND_OpenFunction, true);
        GameObject.Destroy(MainIconAnimator);
        GameObject.Destroy(goIcon);
        // Stopping coroutines and cancelling Invokes keeps a pending LoopAnimation or
        // OpenCloseButton from firing after the window is destroyed.
        this.StopAllCoroutines();
        this.CancelInvoke();
        PopupShowManager.Instance.Finish();
        yield return null;
    }

    /// <summary>
    /// 播放解锁效果
    /// </summary>
    /// <param name="myfunctiondata"></param>
    /// <param name="goMove"></param>
    private void ShowMenuEffect(OpenFunction myfunctiondata, GameObject goMove)
    {
        // Looks up the target by its full hierarchy path; if it is not found, there is no flight,
        // corner mark or animator.
        GameObject openIcon = GameObject.Find(myfunctiondata.Position);
        if (openIcon == null)
        {
            return;
        }

        TweenPosition pos = openIcon.GetComponent<TweenPosition>();
        // If the target has a TweenPosition, it is first snapped to that tween's end point, so the
        // world position read for the flight is its final spot.
        if (pos != null)
        {
            openIcon.transform.localPosition = pos.to;
        }
        ShowMoveEffect(goMove, openIcon.transform.position);
        
        Transform mark = openIcon.transform.Find("UICornerMark");
        if (mark != null)
        {
            mark.gameObject.SetActive(true);
        }
        // The added Animator is kept in MainIconAnimator so Exit can destroy it after the effect
        // plays.
        MainIconAnimator = openIcon.AddComponent<Animator>();
        MainIconAnimator.runtimeAnimatorController = amMainEffect;
        openIcon.SetActive(true);
    }


    private void ShowMoveEffect(GameObject effectGO, Vector3 ToWroldPostion)
    {
        // Both tweens wait 0.333 seconds and run for 0.25 seconds, so the object reaches the
        // target as it fades out at about 0.583 seconds. The position tween removes itself when
        // done.
        TweenPosition tp = effectGO.AddComponent<TweenPosition>();
        tp.worldSpace = true;
        tp.from = effectGO.transform.position;
        tp.to = ToWroldPostion;
        tp.delay = 0.333f;
        tp.duration = 0.25f;
        tp.onFinished.Add(new EventDelegate(() => { GameObject.Destroy(tp); }));

        TweenAlpha a = effectGO.AddComponent<TweenAlpha>();
        a.from = 1;
        a.to = 0;
        a.delay = 0.333f;
        a.duration = 0.25f;
    }

    #endregion
}
