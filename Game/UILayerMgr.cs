/*
 * Assigns rendering depths to UI windows so that modules in higher layer bands draw above lower
 * ones. GetLayerType sorts each module into one of seven bands. AddLayerDepth gives a newly opened
 * module a depth one step above the highest depth already recorded in its band, or one step above
 * the band base when the band is empty, and records it. RestoreLayerDepth removes that record when
 * the module closes, so the next module in that band stacks above whatever is left.
 * GetHadSetLayerDepth reads a recorded value without changing anything, and all state lives in one
 * lazily created instance.
 */
using System.Collections.Generic;

public class UILayerMgr
{
    /// <summary>
    /// Bands from lowest to highest. GetLayerType never returns none, because any module it does
    /// not list falls into window.
    /// </summary>
    enum UILayerType
    {
        none = 0,
        window,
        firstTip,
        secondTip,
        thirdTip,
        fourthTip,
        guide,
        top,
    }

    /// <summary>
    /// Created on first access through Ins and never replaced, so recorded depths last as long as
    /// the process.
    /// </summary>
    static UILayerMgr _ins;
    /// <summary>
    /// Base depth per band. The window band starts at 0, and the other bands start at 1000 and are
    /// spaced 200 apart. The first module in a band gets base + 20, e.g. firstTip gives 1020.
    /// </summary>
    int _windowUI;
    int _firstTipUI = 1000;
    int _secondTipUI = 1200;
    int _thirdTipUI = 1400;
    int _fourthTipUI = 1600;
    int _guideUI = 1800;
    int _topUI = 2000;

    /// <summary>
    /// Step between modules stacked in the same band, and the offset of the first module above its
    /// band base.
    /// </summary>
    private readonly int _gapDepth = 20;
    /// <summary>
    /// Open modules and the depth each one was given. The highest value per band decides the next
    /// depth in that band.
    /// </summary>
    Dictionary<WndModuleDefine.WNDMODULE, int> _depthDic = new Dictionary<WndModuleDefine.WNDMODULE, int>();
    int[] _lastDepths = new int[7];
    UILayerType[] _lastType = new UILayerType[] { UILayerType.window, UILayerType.firstTip, UILayerType.secondTip, UILayerType.thirdTip, UILayerType.fourthTip, UILayerType.guide, UILayerType.top };

    public static UILayerMgr Ins
    {
        get
        {
            if (_ins == null) { _ins = new UILayerMgr(); }
            return _ins;
        }
    }

    public int GetHadSetLayerDepth(string moduleName)   // 获取已经设置层级深度（不会增加，用于有些界面在已经生成情况下重新设置子UI深度）
    {
        return GetHadSetLayerDepth(AllWndInstance.Instance.GetWndModuleEnum(moduleName));
    }

    /// <summary>
    /// Returns 0 when the module has no recorded depth, and never records one.
    /// </summary>
    public int GetHadSetLayerDepth(WndModuleDefine.WNDMODULE module)    // 获取已经设置层级深度（不会增加，用于有些界面在已经生成情况下重新设置子UI深度）
    {
        int depth = 0;
        if (_depthDic.ContainsKey(module))
        {
            _depthDic.TryGetValue(module, out depth);
        }

        return depth;
    }

    public int GetLayerDepth(string moduleName)
    {
        return GetLayerDepth(AllWndInstance.Instance.GetWndModuleEnum(moduleName));
    }

    /// <summary>
    /// Each call computes a new depth, so pair it with RestoreLayerDepth when the window closes.
    /// Otherwise the entry stays and later modules in the band keep stacking above it.
    /// </summary>
    public int GetLayerDepth(WndModuleDefine.WNDMODULE module)
    {
        return AddLayerDepth(module);
    }

    public void RestoreLayerDepth(string moduleName)
    {
        RestoreLayerDepth(AllWndInstance.Instance.GetWndModuleEnum(moduleName));
    }

    /// <summary>
    /// Dropping the entry lets the band's next depth fall back to its remaining maximum. A module
    /// with no entry is ignored.
    /// </summary>
    public void RestoreLayerDepth(WndModuleDefine.WNDMODULE module)
    {
        ReduceLayerDepth(module);
    }

    private int AddLayerDepth(string moduleName)
    {
        return AddLayerDepth(AllWndInstance.Instance.GetWndModuleEnum(moduleName));
    }

    // 寻找层深
    private int AddLayerDepth(WndModuleDefine.WNDMODULE module)
    {
        // -1 means no module of this band is recorded yet. It is below any stored depth, since
        // every stored depth is at least 20.
        int depth = -1;
        UILayerType cuType = GetLayerType(module);
        UILayerType type;
        // Scans every recorded module for the highest depth in the same band, e.g. window entries
        // at 20 and 40 give 40.
        foreach (var item in _depthDic)
        {
            type = GetLayerType(item.Key);
            if (type == cuType && item.Value > depth) { depth = item.Value; }
        }
    
        // Stacks one step above that maximum, so 40 becomes 60. A module that is already recorded
        // keeps its stored depth, while the returned value is still one step above the band
        // maximum.
        if (depth != -1)
        {
            depth += _gapDepth;
            if (!_depthDic.ContainsKey(module))
            {
                _depthDic.Add(module, depth);
            }
            return depth;
        }
    
        // The band is empty, so start one step above its base, e.g. guide gives 1800 + 20 = 1820.
        switch (cuType)
        {
            case UILayerType.window:
                depth = _windowUI + _gapDepth;
                break;
            case UILayerType.firstTip:
                depth = _firstTipUI + _gapDepth;
                break;
            case UILayerType.secondTip:
                depth = _secondTipUI + _gapDepth;
                break;
            case UILayerType.thirdTip:
                depth = _thirdTipUI + _gapDepth;
                break;
            case UILayerType.fourthTip:
                depth = _fourthTipUI + _gapDepth;
                break;
            case UILayerType.guide:
                depth = _guideUI + _gapDepth;
                break;
            case UILayerType.top:
                depth = _topUI + _gapDepth;
                break;
            default:
                break;
        }
        if (!_depthDic.ContainsKey(module))
        {
            _depthDic.Add(module, depth);
        }
        return depth;
    }

    private void ReduceLayerDepth(string moduleName)
    {
        ReduceLayerDepth(AllWndInstance.Instance.GetWndModuleEnum(moduleName));
    }

    private void ReduceLayerDepth(WndModuleDefine.WNDMODULE module)
    {
        if (_depthDic.ContainsKey(module))
        {
            _depthDic.Remove(module);
        }
    }


    /// <summary>
    /// Fixed table mapping modules to bands. Any module not listed here is treated as a plain
    /// window.
    /// </summary>
    UILayerType GetLayerType(WndModuleDefine.WNDMODULE module)
    {
        UILayerType type = UILayerType.none;
        switch (module)
        {
            case WndModuleDefine.WNDMODULE.WND_ResourceLoad:
            case WndModuleDefine.WNDMODULE.WND_Waiting:
            case WndModuleDefine.WNDMODULE.WND_SystemMessage:
            case WndModuleDefine.WNDMODULE.WND_COMMOMTIP:
            case WndModuleDefine.WNDMODULE.WND_ReconnectConfirmWnd:
                type = UILayerType.top;
                break;

            case WndModuleDefine.WNDMODULE.WND_MessageTip:
            case WndModuleDefine.WNDMODULE.WND_SCENCETITLE:
            case WndModuleDefine.WNDMODULE.WND_Guide:
            case WndModuleDefine.WNDMODULE.WND_DialogGuide:
            case WndModuleDefine.WNDMODULE.WND_BossShow:
            case WndModuleDefine.WNDMODULE.WND_UISkyMonsterCommandWnd:
                type = UILayerType.guide;
                break;

            case WndModuleDefine.WNDMODULE.WND_TouchNotice:
            case WndModuleDefine.WNDMODULE.WND_DIALOG:
            case WndModuleDefine.WNDMODULE.WND_PowerUp:
                type = UILayerType.fourthTip;
                break;

            case WndModuleDefine.WNDMODULE.WND_ItemData:
                type = UILayerType.thirdTip;
                break;
            case WndModuleDefine.WNDMODULE.WND_ShowReward:
            case WndModuleDefine.WNDMODULE.WND_PlayerLevelUp:
            case WndModuleDefine.WNDMODULE.WND_MailData:
                type = UILayerType.secondTip;
                break;

            case WndModuleDefine.WNDMODULE.WND_STAR_UP:
            case WndModuleDefine.WNDMODULE.WND_PLAYERSET:
            case WndModuleDefine.WNDMODULE.WND_HEROBASICINFO:
            case WndModuleDefine.WNDMODULE.WND_GetStoryTreasureBox:
            case WndModuleDefine.WNDMODULE.WND_EnemyInfo:
            case WndModuleDefine.WNDMODULE.WND_SaoDang:
            case WndModuleDefine.WNDMODULE.WND_Buy:
            case WndModuleDefine.WNDMODULE.WND_ShowBattleResult:
            case WndModuleDefine.WNDMODULE.WND_ShowBattleResultData:
            case WndModuleDefine.WNDMODULE.WND_ARENARECORD:
            case WndModuleDefine.WNDMODULE.WND_ARENARULE:
            case WndModuleDefine.WNDMODULE.WND_ARENAREWARDNEW:
            case WndModuleDefine.WNDMODULE.WND_ItemSourceWnd:
            case WndModuleDefine.WNDMODULE.WND_CALLBOARD:
            case WndModuleDefine.WNDMODULE.WND_Mail:
                type = UILayerType.firstTip;
                break;

            default:
                type = UILayerType.window;
                break;
        }

        return type;
    }
}
