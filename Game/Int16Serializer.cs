/*
 * Writes and reads short values, EncInt16 wrappers and lists of either by forwarding to stream
 * methods. Single values go to ViOStream.Append or a ViIStream or ViStringIStream Read overload,
 * and lists go to ViSystemSerialize. Each read is offered twice, as ReadInt16-style names and as
 * plain Read overloads with the same body. Only the ViStringIStream reads return a value: the bool
 * from the stream or ViSystemSerialize.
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

public static class Int16Serializer
{
	public static void Append(ViOStream OS, short value)
	{
        OS.Append(value);
	}

    /// <summary>
    /// The cast to short means the stream writes the wrapper with its short overload.
    /// </summary>
    public static void Append(ViOStream OS, EncInt16 value)
    {
        OS.Append((short)value);
    }

	/// <summary>
	/// Resolves to the List&lt;short&gt; Append overload, so both names write identical output.
	/// </summary>
	public static void AppendList(ViOStream OS, List<short> list)
	{
        Append(OS, list);
	}

	public static void Append(ViOStream OS, List<short> list)
	{
		ViSystemSerialize.Append(OS, list);
	}

    public static void Append(ViOStream OS, List<EncInt16> list)
    {
        ViSystemSerialize.Append(OS, list);
    }

	public static void ReadInt16(ViIStream IS, out short value)
	{
		IS.Read(out value);
	}

	public static void Read(ViIStream IS, out short value)
	{
		IS.Read(out value);
    }

    /// <summary>
    /// The EncInt16 value comes from the stream's matching Read overload, not from a short read
    /// converted here.
    /// </summary>
    public static void ReadEncInt16(ViIStream IS, out EncInt16 value)
    {
        IS.Read(out value);
    }

    public static void Read(ViIStream IS, out EncInt16 value)
    {
        IS.Read(out value);
    }

	public static void ReadListInt16(ViIStream IS, out List<short> list)
	{
		ViSystemSerialize.Read(IS, out list);
	}

	public static void Read(ViIStream IS, out List<short> list)
	{
		ViSystemSerialize.Read(IS, out list);
	}

    public static void ReadListEncInt16(ViIStream IS, out List<EncInt16> list)
    {
        ViSystemSerialize.Read(IS, out list);
    }

    public static void Read(ViIStream IS, out List<EncInt16> list)
    {
        ViSystemSerialize.Read(IS, out list);
    }

    /// <summary>
    /// Passes ViStringIStream.Read's bool back unchanged to the caller.
    /// </summary>
    public static bool ReadInt16(ViStringIStream IS, out short value)
    {
        return IS.Read(out value);
    }

    public static bool Read(ViStringIStream IS, out short value)
    {
        return IS.Read(out value);
    }

    public static bool ReadEncInt16(ViStringIStream IS, out EncInt16 value)
    {
        return IS.Read(out value);
    }

    public static bool Read(ViStringIStream IS, out EncInt16 value)
    {
        return IS.Read(out value);
    }

    public static bool ReadListInt16(ViStringIStream IS, out List<short> list)
    {
        return ViSystemSerialize.Read(IS, out list);
    }

    public static bool Read(ViStringIStream IS, out List<short> list)
    {
        return ViSystemSerialize.Read(IS, out list);
    }

    public static bool ReadListEncInt16(ViStringIStream IS, out List<EncInt16> list)
    {
        return ViSystemSerialize.Read(IS, out list);
    }

    public static bool Read(ViStringIStream IS, out List<EncInt16> list)
    {
        return ViSystemSerialize.Read(IS, out list);
    }
}
