/*
 * Plays a guide dialogue. SetData follows a chain of talk records from a start ID, places the text
 * box and a bouncing arrow relative to a target point, and hands each record in turn to the
 * typewriter component. Clicks on the ClickAre object either finish the line still being typed or
 * move on to the next record. After the last record, the finish delegate receives the start ID.
 * AddReference must run before SetData, since it looks up every child object the other methods
 * use.
 */
using System.Collections.Generic;
using UnityEngine;
using HutongGames.PlayMaker;
public class UIDialogGuideComp : BaseSubPanelComp {
	/// <summary>
	/// 引导对话控件
	/// </summary>
    /// <summary>
    /// 当前文本窗口
    /// </summary>
    private UILabel lblText;

    /// <summary>
    /// 下一个
    /// </summary> 
    private GameObject goNext;

    /// <summary>
    /// 定位Area
    /// </summary>
    private GameObject goPostionAre;

    /// <summary>
    /// 箭头
    /// </summary>
    private GameObject goArrow;

    /// <summary>
    /// 左侧模型
    /// </summary>
    private GameObject goLeftModel;

    /// <summary>
    /// 右侧模型
    /// </summary>
    private GameObject goRightModel;

    /// <summary>
    /// 文本框父节点
    /// </summary>
	private GameObject goTextParent;

	/// <summary>
	/// 控制打字机效果的脚本
	/// </summary>
	private UITypeWritingCompoent _typeWritintComp;
    /// <summary>
    /// 对话箭头
    /// </summary>
    public enum ArrowDeriction
    {
        /// <summary>
        /// None places the box the same way as Top but shows no arrow.
        /// </summary>
        None=0,
        Top =1,
        Right=2, 
        Bottom=3,
        Left=4
    }
    /// <summary>
    /// 动画时间
    /// </summary>
    private float animationtime=0.5f;

    /// <summary>
    /// 动画时间箭头移动距离
    /// </summary>
    private int ArrowDistance=5;

    /// <summary>
    /// 显示列表
    /// </summary>
    private List<TalkBasicStruct> showData;

    /// <summary>
    /// 下一个操作内容
    /// </summary>
	private OnFinishBack backMethod;

    /// <summary>
    /// 当前ID
    /// </summary>
    private int   currentindex;

    /// <summary>
    /// 当前播放ID
    /// </summary>
    private int ID;

    /// <summary>
    /// Receives the start talk ID passed to SetData, once the last record has been shown and
    /// clicked past.
    /// </summary>
    public delegate void OnFinishBack(int Parm);

    public UIDialogGuideComp()
    {

    }

    public override void AddReference()
    {
        base.AddReference();
        // Paths are relative to this component's transform; if a child is missing, the
        // GetComponent or gameObject access on it throws.
        lblText=transform.Find("Content/Text/TextLabel").GetComponent<UILabel>();
        goPostionAre = transform.Find("Content").gameObject;
        goNext = transform.Find("ClickAre").gameObject;
        goArrow = transform.Find("Content/Arrow").gameObject;
        goLeftModel = transform.Find("Content/Left").gameObject;
        goRightModel = transform.Find("Content/Right").gameObject;
        goTextParent = transform.Find("Content/Text").gameObject;
		_typeWritintComp=transform.Find("Content/Text").GetComponent<UITypeWritingCompoent>();
		_typeWritintComp.AddReference();
    }

    public override void Show()
    {
        base.Show();
        goArrow.SetActive(false);
        goLeftModel.SetActive(false);
        goRightModel.SetActive(false);
    }
    
	public override void AddEventListener()
	{
		base.AddEventListener();
		// This assignment replaces any earlier onClick handler on the click area.
		UIEventListener.Get (goNext).onClick = OnShowNextText;
	}

	public override void RemoveEventListener()
	{
		base.RemoveEventListener ();
	}

    /// <summary>
    /// 设置数据
    /// </summary>
    public void SetData(int talkID,ArrowDeriction direction, Vector3 position, OnFinishBack BackMethod = null)
    {
		// Hides the click area so a click cannot advance the dialogue before ShowArrow's delayed
		// activation.
		goNext.SetActive (false);
		goLeftModel.SetActive (false);
		goRightModel.SetActive (false);
        lblText.text = string.Empty;
        ID = talkID;
        List<TalkBasicStruct> list = new List<TalkBasicStruct>();
        GetTalkData(talkID, ref list);
        showData = list;
        backMethod = BackMethod;
        currentindex = 0;
        // z is forced to -2900 whatever the caller passes; x and y are kept.
        position = new Vector3(position.x, position.y, -2900);

        // ShowPosition must come first. It parks the box at an edge, and ShowArrow then tweens it
        // from there to the target, so the box slides in.
        ShowPosition(position, direction);
        ShowArrow(direction, position);
        ShowNextText();
    }


    private void ShowNextText()
    {
        if (showData == null)
        {
            return;
        }
        // An empty list, or an index past the last record, ends the dialogue. The callback runs
        // only if at least one record was shown. For example, with three records, SetData plus
        // three clicks after typing has finished reach index 3 and call backMethod.
        if (currentindex == showData.Count||showData.Count==0)
        {
            if (backMethod != null&&currentindex!=0)
            {
				_typeWritintComp.StopAllCoroutines();
				backMethod(ID);
            }
            return;
        }
        _typeWritintComp.SetData(showData[currentindex]);
        currentindex++;

    }

    /// <summary>
    /// 显示箭头
    /// </summary>
    /// <param name="direction"></param>
    private void ShowArrow(ArrowDeriction direction, Vector3 position)
    {
        // Portrait height is set from the target's y before the direction decides which portrait
        // to show. Left is the only direction that shows the right-hand portrait.
        SetGuiderPosition(position);
        switch (direction)
        {
            case ArrowDeriction.None:
                goArrow.SetActive(false);
                goLeftModel.SetActive(true);
                break;
            case ArrowDeriction.Top:
                // Offsets put the arrow above, beside or below the box. Top flips it half a turn
                // about x, and the two horizontal cases turn it a quarter turn about z in opposite
                // senses.
                SetArrowValue(new Vector3(0, 70, 0), new Quaternion(1, 0, 0, 0),false);
                goLeftModel.SetActive(true);
                break;
            case ArrowDeriction.Right:
                SetArrowValue(new Vector3(210, 0, 0), new Quaternion(0, 0, 0.7f, 0.7f),true);
                goLeftModel.SetActive(true);
                break;
            case ArrowDeriction.Bottom:
                SetArrowValue(new Vector3(0, -90, 0), new Quaternion(0, 0, 0, 0),false);
                goLeftModel.SetActive(true);
                break;
            case ArrowDeriction.Left:
                SetArrowValue(new Vector3(-220, 0, 0), new Quaternion(0, 0, -0.7f, 0.7f),true);
                goRightModel.SetActive(true);
                break;
            default:
                goArrow.SetActive(false);
                break;
        }
        // Moves the box from the edge position set by ShowPosition to the target over 0.2 seconds.
        TweenPosition.Begin(goPostionAre, 0.2f, position);
        // Enables the click area one second later; OnShowNextText cancels this pending call when
        // it skips the typing.
        Invoke("ActiveClickNextButtonBox", 1);

    }


    private void ActiveClickNextButtonBox()
    {
        goNext.SetActive(true);
    }
    /// <summary>
    /// 根据引导按钮位置调整头像
    /// </summary>
    /// <param name="position"></param>
    private void SetGuiderPosition(Vector3 position)
    {
        // A target at y 180 or higher puts both portraits at y -30.7. Any lower y gives 23.3,
        // since the last two branches set the same value.
        if (position.y >= 180)
        {
            goLeftModel.transform.localPosition = new Vector3(goLeftModel.transform.localPosition.x, -30.7f, goLeftModel.transform.localPosition.z);
            goRightModel.transform.localPosition = new Vector3(goRightModel.transform.localPosition.x, -30.7f, goRightModel.transform.localPosition.z);
        }
        else if (position.y <= -240)
        {
            goLeftModel.transform.localPosition=new Vector3(goLeftModel.transform.localPosition.x, 23.3f, goLeftModel.transform.localPosition.z);
            goRightModel.transform.localPosition = new Vector3(goRightModel.transform.localPosition.x, 23.3f, goRightModel.transform.localPosition.z);
        }
        else
        {
            goLeftModel.transform.localPosition=new Vector3(goLeftModel.transform.localPosition.x, 23.3f, goLeftModel.transform.localPosition.z);
            goRightModel.transform.localPosition = new Vector3(goRightModel.transform.localPosition.x, 23.3f, goRightModel.transform.localPosition.z);
        }
    }

    /// <summary>
    /// isShuiPing selects a bounce along x; otherwise the bounce is along y. In both cases the
    /// arrow ping-pongs ArrowDistance (5) units from its set spot, with each leg taking
    /// animationtime (0.5 s).
    /// </summary>
    private void SetArrowValue(Vector3 position,Quaternion rotation,bool isShuiPing)
    {
        goArrow.transform.localPosition=position;
        goArrow.transform.rotation=rotation;
        Vector3 moveTarget;
        if (isShuiPing)
        {
            moveTarget = new Vector3(goArrow.transform.localPosition.x + ArrowDistance, goArrow.transform.localPosition.y, goArrow.transform.localPosition.z);
        }
        else
        {
            moveTarget = new Vector3(goArrow.transform.localPosition.x , goArrow.transform.localPosition.y+ ArrowDistance, goArrow.transform.localPosition.z);

        }
        TweenPosition.Begin(goArrow, animationtime, moveTarget).style = UITweener.Style.PingPong;
        goArrow.SetActive(true);
    }

    private void ShowPosition(Vector3 postion, ArrowDeriction direction)
    {
        Vector3 realTarget = postion;
        // Uses integer division before widening to float. On a 1920 by 1080 screen, topValue is
        // 640 and leftValue is 1110: the half-screen pixel sizes plus a margin.
        float topValue=Screen.height/2+100;
        float leftValue=Screen.width/2+150;
        switch (direction)
        {
            case ArrowDeriction.None:
            case ArrowDeriction.Top:
                realTarget = new Vector3(postion.x, topValue, postion.z);
                break;
            case ArrowDeriction.Right:
                // Right starts the box on the left side (negative x) and Left starts it on the
                // right side, both keeping the target's y.
                realTarget = new Vector3(-leftValue, postion.y, postion.z);
                break;
            case ArrowDeriction.Bottom:
                realTarget=new Vector3(postion.x,-topValue, postion.z);
                break;
            case ArrowDeriction.Left:
                realTarget=new Vector3(leftValue, postion.y, postion.z);
                break;
            default :
                break;

            
        }
        goPostionAre.transform.localPosition = realTarget;
    }

	private void OnShowNextText(GameObject go)
	{
		// A click during typing finishes the current line; the next click advances to the
		// following record.
		if (!_typeWritintComp.IsEnd())
		{
			CancelInvoke ("ActiveClickNextButtonBox");
            _typeWritintComp.SkipCurrentStep();
		}
		else
		{
			ShowNextText ();
		}
	}

    /// <summary>
    /// 根据talkID获取一套talk的列表
    /// </summary>
    /// <param name="talkID"></param>
    /// <returns></returns>
    private bool GetTalkData(int talkID, ref List<TalkBasicStruct> list)
    {
        // Follows NextID links recursively. It stops at an ID of zero or less, at a missing
        // record, or at a record with TalkType 2, which is still included. It returns true only in
        // the TalkType 2 case, and SetData ignores the result. Example: if 101 links to 102 and
        // 102 has type 2, the list holds two records.
        if (talkID > 0)
        {
            TalkBasicStruct basic = ViSealedDB<TalkBasicStruct>.GetData(talkID);
            if (basic == null)
            {
                return false;
            }
            list.Add(basic);
            if (basic.TalkType == 2)
            {
                return true;
            }
            int nextID = basic.NextID;
            return GetTalkData(nextID, ref list);
        }

        return false;
    }
    void Destroy()
    {
        // Drops the reference to the finish delegate.
        backMethod = null;
    }
}
