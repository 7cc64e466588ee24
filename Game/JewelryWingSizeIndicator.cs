/*
 * Three size steps, S, M and L, numbered 0 to 2.
 */
using UnityEngine;

public enum JewelryWingSizeIndicator
{
	Size_S,
	Size_M,
	Size_L,
}
