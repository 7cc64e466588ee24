/*
 * Shows the stat bonuses of the current resonance level and, when a next level exists, its
 * requirement progress and bonuses, with a button that requests activation. AddReference reads the
 * active level from the player's property, fills both halves, wires the back and activate buttons
 * and subscribes to that level value. RemoveEventListener ends that subscription. When the level
 * value changes, the panel goes back through its parent and sets two corner marks; its content is
 * built only in AddReference.
 */
using UnityEngine;
using System.Collections.Generic;

public class UIPlateGongMingComponent : BaseSubPanelComp
{
    public UILabel mTitle;
    public GameObject mBacekBtn;
    /// <summary> 共鸣当前 </summary>
    public UILabel UpCurrentLabel;
    public List<Transform> UpItemList;
    /// <summary> 共鸣下一 </summary>
    public UILabel DownCurrentLabel;
    public List<Transform> DownItemList;
    public UILabel DownNextNeedLabel;
    public UILabel DownNextCurOverLabel;
    public UILabel DownNextText;
    public UILabel DownOverText;
    public GameObject mActiveClickBtn;
    public UILabel mActiveLabel;
    public GameObject mKong;
    public UILabel mIsKongLabel;
    public GameObject mNextLabelGameObject;
    public UILabel mNextShuXingLabel;
    public UILabel mUpShuXingLabel;
    //初始化当前数据
    private ResonateData mCurrentResonateData;
    private ResonateData mNextResonateData;
    private int mCurrentlevel;

    ViAsynCallback<ViReceiveDataNode, object> GongMingReceiveCallBack = new ViAsynCallback<ViReceiveDataNode, object>();

    public override void Show()
    {
        base.Show();
    }

    public override void Hide()
    {
        base.Hide();
    }

    public override void AddReference()
    {
        Init();
        UIEventListener.Get(mBacekBtn).onClick = _UIBackBtnClick;
        UIEventListener.Get(transform.Find("Shader").gameObject).onClick = _UIBackBtnClick;
        UIEventListener.Get(mActiveClickBtn).onClick = _mActiveClickBtnClick;
        (Player.LocalPlayer.Property.DominateCommonProperty.InscriptionActiveLevel as ViReceiveDataNode).CallbackList.Attach(GongMingReceiveCallBack, _mGongMingReceiveCallBack);
    }

    public override void RemoveEventListener()
    {
        GongMingReceiveCallBack.End();
    }

    /// <summary>
    /// On a level change the panel closes itself instead of redrawing, then sets the two corner
    /// marks.
    /// </summary>
    void _mGongMingReceiveCallBack(uint eventID, ViReceiveDataNode node, object oldObject)
    {
        _UIBackBtnClick(null);
        CornerMaskManager.Instance.SetTargetActive(ECornerMark.ePlateGongMing);
        CornerMaskManager.Instance.SetTargetActive(ECornerMark.ePlateDaZhuZai);
    }

    void InitContent()
    {
        mTitle.text = UICommon.GetTextName(90320400);
        mActiveLabel.text = UICommon.GetTextName(90320450);
        DownNextNeedLabel.text = UICommon.GetTextName(90320430);
        DownNextCurOverLabel.text = UICommon.GetTextName(90320440);
        mIsKongLabel.text = UICommon.GetTextName(90320470);
        mNextShuXingLabel.text = UICommon.GetTextName(90320520);
        mUpShuXingLabel.text = UICommon.GetTextName(90320520);

        // The next row is looked up for level plus one; for example, active level 2 reads rows 2
        // and 3.
        mCurrentlevel = Player.LocalPlayer.Property.DominateCommonProperty.InscriptionActiveLevel.Value;
        mCurrentResonateData = UIDataMgr.Ins.NameplateDataMng.GetResonateDataByCurrentLevel(mCurrentlevel);
        mNextResonateData = UIDataMgr.Ins.NameplateDataMng.GetResonateDataByCurrentLevel(mCurrentlevel + 1);
    }

    void Init()
    {
        // InitContent must run first because both halves read the level and rows it sets.
        InitContent();
        InitUp();
        InitDown();
    }
    void InitUp()
    {
        Dictionary<int, int> dic;
        UIDataMgr.Ins.NameplateDataMng.CaculateResonateData(out dic, mCurrentResonateData);
        // All slots are hidden first, so slots beyond the new entry count stay off. The dictionary
        // must hold no more entries than UpItemList has slots, or the indexing below throws.
        for (int i = 0; i < UpItemList.Count; i++)
        {
            UpItemList[i].gameObject.SetActive(false);
        }
        UpCurrentLabel.text = string.Format(UICommon.GetTextName(90320410), mCurrentlevel);
        int id = 0;
        // Entries fill slots in enumeration order. Each key is cast to PropertyIndex to get its
        // display name, and the value is shown as it is.
        foreach (KeyValuePair<int, int> pair in dic)
        {
            UpItemList[id].gameObject.SetActive(true);
            string name = UICommon.GetAttriNameByPropertyIndex((PropertyIndex)pair.Key);
            UpItemList[id].Find("text").GetComponent<UILabel>().text = name;
            UpItemList[id].Find("value").GetComponent<UILabel>().text = pair.Value.ToString();
            id++;
        }
    }

    void InitDown()
    {
        // A next row with ID 0 is treated as no next level: the requirement group is hidden and
        // the empty marker is shown.
        if (mNextResonateData.ID == 0)
        {
            mNextLabelGameObject.SetActive(false);
            mKong.SetActive(true);
        }
        else
        {
            mNextLabelGameObject.SetActive(true);
            mKong.SetActive(false);

            int count = UIDataMgr.Ins.NameplateDataMng.GetResonateDataCount(mNextResonateData);
            // The button is only restyled, normal or gray, by whether the counted progress reaches
            // NeedLevel. Its handler stays attached, so the click handler repeats the check.
            if (count >= mNextResonateData.NeedLevel)
            {
                UICommon.SetButtonSpr(mActiveClickBtn, ButtonType.Normal);
                UICommon.SetLabEffectByType(mActiveLabel, LabType.Button);
            }
            else
            {
                UICommon.SetButtonSpr(mActiveClickBtn, ButtonType.Gray);
                UICommon.SetLabEffectByType(mActiveLabel, LabType.GreyButton);
            }

            DownNextText.text = string.Format(UICommon.GetTextName(mNextResonateData.Describe), mNextResonateData.NeedLevel);
            // Progress is shown as count over need; for example, 4 of 6 gives "4/6" and a gray
            // button.
            DownOverText.text = UIDataMgr.Ins.NameplateDataMng.GetResonateDataCount(mNextResonateData).ToString() + "/" + mNextResonateData.NeedLevel.ToString();
            DownCurrentLabel.text = string.Format(UICommon.GetTextName(90320420), mCurrentlevel + 1);
            Dictionary<int, int> dic;
            UIDataMgr.Ins.NameplateDataMng.CaculateResonateData(out dic, mNextResonateData);
            for (int i = 0; i < DownItemList.Count; i++)
            {
                DownItemList[i].gameObject.SetActive(false);
            }
            int id = 0;
            // Fills slots the same way as InitUp, using DownItemList.
            foreach (KeyValuePair<int, int> pair in dic)
            {
                DownItemList[id].gameObject.SetActive(true);
                string name = UICommon.GetAttriNameByPropertyIndex((PropertyIndex)pair.Key);
                DownItemList[id].Find("text").GetComponent<UILabel>().text = name;
                DownItemList[id].Find("value").GetComponent<UILabel>().text = pair.Value.ToString();
                id++;
            }
        } 
    }

    void _UIBackBtnClick(GameObject go)
    {
        SoundManager.Instance.PlayBtnScrollCloseSound();
        // Back is called on the parent of this panel's controller; the background "Shader" object
        // also routes here.
        _GetController().GetParent().Back();
    }

    void _mActiveClickBtnClick(GameObject go)
    {
        // Sends the activation request only when progress reaches NeedLevel; otherwise it shows a
        // message and sends nothing.
        if (UIDataMgr.Ins.NameplateDataMng.GetResonateDataCount(mNextResonateData) >= mNextResonateData.NeedLevel)
        {
            SoundManager.Instance.PlayBtnScrollOpenSound();
            PlayerClientCellInvoker.InscriptionActive(Player.LocalPlayer);
        }
        else
        {
            SoundManager.Instance.PlayButtonClickSound();
            UICommon.ShowMessage(UICommon.GetTextName(77113));
        }
    }

}
