/*
 * Attribute data plus an extra integer, AttributePlusValue, that upgrade widgets display.
 */
using UnityEngine;

public class AttributeUpData : AttrbuiteData
{
    public int AttributePlusValue;
}
