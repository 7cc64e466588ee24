/// <summary>
/// Android桥的公共部分：按类名调用Java静态方法。这里是没有SDK的设备(没有Java层)：
/// 调用什么也不做，返回false或空串，HasSdk因而为false
/// </summary>
public abstract class AndroidCommondComp : SdkMgrComp
{
    protected abstract string ClassName { get; }

    protected void CallRawSdkApi(string method, string[] args)
    {
        CallRawSdkApiReturnStringWithClass(ClassName, method, args);
    }

    protected bool CallRawSdkApiReturnBool(string method, string[] args)
    {
        return CallRawSdkApiReturnStringWithClass(ClassName, method, args) == "true";
    }

    protected string CallRawSdkApiReturnString(string method, string[] args)
    {
        return CallRawSdkApiReturnStringWithClass(ClassName, method, args);
    }

    /// <summary>
    /// 没有Java层时找不到className，返回空串
    /// </summary>
    protected string CallRawSdkApiReturnStringWithClass(string className, string method, string[] args)
    {
        return string.Empty;
    }
}
