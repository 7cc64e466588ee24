/*
 * Holds a shared record of the opened window module and a list of current ones.
 */
using UnityEngine;
using System.Collections.Generic;
public class PageTurnMgr
{
    public static WndModuleDefine.WNDMODULE OpenedPage;
    public static List<WndModuleDefine.WNDMODULE> CurPage = new List<WndModuleDefine.WNDMODULE>();
}
