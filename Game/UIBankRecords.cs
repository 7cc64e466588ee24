/*
 * Rebuilds the exchange-record list from UIBankBusiness.ExchangeDetail each time SetData is
 * called: an empty history shows only the empty tip, otherwise old rows are destroyed and one row
 * per record is cloned from ChileTemp. Each row's labels are found by child name and filled with
 * diamonds spent, coins, exp and, for crits, a gradient-colored multiplier.
 */
using UnityEngine;

public class UIBankRecords : MonoBehaviour
{
    public UIDragPanelOptimise DragPanel;                        //兑换列表
    public GameObject goEmptyTip;                   //列表无记录时的提示标签
    public GameObject ChileTemp;
    public Transform ChildParent;

    private GameObject gochild;
    private UILabel lblZS;                          //钻石
    private UILabel lblGold;                           //金币
    private UILabel lblExp;                            //经验
    private UILabel lblBaoJi;                   //暴击倍数

    public void SetData()
    {
        if (UIDataMgr.Ins.BankBusiness.ExchangeDetail.Count == 0)
        {
            goEmptyTip.SetActive(true);
        }
        else
        {
            goEmptyTip.SetActive(false);

            SetList();
        }
    }

    void SetList()
    {
        for (int i = 0; i < ChildParent.transform.childCount; i++)
        {
            // Unity defers Destroy to the end of the frame, so childCount stays fixed during this
            // loop and every old row is queued for removal.
            GameObject.Destroy(ChildParent.transform.GetChild(i).gameObject);
        }
        for (int i = 0; i < UIDataMgr.Ins.BankBusiness.ExchangeDetail.Count; i++)
        {
            gochild = GameObject.Instantiate(ChileTemp) as GameObject;
            gochild.transform.SetParent(ChildParent.transform);
            gochild.transform.localScale = Vector3.one;
            // Rows stack 40 units apart downward: record 0, the newest, at y 0, record 2 at y -80.
            gochild.transform.localPosition = new Vector3(0, i * -40);
            OnRefreshItemCallback(gochild, UIDataMgr.Ins.BankBusiness.ExchangeDetail[i]);
        }
    }

    //递显列表
    void OnRefreshItemCallback(GameObject go, BankRewardInfoProperty dataElement)
    {
        // The row prefab needs children named lblZS, lblJB, lblExp and lblBaoJi; these fields are
        // overwritten per row and hold only the last one.
        lblZS = go.transform.Find("lblZS").GetComponent<UILabel>();
        lblGold = go.transform.Find("lblJB").GetComponent<UILabel>();
        lblExp = go.transform.Find("lblExp").GetComponent<UILabel>();
        lblBaoJi = go.transform.Find("lblBaoJi").GetComponent<UILabel>();

        UICommon.SetLabEffectByType(lblZS, LabType.ZuanShi);
        UICommon.SetLabEffectByType(lblGold, LabType.JinBiGold);
        UICommon.SetLabEffectByType(lblExp, LabType.Exp);

        lblZS.text = dataElement.ConsumeDiamond.ToString();//钻石
        lblGold.text = dataElement.GainCoin.ToString();//金币
        lblExp.text = dataElement.GainExp.ToString();//经验
        lblBaoJi.transform.localScale = Vector3.one;
        lblBaoJi.text = UICommon.GetTextName(71) + "X" + dataElement.CritRate;//暴击倍数

        // A rate of 1 or less means no crit, so the multiplier label is hidden.
        if (dataElement.CritRate > 1)//是暴击
        {
            lblBaoJi.gameObject.SetActive(true);
            GetLabelColor(lblBaoJi, dataElement.CritRate);
        }
        else
        {
            lblBaoJi.gameObject.SetActive(false);
        }
    }

    //暴击渐变色设置
    void GetLabelColor(UILabel label, int CritRate)
    {
        label.applyGradient = true;
        switch (CritRate)
        {
            case 2: label.gradientTop = new Color(233 / 255f, 203 / 255f, 71 / 255f);
                label.gradientBottom = new Color(255 / 255f, 243 / 255f, 142 / 255f); break;
            case 3: label.gradientTop = new Color(234 / 255f, 78 / 255f, 216 / 255f);
                label.gradientBottom = new Color(255 / 255f, 153 / 255f, 247 / 255f); break;
            case 4: label.gradientTop = new Color(252 / 255f, 82 / 255f, 86 / 255f);
                label.gradientBottom = new Color(254 / 255f, 144 / 255f, 150 / 255f); break;
            case 5: label.gradientTop = new Color(255 / 255f, 108 / 255f, 21 / 255f);
                label.gradientBottom = new Color(255 / 255f, 189 / 255f, 36 / 255f); break;
            // Unlike the copy in UIBankComp, the default case leaves applyGradient on.
            default: break;
        }
    }
}
