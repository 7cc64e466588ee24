namespace Com.Game.Module
{
    /// <summary>
    /// 平台相关的键值: 第三方渠道号(GetThirdChannel的返回值)和登录时上报的注册方式
    /// </summary>
    public static class PlatformKey
    {
        /// <summary>
        /// 渠道号; 没有sdk时GetThirdChannel返回0, 不与任何渠道相同
        /// </summary>
        public enum PlatformChannel
        {
            Appstore = 1,
            YY = 2,
        }

        /// <summary>
        /// 注册方式, 作为登录类型发给服务器, 与ViRPCLoginType的登录类型取值一致
        /// </summary>
        public enum RegistType
        {
            RegistType_TOURIST = (int)ViRPCLoginType.LOGIN_TOURISTS,
            RegistType_SDK = (int)ViRPCLoginType.LOGIN_MI,
        }
    }
}
