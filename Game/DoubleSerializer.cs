/*
 * Writes and reads double values, their EncDouble wrappers and lists of either by forwarding each
 * call to a stream object. Single values go straight to ViOStream.Append or to a Read overload of
 * ViIStream or ViStringIStream, and lists go through ViSystemSerialize. Each read comes in two
 * spellings, a type-suffixed name and a plain Read overload, with identical bodies. Reads from
 * ViIStream return nothing, while reads from ViStringIStream pass back the stream's bool result.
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

public static class DoubleSerializer
{
    public static void Append(ViOStream OS, double value)
    {
        OS.Append(value);
    }

    /// <summary>
    /// The wrapper is cast to double first, so the stream's plain double overload does the writing.
    /// </summary>
    public static void Append(ViOStream OS, EncDouble value)
    {
        OS.Append((double)value);
    }

	/// <summary>
	/// Forwards to the List&lt;double&gt; Append overload below, so both names write the same
	/// output.
	/// </summary>
	public static void AppendList(ViOStream OS, List<double> list)
	{
        Append(OS, list);
	}

	public static void Append(ViOStream OS, List<double> list)
	{
		ViSystemSerialize.Append(OS, list);
	}

    public static void Append(ViOStream OS, List<EncDouble> list)
    {
        ViSystemSerialize.Append(OS, list);
    }

	public static void Readdouble(ViIStream IS, out double value)
	{
		IS.Read(out value);
	}

	public static void Read(ViIStream IS, out double value)
	{
		IS.Read(out value);
	}

    /// <summary>
    /// The wrapper is read through the stream's own EncDouble Read overload; it is not read as a
    /// double and converted here.
    /// </summary>
    public static void ReadEncDouble(ViIStream IS, out EncDouble value)
    {
        IS.Read(out value);
    }

    public static void Read(ViIStream IS, out EncDouble value)
    {
        IS.Read(out value);
    }

	public static void ReadListdouble(ViIStream IS, out List<double> list)
	{
		ViSystemSerialize.Read(IS, out list);
	}

	public static void Read(ViIStream IS, out List<double> list)
	{
		ViSystemSerialize.Read(IS, out list);
	}

    public static void ReadListEncDouble(ViIStream IS, out List<EncDouble> list)
    {
        ViSystemSerialize.Read(IS, out list);
    }

    public static void Read(ViIStream IS, out List<EncDouble> list)
    {
        ViSystemSerialize.Read(IS, out list);
    }

    /// <summary>
    /// Returns whatever bool ViStringIStream.Read reports, and the out value is whatever the stream
    /// assigned.
    /// </summary>
    public static bool Readdouble(ViStringIStream IS, out double value)
    {
        return IS.Read(out value);
    }

    public static bool Read(ViStringIStream IS, out double value)
    {
        return IS.Read(out value);
    }

    public static bool ReadEncDouble(ViStringIStream IS, out EncDouble value)
    {
        return IS.Read(out value);
    }

    public static bool Read(ViStringIStream IS, out EncDouble value)
    {
        return IS.Read(out value);
    }

    public static bool ReadListdouble(ViStringIStream IS, out List<double> list)
    {
        return ViSystemSerialize.Read(IS, out list);
    }

    public static bool Read(ViStringIStream IS, out List<double> list)
    {
        return ViSystemSerialize.Read(IS, out list);
    }

    public static bool ReadListEncDouble(ViStringIStream IS, out List<EncDouble> list)
    {
        return ViSystemSerialize.Read(IS, out list);
    }

    public static bool Read(ViStringIStream IS, out List<EncDouble> list)
    {
        return ViSystemSerialize.Read(IS, out list);
    }
}
