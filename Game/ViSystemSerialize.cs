/*
 * Serializes and deserializes lists of primitive and Enc values through the binary ViOStream and
 * ViIStream, and reads them from a ViStringIStream. Every list is written as an int element count
 * followed by each element in order. Enc elements are cast to a primitive type before writing and
 * cast back after reading, so a list written as List<EncInt32> reads back just as well as
 * List<int>. The binary readers reject a count that is negative or exceeds IS.RemainLength and
 * return an empty list instead of throwing. The string-stream readers return false as soon as an
 * element fails to read, leaving a partly filled list in the out parameter.
 */
using System.Collections.Generic;


public static class ViSystemSerialize
{
    #region List /System_List/
    /// <summary>
    /// The count is written first, through the int overload, so the reader can size the list before
    /// reading any element. The writer and the reader for a list must agree on the element type, or
    /// the bytes after the count will be misread.
    /// </summary>
    public static void Append(
        this ViOStream OS,
        List<sbyte> list
        )
    {
        // A null list throws NullReferenceException here, before anything is written to the
        // stream.
        int listSize = list.Count;
        OS.Append(listSize);

        // Elements are written by index up to the count captured above, so their order matches the
        // order in which the reader rebuilds the list.
        for (int i = 0; i < listSize; ++i)
            OS.Append((list[i]));
    }

    /// <summary>
    /// Each EncInt8 is explicitly cast to sbyte, so the same sbyte overload of OS.Append is used as
    /// for List&lt;sbyte&gt;, and the two list types share one wire format.
    /// </summary>
    public static void Append(
        this ViOStream OS,
        List<EncInt8> list
        )
    {
        int listSize = list.Count;
        OS.Append(listSize);

        for (int i = 0; i < listSize; ++i)
            OS.Append((sbyte)(list[i]));
    }

    /// <summary>
    /// The count is validated before anything is allocated. A negative value, or one above
    /// IS.RemainLength, returns an empty list, so a corrupt count of, say, 2000000000 cannot make
    /// Capacity reserve that many slots.
    /// </summary>
    public static void Read(
        this ViIStream IS,
        out List<sbyte> list
        )
    {
        int listSize;
        IS.Read(out listSize);
        // On rejection the count has already been consumed, so the stream is left positioned just
        // after it; the element data that follows is not skipped.
        if (listSize < 0 || listSize > IS.RemainLength)
        {
            list = new List<sbyte>();
            return;
        }

        list = new List<sbyte>();
        // Setting Capacity to the validated count avoids repeated growth while adding. A count of
        // 0 leaves an empty list and skips the loop.
        list.Capacity = listSize;
        for (int i = 0; i < listSize; ++i)
        {
            sbyte TmpValue;
            // Each read advances the stream, and the individual reads return nothing to check, so
            // the loop adds exactly listSize entries unless a read throws.
            IS.Read(out TmpValue);
            list.Add(TmpValue);
        }
    }

    public static void Read(
        this ViIStream IS,
        out List<EncInt8> list
        )
    {
        int listSize;
        IS.Read(out listSize);
        if (listSize < 0 || listSize > IS.RemainLength)
        {
            list = new List<EncInt8>();
            return;
        }

        list = new List<EncInt8>();
        list.Capacity = listSize;
        for (int i = 0; i < listSize; ++i)
        {
            sbyte TmpValue;
            IS.Read(out TmpValue);
            // Values are read as sbyte, the width written by both sbyte list writers, and then
            // cast to EncInt8.
            list.Add((EncInt8)(TmpValue));
        }
    }

    public static void Append(
        this ViOStream OS,
        List<byte> list
        )
    {
        int listSize = list.Count;
        OS.Append(listSize);

        for (int i = 0; i < listSize; ++i)
            OS.Append((list[i]));
    }

    /// <summary>
    /// Mirrors the signed 8-bit pair: each EncUInt8 is cast to byte and written through the byte
    /// overload, matching List&lt;byte&gt;.
    /// </summary>
    public static void Append(
        this ViOStream OS,
        List<EncUInt8> list
        )
    {
        int listSize = list.Count;
        OS.Append(listSize);

        for (int i = 0; i < listSize; ++i)
            OS.Append((byte)(list[i]));
    }

    /// <summary>
    /// Uses the same count check as the other binary readers. For example, a count of 5 with
    /// RemainLength 3 yields an empty List&lt;byte&gt;.
    /// </summary>
    public static void Read(
        this ViIStream IS,
        out List<byte> list
        )
    {
        int listSize;
        IS.Read(out listSize);
        if (listSize < 0 || listSize > IS.RemainLength)
        {
            list = new List<byte>();
            return;
        }

        list = new List<byte>();
        list.Capacity = listSize;
        for (int i = 0; i < listSize; ++i)
        {
            byte TmpValue;
            IS.Read(out TmpValue);
            list.Add(TmpValue);
        }
    }

    public static void Read(
        this ViIStream IS,
        out List<EncUInt8> list
        )
    {
        int listSize;
        IS.Read(out listSize);
        if (listSize < 0 || listSize > IS.RemainLength)
        {
            list = new List<EncUInt8>();
            return;
        }

        list = new List<EncUInt8>();
        list.Capacity = listSize;
        for (int i = 0; i < listSize; ++i)
        {
            byte TmpValue;
            IS.Read(out TmpValue);
            list.Add((EncUInt8)(TmpValue));
        }
    }
    
    public static void Append(
        this ViOStream OS,
        List<short> list
        )
    {
        int listSize = list.Count;
        OS.Append(listSize);

        for (int i = 0; i < listSize; ++i)
            OS.Append((list[i]));
    }

    public static void Append(
        this ViOStream OS,
        List<EncInt16> list
        )
    {
        int listSize = list.Count;
        OS.Append(listSize);

        // Each EncInt16 is cast to short, so List<EncInt16> and List<short> produce identical
        // output.
        for (int i = 0; i < listSize; ++i)
            OS.Append((short)(list[i]));
    }

    public static void Read(
        this ViIStream IS,
        out List<short> list
        )
    {
        int listSize;
        IS.Read(out listSize);
        if (listSize < 0 || listSize > IS.RemainLength)
        {
            list = new List<short>();
            return;
        }

        list = new List<short>();
        list.Capacity = listSize;
        for (int i = 0; i < listSize; ++i)
        {
            short TmpValue;
            IS.Read(out TmpValue);
            list.Add(TmpValue);
        }
    }

    public static void Read(
        this ViIStream IS,
        out List<EncInt16> list
        )
    {
        int listSize;
        IS.Read(out listSize);
        if (listSize < 0 || listSize > IS.RemainLength)
        {
            list = new List<EncInt16>();
            return;
        }

        list = new List<EncInt16>();
        list.Capacity = listSize;
        for (int i = 0; i < listSize; ++i)
        {
            short TmpValue;
            IS.Read(out TmpValue);
            list.Add((EncInt16)(TmpValue));
        }
    }

    public static void Append(
        this ViOStream OS,
        List<ushort> list
        )
    {
        int listSize = list.Count;
        OS.Append(listSize);

        for (int i = 0; i < listSize; ++i)
            OS.Append((list[i]));
    }

    public static void Append(
        this ViOStream OS,
        List<EncUInt16> list
        )
    {
        int listSize = list.Count;
        OS.Append(listSize);

        for (int i = 0; i < listSize; ++i)
            OS.Append((ushort)(list[i]));
    }

    public static void Read(
        this ViIStream IS,
        out List<ushort> list
        )
    {
        int listSize;
        IS.Read(out listSize);
        if (listSize < 0 || listSize > IS.RemainLength)
        {
            list = new List<ushort>();
            return;
        }

        list = new List<ushort>();
        list.Capacity = listSize;
        for (int i = 0; i < listSize; ++i)
        {
            ushort TmpValue;
            IS.Read(out TmpValue);
            list.Add(TmpValue);
        }
    }

    public static void Read(
        this ViIStream IS,
        out List<EncUInt16> list
        )
    {
        int listSize;
        IS.Read(out listSize);
        if (listSize < 0 || listSize > IS.RemainLength)
        {
            list = new List<EncUInt16>();
            return;
        }

        list = new List<EncUInt16>();
        list.Capacity = listSize;
        for (int i = 0; i < listSize; ++i)
        {
            ushort TmpValue;
            IS.Read(out TmpValue);
            list.Add((EncUInt16)(TmpValue));
        }
    }
    
    public static void Append(
        this ViOStream OS,
        List<int> list
        )
    {
        int listSize = list.Count;
        OS.Append(listSize);

        for (int i = 0; i < listSize; ++i)
            OS.Append((list[i]));
    }

    /// <summary>
    /// Each EncInt32 goes through the int overload, the same one used for the count and for
    /// List&lt;int&gt;.
    /// </summary>
    public static void Append(
        this ViOStream OS,
        List<EncInt32> list
        )
    {
        int listSize = list.Count;
        OS.Append(listSize);

        for (int i = 0; i < listSize; ++i)
            OS.Append((int)(list[i]));
    }

    public static void Read(
        this ViIStream IS,
        out List<int> list
        )
    {
        int listSize;
        IS.Read(out listSize);
        if (listSize < 0 || listSize > IS.RemainLength)
        {
            list = new List<int>();
            return;
        }

        list = new List<int>();
        list.Capacity = listSize;
        for (int i = 0; i < listSize; ++i)
        {
            int TmpValue;
            IS.Read(out TmpValue);
            list.Add(TmpValue);
        }
    }

    public static void Read(
        this ViIStream IS,
        out List<EncInt32> list
        )
    {
        int listSize;
        IS.Read(out listSize);
        if (listSize < 0 || listSize > IS.RemainLength)
        {
            list = new List<EncInt32>();
            return;
        }

        list = new List<EncInt32>();
        list.Capacity = listSize;
        for (int i = 0; i < listSize; ++i)
        {
            int TmpValue;
            IS.Read(out TmpValue);
            list.Add((EncInt32)(TmpValue));
        }
    }

    public static void Append(
        this ViOStream OS,
        List<uint> list
        )
    {
        int listSize = list.Count;
        OS.Append(listSize);

        for (int i = 0; i < listSize; ++i)
            OS.Append((list[i]));
    }

    /// <summary>
    /// Unlike the List&lt;uint&gt; writer, each EncUInt32 is cast to uint and then to int, so it is
    /// written through the int overload of OS.Append rather than the uint one.
    /// </summary>
    public static void Append(
        this ViOStream OS,
        List<EncUInt32> list
        )
    {
        int listSize = list.Count;
        OS.Append(listSize);

        // In the default unchecked context the uint-to-int cast keeps the bits, so 4294967295
        // becomes -1 and 2147483648 becomes -2147483648. The matching reader reads a uint, so a
        // round trip relies on the int and uint encodings of the streams occupying the same bytes.
        for (int i = 0; i < listSize; ++i)
            OS.Append((int)(uint)(list[i]));
    }

    public static void Read(
        this ViIStream IS,
        out List<uint> list
        )
    {
        int listSize;
        IS.Read(out listSize);
        if (listSize < 0 || listSize > IS.RemainLength)
        {
            list = new List<uint>();
            return;
        }

        list = new List<uint>();
        list.Capacity = listSize;
        for (int i = 0; i < listSize; ++i)
        {
            uint TmpValue;
            IS.Read(out TmpValue);
            list.Add(TmpValue);
        }
    }

    public static void Read(
        this ViIStream IS,
        out List<EncUInt32> list
        )
    {
        int listSize;
        IS.Read(out listSize);
        if (listSize < 0 || listSize > IS.RemainLength)
        {
            list = new List<EncUInt32>();
            return;
        }

        list = new List<EncUInt32>();
        list.Capacity = listSize;
        for (int i = 0; i < listSize; ++i)
        {
            uint TmpValue;
            IS.Read(out TmpValue);
            // Reads through the uint overload even though the writer used the int overload, as
            // described at the EncUInt32 writer.
            list.Add((EncUInt32)(TmpValue));
        }
    }

    public static void Append(
        this ViOStream OS,
        List<long> list
        )
    {
        int listSize = list.Count;
        OS.Append(listSize);

        for (int i = 0; i < listSize; ++i)
            OS.Append((list[i]));
    }

    public static void Append(
        this ViOStream OS,
        List<EncInt64> list
        )
    {
        int listSize = list.Count;
        OS.Append(listSize);

        for (int i = 0; i < listSize; ++i)
            OS.Append((long)(list[i]));
    }

    public static void Read(
        this ViIStream IS,
        out List<long> list
        )
    {
        int listSize;
        IS.Read(out listSize);
        if (listSize < 0 || listSize > IS.RemainLength)
        {
            list = new List<long>();
            return;
        }

        list = new List<long>();
        list.Capacity = listSize;
        for (int i = 0; i < listSize; ++i)
        {
            long TmpValue;
            IS.Read(out TmpValue);
            list.Add(TmpValue);
        }
    }

    public static void Read(
        this ViIStream IS,
        out List<EncInt64> list
        )
    {
        int listSize;
        IS.Read(out listSize);
        if (listSize < 0 || listSize > IS.RemainLength)
        {
            list = new List<EncInt64>();
            return;
        }

        list = new List<EncInt64>();
        list.Capacity = listSize;
        for (int i = 0; i < listSize; ++i)
        {
            long TmpValue;
            IS.Read(out TmpValue);
            list.Add((EncInt64)(TmpValue));
        }
    }
    
    public static void Append(
        this ViOStream OS,
        List<ulong> list
        )
    {
        int listSize = list.Count;
        OS.Append(listSize);

        for (int i = 0; i < listSize; ++i)
            OS.Append((list[i]));
    }

    public static void Append(
        this ViOStream OS,
        List<EncUInt64> list
        )
    {
        int listSize = list.Count;
        OS.Append(listSize);

        // The same reinterpretation applies at 64 bits: (long)(ulong) turns 18446744073709551615
        // into -1 before it is written through the long overload, while the reader below reads a
        // ulong.
        for (int i = 0; i < listSize; ++i)
            OS.Append((long)(ulong)(list[i]));
    }

    public static void Read(
        this ViIStream IS,
        out List<ulong> list
        )
    {
        int listSize;
        IS.Read(out listSize);
        if (listSize < 0 || listSize > IS.RemainLength)
        {
            list = new List<ulong>();
            return;
        }

        list = new List<ulong>();
        list.Capacity = listSize;
        for (int i = 0; i < listSize; ++i)
        {
            ulong TmpValue;
            IS.Read(out TmpValue);
            list.Add(TmpValue);
        }
    }

    public static void Read(
        this ViIStream IS,
        out List<EncUInt64> list
        )
    {
        int listSize;
        IS.Read(out listSize);
        if (listSize < 0 || listSize > IS.RemainLength)
        {
            list = new List<EncUInt64>();
            return;
        }

        list = new List<EncUInt64>();
        list.Capacity = listSize;
        for (int i = 0; i < listSize; ++i)
        {
            ulong TmpValue;
            IS.Read(out TmpValue);
            // Each value is read as a ulong and then cast to EncUInt64.
            list.Add((EncUInt64)(TmpValue));
        }
    }
    
    public static void Append(
        this ViOStream OS,
        List<float> list
        )
    {
        int listSize = list.Count;
        OS.Append(listSize);

        for (int i = 0; i < listSize; ++i)
            OS.Append((list[i]));
    }

    public static void Append(
        this ViOStream OS,
        List<EncFloat> list
        )
    {
        int listSize = list.Count;
        OS.Append(listSize);

        // EncFloat elements are written as float, so they share a format with List<float> and keep
        // only single precision.
        for (int i = 0; i < listSize; ++i)
            OS.Append((float)(list[i]));
    }

    public static void Read(
        this ViIStream IS,
        out List<float> list
        )
    {
        int listSize;
        IS.Read(out listSize);
        if (listSize < 0 || listSize > IS.RemainLength)
        {
            list = new List<float>();
            return;
        }

        list = new List<float>();
        list.Capacity = listSize;
        for (int i = 0; i < listSize; ++i)
        {
            float TmpValue;
            IS.Read(out TmpValue);
            list.Add(TmpValue);
        }
    }

    public static void Read(
        this ViIStream IS,
        out List<EncFloat> list
        )
    {
        int listSize;
        IS.Read(out listSize);
        if (listSize < 0 || listSize > IS.RemainLength)
        {
            list = new List<EncFloat>();
            return;
        }

        list = new List<EncFloat>();
        list.Capacity = listSize;
        for (int i = 0; i < listSize; ++i)
        {
            float TmpValue;
            IS.Read(out TmpValue);
            list.Add((EncFloat)(TmpValue));
        }
    }
    
    public static void Append(
        this ViOStream OS,
        List<double> list
        )
    {
        int listSize = list.Count;
        OS.Append(listSize);

        for (int i = 0; i < listSize; ++i)
            OS.Append((list[i]));
    }

    public static void Append(
        this ViOStream OS,
        List<EncDouble> list
        )
    {
        int listSize = list.Count;
        OS.Append(listSize);

        // Each EncDouble is written as a double, so List<EncDouble> and List<double> have the same
        // binary layout.
        for (int i = 0; i < listSize; ++i)
            OS.Append((double)(list[i]));
    }

    public static void Read(
        this ViIStream IS,
        out List<double> list
        )
    {
        int listSize;
        IS.Read(out listSize);
        if (listSize < 0 || listSize > IS.RemainLength)
        {
            list = new List<double>();
            return;
        }

        list = new List<double>();
        list.Capacity = listSize;
        for (int i = 0; i < listSize; ++i)
        {
            double TmpValue;
            IS.Read(out TmpValue);
            list.Add(TmpValue);
        }
    }

    public static void Read(
        this ViIStream IS,
        out List<EncDouble> list
        )
    {
        int listSize;
        IS.Read(out listSize);
        if (listSize < 0 || listSize > IS.RemainLength)
        {
            list = new List<EncDouble>();
            return;
        }

        list = new List<EncDouble>();
        list.Capacity = listSize;
        for (int i = 0; i < listSize; ++i)
        {
            double TmpValue;
            IS.Read(out TmpValue);
            list.Add((EncDouble)(TmpValue));
        }
    }

    public static void Append(
        this ViOStream OS,
        List<string> list
        )
    {
        int listSize = list.Count;
        OS.Append(listSize);

        // Strings are written one by one through the string overload of OS.Append, after the same
        // int count; how each string is framed is left to that overload.
        foreach (string tmpValue in list)
            OS.Append(tmpValue);
    }

    public static void Read(
        this ViIStream IS,
        out List<string> list
        )
    {
        int listSize;
        IS.Read(out listSize);
        // The bound on the count is checked once, before any string is read; the length of each
        // string is not compared with what remains.
        if (listSize < 0 || listSize > IS.RemainLength)
        {
            list = new List<string>();
            return;
        }

        list = new List<string>();
        list.Capacity = listSize;
        for (int i = 0; i < listSize; ++i)
        {
            string TmpValue;
            IS.Read(out TmpValue);
            list.Add(TmpValue);
        }
    }

    
    /// <summary>
    /// The string-stream readers follow a different contract from the binary ones: they return true
    /// on success and false when an element cannot be read, and they do not bound the count. The
    /// result of reading the count is not checked, so the loop runs for whatever listSize holds
    /// after that call.
    /// </summary>
    public static bool Read(
        this ViStringIStream IS,
        out List<sbyte> list
        )
    {
        int listSize;
        IS.Read(out listSize);

        // The list is assigned before the loop, so on a false return the caller still gets a
        // non-null list holding the elements read so far. For example, a count of 3 with only two
        // readable values returns false and a two-element list.
        list = new List<sbyte>();
        // A count of zero or below skips the loop and returns true with an empty list.
        for (int i = 0; i < listSize; ++i)
        {
            sbyte TmpValue;
            // Stops at the first element that fails to read; nothing after it is consumed by this
            // method.
            if (!IS.Read(out TmpValue))
                return false;

            list.Add(TmpValue);
        }

        return true;
    }

    /// <summary>
    /// Reads sbyte values and casts each one to EncInt8, with the same early false return as the
    /// sbyte reader.
    /// </summary>
    public static bool Read(
        this ViStringIStream IS,
        out List<EncInt8> list
        )
    {
        int listSize;
        IS.Read(out listSize);

        list = new List<EncInt8>();
        for (int i = 0; i < listSize; ++i)
        {
            sbyte TmpValue;
            if (!IS.Read(out TmpValue))
                return false;

            list.Add((EncInt8)(TmpValue));
        }

        return true;
    }

    public static bool Read(
        this ViStringIStream IS,
        out List<byte> list
        )
    {
        int listSize;
        IS.Read(out listSize);

        list = new List<byte>();
        for (int i = 0; i < listSize; ++i)
        {
            byte TmpValue;
            if (!IS.Read(out TmpValue))
                return false;

            list.Add(TmpValue);
        }

        return true;
    }

    public static bool Read(
        this ViStringIStream IS,
        out List<EncUInt8> list
        )
    {
        int listSize;
        IS.Read(out listSize);

        // Bytes are read and cast to EncUInt8; unlike the binary readers, no Capacity is preset,
        // so the list grows as elements arrive.
        list = new List<EncUInt8>();
        for (int i = 0; i < listSize; ++i)
        {
            byte TmpValue;
            if (!IS.Read(out TmpValue))
                return false;

            list.Add((EncUInt8)(TmpValue));
        }

        return true;
    }
    
    public static bool Read(
        this ViStringIStream IS,
        out List<short> list
        )
    {
        int listSize;
        IS.Read(out listSize);

        list = new List<short>();
        for (int i = 0; i < listSize; ++i)
        {
            short TmpValue;
            if (!IS.Read(out TmpValue))
                return false;

            list.Add(TmpValue);
        }

        return true;
    }

    public static bool Read(
        this ViStringIStream IS,
        out List<EncInt16> list
        )
    {
        int listSize;
        IS.Read(out listSize);

        list = new List<EncInt16>();
        for (int i = 0; i < listSize; ++i)
        {
            short TmpValue;
            if (!IS.Read(out TmpValue))
                return false;

            list.Add((EncInt16)(TmpValue));
        }

        return true;
    }

    public static bool Read(
        this ViStringIStream IS,
        out List<ushort> list
        )
    {
        int listSize;
        IS.Read(out listSize);

        list = new List<ushort>();
        for (int i = 0; i < listSize; ++i)
        {
            ushort TmpValue;
            if (!IS.Read(out TmpValue))
                return false;

            list.Add(TmpValue);
        }

        return true;
    }

    public static bool Read(
        this ViStringIStream IS,
        out List<EncUInt16> list
        )
    {
        int listSize;
        IS.Read(out listSize);

        list = new List<EncUInt16>();
        for (int i = 0; i < listSize; ++i)
        {
            ushort TmpValue;
            if (!IS.Read(out TmpValue))
                return false;

            list.Add((EncUInt16)(TmpValue));
        }

        return true;
    }
    
    public static bool Read(
        this ViStringIStream IS,
        out List<int> list
        )
    {
        int listSize;
        IS.Read(out listSize);

        list = new List<int>();
        for (int i = 0; i < listSize; ++i)
        {
            int TmpValue;
            if (!IS.Read(out TmpValue))
                return false;

            list.Add(TmpValue);
        }

        return true;
    }

    public static bool Read(
        this ViStringIStream IS,
        out List<EncInt32> list
        )
    {
        int listSize;
        IS.Read(out listSize);

        list = new List<EncInt32>();
        for (int i = 0; i < listSize; ++i)
        {
            int TmpValue;
            if (!IS.Read(out TmpValue))
                return false;

            list.Add((EncInt32)(TmpValue));
        }

        return true;
    }

    public static bool Read(
        this ViStringIStream IS,
        out List<uint> list
        )
    {
        int listSize;
        IS.Read(out listSize);

        list = new List<uint>();
        for (int i = 0; i < listSize; ++i)
        {
            uint TmpValue;
            if (!IS.Read(out TmpValue))
                return false;

            list.Add(TmpValue);
        }

        return true;
    }

    public static bool Read(
        this ViStringIStream IS,
        out List<EncUInt32> list
        )
    {
        int listSize;
        IS.Read(out listSize);

        // On the string path, EncUInt32 is read through the uint overload and cast, the same as
        // every other Enc type here.
        list = new List<EncUInt32>();
        for (int i = 0; i < listSize; ++i)
        {
            uint TmpValue;
            if (!IS.Read(out TmpValue))
                return false;

            list.Add((EncUInt32)(TmpValue));
        }

        return true;
    }

    public static bool Read(
        this ViStringIStream IS,
        out List<long> list
        )
    {
        int listSize;
        IS.Read(out listSize);

        list = new List<long>();
        for (int i = 0; i < listSize; ++i)
        {
            long TmpValue;
            if (!IS.Read(out TmpValue))
                return false;

            list.Add(TmpValue);
        }

        return true;
    }

    public static bool Read(
        this ViStringIStream IS,
        out List<EncInt64> list
        )
    {
        int listSize;
        IS.Read(out listSize);

        list = new List<EncInt64>();
        for (int i = 0; i < listSize; ++i)
        {
            long TmpValue;
            if (!IS.Read(out TmpValue))
                return false;

            list.Add((EncInt64)(TmpValue));
        }

        return true;
    }

    public static bool Read(
        this ViStringIStream IS,
        out List<ulong> list
        )
    {
        int listSize;
        IS.Read(out listSize);

        list = new List<ulong>();
        for (int i = 0; i < listSize; ++i)
        {
            ulong TmpValue;
            if (!IS.Read(out TmpValue))
                return false;

            list.Add(TmpValue);
        }

        return true;
    }

    public static bool Read(
        this ViStringIStream IS,
        out List<EncUInt64> list
        )
    {
        int listSize;
        IS.Read(out listSize);

        // Each ulong is cast to EncUInt64 only after IS.Read reports success, so a failed read
        // adds nothing.
        list = new List<EncUInt64>();
        for (int i = 0; i < listSize; ++i)
        {
            ulong TmpValue;
            if (!IS.Read(out TmpValue))
                return false;

            list.Add((EncUInt64)(TmpValue));
        }

        return true;
    }
    
    public static bool Read(
        this ViStringIStream IS,
        out List<float> list
        )
    {
        int listSize;
        IS.Read(out listSize);

        list = new List<float>();
        for (int i = 0; i < listSize; ++i)
        {
            float TmpValue;
            // The stream's float Read does the parsing, and a failure is reported only through the
            // returned bool.
            if (!IS.Read(out TmpValue))
                return false;

            list.Add(TmpValue);
        }

        return true;
    }

    public static bool Read(
        this ViStringIStream IS,
        out List<EncFloat> list
        )
    {
        int listSize;
        IS.Read(out listSize);

        list = new List<EncFloat>();
        for (int i = 0; i < listSize; ++i)
        {
            float TmpValue;
            if (!IS.Read(out TmpValue))
                return false;

            list.Add((EncFloat)(TmpValue));
        }

        return true;
    }
    
    public static bool Read(
        this ViStringIStream IS,
        out List<double> list
        )
    {
        int listSize;
        IS.Read(out listSize);

        list = new List<double>();
        for (int i = 0; i < listSize; ++i)
        {
            double TmpValue;
            if (!IS.Read(out TmpValue))
                return false;

            list.Add(TmpValue);
        }

        return true;
    }

    public static bool Read(
        this ViStringIStream IS,
        out List<EncDouble> list
        )
    {
        int listSize;
        IS.Read(out listSize);

        list = new List<EncDouble>();
        for (int i = 0; i < listSize; ++i)
        {
            double TmpValue;
            if (!IS.Read(out TmpValue))
                return false;

            list.Add((EncDouble)(TmpValue));
        }

        return true;
    }

    public static bool Read(
        this ViStringIStream IS,
        out List<string> list
        )
    {
        int listSize;
        IS.Read(out listSize);

        list = new List<string>();
        for (int i = 0; i < listSize; ++i)
        {
            string TmpValue;
            // Strings obey the same early-exit rule, so a missing string ends the read with false
            // and the strings already read kept in the list.
            if (!IS.Read(out TmpValue))
                return false;

            list.Add(TmpValue);
        }

        // Reaching this line means every one of the listSize elements was read and added.
        return true;
    }
    #endregion
}
