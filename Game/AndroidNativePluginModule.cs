/*
 * Wraps one Java object created from a fixed class name, which gives the game WiFi signal level,
 * app name, network type, IMSI and MAC address, shows toasts, opens a web page and checks a
 * package. Each public method first reads NativePluginIsInvalid, which goes through the lazy
 * AndroidNativePluginClass getter, so whichever method runs first creates the object and calls its
 * init. The object sits in a static field and is shared by every instance of this class. When it
 * is null, each method returns a fallback value instead of calling into Java.
 */
using UnityEngine;

public class AndroidNativePluginModule
{
    private static AndroidJavaObject mAndroidNativePluginClass = null;
    private static AndroidJavaObject AndroidNativePluginClass
    {
        get
        {
            // Creation and the init call run only while the cache is empty, so init is sent once
            // per cached object and later reads reuse it.
            if (mAndroidNativePluginClass == null)
            {
                mAndroidNativePluginClass = new AndroidJavaObject("com.hg.nativeplugin.NativeUtility");
                if (mAndroidNativePluginClass != null)
                {
                    mAndroidNativePluginClass.Call("init");
                }
            }
            return mAndroidNativePluginClass;
        }
    }
    private static bool NativePluginIsInvalid { get { return AndroidNativePluginClass == null; } }
    // 获取WIFI信号强度
    public int GetWifiSignalStrength(int numsOfLevel)
    {
        if (NativePluginIsInvalid) 
            return 0;
        // numsOfLevel is handed to the Java method unchanged, boxed in a one-element argument
        // array.
        return AndroidNativePluginClass.Call<int>("getWifiSignalLevel", new object [] {numsOfLevel});
    }


    public string GetApplicationName()
    {
        if (NativePluginIsInvalid)
            return string.Empty;
        return AndroidNativePluginClass.Call<string>("getApplicationName");
    }

    public void MakeToast(string toastText, int duration)
    {
        if (NativePluginIsInvalid)
            return;
        AndroidNativePluginClass.Call("makeToast", new object[] { toastText, duration });
    }
    public string GetNetworkType()
    {
        // The fallbacks differ: network type and IMSI return "Unknown", while the others return an
        // empty string or zero.
        if (NativePluginIsInvalid)
            return "Unknown";
        return AndroidNativePluginClass.Call<string>("getNetWorkTypeInString");
    }
    public string GetIMSI()
    {
        if (NativePluginIsInvalid)
            return "Unknown";
        return AndroidNativePluginClass.Call<string>("getIMSI");
    }
    public string GetMacAddress()
    {
        if (NativePluginIsInvalid)
            return string.Empty;
        return AndroidNativePluginClass.Call<string>("getMacAddress");
    }

    public void OpenGMSite(string appCode, string token, string viewPage, bool isDebug)
    {
        if (NativePluginIsInvalid)
            return;
        // isDebug crosses to Java as the int 1 or 0, not as a bool.
        AndroidNativePluginClass.Call("OpenGMSite", new object[] { appCode, token, viewPage, (isDebug ? 1 : 0) });
    }

    public string CheckPlugin()
    {
        if (NativePluginIsInvalid)
            return string.Empty;
        // No Java call is made when HackProcessModule.HackPackage is null or empty.
        if (string.IsNullOrEmpty(HackProcessModule.HackPackage))return string.Empty;
        string plugins = AndroidNativePluginClass.Call<string>("hasPlugins", new object[] { HackProcessModule.HackPackage });
        // The reply is read as a flag and a value joined by '&'. For "1&abc" the method returns
        // "abc", and for "0&abc" it returns empty. int.Parse throws if the part before '&' is not
        // a number.
        string[] PluginString = plugins.Split('&');
        if (int.Parse(PluginString[0]) == 1)
            return PluginString[1];
        return string.Empty;
    }
}
