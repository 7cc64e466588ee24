/*
 * Answers whether a resource of a given type is available locally, checking three sources in a
 * fixed order.
 */
using UnityEngine;

public class LocalValidResourceDescSerialization
{
    /// <summary>
    /// 进本地文件检索该资源是否存在
    /// </summary>
    /// <param name="_ResMainName"></param>
    /// <param name="_ResType"></param>
    /// <returns></returns>
    public static bool VerifyLocalRes(string _ResMainName, ResType _ResType)
    {
        // Empty names and the unknown type return false without any lookup.
        if (string.IsNullOrEmpty(_ResMainName))
        {
            return false;
        }
        if (_ResType == ResType.T_UnkownType)
        {
            return false;
        }
        // 资源检索
        if (ResourceModuleAux.VerifyAssetIsInOutsideAssetBundle(_ResType, _ResMainName, false))
        {
            return true;
        }
        if (ResourceModuleAux.VerifyAssetIsInExtensionAssetBundle(_ResType, _ResMainName, false))
        {
            return true;
        }
        if (ResourceModuleAux.VerifyAssetIsInInnerPackage(_ResType, _ResMainName, false))
        {
            return true;
        }
        return false;
    }
}
