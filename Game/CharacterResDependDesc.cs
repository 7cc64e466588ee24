/*
 * Holds a single static array of character resource descriptors, null until assigned.
 */
using UnityEngine;

public class CharacterResDependDesc
{
    public static CharacterResDepDesc[] ResDependDesc = null;
}
