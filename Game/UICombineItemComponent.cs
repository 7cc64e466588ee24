/*
 * A panel that combines chip items into equipment. SetData finds the EquipData whose ChipID
 * matches, shows the chip and equipment icons, and works out how many whole equipment items the
 * owned chips allow. The max and min buttons and the slider set how many to make, and the chips
 * consumed always equal ChipCount times that number. The slider handler is added in
 * AddEventListener and removed in RemoveEventListener. Combining sends UseItem with the chip id
 * and chip count, then closes the window when the reward window calls back.
 */
using UnityEngine;
using System.Collections.Generic;

public class UICombineItemComponent : BaseSubPanelComp
{
    public GameObject backBtn;
    public UILabel fromAmount;
    public UILabel toAmount;
    public GameObject maxBtn;
    public GameObject minBtn;
    public UISlider slider;
    public UILabel combineAmount;
    public UILabel lastAmount;
    public GameObject combineBtn;

    /// <summary>
    /// The chip item id that UseItem sends.
    /// </summary>
    private int _fromId;
    /// <summary>
    /// The number of chips to consume, always _data.ChipCount * _toAmount.
    /// </summary>
    private int _fromAmount;
    /// <summary>
    /// The number of equipment items to make.
    /// </summary>
    private int _toAmount;
    /// <summary>
    /// The number of chips the player owns.
    /// </summary>
    private int _amount;
    /// <summary>
    /// The most equipment items the owned chips can make.
    /// </summary>
    private int _totalCombineAmount;
    private EquipData _data;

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
        base.AddReference();
    }

    public override void AddEventListener()
    {
        base.AddEventListener();
        UIEventListener.Get(backBtn).onClick = _BackBtnOnClick;
        UIEventListener.Get(maxBtn).onClick = _MaxBtnOnClick;
        UIEventListener.Get(minBtn).onClick = _MinBtnOnClick;
        UIEventListener.Get(combineBtn).onClick = _CombineBtnOnClick;

        EventDelegate.Add(slider.onChange, SetCurrentAmount);
    }
    public override void RemoveEventListener()
    {
        base.RemoveEventListener();
        EventDelegate.Remove(slider.onChange, SetCurrentAmount);
    }

    private void _BackBtnOnClick(GameObject go)
    {
        SoundManager.Instance.PlayBtnScrollCloseSound();
        AllWndInstance.Instance.BagWndInstance.SetSellUseBtnState();
        cWndManager.Instance.OutCallDestoryResidentWnd(WndModuleDefine.WNDMODULE.WND_CombineItem, true);
    }

    public void SetData(int id, int amount)
    {
        _fromId = id;
        _amount = amount;

        fromAmount.transform.parent.Find("ItemIcon").gameObject.SetActive(false);
        toAmount.transform.parent.Find("ItemIcon").gameObject.SetActive(false);
        // A linear search in which the first EquipData with a matching ChipID wins.
        for (int i = 0; i < ViSealedXMLHashDB<EquipData, EquipDataCollect>.Datas.Count; i++)
        {
            if (ViSealedXMLHashDB<EquipData, EquipDataCollect>.Datas[i].ChipID == id)
            {
                _data = ViSealedXMLHashDB<EquipData, EquipDataCollect>.Datas[i];
                break;
            }
        }

        // Without a matching equipment record, setup stops before any icons or amounts are shown.
        if (_data == null)
        {
            HayUtil.Debug.LogError("No ChipEquip");
            return;
        }

        UIItemTempleteFactory.CreateItemTemplete(UICommon.GetConsumeItems(id, (int)CardType.ITEM), Vector3.one * .8f, Vector3.zero,
                fromAmount.transform.parent
                , 0, 0, false, string.Empty, string.Empty, string.Empty, string.Empty, null, false);

        UIItemTempleteFactory.CreateItemTemplete(UICommon.GetConsumeItems(_data.ID, (int)CardType.EQUIP), Vector3.one * .8f, Vector3.zero,
                toAmount.transform.parent
                , 0, 0, false, string.Empty, string.Empty, string.Empty, string.Empty, null, false);



        // NGUI colour tags show the owned count in green when it reaches ChipCount and in red
        // otherwise. For example, 25 chips with ChipCount 10 shows "25/10" in green.
        fromAmount.text = (amount >= _data.ChipCount ? "[00ff00]" : "[ff5a5a]") + amount + "[-][cfbd8d]/" + _data.ChipCount + "[-]";
        toAmount.text = "[cfbd8d]x1[-]";
        // Integer division, so 25 chips with ChipCount 10 gives 2.
        _totalCombineAmount = amount / _data.ChipCount;

        // The sprite is only greyed here. The combine handler checks _toAmount on its own.
        if (_totalCombineAmount == 0)
        {
            combineBtn.transform.Find("Background").GetComponent<UISprite>().spriteName = "AnNiuHui";
        }
        // Every setup starts with one item selected.
        _MinBtnOnClick(null);
    }

    private void _MaxBtnOnClick(GameObject go)
    {
        SoundManager.Instance.PlayButtonClickSound();
        _toAmount = _totalCombineAmount;
        _fromAmount = _data.ChipCount * _toAmount;
        slider.value = 1;
    }

    private void _MinBtnOnClick(GameObject go)
    {
        SoundManager.Instance.PlayButtonClickSound();
        _toAmount = 1;
        _fromAmount = _data.ChipCount * _toAmount;
        // The slider is set to one step. For example, a total of 4 gives 0.25.
        slider.value = 1f / _totalCombineAmount;
    }

    private void _CombineBtnOnClick(GameObject go)
    {
        SoundManager.Instance.PlayBtnScrollCloseSound();
        // _toAmount is zero only after SetCurrentAmount runs with a total of 0.
        if (_toAmount == 0)
        {
            cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
            AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, _GetTextName(70048));//碎片不足,合成失败
            return;
        }
        AllWndInstance.Instance.BagWndInstance.DoShowEffectUntilShowRewardOver();
        // The request consumes _fromAmount chips, and the window closes once the reward window
        // invokes funcCallBack.
        PlayerClientCellInvoker.UseItem(Player.LocalPlayer, (uint)_fromId, _fromAmount);
        AllWndInstance.Instance.ShowRewardWndInstance.funcCallBack = () =>
        {
            cWndManager.Instance.OutCallDestoryResidentWnd(WndModuleDefine.WNDMODULE.WND_CombineItem, true);
        };
    }

    public void SetCurrentAmount()
    {
        // The slider fraction is scaled to the total and rounded. For example, 0.6 * 4 = 2.4
        // rounds to 2.
        int amount = Mathf.RoundToInt(UIProgressBar.current.value * _totalCombineAmount);
        if (_totalCombineAmount == 0)
        {
            _toAmount = 0;
            _fromAmount = _data.ChipCount * _toAmount;
            slider.value = 0;

        }
        else if (amount < 1)
        {
            _MinBtnOnClick(null);
        }
        else
        {
            _toAmount = amount;
        }
        _fromAmount = _data.ChipCount * _toAmount;
        combineAmount.text = string.Format(_GetTextName(70059), _toAmount);//[cfbd8d]可合成[ffef46]{0}[-][cfbd8d]个
        // The remaining chips are owned minus consumed. For example, 25 - 10 * 2 = 5.
        lastAmount.text = string.Format(_GetTextName(70060), (_amount - _data.ChipCount * _toAmount));//合成后剩余[00ff00]{0}[-][cfbd8d]个碎片
    }
}
