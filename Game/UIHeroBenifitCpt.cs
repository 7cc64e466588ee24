/*
 * Fills a popup about a hero's benefit. SetData stores the benefit and a hero name, and only when
 * the benefit is non-null does Init run: it writes the title (the name plus a localized suffix),
 * the benefit's localized explanation and a fixed info text, and hooks Bg/Black so that a click
 * closes the WND_HeroBenifit window.
 */
using UnityEngine;

public class UIHeroBenifitCpt : BaseSubPanelComp
{
    #region 组件

    public UILabel _nameLab;

    public UILabel _explainLab;

    public UILabel _infoLab;

    #endregion

    #region 成员变量

    private GameObject _bgGo;

    private Benefits _benefit;

    private string _name;

    #endregion

    #region 虚方法

    public override void AddReference()
    {
        base.AddReference();
    }

    public override void AddEventListener()
    {
        base.AddEventListener();

    }

    public override void RemoveEventListener()
    {
        base.RemoveEventListener();
    }

    #endregion

    #region 公开方法
    public override void Show()
    {
        base.Show();
    }

    public override void Hide()
    {
        base.Hide();
    }

    /// <summary>
    /// 设置数据
    /// </summary>
    /// <param name="benefit">数据</param>
    public void SetData(Benefits benefit, string name)
    {
        _benefit = benefit;
        _name = name;
        // With a null benefit, the labels and the close handler stay as they were.
        if (_benefit == null)
            return;

        Init();
    }

    #endregion

    #region 私有方法

    /// <summary>
    /// 初始化
    /// </summary>
    private void Init()
    {
        UIEventListener.Get(GetGo(gameObject, "Bg/Black")).onClick = OnClickClosed;
        _nameLab.text = string.Format("{0}{1}", _name, _GetTextName(15657));
        _explainLab.text = _GetTextName(_benefit.LocalID);
        _infoLab.text = _GetTextName(90014570);
    }

    /// <summary>
    /// 关闭
    /// </summary>
    /// <param name="go"></param>
    private void OnClickClosed(GameObject go)
    {
        SoundManager.Instance.PlayBtnScrollCloseSound();
        // The window manager closes the window by its module ID, rather than this component hiding
        // itself.
        cWndManager.Instance.OutCallDestoryResidentWnd(WndModuleDefine.WNDMODULE.WND_HeroBenifit, true);
    }

    #endregion
}
