/*
 * Turns an entity message's packed argument type codes into display strings. Read splits the codes
 * and looks each one up in a table of per-type readers filled by the static constructor. Each
 * reader pulls one value or list from the stream and formats it. The readers consume the stream in
 * slot order, so the codes must match the layout of the bytes that follow.
 */
using System;
using System.Collections.Generic;

/// <summary>
/// 	Entity消息读取器
/// </summary>
public static class EntityMessageReader
{
	/// <summary>
	/// 	读取一个消息
	/// </summary>
	/// <param name="msgID">消息Id</param>
	/// <param name="types">参数类型组合</param>
	/// <param name="IS">输入流</param>
	/// <param name="kStrList">返回值为成功解析的字符串列表</param>
	/// <returns>true 读取成功</returns>
	public static bool Read(ushort msgID, ulong types, ViIStream IS, out List<string> kStrList)
	{
		// The list is created before any reading, so callers always get a non-null list, which may
		// hold only part of the arguments.
		kStrList	= new List<string>();

		// Up to four 16-bit type codes are packed into types, lowest bits first; e.g.
		// 0x0000000000030001 gives type1 = 1, type2 = 3 and type3 = type4 = 0.
		ushort	type1	= (ushort)(types);
		ushort	type2	= (ushort)(types >> 16);
		ushort	type3	= (ushort)(types >> 32);
		ushort	type4	= (ushort)(types >> 48);

		// All four reads run before the results are combined, so a failing slot does not stop
		// later slots from reading, and strings parsed so far stay in kStrList.
		bool	success1	= Read(type1, IS, ref kStrList);
		bool	success2	= Read(type2, IS, ref kStrList);
		bool	success3	= Read(type3, IS, ref kStrList);
		bool	success4	= Read(type4, IS, ref kStrList);

		// True only when every slot held a nonzero code with a registered reader.
		return success1 && success2 && success3 && success4;
	}

	/// <summary>
	/// 	读取一个类型的值
	/// </summary>
	/// <param name="type">类型</param>
	/// <param name="IS">输入流</param>
	/// <param name="kStrList">返回值为成功解析的字符串</param>
	/// <returns>true 读取成功</returns>
	public static bool Read(ushort type, ViIStream IS, ref List<string> kStrList)
	{
		// Nothing is read from the stream for this slot, and the call reports failure.
		if (0 == type)				// NULL类型
		{
			return false;
		}

		DelegateRead delegateRead	= null;

		// An unregistered code also reads nothing, leaving the stream position unchanged for the
		// next slot.
		if (_Readers.TryGetValue(type, out delegateRead))
		{
			string	content	= string.Empty;

			// The reader's own return value is ignored; its formatted text becomes one list entry.
			delegateRead(IS, ref content);
			kStrList.Add(content);

			return true;
		}

		return false;
	}

	/// <summary>
	/// Each scalar reader reads one value of its width from the stream, formats it with PrintTo
	/// into str, and returns true.
	/// </summary>
	public static bool ReadFloat(ViIStream IS, ref string str)
	{
		float	tmp;
		IS.Read(out tmp);

		ViStringSerialize.PrintTo(tmp, ref str);

		return true;
	}

	public static bool ReadInt8(ViIStream IS, ref string str)
	{
		sbyte	tmp;
		IS.Read(out tmp);

		ViStringSerialize.PrintTo(tmp, ref str);

		return true;
	}

	public static bool ReadInt16(ViIStream IS, ref string str)
	{
		short	tmp;
		IS.Read(out tmp);

		ViStringSerialize.PrintTo(tmp, ref str);

		return true;
	}

	public static bool ReadInt32(ViIStream IS, ref string str)
	{
		int	tmp;
		IS.Read(out tmp);

		ViStringSerialize.PrintTo(tmp, ref str);

		return true;
	}
	
	public static bool ReadInt64(ViIStream IS, ref string str)
	{
		long	tmp;
		IS.Read(out tmp);

		ViStringSerialize.PrintTo(tmp, ref str);

		return true;
	}
	
	public static bool ReadUInt8(ViIStream IS, ref string str)
	{
		byte	tmp;
		IS.Read(out tmp);

		ViStringSerialize.PrintTo(tmp, ref str);

		return true;
	}

	public static bool ReadUInt16(ViIStream IS, ref string str)
	{
		ushort	tmp;
		IS.Read(out tmp);

		ViStringSerialize.PrintTo(tmp, ref str);

		return true;
	}

	public static bool ReadUInt32(ViIStream IS, ref string str)
	{
		uint	tmp;
		IS.Read(out tmp);

		ViStringSerialize.PrintTo(tmp, ref str);

		return true;
	}

	public static bool ReadUInt64(ViIStream IS, ref string str)
	{
		ulong	tmp;
		IS.Read(out tmp);

		ViStringSerialize.PrintTo(tmp, ref str);

		return true;
	}

	/// <summary>
	/// List readers decode a whole list through ViSystemSerialize.Read and format it as a single
	/// string entry.
	/// </summary>
	public static bool ReadListInt8(ViIStream IS, ref string str)
	{
		List<sbyte>	tmp;
		ViSystemSerialize.Read(IS, out tmp);

		ViStringSerialize.PrintTo(tmp, ref str);

		return true;
	}

	public static bool ReadListInt16(ViIStream IS, ref string str)
	{
		List<Int16>	tmp;
		ViSystemSerialize.Read(IS, out tmp);

		ViStringSerialize.PrintTo(tmp, ref str);

		return true;
	}

	public static bool ReadListInt32(ViIStream IS, ref string str)
	{
		List<Int32>	tmp;
		ViSystemSerialize.Read(IS, out tmp);

		ViStringSerialize.PrintTo(tmp, ref str);

		return true;
	}

	public static bool ReadListInt64(ViIStream IS, ref string str)
	{
		List<Int64>	tmp;
		ViSystemSerialize.Read(IS, out tmp);

		ViStringSerialize.PrintTo(tmp, ref str);

		return true;
	}

	public static bool ReadListUInt8(ViIStream IS, ref string str)
	{
		List<byte>	tmp;
		ViSystemSerialize.Read(IS, out tmp);

		ViStringSerialize.PrintTo(tmp, ref str);

		return true;
	}

	public static bool ReadListUInt16(ViIStream IS, ref string str)
	{
		List<ushort>	tmp;
		ViSystemSerialize.Read(IS, out tmp);

		ViStringSerialize.PrintTo(tmp, ref str);

		return true;
	}

	public static bool ReadListUInt32(ViIStream IS, ref string str)
	{
		List<uint>	tmp;
		ViSystemSerialize.Read(IS, out tmp);

		ViStringSerialize.PrintTo(tmp, ref str);

		return true;
	}

	public static bool ReadListUInt64(ViIStream IS, ref string str)
	{
		List<ulong>	tmp;
		ViSystemSerialize.Read(IS, out tmp);

		ViStringSerialize.PrintTo(tmp, ref str);

		return true;
	}

	public static bool ReadStr(ViIStream IS, ref string str)
	{
		string	tmp;
		IS.Read(out tmp);

		ViStringSerialize.PrintTo(tmp, ref str);

		return true;
	}
	
	public static bool ReadListStr(ViIStream IS, ref string str)
	{
		List<string>	tmp;
		ViSystemSerialize.Read(IS, out tmp);

		ViStringSerialize.PrintTo(tmp, ref str);

		return true;
	}

	/// <summary>
	/// Common signature of every reader, so the table can hold them all by type code.
	/// </summary>
	public delegate bool DelegateRead(ViIStream IS, ref string str);

	/// <summary>
	/// Static field initializers run before this body, so _Readers already exists here even though
	/// it is declared below. Codes left out of this table make Read fail for that slot.
	/// </summary>
	static EntityMessageReader()
	{
		_Readers[(ushort)EMarshalType.TE_DATATYPE_FLOAT]	= ReadFloat;
		_Readers[(ushort)EMarshalType.TE_DATATYPE_INT8]		= ReadInt8;
		_Readers[(ushort)EMarshalType.TE_DATATYPE_INT16]	= ReadInt16;
		_Readers[(ushort)EMarshalType.TE_DATATYPE_INT32]	= ReadInt32;
		_Readers[(ushort)EMarshalType.TE_DATATYPE_INT64]	= ReadInt64;
		_Readers[(ushort)EMarshalType.TE_DATATYPE_UINT8]	= ReadUInt8;
		_Readers[(ushort)EMarshalType.TE_DATATYPE_UINT16]	= ReadUInt16;
		_Readers[(ushort)EMarshalType.TE_DATATYPE_UINT32]	= ReadUInt32;
		_Readers[(ushort)EMarshalType.TE_DATATYPE_UINT64]	= ReadUInt64;

		_Readers[(ushort)EMarshalType.TE_DATATYPE_LISTINT8]		= ReadListInt8;
		_Readers[(ushort)EMarshalType.TE_DATATYPE_LISTINT16]	= ReadListInt16;
		_Readers[(ushort)EMarshalType.TE_DATATYPE_LISTINT32]	= ReadListInt32;
		_Readers[(ushort)EMarshalType.TE_DATATYPE_LISTINT64]	= ReadListInt64;
		_Readers[(ushort)EMarshalType.TE_DATATYPE_LISTUINT8]	= ReadListUInt8;
		_Readers[(ushort)EMarshalType.TE_DATATYPE_LISTUINT16]	= ReadListUInt16;
		_Readers[(ushort)EMarshalType.TE_DATATYPE_LISTUINT32]	= ReadListUInt32;
		_Readers[(ushort)EMarshalType.TE_DATATYPE_LISTUINT64]	= ReadListUInt64;

		_Readers[(ushort)EMarshalType.TE_DATATYPE_STRING]		= ReadStr;
		_Readers[(ushort)EMarshalType.TE_DATATYPE_LISTSTRING]	= ReadListStr;
	}

	/// <summary>
	/// Maps a marshal type code to the reader that consumes and formats a value of that type.
	/// </summary>
	private static Dictionary<ushort, DelegateRead>	_Readers	= new Dictionary<ushort, DelegateRead>();
}
