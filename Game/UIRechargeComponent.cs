/*
 * Builds the recharge list. AddReference loads the top title with a back handler, then starts
 * payPanel over the pay data with a cell callback. Each cell shows the name, icon, sell value and
 * price, and stores its PayData on the buy button so the shared click handler can pass it to
 * SdkManagerNew.
 */
using UnityEngine;

/// <summary>
/// 充值界面: PayData 的每一档一格(名称, 图标, 得到的钻石, 价格按钮); 点击价格按钮走 SDK 的充值流程,
/// 标题栏的返回键回到打开它的界面
/// </summary>
public class UIRechargeComponent : BaseSubPanelComp
{
    /// <summary>
    /// Must be assigned before AddReference runs, which uses it immediately.
    /// </summary>
    public UIDragPanelOptimise payPanel;

    public override void AddReference()
    {
        base.AddReference();

        UICommon.LoadTopTitle(this, ETopType.E_Diamond, "ChongZhi", _BackBtnOnClick);
        payPanel.Begin(UIDataMgr.Ins.UIChargeData.PayDatas, _OnRefreshPayCallback, 2, 0);
    }

    private void _BackBtnOnClick(GameObject go)
    {
        SoundManager.Instance.PlayBtnScrollCloseSound();
        // Goes back through the parent controller, not to a fixed window.
        _GetController().GetParent().Back();
    }

    /// <summary>
    /// 一格一档; 购买按钮上绑定该档的 PayData, 点击时取回
    /// </summary>
    protected void _OnRefreshPayCallback(UIDragPanelOptimise dragPanel, int index, GameObject go, object dataElement)
    {
        PayData data = (PayData)dataElement;
        go.transform.Find("Name").GetComponent<UILabel>().text = data.Name;
        go.transform.Find("Icon").GetComponent<UISprite>().spriteName = data.Icon;
        go.transform.Find("Value").GetComponent<UILabel>().text = data.SellValue.ToString();
        GameObject buyBtn = go.transform.Find("BuyBtn").gameObject;
        // PayMoney 以分为单位: 600 显示为 6
        buyBtn.transform.Find("Label").GetComponent<UILabel>().text = string.Format(_GetTextName(90300870), data.PayMoney / 100f);
        UIBindData.AddData(buyBtn, data);
        UIEventListener.Get(buyBtn).onClick = _BuyBtnOnClick;
    }

    private void _BuyBtnOnClick(GameObject go)
    {
        SoundManager.Instance.PlayBtnScrollOpenSound();
        SdkManagerNew.Instance.RequestChargeListByPayData((PayData)UIBindData.GetData(go));
    }
}
