/*
 * Writes and reads float values, their EncFloat wrappers and lists of either by handing each call
 * to a stream. ViOStream.Append takes single values, and ViSystemSerialize takes lists in both
 * directions. Every read has a type-suffixed name and a plain Read overload that run the same
 * body. Reads from ViIStream return void, and reads from ViStringIStream return the bool that the
 * stream or ViSystemSerialize gives back.
 */
using System;
using System.Collections.Generic;
using Int8OrEnum = System.SByte;
using UInt8OrEnum = System.Byte;
using Int16OrEnum = System.Int16;
using UInt16OrEnum = System.UInt16;
using Int32OrEnum = System.Int32;
using UInt32OrEnum = System.UInt32;
using Int64OrEnum = System.Int64;
using UInt64OrEnum = System.UInt64;
using StringOrEnum = System.String;

public static class FloatSerializer
{
    public static void Append(ViOStream OS, float value)
    {
        OS.Append(value);
    }

    /// <summary>
    /// Casting to float sends the wrapper through the stream's plain float overload.
    /// </summary>
    public static void Append(ViOStream OS, EncFloat value)
    {
        OS.Append((float)value);
    }

	/// <summary>
	/// Same result as calling Append with the list, because the call resolves to the
	/// List&lt;float&gt; overload below.
	/// </summary>
	public static void AppendList(ViOStream OS, List<float> list)
	{
        Append(OS, list);
	}

	public static void Append(ViOStream OS, List<float> list)
	{
		ViSystemSerialize.Append(OS, list);
	}

    public static void Append(ViOStream OS, List<EncFloat> list)
    {
        ViSystemSerialize.Append(OS, list);
    }

	public static void Readfloat(ViIStream IS, out float value)
	{
		IS.Read(out value);
	}

	public static void Read(ViIStream IS, out float value)
	{
		IS.Read(out value);
	}

    /// <summary>
    /// Reads through the stream's EncFloat overload directly, with no float read and conversion
    /// here.
    /// </summary>
    public static void ReadEncFloat(ViIStream IS, out EncFloat value)
    {
        IS.Read(out value);
    }

    public static void Read(ViIStream IS, out EncFloat value)
    {
        IS.Read(out value);
    }

	public static void ReadListfloat(ViIStream IS, out List<float> list)
	{
		ViSystemSerialize.Read(IS, out list);
	}

	public static void Read(ViIStream IS, out List<float> list)
	{
		ViSystemSerialize.Read(IS, out list);
	}

    public static void ReadListEncFloat(ViIStream IS, out List<EncFloat> list)
    {
        ViSystemSerialize.Read(IS, out list);
    }

    public static void Read(ViIStream IS, out List<EncFloat> list)
    {
        ViSystemSerialize.Read(IS, out list);
    }

    /// <summary>
    /// The bool comes straight from ViStringIStream.Read, and no extra check is made here.
    /// </summary>
    public static bool Readfloat(ViStringIStream IS, out float value)
    {
        return IS.Read(out value);
    }

    public static bool Read(ViStringIStream IS, out float value)
    {
        return IS.Read(out value);
    }

    public static bool ReadEncFloat(ViStringIStream IS, out EncFloat value)
    {
        return IS.Read(out value);
    }

    public static bool Read(ViStringIStream IS, out EncFloat value)
    {
        return IS.Read(out value);
    }

    public static bool ReadListfloat(ViStringIStream IS, out List<float> list)
    {
        return ViSystemSerialize.Read(IS, out list);
    }

    public static bool Read(ViStringIStream IS, out List<float> list)
    {
        return ViSystemSerialize.Read(IS, out list);
    }

    public static bool ReadListEncFloat(ViStringIStream IS, out List<EncFloat> list)
    {
        return ViSystemSerialize.Read(IS, out list);
    }

    public static bool Read(ViStringIStream IS, out List<EncFloat> list)
    {
        return ViSystemSerialize.Read(IS, out list);
    }
}
