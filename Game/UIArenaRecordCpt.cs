/*
 * Builds a scrolling list of arena battle reports as text rows when the panel's references are
 * added, and closes the window from either the exit button or the background. FillContent reads
 * the report list from UIDataMgr and shows a tip instead when that list is null. Otherwise it
 * clones the hidden template label once per report, reusing earlier clones kept in _itemList by
 * index. Each row's text comes from GetReportStr, which picks a text entry from the battle result
 * and mode, then fills in a relative time from GetTimeStr, the opponent name and both ranks.
 */
using UnityEngine;
using System.Collections.Generic;
using HayUtil;

public class UIArenaRecordCpt : BaseWinPanel
{
    public GameObject _exitBtn;
    public GameObject BackGroudBtn;
    public UILabel childTemp;
    public UILabel _titleLab;
    public GameObject _labParent;
    public GameObject _arrowGo;
    public UIScrollView _scrollView;
    public UILabel _tipLab;

    /// <summary>
    /// Distance from the first row's top down to the last row's top, gaps included; the last row's
    /// own height is not added.
    /// </summary>
    private int _totalHight;
    private readonly int _gap = 11;
    private List<GameObject> _labItemList = new List<GameObject>();
    /// <summary>
    /// Pool of cloned row labels, indexed by position; FillContent reuses entry i when it exists
    /// and appends a new clone otherwise.
    /// </summary>
    private List<GameObject> _itemList = new List<GameObject>(); 

    public override void Show()
    {
        base.Show();
    	cWndManager.Instance.OpenScaleWnd(this.gameObject);
    }

    public override void Hide()
    {
        base.Hide();
    }

    public override void AddReference()
    {
        base.AddReference();
        // Init runs first so the title and click handlers are set before the list is built; the
        // list is built once here, not on each Show.
        Init();
        FillContent();
    }

    public override void AddEventListener()
    {
        base.AddEventListener();
    }

    private void Init()
    {
        UIEventListener.Get(_exitBtn).onClick = OnClickExitBtn;
        // The background uses the same handler, so tapping outside the panel also clears the
        // report red point and closes the window.
        UIEventListener.Get(BackGroudBtn).onClick = OnClickExitBtn;
        _titleLab.text = _GetTextName(15028);
    }

    private void FillContent()
    {
        _arrowGo.SetActive(false);
        childTemp.gameObject.SetActive(false);
        _tipLab.gameObject.SetActive(false);

        GameObject child;
        UILabel lab;
        int totalOffsetY = 0;
        int itemHeight = 0;


        List<GlobalPVPReportProperty> data = UIDataMgr.Ins.ArenaDataNew.PvpReports;
        // A null list shows the empty tip and leaves any earlier rows as they were; an empty but
        // non-null list simply adds no rows.
        if (null == data)
        {
            _tipLab.gameObject.SetActive(true);
            _tipLab.text = _GetTextName(20133);
            return;
        }

        for (int i = 0; i < _labItemList.Count; i++)
        {
            _labItemList[i].gameObject.SetActive(false);
        }

        for (int i = 0; i < data.Count; i++)
        {
            if (_itemList.Count > i)
            {
                child = _itemList[i];
            }
            else
            {
                child = GameObject.Instantiate(childTemp.gameObject) as GameObject;
                _itemList.Add(child);
            }
            child.transform.parent = _labParent.transform;
            child.name = i.ToString();
            child.transform.localEulerAngles = Vector3.zero;
            child.transform.localScale = Vector3.one;
            lab = child.GetComponent<UILabel>();
            // Rows are filled from the end of the list backwards, so the last report in data
            // appears at the top as row 0.
            lab.text = GetReportStr(data[data.Count - i - 1]);

            // Each row's offset is the sum of the heights of the rows above it, plus one gap per
            // row above. With heights 30, 40, 50 and gap 11: row 0 sits at 0, row 1 at -(30 + 11)
            // = -41, and row 2 at -(70 + 22) = -92.
            totalOffsetY += itemHeight;
            child.transform.localPosition = new Vector3(0, -(totalOffsetY + _gap * i), 0);

            // The height is read after the text is set, so it covers the wrapped text; it is
            // applied to the next row, not this one.
            itemHeight = lab.height;
            child.SetActive(true);
        }

        // Continuing the example, 70 + 11 * 2 = 92. With one report the result is 0.
        _totalHight = totalOffsetY + _gap*(data.Count - 1);
    }

    private void SetItemsStatue(bool flag)
    {
        for (var i = 0;i < _itemList.Count; i++)
        {
            _itemList[i].SetActive(flag);
        }
    }

    /// <summary>
    /// Chooses the text entry from PKResult (0, 2 or any other value) and from whether PKWay is the
    /// challenge mode. In challenge mode, a zero OldRank for result 0, or a zero NewRank for the
    /// last branch, picks a separate entry.
    /// </summary>
    private string GetReportStr(GlobalPVPReportProperty report )
    {
        int textId = 15029;
        
        if( report.PKResult == 0 )
        {
            if( report.PKWay == (uint)GlobalVar.GlobalPVPReportProperty_PKWay.PVP_CHALLENGE )
            {
                if( report.OldRank == 0 )
                {
                    textId = 15349; 
                }
                else
                {
                    textId = 15029;
                }
            }else 
            {
                textId = 15044;
            }

        }else if( report.PKResult == 2 )
        {
            if( report.PKWay == (uint)GlobalVar.GlobalPVPReportProperty_PKWay.PVP_CHALLENGE )
            {
                textId = 15030;
            }else 
            {
                textId = 15046;
            }
        }
        else 
        {
            if( report.PKWay == (uint)GlobalVar.GlobalPVPReportProperty_PKWay.PVP_CHALLENGE )
            {
                if( report.NewRank == 0 )
                {
                    textId = 15359;
                }
                else
                {
                    textId = 15032;
                }
            }else 
            {
                textId = 15045;
            }
        }
        
        // Every entry gets the same four arguments: {0} relative time, {1} opponent name, {2} old
        // rank and {3} new rank; each text decides which of them it prints.
        return string.Format(_GetTextName(textId), GetTimeStr(report.Time), report.Name, report.OldRank, report.NewRank);
    }

    private string GetTimeStr(ulong time)
    {
        // Server time minus the report time, divided by 100, gives the span that the brackets
        // below measure in steps of 60, 3600 and 86400.
        long span = (ViTimerInstance.SeverTime - (long)time)/100;

        if (span <= 0)
        {
            span = 1;
        }

        if (span < 60)
        {
            return string.Format(_GetTextName(15052), span);
        }
        if (span < 60 * 60)
        {
            return string.Format(_GetTextName(15047), span / 60);
        }
        // Example: a raw difference of 720000 gives a span of 7200, which fails the first two
        // checks and passes this one, printing 7200 / 60 / 60 = 2 with entry 15048.
        if (span < 60 * 60 * 24)
        {
            return string.Format(_GetTextName(15048), span / 60 / 60);
        }
        // Months are counted as 30 days and years as 12 such months; longer spans fall through to
        // the last entry.
        if (span < 60 * 60 * 24 * 30)
        {
            return string.Format(_GetTextName(15049), span / 60 / 60 / 24);
        }
        if (span < 60 * 60 * 24 * 30 * 12)
        {
            return string.Format(_GetTextName(15050), span / 60 / 60 / 24 / 30);
        }

        return string.Format(_GetTextName(15051), (span / 60 / 60 / 24 / 30 / 12));
    }

    private void Clear()
    {
        for (int i = 0; i < _itemList.Count; i++)
        {
            GameObject.Destroy(_itemList[i]);
        }
        _itemList.Clear();
    }
    
    private void OnClickExitBtn(GameObject go)
    {
        UIDataMgr.Ins.ArenaDataNew.ReportRedPointFlag = false;
        SoundManager.Instance.PlayBtnScrollCloseSound();
        cWndManager.Instance.OutCallDestoryResidentWnd(WndModuleDefine.WNDMODULE.WND_ARENARECORD);
        HayUtil.Debug.Log("OnClickExitBtn");
    }

    private void OnDragEnd()
    {
    }
} 
