/*
 * Writes and reads long values, EncInt64 wrappers and lists of either by forwarding to stream
 * methods. ViOStream.Append handles single values, and ViSystemSerialize handles lists on both the
 * write and the read side. Each read appears as a ReadInt64-style name and as a plain Read
 * overload, with identical bodies. Reads from ViIStream return void, and reads from
 * ViStringIStream return the forwarded bool.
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

public static class Int64Serializer
{
	public static void Append(ViOStream OS, long value)
	{
        OS.Append(value);
	}

    /// <summary>
    /// The cast to long routes the wrapper through the stream's long overload.
    /// </summary>
    public static void Append(ViOStream OS, EncInt64 value)
    {
        OS.Append((long)value);
    }

	/// <summary>
	/// Resolves to the List&lt;long&gt; Append overload, so both names produce the same output.
	/// </summary>
	public static void AppendList(ViOStream OS, List<long> list)
	{
        Append(OS, list);
	}

	public static void Append(ViOStream OS, List<long> list)
	{
		ViSystemSerialize.Append(OS, list);
	}

    public static void Append(ViOStream OS, List<EncInt64> list)
    {
        ViSystemSerialize.Append(OS, list);
    }

	public static void ReadInt64(ViIStream IS, out long value)
	{
		IS.Read(out value);
	}

	public static void Read(ViIStream IS, out long value)
	{
		IS.Read(out value);
    }

    /// <summary>
    /// Reads through the stream's EncInt64 overload, not through a long read converted here.
    /// </summary>
    public static void ReadEncInt64(ViIStream IS, out EncInt64 value)
    {
        IS.Read(out value);
    }

    public static void Read(ViIStream IS, out EncInt64 value)
    {
        IS.Read(out value);
    }

	public static void ReadListInt64(ViIStream IS, out List<long> list)
	{
		ViSystemSerialize.Read(IS, out list);
	}

	public static void Read(ViIStream IS, out List<long> list)
	{
		ViSystemSerialize.Read(IS, out list);
	}

    public static void ReadListEncInt64(ViIStream IS, out List<EncInt64> list)
    {
        ViSystemSerialize.Read(IS, out list);
    }

    public static void Read(ViIStream IS, out List<EncInt64> list)
    {
        ViSystemSerialize.Read(IS, out list);
    }

    /// <summary>
    /// Hands back ViStringIStream.Read's bool without further checking.
    /// </summary>
    public static bool ReadInt64(ViStringIStream IS, out long value)
    {
        return IS.Read(out value);
    }

    public static bool Read(ViStringIStream IS, out long value)
    {
        return IS.Read(out value);
    }

    public static bool ReadEncInt64(ViStringIStream IS, out EncInt64 value)
    {
        return IS.Read(out value);
    }

    public static bool Read(ViStringIStream IS, out EncInt64 value)
    {
        return IS.Read(out value);
    }

    public static bool ReadListInt64(ViStringIStream IS, out List<long> list)
    {
        return ViSystemSerialize.Read(IS, out list);
    }

    public static bool Read(ViStringIStream IS, out List<long> list)
    {
        return ViSystemSerialize.Read(IS, out list);
    }

    public static bool ReadListEncInt64(ViStringIStream IS, out List<EncInt64> list)
    {
        return ViSystemSerialize.Read(IS, out list);
    }

    public static bool Read(ViStringIStream IS, out List<EncInt64> list)
    {
        return ViSystemSerialize.Read(IS, out list);
    }
}
