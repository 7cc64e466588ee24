namespace CSharpUtility
{
    /// <summary>
    /// 通用日志: 交给HayUtil.Debug输出, 受其开关控制
    /// </summary>
    public static class DLog
    {
        public static void Log(object message)
        {
            HayUtil.Debug.Log(message);
        }
    }
}
