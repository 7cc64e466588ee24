/*
 * Renders one row of the online reward list from a Steps entry: a title for the step's duration,
 * the reward items, and one of three states (countdown, claim button or claimed mark).
 * UpdateUIView reads the claim bit, stores the step length and draws the row. Update then calls
 * UpdateState about every half second, so the countdown and button follow server time without a
 * rebuild.
 */
using UnityEngine;

public class OnLineRewardListTemplate : MonoBehaviour
{
    public UILabel titleTxt;
    public GameObject rewardsParentGo;
    public GameObject getBtnGo;
    public GameObject getedImgGo;
    public UILabel countDownTxt;

    int minute;
    bool isGeted;

    public void UpdateUIView(Steps data)
    {
        var flags = Player.LocalPlayer.GetControlProperty(ControlType.CONTROL_TYPE_ACCTIMEREWARD).Flag;
        // The step's ID selects one bit of the flag word, and a set bit means the step is claimed.
        int flag = 1 << data.ID;
        if ((flags & flag) == flag)
        {
            isGeted = true;
        }
        else
        {
            isGeted = false;
        }
        // Naming the button after the step ID is how OnLineRewardComponent learns which step to
        // claim.
        getBtnGo.name = data.ID.ToString();
        minute = data.Step;
        long currentGap = ViTickCount.GetCount(0, this.minute, 0);
        var hour = ViTickCount.Date(currentGap).Hour;
        var min = ViTickCount.Date(currentGap).Minute;
        var content = string.Empty;
        // These checks run in order, and each later one overwrites content. With both hours and
        // minutes, the combined third format wins; with neither, the title stays empty.
        if (hour > 0)
        {
            content = string.Format(UICommon.GetTextName(90330120), hour);
        }

        if (min > 0)
        {
            content = string.Format(UICommon.GetTextName(90330110), min); ;
        }

        if (hour > 0 && min > 0)
        {
            content = string.Format(UICommon.GetTextName(90330130), hour, min);
        }

        titleTxt.text = content;

        var itemDatas = UIDataMgr.Ins.SevenDayActive.GetRewardByRewardID(data.RewardID);
        if (itemDatas == null)
        {
            return;


        }
        // Old reward items are removed through the Lua view named OnlineRewardWnd before the new
        // ones are created.
        for (int index = 0; index < rewardsParentGo.transform.childCount; index++)
        {
            GameObject go = rewardsParentGo.transform.GetChild(index).gameObject;
            var lview = ViLua.GetLuaView("OnlineRewardWnd");
            lview.RemoveItemFromWnd(go);
        }
        for (int i = 0; i < itemDatas.Count; i++)
        {
            GameObject go = UIItemTempleteFactory.CreateItemTemplete(UICommon.GetConsumeItems(itemDatas[i]), Vector3.one * 0.62f, Vector3.zero, rewardsParentGo.transform
                , 0, 0, false, string.Empty, string.Empty, string.Empty, itemDatas[i].Type == 106 ? "1" : itemDatas[i].Num.ToString(), null, false);
            go.AddComponent<UIDragScrollView>();
            if (itemDatas[i].Type == 106)
            {
                UIEventListener.Get(go).onClick = EquipInfoOnClick;
            }
            else
            {
                UIEventListener.Get(go).onClick = ItemInfoOnClick;
            }
        }
        rewardsParentGo.GetComponent<UIGrid>().repositionNow = true;

        UpdateState();
    }

    private void ItemInfoOnClick(GameObject go)
    {
        SoundManager.Instance.PlayButtonClickSound();
        cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_ItemData);
        UIItemTempleteData itemdata = go.GetComponent<UIItemTempleteData>();
        AllWndInstance.Instance.ItemDataWndInstance.SetData(itemdata, go.transform);
    }

    private void EquipInfoOnClick(GameObject go)
    {
    }

    private void UpdateState()
    {
        long time = Player.LocalPlayer.GetControlProperty(ControlType.CONTROL_TYPE_ACCTIMEREWARD).Time;
        // The unlock time is the property's Time plus the step length; for example, a Step of 30
        // gives the start time plus the count for 30 minutes.
        var endTime = time + ViTickCount.GetCount(0, this.minute, 0);
        var timeLeft = endTime - ViTimerInstance.SeverTime;
        // Once the step is unlocked, the claim bit chooses between the claimed mark and the claim
        // button; before that, only the countdown shows.
        if (timeLeft <= 0)
        {
            if (this.isGeted)
            {
                this.getBtnGo.SetActive(false);
                this.getedImgGo.SetActive(true);
                this.countDownTxt.gameObject.SetActive(false);
            }
            else
            {
                this.getBtnGo.SetActive(true);
                this.getedImgGo.SetActive(false);
                this.countDownTxt.gameObject.SetActive(false);
            }
        }
        else
        {
            this.getBtnGo.SetActive(false);
            this.getedImgGo.SetActive(false);
            this.countDownTxt.gameObject.SetActive(true);
            this.countDownTxt.text = ViTickCount.Date(timeLeft).ToString(ViTickCount.Date(timeLeft).Hour > 0 ? "HH:mm:ss" : "HH:mm:ss");
        }

    }

    private float time;
    void Update()
    {
        time += Time.deltaTime;
        // The timer resets to zero instead of subtracting 0.5, so each interval runs slightly over
        // half a second.
        if (time > 0.5f)
        {
            time = 0;

            UpdateState();

        }
    }
}
