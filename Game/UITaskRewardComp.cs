/*
 * Shows a reward popup in timed stages. Init hides the content and back button, fills the labels
 * and converts the RewardProperty entries into Items. It then schedules ShowContent at 0.8 s,
 * InitItems at 1 s and BindCloseEvent at 1.9 s through Invoke. InitItems spawns one scaling item
 * per reward, each with a pickup sound. OnEnter is bound only in the last stage; it destroys the
 * window, runs the optional back callback and notifies PopupShowManager.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class UITaskRewardComp : BaseSubPanelComp
{
    public delegate void BackEvent();

    /// <summary>
    /// Optional callback that OnEnter runs after asking for the window's destruction.
    /// </summary>
    private BackEvent ClickBackEvent = null;  //返回上一级按钮事件点击

    public GameObject goBack;
    public UILabel lblRemark;
    public UILabel lblTaskRemark;
    public UIScrollView sv;
    public Transform tfCenterContainer;
    public Transform gridContainer;
    public GameObject goEnter;

    public GameObject Content;
    public TweenPosition tpTitle;
    public TweenPosition tpRewardTitle;

    private Item[] items;

    private List<Item> ItemList = new List<Item>();
    float m_GridSpaceWidth = 5.0f;
    float m_DragPanelWidth;

    public override void AddReference()
    {
        base.AddReference();

        // Title tweens stay off until ShowContent enables them, so they play when the content
        // appears.
        tpTitle.enabled = false;
        tpRewardTitle.enabled = false;
    }

    public override void Show()
    {
        base.Show();

        SoundManager.Instance.PlayUISound(CommonResourceName.UISoundNames[23], 150);
    }

    public override void Hide()
    {
        base.Hide();

        SoundManager.Instance.PlayUISound(CommonResourceName.UISoundNames[33], 150);
    }

    public override void AddEventListener()
    {
        UIPanel pan = this.transform.parent.GetComponent<UIPanel>();
        if (pan != null)
        {
            // Puts the parent panel at depth 9000 and the scroll view's panel one above it, so the
            // scroll view draws over its parent.
            pan.depth = 9000;
        }

        sv.GetComponent<UIPanel>().depth = 9001;

        base.AddEventListener();
    }

    public override void RemoveEventListener()
    {
        base.RemoveEventListener();
    }

    /// <summary>
    /// 显示
    /// </summary>
    /// <param name="title"></param>
    /// <param name="remark"></param>
    /// <param name="mitems"></param>
    /// <param name="m_backEvent"></param>
    public void Init(string title, string remark, RewardProperty mitems, BackEvent m_backEvent = null)
    {
        // Content and the back button stay hidden until their Invoke stages run, and no click
        // handler closes the window before 1.9 s.
        goBack.SetActive(false);
        Content.SetActive(false);
        Invoke("ShowContent", 0.8f);

        ClickBackEvent = m_backEvent;
        Invoke("BindCloseEvent", 1.9f);

        lblRemark.text = title;
        lblTaskRemark.text = remark;
        items = new Item[mitems.RewardList.Count];
        // Reward counts and IDs are cast to int to fill each Item.
        for (int i = 0; i < mitems.RewardList.Count; i++)
        {
            Item m_item = new Item();
            m_item.Num = (int)mitems.RewardList[i].ItemCount;
            m_item.ID = (int)mitems.RewardList[i].ItemID;
            m_item.Type = mitems.RewardList[i].ItemType;
            items[i] = m_item;
        }

        // Items are appended to ItemList, which InitItems and _Sound read later.
        ItemList.AddRange(items);
        Invoke("InitItems", 1f);
    }

    void BindCloseEvent()
    {
        goBack.SetActive(true);
        UIEventListener.Get(goEnter).onClick = OnEnter;
        UIEventListener.Get(goBack).onClick = OnEnter;
    }

    void InitItems()
    {
        for (int i = 0; i < ItemList.Count; i++)
        {
            bool isShowNumber = true;
            // Types 106 and 107 are shown without a count.
            if (ItemList[i].Type == 106 || ItemList[i].Type == 107)
            {
                isShowNumber = false;
            }

            Transform tf = UIItemTempleteFactory.CreateItemTemplete(UICommon.GetConsumeItems(ItemList[i]),
                                                                    Vector3.one * 0f, new Vector3(i * 80, 0, 0), gridContainer, 0, 0, false, string.Empty,
                                                                    string.Empty, string.Empty, isShowNumber ? ItemList[i].Num.ToString() : string.Empty).transform;

            // Items are created at zero scale and pop in from 2 down to 0.65 over 0.12 s, each
            // delayed 0.18 s more than the one before, in step with the sounds from _Sound.
            TweenScale scale = tf.gameObject.AddComponent<TweenScale>();
            scale.from = new Vector3(2, 2, 2);
            scale.to = new Vector3(0.65f, 0.65f, 0.65f);
            scale.duration = 0.12f;
            scale.delay = i * 0.18f;

            UIDragScrollView drag = tf.gameObject.GetComponent<UIDragScrollView>();

            if (drag == null)
            {
                drag = tf.gameObject.AddComponent<UIDragScrollView>();
            }

            drag.scrollView = sv;

            if (ItemList[i].Type == 106)
            {
                UIEventListener.Get(tf.gameObject).onClick = _EquipInfoOnClick;
            }
            else
            {
                UIEventListener.Get(tf.gameObject).onClick = _ItemInfoOnClick;
            }
        }

        // Items sit 80 apart, so shifting the container by (Count - 1) * -40 centres them, e.g. 3
        // items at 0, 80, 160 move to -80, 0, 80.
        gridContainer.transform.localPosition = new Vector3((ItemList.Count - 1) * -40, 0, 0);

        sv.ResetPosition();
        ResetPostion();
        sv.GetComponent<UIPanel>().SetDirty();

        StartCoroutine(_Sound());
    }

    IEnumerator _Sound()
    {
        for (int i = 0; i < ItemList.Count; i++)
        {
            SoundManager.Instance.PlayUISound(CommonResourceName.UISoundNameIndicator.UISound_Pickup_Coins_06, 150);
            yield return new WaitForSeconds(0.18f);
        }
    }

    void ResetPostion()
    {
        m_DragPanelWidth = 120;

        // Scrolling is enabled only with 7 or more items.
        if (ItemList.Count >= 7)
        {
            this.sv.enabled = true;
        }
        else
        {
            this.sv.enabled = false;
        }

    }

    private void _EquipInfoOnClick(GameObject go)
    {
    }

    private void _ItemInfoOnClick(GameObject go)
    {
        SoundManager.Instance.PlayButtonClickSound();

        UIItemTempleteData tpd = go.GetComponent<UIItemTempleteData>();
        cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_ItemData);
        AllWndInstance.Instance.ItemDataWndInstance.SetData(tpd, go.transform);
    }

    private void OnEnter(GameObject go)
    {
        // Destroys the resident reward window first, then cancels the pending timed calls, runs
        // the callback and tells PopupShowManager this popup is finished.
        cWndManager.Instance.OutCallDestoryResidentWnd(WndModuleDefine.WNDMODULE.WND_TaskReward, true);

        CancelInvoke("_MoveLine");
        CancelInvoke("_ShowItem");
        CancelInvoke("BindCloseEvent");

        if (ClickBackEvent != null)
        {
            ClickBackEvent.Invoke();
        }
        PopupShowManager.Instance.Finish();
    }

    void ShowContent()
    {
        Content.SetActive(true);
        tpTitle.enabled = true;
        tpRewardTitle.enabled = true;
    }
}
