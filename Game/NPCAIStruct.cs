/*
 * NPC AI settings record: a private type and threat standard, then shout ranges, action and state
 * masks, an auto-attack spell key and sixteen reserve ints.
 */
using UnityEngine;
using System.Runtime.InteropServices;

/// <summary>
/// Sequential layout keeps the declared field order in memory, so moving or removing any field,
/// reserves included, shifts every later offset.
/// </summary>
[StructLayout(LayoutKind.Sequential)]
public struct NPCAIStruct
{
    private ViEnum32<NPCAIType> Type;
	private int ThreatStandard;
	public int ShoutRange;
	public ViMask32<NPCAIActionMask> AIActionMask;
	public ViMask32<ActionStateMask> ActionStateMask;
	public int ShoutDemonstrateRange;
	public ViForeignKey32<AutoAttackStructView> AutoAttackSpell;
	public int Reserve_4;
	public int Reserve_5;
	public int Reserve_6;
	public int Reserve_7;
	public int Reserve_8;
	public int Reserve_9;
	public int Reserve_10;
	public int Reserve_11;
	public int Reserve_12;
	public int Reserve_13;
	public int Reserve_14;
	public int Reserve_15;
	public int Reserve_16;
	public int Reserve_17;
	public int Reserve_18;
	public int Reserve_19;
}
