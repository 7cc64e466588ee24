/*
 * Writes and reads int values, EncInt32 wrappers and lists of either by delegating to stream
 * objects. Single values use ViOStream.Append or Read on ViIStream or ViStringIStream, and lists
 * use ViSystemSerialize. Each read exists as a ReadInt32-style name and as a plain Read overload
 * with the same body. The ViIStream reads are void, and the ViStringIStream reads return the bool
 * produced by the call they forward to.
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

public static class Int32Serializer
{
	public static void Append(ViOStream OS, int value)
	{
        OS.Append(value);
	}

    /// <summary>
    /// Casting to int makes the stream write the wrapper with its int overload.
    /// </summary>
    public static void Append(ViOStream OS, EncInt32 value)
    {
        OS.Append((int)value);
    }

	/// <summary>
	/// Calls the List&lt;int&gt; Append overload below, so the two names write the same data.
	/// </summary>
	public static void AppendList(ViOStream OS, List<int> list)
	{
        Append(OS, list);
	}

	public static void Append(ViOStream OS, List<int> list)
	{
		ViSystemSerialize.Append(OS, list);
	}

    public static void Append(ViOStream OS, List<EncInt32> list)
    {
        ViSystemSerialize.Append(OS, list);
    }

	public static void ReadInt32(ViIStream IS, out int value)
	{
		IS.Read(out value);
	}

	public static void Read(ViIStream IS, out int value)
	{
		IS.Read(out value);
    }

    /// <summary>
    /// Uses the stream's EncInt32 Read overload directly rather than reading an int and converting
    /// it.
    /// </summary>
    public static void ReadEncInt32(ViIStream IS, out EncInt32 value)
    {
        IS.Read(out value);
    }

    public static void Read(ViIStream IS, out EncInt32 value)
    {
        IS.Read(out value);
    }

	public static void ReadListInt32(ViIStream IS, out List<int> list)
	{
		ViSystemSerialize.Read(IS, out list);
	}

	public static void Read(ViIStream IS, out List<int> list)
	{
		ViSystemSerialize.Read(IS, out list);
	}

    public static void ReadListEncInt32(ViIStream IS, out List<EncInt32> list)
    {
        ViSystemSerialize.Read(IS, out list);
    }

    public static void Read(ViIStream IS, out List<EncInt32> list)
    {
        ViSystemSerialize.Read(IS, out list);
    }

    /// <summary>
    /// The returned bool is exactly what ViStringIStream.Read reports.
    /// </summary>
    public static bool ReadInt32(ViStringIStream IS, out int value)
    {
        return IS.Read(out value);
    }

    public static bool Read(ViStringIStream IS, out int value)
    {
        return IS.Read(out value);
    }

    public static bool ReadEncInt32(ViStringIStream IS, out EncInt32 value)
    {
        return IS.Read(out value);
    }

    public static bool Read(ViStringIStream IS, out EncInt32 value)
    {
        return IS.Read(out value);
    }

    public static bool ReadListInt32(ViStringIStream IS, out List<int> list)
    {
        return ViSystemSerialize.Read(IS, out list);
    }

    public static bool Read(ViStringIStream IS, out List<int> list)
    {
        return ViSystemSerialize.Read(IS, out list);
    }

    public static bool ReadListEncInt32(ViStringIStream IS, out List<EncInt32> list)
    {
        return ViSystemSerialize.Read(IS, out list);
    }

    public static bool Read(ViStringIStream IS, out List<EncInt32> list)
    {
        return ViSystemSerialize.Read(IS, out list);
    }
}
