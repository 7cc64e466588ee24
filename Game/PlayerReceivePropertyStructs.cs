/*
 * Declares plain value structs that each carry public data fields plus two static type ids:
 * TUPLE_TYPE for a single value and TUPLE_LIST_TYPE for a list of them. The ids run without gaps
 * from 20032 to 20061. Each struct takes an even id for its single form and the next odd id for
 * its list form, so the next free pair is 20062/20063.
 */
using System;

// The PlayerReceiveProperty class stands in PlayerReceiveProperty.cs; this file holds the structs.

public struct Int8Property
{
    /// <summary>
    /// These ids are static readonly rather than const, so they cannot be used as switch case
    /// labels or attribute arguments.
    /// </summary>
    public static readonly uint TUPLE_TYPE = 20032;
    public static readonly uint TUPLE_LIST_TYPE = 20033;

    /// <summary>
    /// Assigning a struct copies it, so changing Value on a copy leaves the original unchanged.
    /// </summary>
    public sbyte Value;
}



public struct UInt8Property
{
    public static readonly uint TUPLE_TYPE = 20034;
    public static readonly uint TUPLE_LIST_TYPE = 20035;

    public byte Value;
}


public struct Int16Property
{
    public static readonly uint TUPLE_TYPE = 20036;
    public static readonly uint TUPLE_LIST_TYPE = 20037;

    public short Value;
}


public struct UInt16Property
{
    public static readonly uint TUPLE_TYPE = 20038;
    public static readonly uint TUPLE_LIST_TYPE = 20039;

    public ushort Value;
}


public struct Int32Property
{
    public static readonly uint TUPLE_TYPE = 20040;
    public static readonly uint TUPLE_LIST_TYPE = 20041;

    public int Value;
}


public struct UInt32Property
{
    public static readonly uint TUPLE_TYPE = 20042;
    public static readonly uint TUPLE_LIST_TYPE = 20043;

    public uint Value;
}


public struct Int64Property
{
    public static readonly uint TUPLE_TYPE = 20044;
    public static readonly uint TUPLE_LIST_TYPE = 20045;

    public Int64 Value;
}


public struct UInt64Property
{
    public static readonly uint TUPLE_TYPE = 20046;
    public static readonly uint TUPLE_LIST_TYPE = 20047;

    public UInt64 Value;
}


public struct FloatProperty
{
    public static readonly uint TUPLE_TYPE = 20048;
    public static readonly uint TUPLE_LIST_TYPE = 20049;

    public float Value;
}

public struct StringProperty
{
    public static readonly uint TUPLE_TYPE = 20050;
    public static readonly uint TUPLE_LIST_TYPE = 20051;

    /// <summary>
    /// In default(StringProperty), Value is null, while the numeric structs default to zero.
    /// </summary>
    public string Value;
}

public struct CreateRoleProperty
{
    public static readonly uint TUPLE_TYPE = 20052;
    public static readonly uint TUPLE_LIST_TYPE = 20053;

    public string Name;
    public int Occupation;
    public int Other;
}

public struct ChapterProperty
{
    public static readonly uint TUPLE_TYPE = 20054;
    public static readonly uint TUPLE_LIST_TYPE = 20055;
    
    public uint TemplateID;
    public sbyte GainReward;
}

public struct MissionProperty
{
    public static readonly uint TUPLE_TYPE = 20056;
    public static readonly uint TUPLE_LIST_TYPE = 20057;
    
    /// <summary>
    /// These sbyte fields hold only -128 to 127, and an unchecked cast wraps larger numbers, so
    /// (sbyte)200 gives -56.
    /// </summary>
    public sbyte Star;
    public sbyte Count;
    public sbyte BuyCount;
}

public struct ItemProperty
{
    public static readonly uint TUPLE_TYPE = 20058;
    public static readonly uint TUPLE_LIST_TYPE = 20059;
    
    public int Template;	//	道具模板
    public int StackCount;	//	堆叠数量
}

public struct SpellProperty
{
    public static readonly uint TUPLE_TYPE = 20060;
    public static readonly uint TUPLE_LIST_TYPE = 20061;
    
    /// <summary>
    /// UInt16 limits Level to the range 0 to 65535.
    /// </summary>
    public UInt16 Level;	//	等级		
}
