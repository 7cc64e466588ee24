/*
 * Writes signed 8-bit values, EncInt8 wrappers and lists of either to a ViOStream, and reads them
 * back from a ViIStream or a ViStringIStream. Each value travels as one byte and is reinterpreted
 * rather than range-checked. The counted list forms put a 32-bit element count before the bytes.
 * Readers over ViStringIStream return the stream's success flag, while the ViIStream readers
 * return nothing.
 */
using System.Collections.Generic;


public class Int8Serializer
{
    // append int8
    public static void Append(ViOStream stream, sbyte x8)
    {
        // The cast keeps the bit pattern, so -1 is written as 0xFF, and reading 255 back through
        // an sbyte cast gives -1 again.
        stream.WriteUInt8((byte)x8);
    }

    public static void Append(ViOStream stream, EncInt8 xk)
    {
        // Only the low 8 bits of the int field o are written, so an o of 300 goes out as 44.
        stream.WriteUInt8((byte)xk.o);
    }

    public static void Append(ViOStream stream, List<sbyte> lx8)
    {

        // The count prefix tells the list readers below how many single values follow; an empty
        // list writes only the count.
        stream.WriteUInt32((uint)lx8.Count);

        for (int i = 0; i < lx8.Count; ++i)
        {
            Append(stream, lx8[i]);
        }
    }

    public static void Append(ViOStream stream, List<EncInt8> lxk)
    {
        stream.WriteUInt32((uint)lxk.Count);

        for (int i = 0; i < lxk.Count; ++i)
        {
            Append(stream, lxk[i]);
        }
    }

    /// <summary>
    /// Unlike Append(List&lt;sbyte&gt;), no count is written here, so whoever reads these bytes
    /// must learn the length some other way.
    /// </summary>
    public static void AppendList(ViOStream stream, List<sbyte> lx8)
    {
        int len = lx8.Count;
        for (int i = 0; i < len; ++i)
        {
            Append(stream, lx8[i]);
        }
    }



    public static void ReadInt8(ViIStream stream, out sbyte x8)
    {
        x8 = (sbyte)stream.ReadUInt8();
    }

    public static bool ReadInt8(ViStringIStream stream, out sbyte x8)
    {
        bool rb = false;
        byte xu8;
        rb = stream.BaseRawReadUInt8(out xu8);
        x8 = (sbyte)xu8; 
        return rb;
    }

    public static void Read(ViIStream stream, out sbyte x8)
    {
        x8 = stream.ReadInt8();
    }

    public static void Read(ViIStream stream, ref EncInt8 xk)
    {
        xk = stream.ReadEncInt8();
    }

    public static void Read(ViIStream stream, out List<sbyte> lx8)
    {
        // Each element is read with Read(ViIStream, out sbyte), so a list on the wire is the uint
        // count followed by that many bytes.
        uint count = (uint)stream.ReadUInt32();
        lx8 = new List<sbyte>();
        
        for (int i = 0; i < count; ++i)
        {
            sbyte x8;
            Read(stream, out x8);
            lx8.Add(x8);
        }
    }

    public static void Read(ViIStream stream, out List<EncInt8> lxk)
    {
        uint count = (uint)stream.ReadUInt32();
        lxk = new List<EncInt8>();

        for (int i = 0; i < count; ++i)
        {
            EncInt8 xk = default(EncInt8);
            Read(stream, ref xk);
            lxk.Add(xk);
        }
    }

    public static bool Read(ViStringIStream stream, out sbyte x8)
    {
        bool rb = false;

        byte xu8;
        rb = stream.BaseRawReadUInt8(out xu8);
        x8 = (sbyte)xu8;

        return rb;


    }

    /// <summary>
    /// The byte is widened without sign, so o ends up between 0 and 255; 0xFF gives o = 255, not
    /// -1.
    /// </summary>
    public static bool Read(ViStringIStream stream, ref EncInt8 xk)
    {
        bool rb = false;

        byte xu8;
        rb = stream.BaseRawReadUInt8(out xu8);
        xk.o = (int)xu8;

        return rb;
    }

    public static bool Read(ViStringIStream stream, out List<sbyte> lx8)
    {
        bool rb = false;

        // Parsing of the whole list is left to the stream's own Read overload, and its success
        // flag is returned unchanged.
        rb = stream.Read(out lx8);
        return rb;

    }

    public static bool Read(ViStringIStream stream, out List<EncInt8> lxk)
    {
        bool rb = false;

        rb = stream.Read(out lxk);
        return rb;
    }

    // 序列化解析可能不是读取在一个frame 错误应该继续向上传递
    public static void ReadListInt8(ViIStream stream, out List<sbyte> lx8)
    {
        // The uint count is cast to int, so a count above int.MaxValue becomes negative and the
        // loop yields an empty list.
        int count = (int)stream.ReadUInt32();

        lx8 = new List<sbyte>();

        for (int i = 0; i < count; ++i)
        {
            sbyte x8;
            Int8Serializer.ReadInt8(stream, out x8);
            lx8.Add(x8);
        }
    }

    // 序列化解析可能不是读取在一个frame 错误应该继续向上传递
    public static void ReadEncInt8(ViIStream stream, ref EncInt8 xk)
    {
        xk = stream.ReadEncInt8();
    }

    public static bool ReadEncInt8(ViStringIStream stream, ref EncInt8 xk)
    {
        return Read(stream, ref xk);
    }

    public static void ReadListEncInt8(ViIStream stream, out List<EncInt8> lxk)
    {
        int count = (int)stream.ReadUInt32();
        lxk = new List<EncInt8>();

        for (int i = 0; i < count; ++i)
        {
            EncInt8 xk = default(EncInt8);
            Int8Serializer.ReadEncInt8(stream, ref xk);
            lxk.Add(xk);
        }
    }




    public static bool ReadListInt8(ViStringIStream stream, out List<sbyte> lx8)
    {
        bool rb = false;

        rb = stream.Read(out lx8);

        return rb;
    }




    public static bool ReadListEncInt8(ViStringIStream stream, out List<EncInt8> lxk)
    {
        bool rb = false;

        rb = stream.Read(out lxk);

        return rb;
    }





}
