using UnityEngine;
using System.Runtime.InteropServices;

/// <summary>
/// Sequential layout fixes each field's position by declaration order, including the range
/// wrappers.
/// </summary>
[StructLayout(LayoutKind.Sequential)]
public struct NPCBattleStruct
{
	// 身体半径
	public int BodyRadius;
	// 巡逻范围
	public int PatrolRange;
	// 追逐范围
	public int ChaseRange;
	// 玩家可视范围
	public int DayViewRange;
	// 展示播放间隔
	public int DemonstrateSpan;
	// 尸体消失时间
	public int CorpseTime;
	// 复活时间
	public int ReliveTime;
	// 跑速
	public int RunSpd;
	// 展示进入范围
	public int DemonstrateRangeInf;
	// 击退的范围
	public int KnockBackRange;
	// 击退的速度
	public int KnockBackSpd;
	// 攻击类型
	public ViEnum32<AttackType> AttackType;
	// 伤害类型
	public ViEnum32<DamageType> DamageType;
	// 攻击范围
	public ViValueRange AttackRange;
	// 攻击间隔
	public int ActionSpan;
	// 攻击命中时间
	public int AttackHitTime;
	// 伤害范围
	public ViValueRange DamageIn;
	/// <summary>
	/// This is the only reserve slot. Using it keeps the struct size unchanged, while appending a
	/// field grows it.
	/// </summary>
	public int Reserve_3;
}
