/*
 * Shows a short tip text for one second, then passes the type and param given with it to
 * OnCloseCallBack and destroys its resident window.
 */
using UnityEngine;

public class UIDigTreasureInfoComponent : BaseSubPanelComp
{
    private GameObject _tip;
    private UILabel _label;
    public CloseCallBack OnCloseCallBack;

    private int _type;
    private int _param;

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

        _tip = transform.Find("AnchorCenter/Tip").gameObject;
        _label = transform.Find("AnchorCenter/Tip/Label").GetComponent<UILabel>();
    }

    public override void AddEventListener()
    {
        base.AddEventListener();
    

    }

    public override void RemoveEventListener()
    {
        base.RemoveEventListener();

    }

    public void SetData(string data, int type, int param)
    {
        cWndManager.Instance.OpenScaleWnd(_tip);
        _label.text = data;
        _type = type;
        _param = param;
        // Invoke calls _Close by name after one second of scaled game time; a second SetData
        // before then schedules another call.
        Invoke("_Close", 1f);
    }

    private void _Close()
    {
        if (OnCloseCallBack != null)
        {
            // The callback receives the type and param stored by the most recent SetData.
            OnCloseCallBack(_type, _param);
        }
        cWndManager.Instance.OutCallDestoryResidentWnd(WndModuleDefine.WNDMODULE.WND_DigTreasureInfo, true);
    }

    private void _TipBtnOnClick(GameObject go)
    {
        _Close();
    }

    public delegate void CloseCallBack(int type, int param);
}
