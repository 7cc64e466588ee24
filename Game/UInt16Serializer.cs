/*
 * Writes and reads ushort values, EncUInt16 wrappers and lists of either by forwarding to stream
 * objects. Single values use ViOStream.Append or Read on ViIStream or ViStringIStream, and lists
 * use ViSystemSerialize. Each read exists as a ReadUInt16-style name and as a plain Read overload
 * with the same body. The ViIStream reads are void, and the ViStringIStream reads return the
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

public static class UInt16Serializer
{
    public static void Append(ViOStream OS, ushort value)
    {
        OS.Append(value);
    }

    /// <summary>
    /// The cast to ushort makes the stream write the wrapper with its ushort overload.
    /// </summary>
    public static void Append(ViOStream OS, EncUInt16 value)
    {
        OS.Append((ushort)value);
    }

	/// <summary>
	/// Calls the List&lt;ushort&gt; Append overload, so both names write the same output.
	/// </summary>
	public static void AppendList(ViOStream OS, List<ushort> list)
	{
        Append(OS, list);
	}

	public static void Append(ViOStream OS, List<ushort> list)
	{
		ViSystemSerialize.Append(OS, list);
	}

    public static void Append(ViOStream OS, List<EncUInt16> list)
    {
        ViSystemSerialize.Append(OS, list);
    }

	public static void ReadUInt16(ViIStream IS, out ushort value)
	{
		IS.Read(out value);
	}

	public static void Read(ViIStream IS, out ushort value)
	{
		IS.Read(out value);
	}

    /// <summary>
    /// Reads through the stream's EncUInt16 overload directly, with no ushort read and conversion
    /// here.
    /// </summary>
    public static void ReadEncUInt16(ViIStream IS, out EncUInt16 value)
    {
        IS.Read(out value);
    }

    public static void Read(ViIStream IS, out EncUInt16 value)
    {
        IS.Read(out value);
    }

	public static void ReadListUInt16(ViIStream IS, out List<ushort> list)
	{
		ViSystemSerialize.Read(IS, out list);
	}

	public static void Read(ViIStream IS, out List<ushort> list)
	{
		ViSystemSerialize.Read(IS, out list);
	}

    public static void ReadListEncUInt16(ViIStream IS, out List<EncUInt16> list)
    {
        ViSystemSerialize.Read(IS, out list);
    }

    public static void Read(ViIStream IS, out List<EncUInt16> list)
    {
        ViSystemSerialize.Read(IS, out list);
    }

    /// <summary>
    /// Returns ViStringIStream.Read's bool unchanged.
    /// </summary>
    public static bool ReadUInt16(ViStringIStream IS, out ushort value)
    {
        return IS.Read(out value);
    }

    public static bool Read(ViStringIStream IS, out ushort value)
    {
        return IS.Read(out value);
    }

    public static bool ReadEncUInt16(ViStringIStream IS, out EncUInt16 value)
    {
        return IS.Read(out value);
    }

    public static bool Read(ViStringIStream IS, out EncUInt16 value)
    {
        return IS.Read(out value);
    }

    public static bool ReadListUInt16(ViStringIStream IS, out List<ushort> list)
    {
        return ViSystemSerialize.Read(IS, out list);
    }

    public static bool Read(ViStringIStream IS, out List<ushort> list)
    {
        return ViSystemSerialize.Read(IS, out list);
    }

    public static bool ReadListEncUInt16(ViStringIStream IS, out List<EncUInt16> list)
    {
        return ViSystemSerialize.Read(IS, out list);
    }

    public static bool Read(ViStringIStream IS, out List<EncUInt16> list)
    {
        return ViSystemSerialize.Read(IS, out list);
    }
}
