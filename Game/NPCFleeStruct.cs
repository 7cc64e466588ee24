/*
 * Flee settings: an HP percentage range and an event mask, then range, duration, span, speed and
 * five reserve ints.
 */
using UnityEngine;
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential)]
public struct NPCFleeStruct
{
	public ViValueRange HPPerc;
	/// <summary>
	/// Holds NPCAIEventMask bits, so several events can be set together.
	/// </summary>
	public ViMask32<NPCAIEventMask> EventMask;
	public int Range;
	public int Duration;
	public int Span;
	public int Speed;
	public int Reserve_0;
	public int Reserve_1;
	public int Reserve_2;
	public int Reserve_3;
	public int Reserve_4;
}
