/*
 * Shows a text page such as the arena ranking rules. Init sets the title and the close handler and
 * caches the content label. SetData stores a text id and writes that text, with literal
 * backslash-n pairs turned into line breaks.
 */
using System;
using UnityEngine;

public class UIArenaRuleCpt : BaseWinPanel
{
    private UILabel ContentLab;
    private int _textId = 50001;
    
    #region 防重写
    public override void Show()
    {
        base.Show();
        cWndManager.Instance.OpenScaleWnd(this.gameObject);
    }

    public override void Hide()
    {
        base.Hide();
    }

    public override void AddReference()
    {
        base.AddReference();
        Init();
    }

    public override void AddEventListener()
    {
        base.AddEventListener();
    }

    #endregion

    private void Init()
    {
        UILabel label = GetElement<UILabel>(this.gameObject, "Background/Label");
        label.text = _GetTextName(15027); //竞技场排名规则
        GameObject closeBtn = GetGo(this.gameObject, "Background/Closed");
        UIEventListener.Get(closeBtn).onClick = OnClickClose;
        
        ContentLab = GetElement<UILabel>(this.gameObject, "Center/Items/Label");
    }

    private void FillContent()
    {
        // ContentLab is assigned in Init, so SetData has to be called after AddReference.
        ContentLab.text = _GetTextName(_textId).Replace("\\n", "\n"); 
    }

    private void OnClickClose(GameObject go)
    {
        SoundManager.Instance.PlayUISound(CommonResourceName.UISoundNames[33], 150, 1);
        cWndManager.Instance.OutCallDestoryResidentWnd(WndModuleDefine.WNDMODULE.WND_ARENARULE);
    }

    /// <summary>
    /// Called without an argument, it shows text 50001, the same entry the reward panel uses for
    /// its rules.
    /// </summary>
    public void SetData(int textId = 50001)
    {
        _textId = textId;
        FillContent();
    }
}
