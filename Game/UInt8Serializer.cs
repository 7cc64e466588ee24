/*
 * Writes and reads byte values, EncUInt8 wrappers and lists of either by handing each call to a
 * stream. Single values use ViOStream.Append or a Read overload of ViIStream or ViStringIStream,
 * and lists use ViSystemSerialize. Each read has a ReadUInt8-style name and a plain Read overload
 * that run the same body. The ViIStream reads are void, and the ViStringIStream reads return the
 * bool they receive.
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

public static class UInt8Serializer
{
    public static void Append(ViOStream OS, byte value)
    {
        OS.Append(value);
    }

    /// <summary>
    /// Casting to byte makes the stream write the wrapper with its byte overload.
    /// </summary>
    public static void Append(ViOStream OS, EncUInt8 value)
    {
        OS.Append((byte)value);
    }

	/// <summary>
	/// Calls the List&lt;byte&gt; Append overload, so both names write the same output.
	/// </summary>
	public static void AppendList(ViOStream OS, List<byte> list)
	{
        Append(OS, list);
	}

	public static void Append(ViOStream OS, List<byte> list)
	{
		ViSystemSerialize.Append(OS, list);
	}

    public static void Append(ViOStream OS, List<EncUInt8> list)
    {
        ViSystemSerialize.Append(OS, list);
    }

	public static void ReadUInt8(ViIStream IS, out byte value)
	{
		IS.Read(out value);
	}

	public static void Read(ViIStream IS, out byte value)
	{
		IS.Read(out value);
	}

    /// <summary>
    /// The EncUInt8 value is read by the stream's matching overload, not converted from a byte
    /// here.
    /// </summary>
    public static void ReadEncUInt8(ViIStream IS, out EncUInt8 value)
    {
        IS.Read(out value);
    }

    public static void Read(ViIStream IS, out EncUInt8 value)
    {
        IS.Read(out value);
    }

	public static void ReadListUInt8(ViIStream IS, out List<byte> list)
	{
		ViSystemSerialize.Read(IS, out list);
	}

	public static void Read(ViIStream IS, out List<byte> list)
	{
		ViSystemSerialize.Read(IS, out list);
	}

    public static void ReadListEncUInt8(ViIStream IS, out List<EncUInt8> list)
    {
        ViSystemSerialize.Read(IS, out list);
    }

    public static void Read(ViIStream IS, out List<EncUInt8> list)
    {
        ViSystemSerialize.Read(IS, out list);
    }

    /// <summary>
    /// Passes ViStringIStream.Read's bool back to the caller.
    /// </summary>
    public static bool ReadUInt8(ViStringIStream IS, out byte value)
    {
        return IS.Read(out value);
    }

    public static bool Read(ViStringIStream IS, out byte value)
    {
        return IS.Read(out value);
    }

    public static bool ReadEncUInt8(ViStringIStream IS, out EncUInt8 value)
    {
        return IS.Read(out value);
    }

    public static bool Read(ViStringIStream IS, out EncUInt8 value)
    {
        return IS.Read(out value);
    }

    public static bool ReadListUInt8(ViStringIStream IS, out List<byte> list)
    {
        return ViSystemSerialize.Read(IS, out list);
    }

    public static bool Read(ViStringIStream IS, out List<byte> list)
    {
        return ViSystemSerialize.Read(IS, out list);
    }

    public static bool ReadListEncUInt8(ViStringIStream IS, out List<EncUInt8> list)
    {
        return ViSystemSerialize.Read(IS, out list);
    }

    public static bool Read(ViStringIStream IS, out List<EncUInt8> list)
    {
        return ViSystemSerialize.Read(IS, out list);
    }
}
