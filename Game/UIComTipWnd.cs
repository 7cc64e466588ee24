/*
 * Holds the data for the common confirm dialog and the window controller that opens it.
 * CommonTipStruct carries texts, button count, callbacks and the close type. Its constructor takes
 * the default button and title texts from the UI text table when that table is loaded, and from
 * fixed strings otherwise. UIComTipWnd finds or adds the UIComTipCpt on the "Anchors" child and
 * forwards data and calls to it.
 */
using System;
using System.Xml.Serialization;
using UnityEngine;

public class CommonTipStruct
{
    /// <summary>
    /// 0 hides both buttons, 1 shows only OK, and any other value shows both.
    /// </summary>
    public int BtnNum = 2;
    private int _contentId = 0;
    private string _content;

    public string OkName;
    public string CloseName;
    public string Tittle;

    public UIDelegate.Dele OnCancle;
    public UIDelegate.Dele OnOk;
    public UIDelegate.Dele OnClose;
    public UIDelegate.Dele OnCheck;

    public CloseWndType CloseWndType;
    
    public UIDelegate.Dele OnWaitForCloseCallback;
    public bool ShowCloseBtn = true;

    public CommonTipStruct()
    {
        if (ViSealedDB<UITextStruct>.QueryDataLoadState())
        {
            OkName = _GetTextName(183);// "确定";
            CloseName = _GetTextName(184);// "取消";
            Tittle = _GetTextName(15024);//"提示";
        }
        else
        {
            OkName = "确定";
            CloseName = "取消";
            Tittle = "提示";
        }
    }

    public int ContentId
    {
        set
        {
            // A nonzero id loads the content from the text table. From then on the Content setter
            // ignores assigned text, whichever of the two is set first. Setting 0 keeps the loaded
            // text but lets Content be assigned again.
            _contentId = value;
            if (_contentId != 0)
            {
                _content = _GetTextName(_contentId);
            }
        }
    }
    
    public String Content
    {
        get
        {
            return _content;
        }
        set
        {
            if (_contentId == 0)
            {
                _content = value;
            }
        }
    }

    private string _GetTextName(int id)
    {
        return ViSealedDB<UITextStruct>.Data(id).Name;
    }
}
public class UIComTipWnd : ViewController 
{
    private UIComTipCpt _comp;

    public UIComTipWnd(WndModuleDefine.WNDMODULE model, string wndName, string prefabName) : base(model, wndName, prefabName){
    }

    public UIComTipCpt Comp
    {
        get { return _comp; }
    }

    // 打开小浮窗
    public override void Open()
    {
        base.Open();
    }
    
    public override void Close()
    {
        base.Close();
    }
    
    public override void AddReference()
    {
        _comp = WndRootGameobject.transform.Find("Anchors").GetComponent<UIComTipCpt>();
        if (_comp == null) 
        {
            _comp = WndRootGameobject.transform.Find("Anchors").gameObject.AddComponent<UIComTipCpt>();
        }
        AddSubPanel (_comp);
    }

    /// <summary>
    /// A non-empty content string also turns on the second label and its once-a-second refresh.
    /// </summary>
    public void SetData(CommonTipStruct data, bool autoClose = false, bool checkBox = false, string content = null)
    {
        _comp.SetData(data, autoClose, checkBox);
        if (!string.IsNullOrEmpty(content))
        {
            SetTelvarelLiData(content);
        }
    }

    public void HideBG()
    {
        _comp.HideBG();
    }
    

    public void SetTelvarelLiData(string content)
    {
        _comp.SetTelvarelLiData(content);
    }

    /// <summary>
    /// Closes without running any of the struct's callbacks.
    /// </summary>
    public void CloseWnd()
    {
        SoundManager.Instance.PlayBtnScrollCloseSound();
        cWndManager.Instance.OutCallDestoryResidentWnd(WndModuleDefine.WNDMODULE.WND_COMMOMTIP);
    }
}
