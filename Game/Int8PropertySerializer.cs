
/// <summary>
/// Writes and reads Int8Property values, one at a time or as lists, by passing each element's Value
/// field to Int8Serializer. A list is written as its int count followed by the elements in order,
/// and the ViIStream reader rebuilds it the same way. The ViStringIStream overloads return false as
/// soon as a read fails, so callers of those must check the result.
/// </summary>
public static class Int8PropertySerializer
{
    public static void Append(ViOStream OS, Int8Property value)
    {
        Int8Serializer.Append(OS, value.Value);
    }

    public static void Append(ViOStream OS, System.Collections.Generic.List<Int8Property> list)
    {
        int len = list.Count;
        OS.Append(len);

        foreach (var v in list)
        {
            Append(OS, v);
        }
    }

    public static void Read(ViIStream IS, out Int8Property value)
    {
        Int8Serializer.Read(IS, out value.Value);
    }

    public static void Read(ViIStream IS, out System.Collections.Generic.List<Int8Property> list)
    {
        int len;
        IS.Read(out len);
		// A negative count, or one larger than RemainLength, is treated as bad input: the reader
		// hands back an empty list without reading any element.
		if(len < 0 || len > IS.RemainLength)
		{
			list = new System.Collections.Generic.List<Int8Property>();
			return ;
		}
        list = new System.Collections.Generic.List<Int8Property>(len);
        for (int i = 0; i < len; i++)
        {
            Int8Property temp;
            Read(IS, out temp);
            list.Add(temp);
        }
    }

    public static bool Read(ViStringIStream IS, out Int8Property value)
    {
        value = default (Int8Property);
        if (!Int8Serializer.Read(IS, out value.Value))
        {
            return false;
        }
        return true;
    }

    public static bool Read(ViStringIStream IS, out System.Collections.Generic.List<Int8Property> list)
    {
        list = null;
        int len;
        if (!IS.Read(out len))
        {
            return false;
        }
        if (len < 0)
        {
            return false;
        }
        // If an element read fails, the method returns false with list holding only the elements
        // read before the failure.
        list = new System.Collections.Generic.List<Int8Property>();

        for (int i = 0; i < len; i++)
        {
            Int8Property temp;
            if (!Read(IS, out temp))
            {
                return false;
            }
            list.Add(temp);
        }
        return true;
    }
}
