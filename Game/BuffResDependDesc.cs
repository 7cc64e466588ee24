/*
 * Holds a single static BuffResDepDesc array, which is null until assigned elsewhere.
 */
using UnityEngine;

public class BuffResDependDesc
{
    public static BuffResDepDesc[] ResDependDesc = null;
}
