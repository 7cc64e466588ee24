/*
 * AttributeUpData with one more integer, AttributePlusValue2, starting at 0.
 */
using UnityEngine;
using ProtoBuf;


public class WeaponAttributeUpData: AttributeUpData
{
    public int AttributePlusValue2 = 0;
}
