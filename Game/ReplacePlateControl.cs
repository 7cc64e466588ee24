/*
 * Fills a two-panel nameplate comparison window built on NGUI. InitLeftData fills the left panel
 * and hides the right one, and InitRightData then fills and shows the right panel beside it. Each
 * side animates in with its tweens, shows the plate name in its rank color and builds a
 * non-clickable item icon. It then lays attributes into two fixed slot lists, upper and lower,
 * through its Main Content method. OnDisable rewinds all four tweens so the panels animate again
 * the next time the window opens.
 */
using UnityEngine;
using System.Collections.Generic;

public class ReplacePlateControl : MonoBehaviour {
    public TweenPosition mLeft;
    public TweenAlpha mLeftAlpha;
    public UILabel mLeftPlateName;
    public UILabel mLeftUpName;
    public List<Transform> mLeftUpList;
    public Transform mLeftItemShow;
    public UILabel mLeftDownName;
    public GameObject mLeftIsKong;
    public List<Transform> mLeftDownList;
    public TweenPosition mRight;
    public TweenAlpha mRightAlpha;
    public UILabel mRightPlateName;
    public UILabel mRightUpName;
    public List<Transform> mRightUpList;
    public Transform mRightItemShow;
    public UILabel mRightDownName;
    public GameObject mRightIsKong;
    public List<Transform> mRightDownList;

    enum LeftOrRight
    {
        UnKnown,
        Left,
        Right,
    }
    /// <summary>
    /// Records which side was filled last. InitLeftData sets it to Left and InitRightData sets it
    /// to Right.
    /// </summary>
    LeftOrRight IsLeftOrRight = LeftOrRight.UnKnown;

    void Awake()
    {
        // Adds the depth of the panel above the master window to the Center panel's own depth, so
        // its draw order is offset by that panel.
        var tP = AllWndInstance.Instance.MasterWndInstance.Comp.transform.parent.GetComponent<UIPanel>();
        var hlp = transform.Find("Center").GetComponent<UIPanel>();
        hlp.depth += tP.depth;
        
        // Both sides' mLeftIsKong and mRightIsKong labels get the same text once, here. The Main
        // Content methods only toggle these objects.
        mLeftIsKong.transform.Find("Label").GetComponent<UILabel>().text =UICommon.GetTextName(90320230);
        mRightIsKong.transform.Find("Label").GetComponent<UILabel>().text =UICommon.GetTextName(90320230);
    }

    private ReceiveDataInscriptionItemProperty leftdata;
    private ReceiveDataInscriptionItemProperty rightdata;
    public void InitLeftData(ReceiveDataInscriptionItemProperty datas)
    {
        leftdata = datas;
        // Hides the right panel, so calling InitLeftData again after InitRightData leaves only the
        // left side visible until InitRightData is called once more.
        mRight.gameObject.SetActive(false);
        mLeft.PlayForward();
        mLeftAlpha.PlayForward();
        IsLeftOrRight = LeftOrRight.Left;
        BaseInfoData d1 = UIDataMgr.Ins.NameplateDataMng.GetBaseInfoDataByID((int)leftdata.TemplateID);
        // The trailing "[-]" is NGUI's tag that closes the most recent color tag, so the rank
        // color applies only to the plate name.
        mLeftPlateName.text = UICommon.GetNameColorByRank(d1.Rank, SystemType.item) + UICommon.GetTextName(d1.NameID) + "[-]";
        IntensifyData id = UIDataMgr.Ins.NameplateDataMng.GetIntensifyDataByStrengthID((int)leftdata.StrengthID);
        // Maps the strength level to an image name that is passed to the icon factory below.
        string lvImageName = UIDataMgr.Ins.NameplateDataMng.ShowItemInfo(id.Level, true);
        Transform itemIcon = mLeftItemShow.Find("P_UIRoleItemIcon");
        // Passes the existing "P_UIRoleItemIcon" child if there is one, otherwise null, and keeps
        // the transform that the factory returns.
        itemIcon = UIItemTempleteFactory.CreateItemTemplete(UICommon.GetConsumeItems((int)leftdata.StrengthID, 110),Vector3.one * 0.73f, Vector3.zero, mLeftItemShow, 0, 0, false, string.Empty, string.Empty, string.Empty, lvImageName, (itemIcon != null ? itemIcon.gameObject : null), false).transform;
        itemIcon.gameObject.SetActive(true);
        // With its collider off, NGUI sends this icon no touch or click events.
        itemIcon.GetComponent<BoxCollider>().enabled = false;

        mLeftUpName.text = UICommon.GetTextName(44);
        mLeftDownName.text = UICommon.GetTextName(45);
        InitLeftMainContent();
    }

    private void InitLeftMainContent()
    {
        Dictionary<int, int> lockedPropertys;
        Dictionary<int, int[]> locomotivePropertys;
        // Fills two maps keyed by property index. The upper map holds one value per key. The lower
        // map holds an array with the value at [0] and the rank used for coloring at [1].
        UIDataMgr.Ins.NameplateDataMng.CalcSingleProperty(leftdata, out lockedPropertys, out locomotivePropertys);
        int r = mLeftUpList.Count;
        int p = 0;
        
        // Only non-zero values take a slot, in dictionary order. With values {A:5, B:0, C:3} and r
        // = 4, p ends at 2, so slots 0 and 1 are filled and slots 2 and 3 are hidden below. Values
        // beyond r still raise p but are not shown, and in that case the hide loop does not run.
        foreach (var pair in lockedPropertys)
        {
            int Value = pair.Value;
            if (Value == 0)
            {
                continue;
            }
            p++;
            if (p <= r)
            {
                string name = UICommon.GetAttriNameByPropertyIndex((PropertyIndex)pair.Key);
                mLeftUpList[p - 1].gameObject.SetActive(true);
                mLeftUpList[p - 1].Find("text").GetComponent<UILabel>().text = name + ":";
                mLeftUpList[p - 1].Find("value").GetComponent<UILabel>().text = pair.Value.ToString();
            }
        }
        if (p < r)
        {
            // Hides unused fixed-attribute slots. Filled slots are shown again above, so a later
            // call with more attributes makes them visible.
            for (int j = p; j < r; j++)
            {
                mLeftUpList[j].gameObject.SetActive(false);
            }
        }
        bool go_is_kong = true;
        int t = mLeftDownList.Count;
        int q = 0;
        // Unlike the upper list, every lower slot is hidden first, so slots left over from an
        // earlier call disappear even when nothing new is shown.
        for (int j = 0; j < mLeftDownList.Count; j++)
        {
            mLeftDownList[j].gameObject.SetActive(false);
        }
        foreach (var pair in locomotivePropertys)
        {
            int Value = pair.Value[0];
            if (Value == 0)
            {
                continue;
            }
            q++;
            if (q <= t)
            {
                // Stays true only if no non-zero lower value fits in a slot. In that case
                // mLeftIsKong is shown in place of the lower list.
                go_is_kong = false;
                string name = UICommon.GetAttriNameByPropertyIndex((PropertyIndex)pair.Key);
                mLeftDownList[q - 1].gameObject.SetActive(true);
                // Both the name and the value are wrapped in the rank color taken from
                // pair.Value[1].
                mLeftDownList[q - 1].Find("text").GetComponent<UILabel>().text = string.Format("{0}{1}:[-]", UICommon.GetNameColorByRank(pair.Value[1], SystemType.item), name);
                mLeftDownList[q - 1].Find("value").GetComponent<UILabel>().text = string.Format("{0}{1}[-]", UICommon.GetNameColorByRank(pair.Value[1], SystemType.item), pair.Value[0]);
            }
        }

        if (go_is_kong)
        {
            mLeftIsKong.SetActive(true);
        }
        else
        {
            mLeftIsKong.SetActive(false);
        }
    }

    private void InitRightMainContent()
    {
        Dictionary<int, int> lockedPropertys;
        Dictionary<int, int[]> locomotivePropertys;
        // Same steps as InitLeftMainContent, but reading rightdata and writing the right-hand
        // slots and mRightIsKong.
        UIDataMgr.Ins.NameplateDataMng.CalcSingleProperty(rightdata, out lockedPropertys, out locomotivePropertys);
        int r = mRightUpList.Count;
        int p = 0;
        foreach (var pair in lockedPropertys)
        {
            int Value = pair.Value;
            if (Value == 0)
            {
                continue;
            }
            p++;
            if (p <= r)
            {
                string name = UICommon.GetAttriNameByPropertyIndex((PropertyIndex)pair.Key);
                mRightUpList[p - 1].gameObject.SetActive(true);
                mRightUpList[p - 1].Find("text").GetComponent<UILabel>().text = name + ":";
                mRightUpList[p - 1].Find("value").GetComponent<UILabel>().text = pair.Value.ToString();
            }
        }
        if (p < r)
        {
            for (int j = p; j < r; j++)
            {
                mRightUpList[j].gameObject.SetActive(false);
            }
        }
        bool go_is_kong = true;
        int t = mRightDownList.Count;
        int q = 0;

        for (int j = 0; j < mRightDownList.Count; j++)
        {
            mRightDownList[j].gameObject.SetActive(false);
        }
        foreach (var pair in locomotivePropertys)
        {
            int Value = pair.Value[0];
            if (Value == 0)
            {
                continue;
            }

            q++;
            if (q <= t)
            {
                go_is_kong = false;
                string name = UICommon.GetAttriNameByPropertyIndex((PropertyIndex)pair.Key);
                mRightDownList[q - 1].gameObject.SetActive(true);
                mRightDownList[q - 1].Find("text").GetComponent<UILabel>().text = string.Format("{0}{1}:[-]", UICommon.GetNameColorByRank(pair.Value[1], SystemType.item), name);
                mRightDownList[q - 1].Find("value").GetComponent<UILabel>().text = string.Format("{0}{1}[-]", UICommon.GetNameColorByRank(pair.Value[1], SystemType.item), pair.Value[0]);
            }
        }
        if (go_is_kong)
        {
            mRightIsKong.SetActive(true);
        }
        else
        {
            mRightIsKong.SetActive(false);
        }
    }
    public void InitRightData(ReceiveDataInscriptionItemProperty datas)
    {
        // Rewinds both tweens before playing them, so the right panel slides and fades in from the
        // start on every call, even if it is already visible.
        mRight.ResetToBeginning();
        mRight.PlayForward();
        mRightAlpha.ResetToBeginning();
        mRightAlpha.PlayForward();
        // The panel is made active again here because InitLeftData deactivates it.
        mRight.gameObject.SetActive(true);
        rightdata = datas;
        IsLeftOrRight = LeftOrRight.Right;
        BaseInfoData d1 = UIDataMgr.Ins.NameplateDataMng.GetBaseInfoDataByID((int)rightdata.TemplateID);
        mRightPlateName.text = UICommon.GetNameColorByRank(d1.Rank, SystemType.item) + UICommon.GetTextName(d1.NameID) + "[-]";
        IntensifyData id = UIDataMgr.Ins.NameplateDataMng.GetIntensifyDataByStrengthID((int)rightdata.StrengthID);
        string lvImageName = UIDataMgr.Ins.NameplateDataMng.ShowItemInfo(id.Level, true);
        Transform itemIcon = mRightItemShow.Find("P_UIRoleItemIcon");
        // Builds the icon the same way as the left side, reusing the existing child if it is
        // present.
        itemIcon = UIItemTempleteFactory.CreateItemTemplete(UICommon.GetConsumeItems((int)rightdata.StrengthID, 110),Vector3.one * 0.73f, Vector3.zero, mRightItemShow, 0, 0, false, string.Empty, string.Empty, string.Empty, lvImageName, (itemIcon != null ? itemIcon.gameObject : null), false).transform;
        itemIcon.gameObject.SetActive(true);
        itemIcon.GetComponent<BoxCollider>().enabled = false;

        mRightUpName.text = UICommon.GetTextName(44);
        mRightDownName.text = UICommon.GetTextName(45);
        InitRightMainContent();
    }

    void OnDisable()
    {
        // Rewinds the tweens to their start state when the window is disabled, so the next
        // PlayForward calls animate from the beginning.
        mRight.ResetToBeginning();
        mLeft.ResetToBeginning();
        mLeftAlpha.ResetToBeginning();
        mRightAlpha.ResetToBeginning();
    }
}
