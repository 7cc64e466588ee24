/*
 * Keeps two static name constants, both the same string, for the prefab and the asset bundle.
 */
using System.Xml.Serialization;

using UnityEngine;


public class ResourcesInfo : iMemoryEventInterface
{
	public static readonly string ResourcesInfoPrefabName   = "ResourcesInfo";
	public static readonly string ResourcesInfoAssetBundleName   = "ResourcesInfo";

}
