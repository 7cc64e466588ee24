/*
 * Writes and reads uint values, EncUInt32 wrappers and lists of either by delegating to stream
 * methods. ViOStream.Append takes single values, and ViSystemSerialize takes lists in both
 * directions. Each read has a ReadUInt32-style name and a plain Read overload that share one body.
 * Reads from ViIStream return nothing, and reads from ViStringIStream return the bool of the call
 * they forward to.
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

public static class UInt32Serializer
{
	public static void Append(ViOStream OS, uint value)
	{
        OS.Append(value);
	}

    /// <summary>
    /// The wrapper is cast to uint and then to int, so it is written through the int overload with
    /// the same 32 bits. In an unchecked context, 4294967295 becomes -1.
    /// </summary>
    public static void Append(ViOStream OS, EncUInt32 value)
    {
        OS.Append((int)(uint)value);
    }

	/// <summary>
	/// Resolves to the List&lt;uint&gt; Append overload below, so both names write the same data.
	/// </summary>
	public static void AppendList(ViOStream OS, List<uint> list)
	{
        Append(OS, list);
	}

	public static void Append(ViOStream OS, List<uint> list)
	{
		ViSystemSerialize.Append(OS, list);
	}

    public static void Append(ViOStream OS, List<EncUInt32> list)
    {
        ViSystemSerialize.Append(OS, list);
    }

	public static void ReadUInt32(ViIStream IS, out uint value)
	{
		IS.Read(out value);
	}

	public static void Read(ViIStream IS, out uint value)
	{
		IS.Read(out value);
    }

    /// <summary>
    /// Reads with the stream's EncUInt32 overload rather than reading an int and converting it
    /// here.
    /// </summary>
    public static void ReadEncUInt32(ViIStream IS, out EncUInt32 value)
    {
        IS.Read(out value);
    }

    public static void Read(ViIStream IS, out EncUInt32 value)
    {
        IS.Read(out value);
    }

	public static void ReadListUInt32(ViIStream IS, out List<uint> list)
	{
		ViSystemSerialize.Read(IS, out list);
	}

	public static void Read(ViIStream IS, out List<uint> list)
	{
		ViSystemSerialize.Read(IS, out list);
	}

    public static void ReadListEncUInt32(ViIStream IS, out List<EncUInt32> list)
    {
        ViSystemSerialize.Read(IS, out list);
    }

    public static void Read(ViIStream IS, out List<EncUInt32> list)
    {
        ViSystemSerialize.Read(IS, out list);
    }

    /// <summary>
    /// The bool comes straight from ViStringIStream.Read.
    /// </summary>
    public static bool ReadUInt32(ViStringIStream IS, out uint value)
    {
        return IS.Read(out value);
    }

    public static bool Read(ViStringIStream IS, out uint value)
    {
        return IS.Read(out value);
    }

    public static bool ReadEncUInt32(ViStringIStream IS, out EncUInt32 value)
    {
        return IS.Read(out value);
    }

    public static bool Read(ViStringIStream IS, out EncUInt32 value)
    {
        return IS.Read(out value);
    }

    public static bool ReadListUInt32(ViStringIStream IS, out List<uint> list)
    {
        return ViSystemSerialize.Read(IS, out list);
    }

    public static bool Read(ViStringIStream IS, out List<uint> list)
    {
        return ViSystemSerialize.Read(IS, out list);
    }

    public static bool ReadListEncUInt32(ViStringIStream IS, out List<EncUInt32> list)
    {
        return ViSystemSerialize.Read(IS, out list);
    }

    public static bool Read(ViStringIStream IS, out List<EncUInt32> list)
    {
        return ViSystemSerialize.Read(IS, out list);
    }
}
