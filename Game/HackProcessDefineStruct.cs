/*
 * A sealed data record holding two strings, a package name and an application name, and no logic.
 */
using UnityEngine;
//------------------------------------------------------------------------
public class HackProcessDefineStruct : ViSealedData
{
    public string PackageName;      // 进程名称
    public string ApplicationName;  // 程序名
}
