using UnityEngine;
using HeroFantasy.Table;
using HeroFantasy.Table.Calc;

/// <summary>
/// Holds the table of character resource dependencies; it stays null until something assigns it.
/// </summary>
public class CharacterResDependDesc
{
    public static CharacterResDepDesc[] ResDependDesc = null;
}
