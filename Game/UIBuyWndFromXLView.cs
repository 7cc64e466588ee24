/*
 * References assigned in the inspector; UIBuyWndFromXL writes to them, and LblDescs needs at least
 * two entries.
 */
using UnityEngine;

public class UIBuyWndFromXLView : MonoBehaviour {
    public GameObject BtnClose;
    public UILabel LblTitle;
    public UILabel[] LblDescs;
    public UILabel LblCostValue;
    public UITableHorizontal FirstContainerTable;
    public GameObject BtnBuy;
    public UILabel LblBtnBuy;
}
