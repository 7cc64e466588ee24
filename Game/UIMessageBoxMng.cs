/// <summary>
/// 确认框的按钮样式: UICommon.ShowMessageBox的btnNum(UIComTipCpt里1是单按钮, 0是无按钮, 其余为确定+返回)
/// </summary>
public class UIMessageBoxMng
{
    public static class ItemType
    {
        // 确定和返回两个按钮, 供玩家选择
        public const int TYPE_CHOOSE = 2;
    }
}
