/*
 * Three tip kinds declared on one line and numbered 0 to 2.
 */
using UnityEngine;

public enum MesTipType
{
    JueDou,HaoYou,ZuDui
}
