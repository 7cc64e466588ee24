/*
 * Eight package filters numbered 0 to 7; PackageShowTypeMax, at 8, counts them.
 */
using UnityEngine;

public enum PackageShowTypeEnum
{
	All,
	Equip,
	Servant_Clip,
	Equip_Clip,
	Arifact_Clip,
	Consunmables,
	MateStuff,
	MateStuff_Chip,
	PackageShowTypeMax,
}
