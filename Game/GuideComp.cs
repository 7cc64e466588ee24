/*
 * Shows the tutorial nodes on screen as a sub-panel of the guide window. AddEventListener
 * subscribes to changes of the player's GuideID and passes this panel's scene objects and its
 * click, dialog-finish and wait callbacks to UIDataMgr.Ins.Guide. It then hides the backdrop, hand
 * and force box. Each trigger method fetches a node from GetGuideNode, and DoNode builds it
 * through OpreationFactroy. A hand click or a finished dialog tears the node down and follows its
 * NextNode chain. WaitEvent starts a coroutine that applies one operation after its delay, and
 * DoNode and both handlers stop every pending one.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class GuideComp : BaseSubPanelComp
{
    public UISprite FullBackGround;
    public UISprite NullBackGround;
    public UISprite CircularBackGround;
    public UISprite SquareBackGround;
    public BoxCollider ForceBox;
    public GameObject Hand;
    public GameObject TopLeftHand;
    public GameObject TopRightHand;
    public GameObject BottomLeftHand;
    public GameObject BottomRightHand;
    public Transform tfEmpty;
    public Transform tfTemp;

    private GameObject GOButton;
    private Transform ButtonParent;
    private Transform GuideStep;
    private bool IsRestart;
    private GameObject CurrentStepGO;
    [HideInInspector]
    private GameObject goTopLeft;
    private GameObject goTopRight;
    private GameObject goBottomLeft;
    private GameObject goBottomRight;
    private UISprite spAtlasContainer;
    private bool isDoingMiniStep = false;
    private GuideStep CurrentStep;
    /// <summary>
    /// Index into CurrentStep.StepData; -1 marks a step with no nodes, and OnSetpCallback resets it
    /// for each new guide ID.
    /// </summary>
    private int miniStep;
    /// <summary>
    /// The node whose objects are on screen. The click and dialog handlers reset it and move on
    /// from it, and it stays set after its chain ends.
    /// </summary>
    private GuideNoteData currentnode;
    private static Dictionary<string, int> aze;

    /// <summary>
    /// Handle attached to the GuideID node in AddEventListener and ended in RemoveEventListener.
    /// </summary>
    private ViAsynCallback<ViReceiveDataNode, object> CallBack = new ViAsynCallback<ViReceiveDataNode, object>();
    public override void AddReference()
    {
        base.AddReference();
    }

    public override void Show()
    {
        base.Show();
    }
    public override void AddEventListener()
    {
        base.AddEventListener();

		((ViReceiveDataNode)Player.LocalPlayer.Property.GuideID).CallbackList.Attach(CallBack, OnSetpCallback); 
        // These assignments let operations built elsewhere reach this panel's sprites, collider
        // and hands. They also route hand clicks, dialog completion and delayed operations back
        // into this component.
        UIDataMgr.Ins.Guide.NullBackGround = NullBackGround;
        UIDataMgr.Ins.Guide.FullBackGround = FullBackGround;
        UIDataMgr.Ins.Guide.CircularBackGround = CircularBackGround;
        UIDataMgr.Ins.Guide.SquareBackGround = SquareBackGround;
        UIDataMgr.Ins.Guide.ForceBox = ForceBox;
        UIDataMgr.Ins.Guide.Hand = Hand;
        UIDataMgr.Ins.Guide.TopLeftHand = TopLeftHand;
        UIDataMgr.Ins.Guide.TopRightHand = TopRightHand;
        UIDataMgr.Ins.Guide.BottomLeftHand = BottomLeftHand;
        UIDataMgr.Ins.Guide.BottomRightHand = BottomRightHand;
        UIDataMgr.Ins.Guide.tfEmpty = tfEmpty;
        UIDataMgr.Ins.Guide.tfTemp = tfTemp;
        UIDataMgr.Ins.Guide.HandClick = new UIEventListener.VoidDelegate(HandClick);
        UIDataMgr.Ins.Guide.DialogFinishBack = new UIDialogGuideComp.OnFinishBack(DialogFinish);
        UIDataMgr.Ins.Guide.WaitTimeEvent = new GuideBusiness.WaitTimeDelegate(WaitEvent);
        // The backdrop, hand and force box start hidden until a node shows them.
        OpreationFactroy.Ins.HideBack();
        OpreationFactroy.Ins.HideHand();
        ForceBox.gameObject.SetActive(false);
    }

    public override void RemoveEventListener()
    {
        base.RemoveEventListener();

        // Ends the handle that AddEventListener attached to GuideID.
        CallBack.End();
    }


    private void TriggerStep()
    {
        if (isDoingMiniStep)
            return;
        if (miniStep == -1)
            return;

        if (ConditionFactroy.Ins.EqualsCondtion(CurrentStep.StepData[miniStep].TriggerCondition))
        {
            isDoingMiniStep = true;
            ForceBox.gameObject.SetActive(true);
            OpreationFactroy.Ins.CreateStepObjects(CurrentStep.StepData[miniStep]);
        }
    }


    private void HandleNextStep()
    {
        OpreationFactroy.Ins.ResetStepObjects(CurrentStep.StepData[miniStep]);
        ForceBox.gameObject.SetActive(false);
        miniStep++;
        isDoingMiniStep = false;
    }


    private void FinishStep()
    {
    }


    private void OnSetpCallback(uint eventID, ViReceiveDataNode param0,
        object param1)
    {
        // Returns early when param1 equals the node's current Int32 value, leaving the step state
        // untouched.
        if ((int)param1 == ((ViReceiveDataInt32)param0).Value) return;
        CurrentStep = UIDataMgr.Ins.Guide.GetGuideSetp();
        if (CurrentStep == null)
        {
            // With no current step the guide window is deactivated instead.
            cWndManager.Instance.OutCallDeactiveResidentWnd(WndModuleDefine.WNDMODULE.WND_Guide, true);
            return;
        }


        // -1 marks a step without nodes; otherwise indexing starts at the first node.
        if (CurrentStep.StepData.Count == 0)
        {
            miniStep = -1;
        }
        else
        {
            miniStep = 0;
        }

        isDoingMiniStep = false;
    }

    private void _OnClose(GameObject go)
    {
        GOButton.transform.SetParent(ButtonParent);
        cWndManager.Instance.OutCallDeactiveResidentWnd(WndModuleDefine.WNDMODULE.WND_Guide, true); 
    }


    public void TrigerGuideNode()
    {
        if (!Client.GameStart.EnableNewUserGuide)
            return;
        // Polls for the next node whose trigger condition holds; the previous node's objects are
        // not reset here.
        currentnode = UIDataMgr.Ins.Guide.GetGuideNode();
        DoNode();
    }


    public void TrigerGuideByWin(WndModuleDefine.WNDMODULE wndModule)
    {
        // Only windows in CheckWin's list can start a poll.
        if (!UIDataMgr.Ins.Guide.CheckWin(wndModule))
            return;
        TrigerGuideNode();
    }

    public void TrigerGuideBySeverMessage()
    {
        if (!Client.GameStart.EnableNewUserGuide)
            return;
        if (currentnode != null)
        {
            // Unlike TrigerGuideNode, this resets the shown node's objects before polling for the
            // next one.
            OpreationFactroy.Ins.ResetStepObjects(currentnode);
        }
        currentnode = UIDataMgr.Ins.Guide.GetGuideNode();
        DoNode();
    }


    public void TrigerGuideByInBattle(int stepID)
    {
        if (!Client.GameStart.EnableNewUserGuide)
            return;
        // The argument is a node ID within the current step, so the node is taken even if its
        // trigger condition does not hold. An ID not in the step gives null, and DoNode only logs.
        currentnode = UIDataMgr.Ins.Guide.GetGuideNode(stepID);
        DoNode();
    }



    private void DoNode()
    {
        // Stopping coroutines first drops delayed operations still waiting from the previous node,
        // so they cannot fire over the new one.
        StopAllCoroutines();
        if (currentnode == null)
        {
            HayUtil.Debug.LogWarning("当前没有可执行的新手引导节点");
            return;
        }
        isDoingMiniStep = true;
        OpreationFactroy.Ins.CreateStepObjects(currentnode);
    }


    private void HandClick(GameObject go)
    {
        StopAllCoroutines();
        if (currentnode != null)
        {
            OpreationFactroy.Ins.ResetStepObjects(currentnode);
        }
        // This reads currentnode only when a node is current.
        if (currentnode != null && currentnode.NextNode != 0)
        {
            // A NextNode of 0 ends the chain. Otherwise that node is fetched by ID, bypassing its
            // trigger condition, and built at once.
            currentnode = UIDataMgr.Ins.Guide.GetGuideNode(currentnode.NextNode);
            DoNode();
        }
        // After the next node is built, the click is forwarded to the clicked object as an OnClick
        // message, so the control under the hand still receives it.
        UICamera.Notify(go, "OnClick", null);

        //播放提示音效
        SoundManager.Instance.PlayUISound(CommonResourceName.UISoundNameIndicator.UISound_scroll_open, 150);

    }


    private void DialogFinish(int Parm)
    {
        StopAllCoroutines();
        if (currentnode != null)
        {
            OpreationFactroy.Ins.ResetStepObjects(currentnode);
        }
        // Chains exactly as HandClick does, but no click is forwarded and Parm is not read.
        if (currentnode != null && currentnode.NextNode != 0)
        {
            currentnode = UIDataMgr.Ins.Guide.GetGuideNode(currentnode.NextNode);
            DoNode();
        }

        //播放提示音效
        SoundManager.Instance.PlayUISound(CommonResourceName.UISoundNameIndicator.UISound_scroll_open, 150);

    }


    private void WaitEvent(Opreation Sobject)
    {
        // Each call starts its own coroutine, so several delayed operations can wait at once until
        // something calls StopAllCoroutines.
        StartCoroutine(Dotings(Sobject));
    }


    private IEnumerator Dotings(Opreation Sobject)
    {
        if (Sobject == null)
            yield break;
        // The wait is DelayTime divided by 100, in seconds.
        yield return new WaitForSeconds(Sobject.DelayTime / 100);
        // Type is lower-cased, so matching ignores case; a type not listed does nothing after the
        // wait.
        switch (Sobject.Type.ToLower())
        {
            case "showback":
                {
                    OpreationFactroy.Ins.ShowBack(Sobject);
                    break;
                }
            case "showlisttalk":
            case "talk":
                {
                    OpreationFactroy.Ins.ShowTalk(Sobject);
                    break;
                }
            case "stalk":
                {
                    OpreationFactroy.Ins.SmallTalk(Sobject);
                    break;
                }
            case "battletalk":
                {
                    OpreationFactroy.Ins.BattleTalk(Sobject);
                    break;
                }
            case "showhand":
                {
                    // The hand types differ only in the second ShowHand argument: true here, false
                    // for showlisthand and showjoyhand.
                    OpreationFactroy.Ins.ShowHand(Sobject, true);
                    break;
                }
            case "showjoy":
                {
                    JoystickSystem.SetJoystickActive(true);
                    break;
                }
            case "hidejoy":
                {
                    JoystickSystem.SetJoystickActive(false);
                    break;
                }
            case "triggermission":
                {
                    break;
                }
            case "hideforce":
                {
                    // Uses the collider stored on UIDataMgr.Ins.Guide, which AddEventListener set
                    // to this panel's ForceBox.
                    UIDataMgr.Ins.Guide.ForceBox.gameObject.SetActive(false);
                    break;
                }
            case "showlisticon":
            case "showicon":
                {
                    OpreationFactroy.Ins.ShowIcon(Sobject);
                    break;
                }
            case "finishtoasp":
                {
                    // Value must convert to an Int32, or Convert.ToInt32 throws.
                    PlayerClientCellInvoker.FinishLookTask(Player.LocalPlayer, Convert.ToInt32(Sobject.Value));
                    break;
                }
            case "opentask":
                {
                    OpreationFactroy.Ins.ExcuteTask(Sobject);
                    break;
                }
            case "openbattle":
                {
                    OpreationFactroy.Ins.ExcuteBattle(Sobject);
                    break;
                }
            case "showlist":
                {
                    OpreationFactroy.Ins.ShowList(Sobject);
                    break;
                }
            case "closewin":
                {
                   
                    OpreationFactroy.Ins.CloseWin(Sobject);
                    break;
                }
            case "backwin":
                {
                    OpreationFactroy.Ins.BackWin(Sobject);
                   
                    break;
                }
            case "showlisthand":
            case "showjoyhand":
                {
                    OpreationFactroy.Ins.ShowHand(Sobject, false);
                    break;
                }
        }
    }

}
