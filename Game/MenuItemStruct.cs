using System;
// 菜单内容,队伍菜单的接口控制。
public class MenuItemStruct : ViSealedData
{
    //Base
    public int GroupID;//菜单组编号
    public ViEnum32<WndModuleDefine.WNDMODULE> Type;//菜单类型
    public string Icon;//菜单图标
}
