/*
 * Confirmation window: the static Open stores a callback and an '&'-separated content string, then
 * activates the window. AddReference, which runs when the window is built, reads those fields, so
 * SetData has to come first. The first three parts fill the highlighted description, the second
 * description and the cost label. The cost is also parsed as an integer for the YuanBao check.
 */
using UnityEngine;

public class UIBuyWndFromXL : ViewController {
    public enum eContentType {
        ZhuJi,
        Max,
    }

    public delegate void OnNotifyFunc(bool value);

    private UIBuyWndFromXLView mView;

    private eContentType mType;
    private string mContentStr;
    private string mTitleStr;

    private string mOkStr;

    private int mCostValue;

    private OnNotifyFunc mNotifyFunc;

	public UIBuyWndFromXL(WndModuleDefine.WNDMODULE model, string wndName, string prefabName)
        :base(model,wndName,prefabName)
	{
	}

    public override void AddReference()
    {
        base.AddReference();

        mView = WndRootGameobject.transform.Find("Anchors").GetComponent<UIBuyWndFromXLView>();

        mView.LblTitle.text = mTitleStr;

        string[] str_array = mContentStr.Split('&');
        // With fewer than three parts, the method returns before wiring the buy and close buttons.
        if (str_array.Length < 3) {
            HayUtil.Debug.LogError("UIBuyWndFromXL, str_array.Length < 3");
            return;
        }
        mView.LblDescs[0].text = "[ffe8ca]" + str_array[0] + "[-]";
        mView.LblDescs[1].text = str_array[1];
        // The third part is both shown here and parsed below; text that is not an integer makes
        // Convert.ToInt32 throw.
        mView.LblCostValue.text = str_array[2];
        // 花费值
        mCostValue = System.Convert.ToInt32(str_array[2]);
        mView.FirstContainerTable.repositionNow = true;

        UIEventListener.Get(mView.BtnBuy).onClick = OnBtnBuyClick;
        // A null or empty ok_str falls back to text 183.
        if (string.IsNullOrEmpty(mOkStr)) {
            mView.LblBtnBuy.text = UICommon.GetTextName(183);
        }
        else {
            mView.LblBtnBuy.text = mOkStr;
        }
        UIEventListener.Get(mView.BtnClose).onClick = OnBtnCloseClick;
    }

    private void OnBtnCloseClick(GameObject go) {
        SoundManager.Instance.PlayBtnScrollCloseSound();
        cWndManager.Instance.OutCallDestoryResidentWnd(WndModuleDefine.WNDMODULE.WND_BuyFromXL, true);
    }

    private void OnBtnBuyClick(GameObject go) {
        if (mCostValue > Player.LocalPlayer.YuanBao)
        {
            SoundManager.Instance.PlayButtonClickSound();
            UICommon.ShowMessage(UICommon.GetTextName(287));
            return;
        }
        // The callback fires at most once per SetData because it is cleared after the call; this
        // handler does not close the window.
        if (mNotifyFunc != null) {
            mNotifyFunc(true);
            mNotifyFunc = null;
        }
    }

    public void SetData(OnNotifyFunc func,eContentType type,string content_str,string title_str = "",string ok_str = "") {
        mNotifyFunc = func;
        mType = type;
        mContentStr = content_str;
        mTitleStr = title_str;
        mOkStr = ok_str;
    }

    public static void Open(OnNotifyFunc func, eContentType type, string content_str, string title_str = "", string ok_str = "") {
        AllWndInstance.Instance.BuyWndFromXL.SetData(func, type, content_str, title_str, ok_str);
        cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_BuyFromXL);
    }
}
