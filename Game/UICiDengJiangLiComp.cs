/*
 * A panel for a second-day festival reward, driven by the local player's SecondDayRewardState
 * value. Value / 10 + 1 picks the reward row, and Value % 10 picks the button state. Show and the
 * state-change callback both run Init. Init rebuilds the three reward icons, shows the matching
 * hero image and its connecting lines, and sets up the button. The callback is attached in
 * AddReference and ended in RemoveEventListener.
 */
using UnityEngine;
using System.Collections.Generic;

public class UICiDengJiangLiComp : BaseSubPanelComp
{
    public GameObject goClose;
    public GameObject goBtnGet;
    public UITexture ShowTexture;
    public Transform gdReward;

    public GameObject[] HeroArray;
    public GameObject[] LineArray;
    /// <summary>
    /// This handle links the panel to the state's callback list. Ending it in RemoveEventListener
    /// stops further refreshes.
    /// </summary>
    private ViAsynCallback<ViReceiveDataNode, object> _RewardCallback = new ViAsynCallback<ViReceiveDataNode, object>();
    /// <summary>
    /// UpdateHero checks the reward image against these names by index, so HeroArray needs at least
    /// this many entries.
    /// </summary>
    private string[] IconNames = { 
        "T_ChuQi", 
        "T_SuXuan",
        "T_SuLingEr",  
        "T_YangHong",
        "T_YeQingLing",
        "T_XueTu",
    };

    public override void AddReference()
    {
        base.AddReference();
        UIEventListener.Get(goClose).onClick = OnClose;
        UIEventListener.Get(transform.Find("BackGround").gameObject).onClick = OnClose;
        Player.LocalPlayer.Property.FestivalInfo.SecondDayRewardState.CallbackList.Attach(_RewardCallback, _OnSevenDayActivityCallback);
    }

    public override void Show()
    {
        base.Show();
        Init();
    }


    private void Init()
    {
        // The state value maps to a row ID. For example, Value 23 gives 23 / 10 + 1 = 3. If no row
        // has that ID, the icons and hero are left as they were, but the button is still
        // refreshed.
        var reward = ViSealedXMLDB<TomorrowRewardDatas>.GetData(0).DataList.Find(obj => obj.ID == (Player.LocalPlayer.Property.FestivalInfo.SecondDayRewardState.Value / 10) + 1);
        if (reward != null)
        {
            List<Item> items = new List<Item>();
            // Exactly three slots are read from the row, and each becomes one Item.
            items.Add(new Item { ID = reward.Item1, Num = reward.ItemNum1, Type = reward.ItemType1 });
            items.Add(new Item { ID = reward.Item2, Num = reward.ItemNum2, Type = reward.ItemType2 });
            items.Add(new Item { ID = reward.Item3, Num = reward.ItemNum3, Type = reward.ItemType3 });
            InitRewards(items, gdReward);

            UpdateHero(reward.Image);
        }
        InitButton();
    }

    private void GetReward(GameObject go)
    {
        SoundManager.Instance.PlayButtonClickSound();
    }

    #region
    private void InitRewards(List<Item> items, Transform parent)
    {
        if (items == null) return;

        // Existing children are passed to the controller's RemoveItemFromWnd before new icons are
        // created, so repeated Init calls rebuild the row.
        for (int i = 0; i < parent.transform.childCount; i++)
        {
            _GetController().RemoveItemFromWnd(parent.transform.GetChild(i).gameObject);
        }

        for (int i = 0; i < items.Count; i++)
        {

            // Icons are spaced 80 units apart at scale 0.55. Equipment always shows the count "1"
            // whatever its Num.
            GameObject go = UIItemTempleteFactory.CreateItemTemplete(UICommon.GetConsumeItems(items[i]), Vector3.one * .55f, new Vector3(i * 80, 0, 0), parent
                , 0, 0, false, string.Empty, string.Empty, string.Empty, items[i].Type == (int)CardType.EQUIP ? "1" : items[i].Num.ToString(), null, false);
            go.AddComponent<UIDragScrollView>();
            if (items[i].Type == (int)CardType.EQUIP)
            {
                UIEventListener.Get(go).onClick = _EquipInfoOnClick;
            }
            else
            {
                UIEventListener.Get(go).onClick = _ItemInfoOnClick;
            }
        }

        // This centres the row by shifting it back half of the 80-unit spacing per extra icon. For
        // 3 items the offset is -80, which puts the icons at -80, 0 and 80.
        parent.transform.localPosition = new Vector3((items.Count - 1) * -40, 0, 0);

    }
    #endregion

    private void InitButton()
    {
        var sp = goBtnGet.transform.Find("Background").GetComponent<UISprite>();
        UILabel Label = goBtnGet.transform.Find("label").GetComponent<UILabel>();
        UIButton button = goBtnGet.GetComponent<UIButton>();

        // By default the button only shows a message. Case 1 replaces this handler with GetReward.
        UIEventListener.Get(goBtnGet).onClick = OnTomrowGet;
        UICommon.SetLabelEffectNewVer(Label, LabType.ButtonNoramlLabelGradient);
        // In state 0 the button is grey with text 458. In state 1 it is active with text 458. In
        // state 2 it is grey with text 461. Any other value leaves the sprites and text unchanged.
        switch (Player.LocalPlayer.Property.FestivalInfo.SecondDayRewardState.Value % 10)
        {
            case 0:
                sp.spriteName = "ChongZhiAnNiu_Hui";
                button.normalSprite = "ChongZhiAnNiu_Hui";
                UICommon.SetLabelEffectNewVer(Label, LabType.GreyLabelGradient);
                Label.text = UICommon.GetTextName(458);
                break;
            case 1:
                sp.spriteName = "ChongZhiAnNiu";
                button.normalSprite = "ChongZhiAnNiu";
                Label.text = UICommon.GetTextName(458);
                UIEventListener.Get(goBtnGet).onClick = GetReward;
                break;
            case 2:
                sp.spriteName = "ChongZhiAnNiu_Hui";
                button.normalSprite = "ChongZhiAnNiu_Hui";
                UICommon.SetLabelEffectNewVer(Label, LabType.GreyLabelGradient);
                Label.text = UICommon.GetTextName(461);
                break;
        }

    }

    private void OnTomrowGet(GameObject go)
    {
        UICommon.ShowMessage(90301090);
    }

    private void _EquipInfoOnClick(GameObject go)
    {
    }

    private void _ItemInfoOnClick(GameObject go)
    {
        SoundManager.Instance.PlayButtonClickSound();
        cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_ItemData);
        var data = go.GetComponent<UIItemTempleteData>();
        AllWndInstance.Instance.ItemDataWndInstance.SetData(data, go.transform);
    }


    /// <summary>
    /// A linear search over missionList that returns the first matching row's Items, or null when
    /// no ID matches.
    /// </summary>
    public List<Item> GetRewardByRewardID(int RewardId)
    {
        for (int i = 0; i < ViSealedXMLDB<RewardDatalist>.GetData(0).missionList.Count; i++)
        {
            if (ViSealedXMLDB<RewardDatalist>.GetData(0).missionList[i].ID == RewardId)
            {
                return ViSealedXMLDB<RewardDatalist>.GetData(0).missionList[i].Items;
            }
        }
        return null;
    }

    /// <summary>
    /// When the state changes, the main window's indicator is refreshed if its component exists,
    /// and then this panel is rebuilt.
    /// </summary>
    private void _OnSevenDayActivityCallback(uint eventID, ViReceiveDataNode param0, object param1)
    {
        if (AllWndInstance.Instance.MainWndInstance.Comp != null)
        {
            AllWndInstance.Instance.MainWndInstance.Comp.SetCiDengReward();
        }
        Init();
    }

    public override void AddEventListener()
    {

        base.AddEventListener();
    }

    public override void RemoveEventListener()
    {
        base.RemoveEventListener();
        _RewardCallback.End();
    }

    private void OnClose(GameObject go)
    {
        SoundManager.Instance.PlayBtnScrollCloseSound();
        cWndManager.Instance.OutCallDestoryResidentWnd(WndModuleDefine.WNDMODULE.WND_CiDeng, true);
    }

    /// <summary>
    /// On each pass, line i is hidden first. When the name contains Icon, hero i is shown along
    /// with lines i and i-1, which joins the matching hero to both neighbours.
    /// </summary>
    private void UpdateHero(string Icon)
    {
        for (int i = 0; i < IconNames.Length; i++)
        {
            // The bounds checks allow LineArray to be shorter than IconNames.
            if (i < LineArray.Length)
                LineArray[i].SetActive(false);
            if (IconNames[i].Contains(Icon))
            {
                HeroArray[i].SetActive(true);
                if (i < LineArray.Length)
                    LineArray[i].SetActive(true);
                if (i - 1 >= 0 && i - 1 < LineArray.Length)
                    LineArray[i - 1].SetActive(true);
            }
            else
            {
                HeroArray[i].SetActive(false);
            }
        }
    }
}
