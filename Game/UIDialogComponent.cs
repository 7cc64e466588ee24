/*
 * Steps through a list of story talk rows. It shows the speaker's name on the side given by each
 * row, lets UITypeWritingCompoent reveal the text and lets HeroContolerTemplete show the speaker's
 * model. AddReference must run before AddEventListener and SetDataList, because both use the
 * objects it caches. The next button or bottom background first completes a line still being typed
 * and advances on the next click; after the last row it clears the view and raises
 * LevelMainLogicModule.MovieDialogsFinishedEvent. Skip or the top background raises MovieSkipEvent
 * unless a cover window blocks it, and the panel can be lifted above an open cover and later
 * restored.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 剧情对话界面
/// </summary>
public class UIDialogComponent : BaseSubPanelComp
{
	UILabel _contentLabel;
	UILabel _nameLabel;
	UILabel _NameLabelL;
    GameObject _skipBtn;
    GameObject _bottomBGObj;
    GameObject _topBGObj;
    GameObject _nextStepBtn;
    GameObject _topObj;
    GameObject _bottomObj;

    HeroContolerTemplete _heroControl;
	List<TalkBasicStruct> _dataList		= new List<TalkBasicStruct>();

    protected GameObject _AnchorTopRightObj;
    protected GameObject _AnchorBottomRightObj;
    protected GameObject _AnchorBottomLeftObj;
    protected GameObject _AnchorTopLeftObj;

    UITypeWritingCompoent _typeWritintComp;
    int _current;
    UILabel _text;
    GameObject _commingSoon;
    int _sortOrder;

	public override void AddReference()
	{
		base.AddReference ();

        _AnchorTopRightObj = transform.Find("AnchorTopRight").gameObject;
        _AnchorBottomRightObj = transform.Find("AnchorBottomRight").gameObject;
        _AnchorBottomLeftObj = transform.Find("AnchorBottomLeft").gameObject;
        _AnchorTopLeftObj = transform.Find("AnchorTopLeft").gameObject;

        _contentLabel = transform.transform.Find("AnchorBottom/Text/Root/TextLabel").GetComponent<UILabel>();

        _nameLabel = transform.transform.Find("AnchorBottom/Text/NameLabel").GetComponent<UILabel>();

        _NameLabelL = transform.transform.Find("AnchorBottom/Text/NameLabelL").GetComponent<UILabel>();
		_nameLabel.text = string.Empty;
		_NameLabelL.text = string.Empty;

        _skipBtn = _AnchorTopRightObj.transform.Find("SkipBtn").gameObject;
        _nextStepBtn = _AnchorBottomRightObj.transform.Find("NextStepBtn/NextStepBtn").gameObject;
        _typeWritintComp = transform.transform.Find("AnchorBottom/Text/Root").GetComponent<UITypeWritingCompoent>();
        _typeWritintComp.AddReference();
        _bottomObj = transform.Find("AnchorBottom").gameObject;
        _topObj = transform.Find("AnchorTop").gameObject;
        _bottomBGObj = transform.Find("AnchorBottom/Root/BackGroundButtom").gameObject;
        _topBGObj = transform.Find("AnchorTop/Root/Background").gameObject;

        _heroControl = HeroContolerTemplete.Get(transform.Find("AnchorBottom/HeroRoot").gameObject);
        _heroControl.AddReference();
        _commingSoon = transform.Find("AnchorCenter/ComingSoon").gameObject;
        // The parent panel's starting sorting order is saved so SetDialogBehindOfCover can restore
        // it after SetDialogFrontOfCover raises it.
        _sortOrder = this.gameObject.transform.parent.GetComponent<UIPanel>().sortingOrder;
        _SetAnchorBase(_bottomObj, UIAnchor.Side.Bottom);
        _SetAnchorBase(_topObj, UIAnchor.Side.Top);
		_ShowAnchor ();

        // Turns off the battle HUD's low-HP warning when the battle window is open at setup.
        if (AllWndInstance.Instance.BattleWndInstance.IsOpen())
        {
            AllWndInstance.Instance.BattleWndInstance.HudComp.SetHPWarning(false);
        }
	}

    void _StartScaleBanner()
    {
        _StartScaleBase(_bottomObj, UIAnchor.Side.Bottom);
        _StartScaleBase(_topObj, UIAnchor.Side.Top);
    }

    protected override void _OnScaleBaseIng(GameObject obj,float value)
    {
        // Only the y scale follows the animated value, so the top and bottom bars open vertically.
        obj.transform.localScale = new Vector3(1, value, 1);
    }

    protected override void _OnAnchorScaleEnd()
    {
        // The corner anchors come back once the bar scaling finishes.
        _ShowAnchor();
    }

    void _SetAnchors()
    {
        _SetAnchorBase(_AnchorTopRightObj, UIAnchor.Side.TopRight);
        _SetAnchorBase(_AnchorBottomRightObj, UIAnchor.Side.BottomRight); ;
        _SetAnchorBase(_AnchorBottomLeftObj, UIAnchor.Side.BottomLeft);
        _SetAnchorBase(_AnchorTopLeftObj, UIAnchor.Side.TopLeft);
    }


	void _HideAnchor()
	{
        _AnchorTopRightObj.SetActive(false);
        _AnchorBottomRightObj.SetActive(false);
        _AnchorBottomLeftObj.SetActive(false);
        _AnchorTopLeftObj.SetActive(false);
	}

	void _ShowAnchor()
	{
        _AnchorTopRightObj.SetActive(true);
        _AnchorBottomRightObj.SetActive(true);
        _AnchorBottomLeftObj.SetActive(true);
        _AnchorTopLeftObj.SetActive(true);
	}

	public override void AddEventListener ()
	{
		base.AddEventListener ();
        
        UIEventListener.Get(_skipBtn).onClick = _SkipBtnOnClick;
        UIEventListener.Get(_nextStepBtn).onClick = _NextStepBtnOnClick;
        // The top background acts like the skip button and the bottom background like the next
        // button.
        UIEventListener.Get (_topBGObj).onClick = _SkipBtnOnClick;
        UIEventListener.Get (_bottomBGObj).onClick = _NextStepBtnOnClick;
        _heroControl.AddEventListener();
        _typeWritintComp.AddEventListener();
    }

    public virtual void RemoveEventListener()
    {
        base.RemoveEventListener();
        _heroControl.RemoveEventListener();
        _typeWritintComp.RemoveEventListener();
    }

    #region public 

    public void SetData(object data)
    {
        _typeWritintComp.SetData(data);
    }

	/// <summary>
    /// 例外数据 不用UI里定义的结构，已定义进结构中去了
    /// </summary>
    /// <param name="dataList"></param>
    public void SetDataList(List<TalkBasicStruct> dataList)
    {
        _dataList = dataList;
		// Starting at -1 means the first _ProcessNextRecord call advances to index 0 and shows the
		// first row.
		_current = -1;
		_ProcessNextRecord();


        // The bottom background takes clicks only when there are rows.
        bool collide = _dataList.Count > 0;
        _bottomBGObj.GetComponent<BoxCollider>().enabled = collide;
	}

    public void HideSkipBtn()
    {
        _skipBtn.SetActive(false);
    }

    public void ShowSkipBtn()
    {
        _skipBtn.SetActive(true);
    }

    public void SetDialogFrontOfCover()
    {
        if (AllWndInstance.Instance.CoverInstance.IsOpen())
        {
            // Places this panel one sorting step above the cover panel; nothing changes when the
            // cover is closed.
            gameObject.transform.parent.GetComponent<UIPanel>().sortingOrder = AllWndInstance.Instance.CoverInstance.HudComp.transform.parent.GetComponent<UIPanel>().sortingOrder + 1;
        }
    }

    public void SetDialogBehindOfCover()
    {
        gameObject.transform.parent.GetComponent<UIPanel>().sortingOrder = _sortOrder;
    }
    #endregion 
	

	#region Events

	void _SkipBtnOnClick (GameObject go)
	{
		SoundManager.Instance.PlayBtnScrollCloseSound();
        // Skip is ignored while the cover window is open with its Cover flag set, although the
        // close sound still plays first.
        if (AllWndInstance.Instance.CoverInstance.IsOpen() && AllWndInstance.Instance.CoverInstance.HudComp.Cover)
            return;
        LevelMainLogicModule.MovieSkipEvent();
	}
	#endregion 

	void _ProcessNextRecord()
	{
		// An empty list only clears the left name and resets the hero model, and the finished
		// event is not raised.
		if (_dataList.Count == 0)
		{
			_NameLabelL.text = string.Empty;
            _heroControl.AddReference();
			return;
		}
		_current++;
		if (_current < _dataList.Count) 
		{
			TalkBasicStruct data = _dataList [_current];

            // Side 1 shows _nameLabel with the text at x 77 and the next button at x 163; any
            // other side shows _NameLabelL with the text at x -133 and the button at x -43.
            if (data.Side == 1)
            {
                _NameLabelL.text = string.Empty;
                _NameLabelL.gameObject.SetActive(false);

                _nameLabel.text = data.NameID.Data._Name;
                _nameLabel.gameObject.SetActive(true);
                _contentLabel.transform.localPosition = new Vector3(77, 25, 0);
                _nextStepBtn.SetActive(true);
                _nextStepBtn.transform.parent.localPosition = new Vector3(163, .77f, 0);
            }
            else
            {
                _NameLabelL.text = data.NameID.Data._Name;
                _NameLabelL.gameObject.SetActive(true);

                _nameLabel.text = string.Empty;
                _nameLabel.gameObject.SetActive(false);

                _contentLabel.transform.localPosition = new Vector3(-133, 25, 0);
                _nextStepBtn.SetActive(true);
                _nextStepBtn.transform.parent.localPosition = new Vector3(-43, .77f, 0);
            }
            _typeWritintComp.SetData(data);
            // The hero control looks the talk row up again by its ID instead of taking the row
            // itself.
            _heroControl.SetData(data.ID);
		} else {
			// Past the last row: hide the names and the next button, reset the model and the
			// typewriter, and raise the finished event. Clearing the typewriter data afterwards
			// makes IsEnd report true and stops further text.
			_nameLabel.text = string.Empty;
            _nameLabel.gameObject.SetActive(false);
			_NameLabelL.text = string.Empty;
            _NameLabelL.gameObject.SetActive(false);
            _nextStepBtn.SetActive(false);
             _heroControl.AddReference();
            _typeWritintComp.AddReference();
            
            LevelMainLogicModule.MovieDialogsFinishedEvent();
            
            _typeWritintComp.SetData(null);
		}
	}

    void _StartFlow()
    {
        UIScaleItem item = UIScaleItem.Get(_topBGObj);
    }

    void _EndFlow()
    {
    }

	#region Events

    void _NextStepBtnOnClick(GameObject go)
    {
        // A click while text is still being revealed jumps to the full line; only a click after
        // the line is complete moves to the next row.
        if (!_typeWritintComp.IsEnd())
        {
            _typeWritintComp.SkipCurrentStep();
        }
        else
        {
            _ProcessNextRecord();
        }
    }
	#endregion 

    public void ShowComingSoon()
    {
        // Called by the typewriter when the current talk text is GameOver.
        _commingSoon.SetActive(true);
    }
}
