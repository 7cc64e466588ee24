/*
 * Calls static Java methods for Android platform glue. Each call logs the class and method names,
 * opens an AndroidJavaClass for the target class, and invokes the static method with the given
 * arguments. The class handle is disposed when the using block ends. Subclasses override ClassName
 * to choose the Java class; the string variant can also name a class explicitly.
 */
using UnityEngine;

/// <summary>
/// 安卓渠道的公共部分: 以ClassName指定的java类调用平台的静态函数
/// </summary>
public class AndroidCommondComp : SdkMgrComp
{
    /// <summary>
    /// 承接调用的java类的完整类名
    /// </summary>
    protected virtual string ClassName
    {
        get { return string.Empty; }
    }

    protected void CallRawSdkApi(string api_name, params object[] args)
    {
        Debug.Log("Unity3D CallRawSdkApi " + ClassName + " " + api_name);
        using (AndroidJavaClass cls = new AndroidJavaClass(ClassName))
        {
            cls.CallStatic(api_name, args);
        }
    }

    protected string CallRawSdkApiReturnString(string api_name, params object[] args)
    {
        return CallRawSdkApiReturnStringWithClass(ClassName, api_name, args);
    }

    /// <summary>
    /// Lets a caller reach a Java class other than ClassName; CallRawSdkApiReturnString passes
    /// ClassName here.
    /// </summary>
    protected string CallRawSdkApiReturnStringWithClass(string class_name, string api_name, params object[] args)
    {
        Debug.Log("Unity3D CallRawSdkApiReturnString " + class_name + " " + api_name);
        using (AndroidJavaClass cls = new AndroidJavaClass(class_name))
        {
            return cls.CallStatic<string>(api_name, args);
        }
    }

    protected bool CallRawSdkApiReturnBool(string api_name, params object[] args)
    {
        Debug.Log("Unity3D CallRawSdkApiReturnBool " + ClassName + " " + api_name);
        using (AndroidJavaClass cls = new AndroidJavaClass(ClassName))
        {
            return cls.CallStatic<bool>(api_name, args);
        }
    }
}
