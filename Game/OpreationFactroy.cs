/*
 * Turns guide step records (Opreation) into on-screen guide effects and undoes them again.
 * CreateStepObjects runs each step of a GuideNoteData. It holds back the "showlist…" steps in a
 * static list, which CreateWinFinishExcuteList replays once a window has been built.
 * CreateStepObject passes a step with a positive DelayTime to the guide's timer and otherwise
 * dispatches it on the lowercased Type. ResetStepObjects walks the same steps and hides what the
 * matching show step put up. Screen positions come from GameObject.Find plus a helper transform
 * that converts them into the guide's local space.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using HayUtil;
using Debug = HayUtil.Debug;

public class OpreationFactroy
{
    static private OpreationFactroy m_Ins = null;
    /// <summary>
    /// When set, HideHand destroys it and clears the hand's drag-end handler.
    /// </summary>
    TweenPosition handTweenPostion = null;
    /// <summary>
    /// The z used by every position GetPostionByObjectName returns.
    /// </summary>
    private int Zindex = -800;
    /// <summary>
    /// Static, so it outlives any one guide note. It is cleared at the start of each
    /// CreateStepObjects, which keeps held-back steps from an earlier note from being replayed.
    /// </summary>
    static private List<Opreation> winFinishExcuteList = new List<Opreation>();
    static public OpreationFactroy Ins
    {
        get
        {
            if (m_Ins == null)
                m_Ins = new OpreationFactroy();
            return m_Ins;
        }
    }

    /// <summary>
    /// Steps run in list order. Each held-back step appears only once it is replayed, so anything
    /// it needs from other steps is already in place by then.
    /// </summary>
    public void CreateStepObjects(GuideNoteData guidedata)
    {
        winFinishExcuteList.Clear();
        for (int i = 0; i < guidedata.detail.Count; i++)
        {
            switch (guidedata.detail[i].Type.ToLower())
            {
                case "showlisticon":
                case "showlisttalk":
                case "showlisthand":
                    winFinishExcuteList.Add(guidedata.detail[i]);
                    break;
                default:
                    CreateStepObject(guidedata.detail[i]);
                    break;
            }
        }
    }
    /// <summary>
    /// 创建窗体后补充的引导内容
    /// </summary>
    public void CreateWinFinishExcuteList()
    {
        // The list is not cleared here. Each call creates the held-back steps again, until the
        // next CreateStepObjects clears it.
        if (winFinishExcuteList.Count == 0)
        {
            return;
        }
        for (int i = 0; i < winFinishExcuteList.Count; i++)
        {
            CreateStepObject(winFinishExcuteList[i]);
        }
    }
    /// <summary>
    /// Resets every step in the note, the held-back ones included.
    /// </summary>
    public void ResetStepObjects(GuideNoteData guidedata)
    {
        for (int i = 0; i < guidedata.detail.Count; i++)
        {
            ResetStepObject(guidedata.detail[i]);
        }
    }

    void CreateStepObject(Opreation Sobject)
    {
        // A delayed step is handed to WaitTimeEvent and not dispatched here. Any type not listed
        // below does nothing.
        if (Sobject.DelayTime > 0)
        {
            UIDataMgr.Ins.Guide.WaitTimeEvent(Sobject);
            return;
        }
        switch (Sobject.Type.ToLower())
        {
            case "showback":
                ShowBack(Sobject);
                break;
            case "talk":
                ShowTalk(Sobject);
                break;
            case "stalk":
                SmallTalk(Sobject);
                break;
            case "battletalk":
                BattleTalk(Sobject);
                break;
            case "pmfinish":
                LevelMainLogicModule.SendLevelFsmEvent("GuideFinishHK");
                break;
            case "showlisttalk":
                ShowTalk(Sobject);
                break;
            case "showhand":
                ShowHand(Sobject);
                break;
            case "showjoy":
                JoystickSystem.SetJoystickActive(true);
                break;
            case "hidejoy":
                JoystickSystem.SetJoystickActive(false);
                break;
            case "showlisthand":
                ShowHand(Sobject);
                break;
            case "triggermission":
                ShowTriggerMission(Sobject);
                break;
            case "hideforce":
                UIDataMgr.Ins.Guide.ForceBox.gameObject.SetActive(false);
                break;
            case "showicon":
                ShowIcon(Sobject);
                break;
            case "showlisticon":
                ShowIcon(Sobject);
                break;
            // Value must be an integer task id for Convert.ToInt32.
            case "finishtoasp":
                PlayerClientCellInvoker.FinishLookTask(Player.LocalPlayer, Convert.ToInt32(Sobject.Value));
                break;
            case "opentask":
                ExcuteTask(Sobject);
                break;
            case "openbattle":
                ExcuteBattle(Sobject);
                break;
            case "stretch":
                ShowOrHideTopRightBar(Sobject);
                break;
            case "showlist":
                ShowList(Sobject);
                break;
            case "closewin":
                CloseWin(Sobject);
                break;
            case "backwin":
                BackWin(Sobject);
                break;
            // The hand goes to a fixed spot and gets no click handler.
            case "showjoyhand":
                ShowHand(Sobject, false);
                break;
            default: break;
        }
    }
    /// <summary>
    /// Lowercases Value in place, so the stored step changes. Circular and square backgrounds sit
    /// on the target, and their size is 20 plus the scale. For example, ScaleX 100 gives a width of
    /// 120. "null" shows the empty background, and any other value, even an empty one, shows the
    /// full one. Earlier backgrounds are not hidden here; HideBack hides all four.
    /// </summary>
    public void ShowBack(Opreation Sobject)
    {
        Sobject.Value = Sobject.Value.ToLower();
        switch (Sobject.Value)
        {
            case "circular":
                UIDataMgr.Ins.Guide.CircularBackGround.gameObject.SetActive(true);
                UIDataMgr.Ins.Guide.CircularBackGround.transform.localPosition = GetPostionByObjectName(Sobject.PostionByGO, Sobject.PostionOffsetX, Sobject.PostionOffsetY, Sobject.MovePostionX, Sobject.MovePostionY);
                UIDataMgr.Ins.Guide.CircularBackGround.width = 20 + Sobject.ScaleX;
                UIDataMgr.Ins.Guide.CircularBackGround.height = 20 + Sobject.ScaleY;
                break;
            case "square":
                UIDataMgr.Ins.Guide.SquareBackGround.gameObject.SetActive(true);
                UIDataMgr.Ins.Guide.SquareBackGround.transform.localPosition = GetPostionByObjectName(Sobject.PostionByGO, Sobject.PostionOffsetX, Sobject.PostionOffsetY, Sobject.MovePostionX, Sobject.MovePostionY);
                UIDataMgr.Ins.Guide.SquareBackGround.width = 20 + Sobject.ScaleX;
                UIDataMgr.Ins.Guide.SquareBackGround.height = 20 + Sobject.ScaleY;
                break;
            case "null":
                UIDataMgr.Ins.Guide.NullBackGround.gameObject.SetActive(true);
                break;
            default:
                UIDataMgr.Ins.Guide.FullBackGround.gameObject.SetActive(true);
                break;
        }
    }
    /// <summary>
    /// Value must be an integer dialog id, because int.Parse throws otherwise. The guide's
    /// DialogFinishBack is passed as the finish callback.
    /// </summary>
    public void ShowTalk(Opreation Sobject)
    {
        cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_DialogGuide);
        AllWndInstance.Instance.DialogGuideControll.Comp.SetData(int.Parse(Sobject.Value),
                                                      GetTalkDeriction(Sobject.Direction),
                                                      GetPostionByObjectName(Sobject.PostionByGO, Sobject.PostionOffsetX, Sobject.PostionOffsetY, Sobject.MovePostionX, Sobject.MovePostionY),
                                                      UIDataMgr.Ins.Guide.DialogFinishBack);
    }
    /// <summary>
    /// Direction "left", in any case, gives true; anything else gives false.
    /// </summary>
    public void SmallTalk(Opreation Sobject)
    {
        cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_SmallDialogWnd);
        AllWndInstance.Instance.SmallDialogController.Comp.SetData(int.Parse(Sobject.Value),
                                                      Sobject.Direction.ToLower() == "left" ? true : false,
                                                      GetPostionByObjectName(Sobject.PostionByGO, Sobject.PostionOffsetX, Sobject.PostionOffsetY, Sobject.MovePostionX, Sobject.MovePostionY));
    }
    public void BattleTalk(Opreation Sobject)
    {
        cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_BattleTalk);
        AllWndInstance.Instance.BattleTalk.Comp.SetData(int.Parse(Sobject.Value),
                                                     GetPostionByObjectName(Sobject.PostionByGO, Sobject.PostionOffsetX, Sobject.PostionOffsetY, Sobject.MovePostionX, Sobject.MovePostionY));
    }
    /// <summary>
    /// Direction picks one of four corner hand sprites, with bottom-left as the fallback. The click
    /// handler looks up the target by name at click time, not when the hand is shown. Value "w,h"
    /// sizes the hand's collider, for example "120,80". An empty value, or one with only one part,
    /// gives 250x280.
    /// </summary>
    public void ShowHand(Opreation Sobject, bool PostionByJoy = true)
    {
        switch (Sobject.Direction.ToLower())
        {
            case "lefttop"://左上
                UIDataMgr.Ins.Guide.TopLeftHand.SetActive(true);
                break;
            case "righttop"://右上
                UIDataMgr.Ins.Guide.TopRightHand.SetActive(true);
                break;
            case "rightbottom"://右下
                UIDataMgr.Ins.Guide.BottomRightHand.SetActive(true);
                break;
            default:
                UIDataMgr.Ins.Guide.BottomLeftHand.SetActive(true);
                break;
        }
        if (PostionByJoy)
        {
            UIDataMgr.Ins.Guide.Hand.transform.localPosition = GetPostionByObjectName(Sobject.PostionByGO, Sobject.PostionOffsetX, Sobject.PostionOffsetY, Sobject.MovePostionX, Sobject.MovePostionY);
            UIEventListener.Get(UIDataMgr.Ins.Guide.Hand).onClick = delegate (GameObject a)
            {
                UIDataMgr.Ins.Guide.HandClick(GetObjectByObjectName(Sobject.PostionByGO));
            };
        }
        else
        {
            UIDataMgr.Ins.Guide.Hand.transform.localPosition = new Vector3(-369, -142);
        }
        UIDataMgr.Ins.Guide.Hand.SetActive(true);
        if (Sobject.Value != string.Empty)
        {
            string[] strlist = Sobject.Value.Split(',');
            if (strlist.Length < 2)
            {
                UIDataMgr.Ins.Guide.Hand.GetComponent<BoxCollider>().size = new Vector2(250, 280);
                return;
            }
            UIDataMgr.Ins.Guide.Hand.GetComponent<BoxCollider>().size = new Vector2(float.Parse(strlist[0]), float.Parse(strlist[1]));
        }
        else
        {
            UIDataMgr.Ins.Guide.Hand.GetComponent<BoxCollider>().size = new Vector2(250, 280);
        }
    }
    /// <summary>
    /// Shows a copy of the target above the guide layer. The copy is scaled by GetScale so it
    /// matches the target's on-screen size. It is placed at the target's world position and then
    /// offset by the move values. RemoveBox makes the copy inert. The target itself is also set
    /// active.
    /// </summary>
    public void ShowIcon(Opreation Sobject)
    {
        GameObject GoTemp = GetObjectByObjectName(Sobject.PostionByGO);
        if (GoTemp == null)
        {
            Debug.LogWarning("老王！ID是：" + Sobject.ID + "的这行数据的PostionByGO没有配路径，或者路径是错的！！！！" + Sobject.PostionByGO);
            return;
        }
        GameObject GoTempInstance = MonoBehaviour.Instantiate(GoTemp) as GameObject;
        UICommon.CopyUITexture(GoTemp, GoTempInstance);
        GoTempInstance.transform.parent = UIDataMgr.Ins.Guide.tfTemp;
        GoTempInstance.transform.localScale = GetScale(GoTemp);
        GoTempInstance.transform.position = GoTemp.transform.position;
        ResetLocalPostion(GoTempInstance, Sobject.MovePostionX, Sobject.MovePostionY);
        RemoveBox(GoTempInstance.transform);
        GoTemp.SetActive(true);
        GoTempInstance.SetActive(true);
    }

    /// <summary>
    /// Multiplies local scales from go upward and stops at a transform whose BaseSubPanelComp has a
    /// Controller, or at the window root. The stopping transform's own scale is left out. Example:
    /// go at 0.5 under a parent at 2 under such a panel gives 1.
    /// </summary>
    Vector3 GetScale(GameObject go)
    {
        var tf = go.transform;
        var baseSubpanel = tf.GetComponent<BaseSubPanelComp>();
        var parent = cWndManager.Instance.Root.transform;
        Vector3 result = Vector3.one;
        while (baseSubpanel == null || baseSubpanel.Controller == null)
        {
            if (tf == parent)
                break;
            result = Vector3.Scale(result, tf.localScale);
            tf = tf.parent;
            baseSubpanel = tf.GetComponent<BaseSubPanelComp>();
        }
        return result;
    }
    void ResetLocalPostion(GameObject go, int x, int y)
    {
        // A non-zero x or y replaces that coordinate, keeping its sign; zero keeps the
        // current coordinate.
        go.transform.localPosition = new Vector3(x != 0 ? x : go.transform.localPosition.x, y != 0 ? y : go.transform.localPosition.y, go.transform.localPosition.z);

    }
    /// <summary>
    /// Value is a task id that is looked up among the current tasks only. A missing or unknown id
    /// logs a warning and does nothing.
    /// </summary>
    public void ExcuteTask(Opreation Sobject)
    {
        if (string.IsNullOrEmpty(Sobject.Value))
        {
            Debug.LogWarning("老王！任务ID没有填。。。。");
            return;
        }
        TaskDataStruct taskdata = UIDataMgr.Ins.TaskBusinessData.GetCurrentTask().Find(delegate (TaskDataStruct a) { return (a.TableData.ID == Convert.ToInt32(Sobject.Value)); });
        if (taskdata == null)
        {
            Debug.LogWarning("老王！" + Sobject.Value + "这个任务ID不在当前任务列表中！！！");
            return;
        }
        UIDataMgr.Ins.TaskBusinessData.DoTask(taskdata);
    }
    /// <summary>
    /// Value has the form "missionId-heroId1-heroId2…". For example, "1001-5-7" starts mission 1001
    /// with heroes [5, 7]. At least one hero id is required.
    /// </summary>
    public void ExcuteBattle(Opreation Sobject)
    {
        if (string.IsNullOrEmpty(Sobject.Value))
        {
            Debug.LogWarning("老王！Value中没有填战斗相关数据。格式是【MisstionID-上阵ID1】。。。。");
            return;
        }
        string[] missionids = Sobject.Value.Split('-');
        if (missionids.Length <= 1)
        {
            Debug.LogWarning("老王！Value中没有填战斗相关数据。格式是【MisstionID-上阵ID1】。。。。");
            return;
        }
        List<int> herolist = new List<int>();
        for (int i = 1; i < missionids.Length; i++)
        {
            herolist.Add(Convert.ToInt32(missionids[i]));
        }
        LocalPlayerControler.Instance.StartBattleWithoutFormation(herolist,Convert.ToInt32(missionids[0]));
    }
    /// <summary>
    /// A value above 0 shows the icons, and 0 or less hides them. Nothing happens while the main
    /// window or its group script is absent.
    /// </summary>
    void ShowOrHideTopRightBar(Opreation Sobject)
    {
        if (AllWndInstance.Instance.MainWndInstance.Comp == null)
        {
            return;
        }
        if (AllWndInstance.Instance.MainWndInstance.Comp.GroupScript == null)
        {
            return;
        }
        int ishow = Convert.ToInt32(Sobject.Value);
        AllWndInstance.Instance.MainWndInstance.Comp.GroupScript.ShowIcons(ishow > 0 ? true : false);
    }
    /// <summary>
    /// A window that is not found logs twice, because null is not an iLockPostion either.
    /// </summary>
    public void ShowList(Opreation Sobject)
    {
        var wnd = cWndManager.Instance.GetWndByName(Sobject.PostionByGO);
        if (wnd == null)
        {
            Debug.LogWarning("~~~~~没有找到名字为[" + Sobject.PostionByGO + "] 的窗体~~~~~~");
        }
        if (wnd is iLockPostion)
            (wnd as iLockPostion).SetParam(Sobject.Value);
        else
        {
            Debug.LogWarning("~~~~~[" + Sobject.PostionByGO + "] 的窗体没有实现iLockPostion接口，找程序猿解决~~~~~~");
        }
    }
    /// <summary>
    /// Resolves the window enum from the name in PostionByGO and destroys that resident window.
    /// </summary>
    public void CloseWin(Opreation Sobject)
    {
        var winenum = cWndManager.Instance.GetWndEnumByName(Sobject.PostionByGO);
        if (winenum == WndModuleDefine.WNDMODULE.WND_UNKNOWN)
        {
            Debug.LogWarning("~~~~~没有找到名字为[" + Sobject.PostionByGO + "] 的窗体~~~~~~");
            return;
        }
        cWndManager.Instance.OutCallDestoryResidentWnd(winenum, true);
    }
    /// <summary>
    /// Acts only on a ViewController that has a parent, by sending that parent Back. Any other
    /// window is silently ignored.
    /// </summary>
    public void BackWin(Opreation Sobject)
    {
        var wnd = cWndManager.Instance.GetWndByName(Sobject.PostionByGO);
        ViewController vc = null;
        if (wnd is ViewController)
        {
            vc = wnd as ViewController;
            if (vc.GetParent() == null)
                return;
            vc.GetParent().Back();
        }
    }
    /// <summary>
    /// Walks the copy's whole hierarchy. It disables the collider, the battle-pet component and the
    /// colour and position tweens, forces button colours to white, sprite alpha to 1 and the render
    /// queue to 2000. The result is a still copy that cannot be clicked.
    /// </summary>
    void RemoveBox(Transform tfParent)
    {
        var box = tfParent.GetComponent<BoxCollider>();
        var btn = tfParent.GetComponent<UIButton>();
        var tween = tfParent.GetComponent<TweenColor>();
        var zclear = tfParent.GetComponent<UIRenderQueue>();
        var buttle = tfParent.GetComponent<UIBattlePetComponent>();
        var spr = tfParent.GetComponent<UISprite>();
        var tweenpostion = tfParent.GetComponent<TweenPosition>();

        if (box != null)
        {
            box.enabled = false;
        }
        if (buttle != null)
        {
            buttle.enabled = false;
        }
        if (tween != null)
        {
            tween.enabled = false;
        }
        if (btn != null)
        {
            btn.defaultColor = Color.white;
            btn.disabledColor = Color.white;
        }
        if (spr != null)
        {
            spr.alpha = 1f;
        }
        if (zclear != null)
        {
            zclear.renderQueue = 2000;
        }
        if (tweenpostion != null)
        {
            tweenpostion.enabled = false;
        }
        for (int i = 0; i < tfParent.childCount; i++)
        {
            RemoveBox(tfParent.GetChild(i));
        }
    }
    /// <summary>
    /// Fires "OnClick" on the named object through UICamera.Notify, as if it had been clicked.
    /// </summary>
    void ShowTriggerMission(Opreation Sobject)
    {
        UICamera.Notify(GetObjectByObjectName(Sobject.PostionByGO), "OnClick", null);
    }
    void ResetStepObject(Opreation Sobject)
    {
        // Mirrors CreateStepObject for the types that leave something on screen. Types such as
        // "opentask", "openbattle" or "showjoy" have no undo here. "hideforce" is undone by
        // showing ForceBox again.
        switch (Sobject.Type.ToLower())
        {
            case "showback":
                HideBack();
                break;
            case "talk":
                HideTalk();
                break;
            case "stalk":
                cWndManager.Instance.OutCallDeactiveResidentWnd(WndModuleDefine.WNDMODULE.WND_SmallDialogWnd, true);
                break;
            case "showlisttalk":
                HideTalk();
                break;
            case "battletalk":
                cWndManager.Instance.OutCallDeactiveResidentWnd(WndModuleDefine.WNDMODULE.WND_BattleTalk, true);
                break;
            case "showlisthand":
                HideHand();
                break;
            case "showhand":
                HideHand();
                break;
            case "showjoyhand":
                HideHand();
                break;
            case "finishtolevel":
                break;
            case "hideforce":
                UIDataMgr.Ins.Guide.ForceBox.gameObject.SetActive(true);
                break;
            case "showicon":
                HideIcon(Sobject);
                break;
            case "showlisticon":
                HideIcon(Sobject);
                break;
            case "showlist":
                HideList(Sobject);
                break;
            default: break;
        }
    }
    /// <summary>
    /// Hides all four backgrounds, whichever one was shown.
    /// </summary>
    public void HideBack()
    {
        UIDataMgr.Ins.Guide.NullBackGround.gameObject.SetActive(false);
        UIDataMgr.Ins.Guide.FullBackGround.gameObject.SetActive(false);
        UIDataMgr.Ins.Guide.CircularBackGround.gameObject.SetActive(false);
        UIDataMgr.Ins.Guide.SquareBackGround.gameObject.SetActive(false);
    }
    void HideTalk()
    {
        cWndManager.Instance.OutCallDeactiveResidentWnd(WndModuleDefine.WNDMODULE.WND_DialogGuide, true);
    }
    /// <summary>
    /// Also removes the click handler that ShowHand set.
    /// </summary>
    public void HideHand()
    {
        UIDataMgr.Ins.Guide.Hand.SetActive(false);
        UIDataMgr.Ins.Guide.TopLeftHand.SetActive(false);
        UIDataMgr.Ins.Guide.TopRightHand.SetActive(false);
        UIDataMgr.Ins.Guide.BottomLeftHand.SetActive(false);
        UIDataMgr.Ins.Guide.BottomRightHand.SetActive(false);
        if (handTweenPostion != null)
        {
            MonoBehaviour.Destroy(handTweenPostion);
            handTweenPostion = null;
            UIEventListener.Get(UIDataMgr.Ins.Guide.Hand).onDragEnd = null;
        }
        UIEventListener.Get(UIDataMgr.Ins.Guide.Hand).onClick = null;
    }
    /// <summary>
    /// Destroy is deferred to the end of the frame, so childCount does not shrink inside the loop
    /// and every copy under tfTemp is visited. Textures are detached before each copy is destroyed.
    /// </summary>
    void HideIcon(Opreation Sobject)
    {
        for (int i = 0; i < UIDataMgr.Ins.Guide.tfTemp.childCount; i++)
        {
            GetTexture(UIDataMgr.Ins.Guide.tfTemp.GetChild(i));
            GameObject.Destroy(UIDataMgr.Ins.Guide.tfTemp.GetChild(i).gameObject);
        }
    }
    void HideList(Opreation Sobject)
    {
        var wnd = cWndManager.Instance.GetWndByName(Sobject.PostionByGO);
        if (wnd == null)
        {
            Debug.LogWarning("~~~~~没有找到名字为[" + Sobject.PostionByGO + "] 的窗体~~~~~~");
        }
        if (wnd is iLockPostion)
            (wnd as iLockPostion).ResetParam();
        else
        {
            Debug.LogWarning("~~~~~[" + Sobject.PostionByGO + "] 的窗体没有实现iLockPostion接口，找程序猿解决~~~~~~");
        }
    }
    /// <summary>
    /// Recursively sets mainTexture to null on every UITexture in the subtree.
    /// </summary>
    void GetTexture(Transform tf)
    {
        var texture = tf.GetComponent<UITexture>();
        if (texture != null)
        {
            texture.mainTexture = null;
        }
        for (int i = 0; i < tf.childCount; i++)
        {
            GetTexture(tf.GetChild(i));
        }
    }
    /// <summary>
    /// Matching ignores case. Anything unknown, an empty string included, gives None.
    /// </summary>
    UIDialogGuideComp.ArrowDeriction GetTalkDeriction(string str)
    {
        switch (str.ToLower())
        {
            case "top"://上
                return UIDialogGuideComp.ArrowDeriction.Top;
            case "right":
                return UIDialogGuideComp.ArrowDeriction.Right;
            case "bottom"://下
                return UIDialogGuideComp.ArrowDeriction.Bottom;
            case "left":
                return UIDialogGuideComp.ArrowDeriction.Left;
            default:
                return UIDialogGuideComp.ArrowDeriction.None;
        }
    }
    /// <summary>
    /// 按照GameObject的名字来获取这个GameObject的UI坐标中相对于当前相机中心点的偏移坐标
    /// </summary>
    Vector3 GetPostionByObjectName(string strname, int offsetx, int offsety, int movepostionx, int movepostiony)
    {
        // With no name, or a name that is not found, the offsets become the position itself.
        // Otherwise tfEmpty is moved onto the target, and its local position gives the target in
        // the guide's space. A non-zero move value replaces that coordinate, and the offset is
        // then ignored. Example: target x 100 with offsetx 20 gives 120, but movepostionx 50 gives
        // 50.
        if (string.IsNullOrEmpty(strname))
        {
            return new Vector3(offsetx, offsety, Zindex);
        }
        GameObject go = GetObjectByObjectName(strname);
        if (go == null)
        {
            Debug.LogWarning("没有找到GO!!!");
            return new Vector3(offsetx, offsety, Zindex);
        }
        UIDataMgr.Ins.Guide.tfEmpty.position = go.transform.position;
        return new Vector3((movepostionx == 0 ? UIDataMgr.Ins.Guide.tfEmpty.localPosition.x + offsetx : movepostionx), (movepostiony == 0 ? UIDataMgr.Ins.Guide.tfEmpty.localPosition.y + offsety : movepostiony), Zindex);

    }
    /// <summary>
    /// GameObject.Find finds only active objects and accepts '/' paths. It returns null when
    /// nothing matches.
    /// </summary>
    GameObject GetObjectByObjectName(string strname)
    {
        return GameObject.Find(strname);
    }
}
