/*
 * Writes and reads sbyte values, EncInt8 wrappers and lists of either by delegating each call to a
 * stream. Single values go to ViOStream.Append or a Read overload of ViIStream or ViStringIStream,
 * and lists go to ViSystemSerialize. Each read has a ReadInt8-style name and a plain Read overload
 * that share the same body. Only the reads that take a ViStringIStream return something: the bool
 * from the call they forward to.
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

public static class Int8Serializer
{
	public static void Append(ViOStream OS, sbyte value)
	{
        OS.Append(value);
	}

    /// <summary>
    /// Casting to sbyte makes the stream write the wrapper with its sbyte overload.
    /// </summary>
    public static void Append(ViOStream OS, EncInt8 value)
    {
        OS.Append((sbyte)value);
    }

	/// <summary>
	/// Goes to the List&lt;sbyte&gt; Append overload, so both names write identical output.
	/// </summary>
	public static void AppendList(ViOStream OS, List<sbyte> list)
	{
        Append(OS, list);
	}

	public static void Append(ViOStream OS, List<sbyte> list)
	{
		ViSystemSerialize.Append(OS, list);
	}

    public static void Append(ViOStream OS, List<EncInt8> list)
    {
        ViSystemSerialize.Append(OS, list);
    }

	public static void ReadInt8(ViIStream IS, out sbyte value)
	{
		IS.Read(out value);
	}

	public static void Read(ViIStream IS, out sbyte value)
	{
		IS.Read(out value);
	}

    /// <summary>
    /// The EncInt8 value comes from the stream's own matching Read overload.
    /// </summary>
    public static void ReadEncInt8(ViIStream IS, out EncInt8 value)
    {
        IS.Read(out value);
    }

    public static void Read(ViIStream IS, out EncInt8 value)
    {
        IS.Read(out value);
    }

	public static void ReadListInt8(ViIStream IS, out List<sbyte> list)
	{
		ViSystemSerialize.Read(IS, out list);
	}

	public static void Read(ViIStream IS, out List<sbyte> list)
	{
		ViSystemSerialize.Read(IS, out list);
	}

    public static void ReadListEncInt8(ViIStream IS, out List<EncInt8> list)
    {
        ViSystemSerialize.Read(IS, out list);
    }

    public static void Read(ViIStream IS, out List<EncInt8> list)
    {
        ViSystemSerialize.Read(IS, out list);
    }

    /// <summary>
    /// Returns the bool that ViStringIStream.Read gives back.
    /// </summary>
    public static bool ReadInt8(ViStringIStream IS, out sbyte value)
    {
        return IS.Read(out value);
    }

    public static bool Read(ViStringIStream IS, out sbyte value)
    {
        return IS.Read(out value);
    }

    public static bool ReadEncInt8(ViStringIStream IS, out EncInt8 value)
    {
        return IS.Read(out value);
    }

    public static bool Read(ViStringIStream IS, out EncInt8 value)
    {
        return IS.Read(out value);
    }

    public static bool ReadListInt8(ViStringIStream IS, out List<sbyte> list)
    {
        return ViSystemSerialize.Read(IS, out list);
    }

    public static bool Read(ViStringIStream IS, out List<sbyte> list)
    {
        return ViSystemSerialize.Read(IS, out list);
    }

    public static bool ReadListEncInt8(ViStringIStream IS, out List<EncInt8> list)
    {
        return ViSystemSerialize.Read(IS, out list);
    }

    public static bool Read(ViStringIStream IS, out List<EncInt8> list)
    {
        return ViSystemSerialize.Read(IS, out list);
    }
}
