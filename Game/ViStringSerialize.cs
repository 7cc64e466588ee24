/*
 * Converts between strings and the game's numeric types in both directions. The Read overloads
 * parse a string with System.Convert into bool, each signed and unsigned integer width, float and
 * double. Each Enc variant is filled by parsing the matching primitive first and then applying an
 * explicit cast. The PrintTo overloads append a single value, or every element of a list, onto a
 * string passed by ref, so successive calls build up one line of text. No Read overload catches
 * exceptions, so malformed or out-of-range text surfaces as a FormatException or OverflowException
 * from Convert.
 */
using System;



using System.Collections.Generic;

public static class ViStringSerialize
{
	#region string convert
	/// <summary>
	/// Convert.ToBoolean accepts only "True" or "False" in any letter case, ignoring surrounding
	/// white space. Text such as "1" or "yes" throws FormatException, and a null string yields
	/// false.
	/// </summary>
	public static void Read(
		this string strValue, 
		out bool value
        )
	{
		value = System.Convert.ToBoolean(strValue);
	}

	/// <summary>
	/// A null string yields 0, and text outside -128..127, such as "200", throws OverflowException
	/// instead of wrapping.
	/// </summary>
	public static void Read(
		this string strValue, 
		out sbyte value
        )
	{
		value = System.Convert.ToSByte(strValue);
	}

	/// <summary>
	/// The text is range-checked as an sbyte before the cast, so "200" fails here exactly as it
	/// does for a plain sbyte rather than producing an out-of-range EncInt8.
	/// </summary>
	public static void Read(
		this string strValue, 
		out EncInt8 value
        )
	{
		value = (EncInt8)System.Convert.ToSByte(strValue);
	}

	public static void Read(
		this string strValue, 
		out byte value
        )
	{
		value = System.Convert.ToByte(strValue);
	}

	/// <summary>
	/// Parsing goes through ToByte, so negative text such as "-1" throws OverflowException before
	/// the cast to EncUInt8 is reached.
	/// </summary>
	public static void Read(
		this string strValue, 
		out EncUInt8 value
        )
	{
		value = (EncUInt8)System.Convert.ToByte(strValue);
	}

	public static void Read(
		this string strValue, 
		out short value
        )
	{
		value = System.Convert.ToInt16(strValue);
	}

	public static void Read(
		this string strValue, 
		out EncInt16 value
        )
	{
		value = (EncInt16)System.Convert.ToInt16(strValue);
	}

	public static void Read(
		this string strValue, 
		out ushort value
        )
	{
		value = System.Convert.ToUInt16(strValue);
	}

	public static void Read(
		this string strValue, 
		out EncUInt16 value
        )
	{
		value = (EncUInt16)System.Convert.ToUInt16(strValue);
	}

	/// <summary>
	/// Parsing uses the current thread culture's number format. A null string gives 0, and a
	/// decimal such as "1.5" throws FormatException rather than being truncated to 1.
	/// </summary>
	public static void Read(
		this string strValue, 
		out int value
        )
	{
        value = System.Convert.ToInt32(strValue);
	}

	public static void Read(
		this string strValue, 
		out EncInt32 value
        )
	{
		value = (EncInt32)System.Convert.ToInt32(strValue);
	}

	public static void Read(
		this string strValue, 
		out uint value
        )
	{
		value = System.Convert.ToUInt32(strValue);
	}

	public static void Read(
		this string strValue, 
		out EncUInt32 value
        )
	{
		value = (EncUInt32)System.Convert.ToUInt32(strValue);
	}

	public static void Read(
		this string strValue, 
		out long value
        )
	{
		value = System.Convert.ToInt64(strValue);
	}

	public static void Read(
		this string strValue, 
		out EncInt64 value
        )
	{
		value = (EncInt64)System.Convert.ToInt64(strValue);
	}

	/// <summary>
	/// Values from 0 up to 18446744073709551615 parse; anything larger, or a negative number such
	/// as "-1", throws OverflowException.
	/// </summary>
	public static void Read(
		this string strValue, 
		out ulong value
        )
	{
		value = System.Convert.ToUInt64(strValue);
	}

	public static void Read(
		this string strValue, 
		out EncUInt64 value
        )
	{
		value = (EncUInt64)System.Convert.ToUInt64(strValue);
	}

	/// <summary>
	/// Float text is read with the current culture, so which character acts as the decimal
	/// separator depends on the culture of the thread making the call.
	/// </summary>
	public static void Read(
		this string strValue, 
		out float value
        )
	{
		value = System.Convert.ToSingle(strValue);
	}

	/// <summary>
	/// The value passes through float parsing first, so any rounding to single precision has
	/// already happened before the cast to EncFloat.
	/// </summary>
	public static void Read(
		this string strValue, 
		out EncFloat value
        )
	{
		value = (EncFloat)System.Convert.ToSingle(strValue);
	}

	public static void Read(
		this string strValue, 
		out double value
		)
	{
		value = System.Convert.ToDouble(strValue);
	}

	/// <summary>
	/// Parsed as a double with the same culture rules as the float overloads, then cast to
	/// EncDouble.
	/// </summary>
	public static void Read(
		this string strValue, 
		out EncDouble value
		)
	{
		value = (EncDouble)System.Convert.ToDouble(strValue);
	}

    /// <summary>
    /// The += on a string calls ToString on the value, so the appended text uses the type's default
    /// formatting. strValue is passed by ref so the caller's variable receives the lengthened
    /// string, and a null strValue is treated as empty by concatenation.
    /// </summary>
    public static void PrintTo(
        this sbyte value,
        ref string strValue
        )
    {
        strValue += value;
    }

    /// <summary>
    /// The text appended is whatever ToString on EncInt8 returns; no cast to sbyte is made first.
    /// </summary>
    public static void PrintTo(
        this EncInt8 value,
        ref string strValue
        )
    {
        strValue += value;
    }

    /// <summary>
    /// Each element is followed by a comma, and the list is closed with ")". For example, {1, 2}
    /// appended to "" gives "1,2,)", and an empty list gives just ")". No opening mark is written,
    /// so any opening text must already be in strValue. A null list throws NullReferenceException
    /// from the foreach.
    /// </summary>
    public static void PrintTo(
        this List<sbyte> list,
        ref string strValue
        )
    {
        foreach (sbyte TmpValue in list)
        {
            strValue += TmpValue;
            strValue += ",";
        }
        strValue += ")";
    }

    public static void PrintTo(
        this List<EncInt8> list,
        ref string strValue
        )
    {
        foreach (EncInt8 TmpValue in list)
        {
            strValue += TmpValue;
            strValue += ",";
        }
        strValue += ")";
    }

    public static void PrintTo(
        this byte value,
        ref string strValue
        )
    {
        strValue += value;
    }

    public static void PrintTo(
        this EncUInt8 value,
        ref string strValue
        )
    {
        strValue += value;
    }

    public static void PrintTo(
        this List<byte> list,
        ref string strValue
        )
    {
        foreach (byte TmpValue in list)
        {
            strValue += TmpValue;
            strValue += ",";
        }
        strValue += ")";
    }

    public static void PrintTo(
        this List<EncUInt8> list,
        ref string strValue
        )
    {
        foreach (EncUInt8 TmpValue in list)
        {
            strValue += TmpValue;
            strValue += ",";
        }
        strValue += ")";
    }

    public static void PrintTo(
        this short value,
        ref string strValue
        )
    {
        strValue += value;
    }

    public static void PrintTo(
        this EncInt16 value,
        ref string strValue
        )
    {
        strValue += value;
    }

    public static void PrintTo(
        this List<short> list,
        ref string strValue
        )
    {
        foreach (short TmpValue in list)
        {
            strValue += TmpValue;
            strValue += ",";
        }
        strValue += ")";
    }

    public static void PrintTo(
        this List<EncInt16> list,
        ref string strValue
        )
    {
        foreach (EncInt16 TmpValue in list)
        {
            strValue += TmpValue;
            strValue += ",";
        }
        strValue += ")";
    }

    public static void PrintTo(
        this ushort value,
        ref string strValue
        )
    {
        strValue += value;
    }

    public static void PrintTo(
        this EncUInt16 value,
        ref string strValue
        )
    {
        strValue += value;
    }

    public static void PrintTo(
        this List<ushort> list,
        ref string strValue
        )
    {
        foreach (ushort TmpValue in list)
        {
            strValue += TmpValue;
            strValue += ",";
        }
        strValue += ")";
    }

    public static void PrintTo(
        this List<EncUInt16> list,
        ref string strValue
        )
    {
        foreach (EncUInt16 TmpValue in list)
        {
            strValue += TmpValue;
            strValue += ",";
        }
        strValue += ")";
    }

    /// <summary>
    /// The single-value overloads add no separator. Printing 12 and then 3 onto the same string
    /// gives "123", so the caller must append any delimiter between calls.
    /// </summary>
    public static void PrintTo(
        this int value,
        ref string strValue
        )
    {
        strValue += value;
    }

    public static void PrintTo(
        this EncInt32 value,
        ref string strValue
        )
    {
        strValue += value;
    }

    /// <summary>
    /// As with every list overload, the comma after the last element is kept, so {-5} appended to
    /// "x" gives "x-5,)".
    /// </summary>
    public static void PrintTo(
        this List<int> list,
        ref string strValue
        )
    {
        foreach (int TmpValue in list)
        {
            strValue += TmpValue;
            strValue += ",";
        }
        strValue += ")";
    }

    public static void PrintTo(
        this List<EncInt32> list,
        ref string strValue
        )
    {
        foreach (EncInt32 TmpValue in list)
        {
            strValue += TmpValue;
            strValue += ",";
        }
        strValue += ")";
    }

    public static void PrintTo(
        this uint value,
        ref string strValue
        )
    {
        strValue += value;
    }

    public static void PrintTo(
        this EncUInt32 value,
        ref string strValue
        )
    {
        strValue += value;
    }

    public static void PrintTo(
        this List<uint> list,
        ref string strValue
        )
    {
        foreach (uint TmpValue in list)
        {
            strValue += TmpValue;
            strValue += ",";
        }
        strValue += ")";
    }

    public static void PrintTo(
        this List<EncUInt32> list,
        ref string strValue
        )
    {
        foreach (EncUInt32 TmpValue in list)
        {
            strValue += TmpValue;
            strValue += ",";
        }
        strValue += ")";
    }

    public static void PrintTo(
        this long value,
        ref string strValue
        )
    {
        strValue += value;
    }

    public static void PrintTo(
        this EncInt64 value,
        ref string strValue
        )
    {
        strValue += value;
    }

    public static void PrintTo(
        this List<long> list,
        ref string strValue
        )
    {
        foreach (long TmpValue in list)
        {
            strValue += TmpValue;
            strValue += ",";
        }
        strValue += ")";
    }

    public static void PrintTo(
        this List<EncInt64> list,
        ref string strValue
        )
    {
        foreach (EncInt64 TmpValue in list)
        {
            strValue += TmpValue;
            strValue += ",";
        }
        strValue += ")";
    }

    public static void PrintTo(
        this ulong value,
        ref string strValue
        )
    {
        strValue += value;
    }

    public static void PrintTo(
        this EncUInt64 value,
        ref string strValue
        )
    {
        strValue += value;
    }

    public static void PrintTo(
        this List<ulong> list,
        ref string strValue
        )
    {
        foreach (ulong TmpValue in list)
        {
            strValue += TmpValue;
            strValue += ",";
        }
        strValue += ")";
    }

    public static void PrintTo(
        this List<EncUInt64> list,
        ref string strValue
        )
    {
        foreach (EncUInt64 TmpValue in list)
        {
            strValue += TmpValue;
            strValue += ",";
        }
        strValue += ")";
    }

    /// <summary>
    /// Float concatenation formats with the current culture, so text printed under one culture may
    /// not parse back through Read under another.
    /// </summary>
    public static void PrintTo(
        this float value,
        ref string strValue
        )
    {
        strValue += value;
    }

    public static void PrintTo(
        this EncFloat value,
        ref string strValue
        )
    {
        strValue += value;
    }

    public static void PrintTo(
        this List<float> list,
        ref string strValue
        )
    {
        foreach (float TmpValue in list)
        {
            strValue += TmpValue;
            strValue += ",";
        }
        strValue += ")";
    }

    public static void PrintTo(
        this List<EncFloat> list,
        ref string strValue
        )
    {
        foreach (EncFloat TmpValue in list)
        {
            strValue += TmpValue;
            strValue += ",";
        }
        strValue += ")";
    }

    public static void PrintTo(
        this double value,
        ref string strValue
        )
    {
        strValue += value;
    }

    public static void PrintTo(
        this EncDouble value,
        ref string strValue
        )
    {
        strValue += value;
    }

    public static void PrintTo(
        this List<double> list,
        ref string strValue
        )
    {
        foreach (double TmpValue in list)
        {
            strValue += TmpValue;
            strValue += ",";
        }
        strValue += ")";
    }

    public static void PrintTo(
        this List<EncDouble> list,
        ref string strValue
        )
    {
        foreach (EncDouble TmpValue in list)
        {
            strValue += TmpValue;
            strValue += ",";
        }
        strValue += ")";
    }

    /// <summary>
    /// Appends the string unchanged; a null value adds nothing, because concatenation treats null
    /// as empty.
    /// </summary>
    public static void PrintTo(
        this string value,
        ref string strValue
        )
    {
        strValue += value;
    }

    /// <summary>
    /// Strings are appended without quoting or escaping, so an element containing a comma or ")"
    /// reads the same as the separators around it. For example, {"a,b"} gives "a,b,)", which
    /// matches the output for {"a", "b"}.
    /// </summary>
    public static void PrintTo(
        this List<string> list,
        ref string strValue
        )
    {
        foreach (string TmpValue in list)
        {
            strValue += TmpValue;
            strValue += ",";
        }
        strValue += ")";
    }
	#endregion
}
