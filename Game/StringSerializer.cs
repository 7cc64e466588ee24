/*
 * Writes and reads strings and lists of strings by forwarding to ViOStream, ViIStream,
 * ViStringIStream and ViSystemSerialize. Unlike the numeric serializers, it has no wrapped type.
 * Each read has three spellings with identical bodies: a ViString-suffixed name, a lowercase-type
 * name and a plain Read overload.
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

public static class StringSerializer
{
    public static void Append(ViOStream OS, string value)
    {
        OS.Append(value);
    }

	/// <summary>
	/// Resolves to the List&lt;string&gt; Append overload below, so both names write the same
	/// output.
	/// </summary>
	public static void AppendList(ViOStream OS, List<string> list)
	{
        Append(OS, list);
	}

	public static void Append(ViOStream OS, List<string> list)
	{
		ViSystemSerialize.Append(OS, list);
	}

	/// <summary>
	/// ReadViString, Readtring and Read all make the same single stream call.
	/// </summary>
	public static void ReadViString(ViIStream IS, out string value)
	{
		IS.Read(out value);
	}

    public static void Readtring(ViIStream IS, out string value)
    {
        IS.Read(out value);
    }

	public static void Read(ViIStream IS, out string value)
	{
		IS.Read(out value);
	}

	/// <summary>
	/// ReadListViString, ReadListstring and Read all forward to ViSystemSerialize.Read.
	/// </summary>
	public static void ReadListViString(ViIStream IS, out List<string> list)
	{
		ViSystemSerialize.Read(IS, out list);
	}

    public static void ReadListstring(ViIStream IS, out List<string> list)
    {
        ViSystemSerialize.Read(IS, out list);
    }

	public static void Read(ViIStream IS, out List<string> list)
	{
		ViSystemSerialize.Read(IS, out list);
	}

    /// <summary>
    /// The bool comes directly from ViStringIStream.Read, and no extra check is made here.
    /// </summary>
    public static bool ReadViString(ViStringIStream IS, out string value)
    {
        return IS.Read(out value);
    }

    public static bool Readstring(ViStringIStream IS, out string value)
    {
        return IS.Read(out value);
    }

    public static bool Read(ViStringIStream IS, out string value)
    {
        return IS.Read(out value);
    }

    public static bool ReadListViString(ViStringIStream IS, out List<string> list)
    {
        return ViSystemSerialize.Read(IS, out list);
    }

    public static bool ReadListstring(ViStringIStream IS, out List<string> list)
    {
        return ViSystemSerialize.Read(IS, out list);
    }

    public static bool Read(ViStringIStream IS, out List<string> list)
    {
        return ViSystemSerialize.Read(IS, out list);
    }
}
