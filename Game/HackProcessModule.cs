/*
 * Init fills static state from the definition table: a package-to-application lookup and an
 * ampersand-joined package list that HackPackage returns.
 */
using System.Collections.Generic;

public class HackProcessModule
{
    private const char mLinkToke = '&';

    static Dictionary<string, string> mPackageNameToApplicationNameDict = new Dictionary<string, string>();
    static string mPackageTotalName = string.Empty;    
    public static void Init()
    {
        List<HackProcessDefineStruct> iList = ViSealedDB<HackProcessDefineStruct>.Datas;
        if (iList.Count == 0){ 
            return; 
        }
        
        foreach (HackProcessDefineStruct iHack in iList)
        {
            // A duplicate package name keeps its first application name and appears only once in
            // the joined string.
            if (!mPackageNameToApplicationNameDict.ContainsKey(iHack.PackageName))
            {
                mPackageNameToApplicationNameDict.Add(iHack.PackageName, iHack.ApplicationName);
                // Each name is prefixed with the separator, so packages "a" and "b" give "&a&b",
                // with a leading ampersand.
                mPackageTotalName += (mLinkToke + iHack.PackageName);
            }
        }


    }

    public static string HackPackage { get { return mPackageTotalName; } }
}
