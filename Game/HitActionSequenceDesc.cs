/*
 * Plain data holder with four public action sequence unit fields and an empty constructor.
 */
using UnityEngine;
using HayUtil;

public class HitActionSequenceDesc
{
    public ActionSequenceUnit Hit_1;
    public ActionSequenceUnit Hit_2;
    public ActionSequenceUnit StandardDead;
    public ActionSequenceUnit HeavyHitDead;

    public HitActionSequenceDesc() { }

}
