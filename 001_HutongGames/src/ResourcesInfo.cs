using System.Xml.Serialization;

using UnityEngine;

using Hotfix_LT;

public class ResourcesInfo : iMemoryEventInterface
{
	public static readonly string ResourcesInfoPrefabName   = "ResourcesInfo";
	public static readonly string ResourcesInfoAssetBundleName   = "ResourcesInfo";

}
