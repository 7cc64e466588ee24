/*
 * NPC attribute record: elite level and a home-recover flag, four reserve ints, eight base stats,
 * then damage scales, probabilities and swoon values, ending with three reserve ints.
 */
using UnityEngine;
using System.Runtime.InteropServices;

/// <summary>
/// With sequential layout the fields sit in declaration order, so inserting a field or removing a
/// reserve changes the offsets of all later fields and the size of the struct.
/// </summary>
[StructLayout(LayoutKind.Sequential)]
public struct NPCAttributeStruct
{
	public ViEnum32<NPCEliteLevel> EliteLevel;
	public ViEnum32<BoolValue> HomeRecover;
	// 保留属性 4个
	public int Reserve_0;
	public int Reserve_1;
	public int Reserve_2;
	public int Reserve_3;

	// 基本属性
	public int MaxHP;
	public int MaxSP;
	public int AttackPower;
	public int DefencePower;
	public int HitPower;
	public int DodgePower;
	public int CriticalPower;
	public int DisCriticalPower;

	// 特殊属性
	public int CriticalScale;				// 暴击伤害倍率
	public int DamageOutScale;				// 输出的伤害系数
	public int DamageInScale;				// 承受的伤害系数
	public int AttackPatchHPProbability;	// 攻击吸血概率
	public int AttackPatchHPScale;			// 攻击吸血系数（吸取血量与伤害量的百分比）
	public int AttackedReflactProbability;	// 受击反弹概率
	public int AttackedReflactScale;		// 受击反弹系数（反弹血量与伤害量的百分比）
	public int DisDieProbability;			// 死里逃生概率
	public int SwoonProbability;			// 眩晕概率
	public int SwoonDuration;				// 眩晕持续时间
	public int DisSwoonProbability;			// 免眩晕概率
	/// <summary>
	/// The trailing reserves are part of the layout, so dropping them shrinks the struct.
	/// </summary>
	public int Reserve_4;
	public int Reserve_5;
	public int Reserve_6;
}
