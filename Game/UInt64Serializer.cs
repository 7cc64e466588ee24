/*
 * Writes and reads ulong values, EncUInt64 wrappers and lists of either by forwarding to stream
 * objects. Single values go to ViOStream.Append or a ViIStream or ViStringIStream Read overload,
 * and lists go to ViSystemSerialize. Each read is offered under a ReadUInt64-style name and as a
 * plain Read overload with the same body. Only the ViStringIStream reads return a value: the
 * forwarded bool.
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

public static class UInt64Serializer
{
    public static void Append(ViOStream OS, ulong value)
    {
        OS.Append(value);
    }

    /// <summary>
    /// The wrapper is cast to ulong and then to long, so it goes through the long overload with the
    /// same 64 bits. In an unchecked context, 18446744073709551615 becomes -1.
    /// </summary>
    public static void Append(ViOStream OS, EncUInt64 value)
    {
        OS.Append((long)(ulong)value);
    }

	/// <summary>
	/// Goes to the List&lt;ulong&gt; Append overload, so both names write identical output.
	/// </summary>
	public static void AppendList(ViOStream OS, List<ulong> list)
	{
        Append(OS, list);
	}

	public static void Append(ViOStream OS, List<ulong> list)
	{
		ViSystemSerialize.Append(OS, list);
	}

    public static void Append(ViOStream OS, List<EncUInt64> list)
    {
        ViSystemSerialize.Append(OS, list);
    }

	public static void ReadUInt64(ViIStream IS, out ulong value)
	{
		IS.Read(out value);
	}

	public static void Read(ViIStream IS, out ulong value)
	{
		IS.Read(out value);
	}

    /// <summary>
    /// Uses the stream's own EncUInt64 Read overload, with no long read converted here.
    /// </summary>
    public static void ReadEncUInt64(ViIStream IS, out EncUInt64 value)
    {
        IS.Read(out value);
    }

    public static void Read(ViIStream IS, out EncUInt64 value)
    {
        IS.Read(out value);
    }

	public static void ReadListUInt64(ViIStream IS, out List<ulong> list)
	{
		ViSystemSerialize.Read(IS, out list);
	}

	public static void Read(ViIStream IS, out List<ulong> list)
	{
		ViSystemSerialize.Read(IS, out list);
	}

    public static void ReadListEncUInt64(ViIStream IS, out List<EncUInt64> list)
    {
        ViSystemSerialize.Read(IS, out list);
    }

    public static void Read(ViIStream IS, out List<EncUInt64> list)
    {
        ViSystemSerialize.Read(IS, out list);
    }

    /// <summary>
    /// Returns whatever bool ViStringIStream.Read reports.
    /// </summary>
    public static bool ReadUInt64(ViStringIStream IS, out ulong value)
    {
        return IS.Read(out value);
    }

    public static bool Read(ViStringIStream IS, out ulong value)
    {
        return IS.Read(out value);
    }

    public static bool ReadEncUInt64(ViStringIStream IS, out EncUInt64 value)
    {
        return IS.Read(out value);
    }

    public static bool Read(ViStringIStream IS, out EncUInt64 value)
    {
        return IS.Read(out value);
    }

    public static bool ReadListUint64(ViStringIStream IS, out List<ulong> list)
    {
        return ViSystemSerialize.Read(IS, out list);
    }

    public static bool Read(ViStringIStream IS, out List<ulong> list)
    {
        return ViSystemSerialize.Read(IS, out list);
    }

    public static bool ReadListEncUInt64(ViStringIStream IS, out List<EncUInt64> list)
    {
        return ViSystemSerialize.Read(IS, out list);
    }

    public static bool Read(ViStringIStream IS, out List<EncUInt64> list)
    {
        return ViSystemSerialize.Read(IS, out list);
    }
}
