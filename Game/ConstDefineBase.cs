/// <summary>
/// 登录时上报的渠道号(SdkMgrBase.GetChannel)
/// </summary>
public class ConstDefineBase
{
    /// <summary>
    /// The numbers are not known; they follow EThirdChannel, the client's own channel numbering.
    /// </summary>
    public enum SdkChannel
    {
        UC = EThirdChannel.EThirdChannel_UC,
    }
}
