/*
 * Two lucky wheel button kinds: normal is 0 and elite is 1.
 */
using UnityEngine;

public enum LuckyWheelBtnType 
{
    NORMAL,
    ELITE,
}
