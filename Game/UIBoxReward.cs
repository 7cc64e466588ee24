/*
 * Popup for one eight-day chest. WinLoad shows the panel at the given depth, stores the chest,
 * fills the progress text, rebuilds the reward icons and sets the button sprite from
 * EightDayBusiness.GetBoxStatus. OnBoxCallback refreshes only the sprite, for use after the chest
 * state changes. The close button and the background mask both hide the panel without destroying
 * it.
 */
using UnityEngine;

/// <summary>
/// 八天乐宝箱界面
/// </summary>
public class UIBoxReward : MonoBehaviour
{
    public UILabel lblRemark;//描述
    public Transform RewardsParent;//奖励
    public GameObject goGet;//领取按钮
    public GameObject goClose;//关闭按钮
    public GameObject goMask;//背景按钮
    public UISprite spButtonBackGround; 
    private EightDayChestDataInfoProperty boxinfo;
    public void OnBoxCallback()
    {
        InitButton();
    }
    void Awake()
    {
        UIEventListener.Get(goClose).onClick = OnClose;
        UIEventListener.Get(goMask).onClick = OnClose;
    }

    public void WinLoad(EightDayChestDataInfoProperty BoxInfo,int panelDepth)
    {
        gameObject.SetActive(true);
        transform.GetComponent<UIPanel>().depth = panelDepth;
        boxinfo = BoxInfo;
        // The text template receives the current chest progress and the chest's threshold, in that
        // order.
        lblRemark.text = string.Format(UICommon.GetTextName(90200470), Player.LocalPlayer.Property.FestivalInfo.ChestProgress.Value, boxinfo.ChestPro);
        InitRewards();
        InitButton();
    }

    private void InitButton()
    {
        // Statuses 0 and 1 share the unclaimed sprite; the -10 returned when no chest list exists
        // matches no case and keeps the current sprite.
        switch (UIDataMgr.Ins.EightDayData.GetBoxStatus(boxinfo.Idx))
        {
            case 0:
            case 1:
                spButtonBackGround.spriteName = "WeiLingQu";
                break;
            case 2:
                spButtonBackGround.spriteName = "YiLingQu";
                break;
        }
    }

    void OnClose(GameObject go)
    {

        SoundManager.Instance.PlayBtnScrollCloseSound();
        gameObject.SetActive(false);
    }



    void InitRewards()
    {
        // A null reward list returns before clearing, so the previous icons stay.
        var RewardsData = UIDataMgr.Ins.SevenDayActive.GetRewardByRewardID(boxinfo.ChestReweard);
        if (RewardsData == null)
            return;
        //先清空
        for (int i = 0; i < RewardsParent.transform.childCount; i++)
        {
            AllWndInstance.Instance.EightDayActivity.RemoveItemFromWnd(RewardsParent.transform.GetChild(i).gameObject);
        }
        for (int i = 0; i < RewardsData.Count; i++)
        {

            // For type 106 the count label shows "1" instead of the reward's Num, and such items
            // get the equipment click handler; all others open item details.
            var go = UIItemTempleteFactory.CreateItemTemplete(UICommon.GetConsumeItems(RewardsData[i]), Vector3.one * .75f, Vector3.zero, RewardsParent, 0, 0, false, string.Empty, string.Empty, string.Empty, (RewardsData[i].Type == 106)?"1":RewardsData[i].Num.ToString(), null, false);
            // UIDragScrollView lets a drag that starts on an icon scroll the enclosing scroll
            // view.
            go.AddComponent<UIDragScrollView>();
            if (RewardsData[i].Type == 106)
            {
                UIEventListener.Get(go).onClick = _EquipInfoOnClick;
            }
            else
            {
                UIEventListener.Get(go).onClick = _ItemInfoOnClick;
            }
        }
        // Asks the grid to lay out the new children on its next update.
        RewardsParent.GetComponent<UIGrid>().repositionNow = true;

    }
    void _EquipInfoOnClick(GameObject go)
    {
    }
    void _ItemInfoOnClick(GameObject go)
    {
        SoundManager.Instance.PlayButtonClickSound();
        // Opens the resident item detail window before filling it with the clicked icon's data.
        cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_ItemData);

        UIItemTempleteData itemData = go.GetComponent<UIItemTempleteData>();
        AllWndInstance.Instance.ItemDataWndInstance.SetData(itemData,go.transform);
    }
}
