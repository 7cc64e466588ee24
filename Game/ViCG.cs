/// <summary>
/// 界面打开方式的常量
/// </summary>
public class ViCG
{
    public class WindowState
    {
        /// <summary>
        /// 从商店购买灵石: 商店出售的是1级灵石, 购买窗口按该等级查表
        /// </summary>
        public const int STORE_BUY = 1;
    }
}
