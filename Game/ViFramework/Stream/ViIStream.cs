/*
 * Decodes little-endian integers, IEEE floats and length-prefixed UTF-8 strings from the window
 * [offset, offset+len) of a byte array with one cursor. Every typed Read goes through _Read, which
 * builds the value byte by byte, and each Enc* overload reads the plain type and converts it.
 */
using System;
using System.Text;

/// <summary>
/// Reads what ViOStream wrote from a window of a byte buffer. Reading past the window yields the
/// type's default value and leaves the stream at its end (RemainLength 0), so a short packet
/// cannot read another packet's bytes.
/// </summary>
public class ViIStream
{
	//按资源名取数据资源
	public delegate BlobStream LoadDataCB(string assetName);

	/// <summary>
	/// Stays empty until Init, so a stream built with the parameterless constructor has
	/// RemainLength 0 and every read gives its default.
	/// </summary>
	byte[] _buffer = new byte[0];
	int _pos;
	int _end;

	public ViIStream() { }
	public ViIStream(byte[] buffer, int offset, int len) { Init(buffer, offset, len); }

	public void Init(byte[] buffer, int offset, int len)
	{
		_buffer = buffer;
		_pos = offset;
		// Exclusive end of the window; no read moves _pos past it.
		_end = offset + len;
	}

	public int RemainLength { get { return _end - _pos; } }
	public int CurrentPos { get { return _pos; } }

	/// <summary>
	/// The numeric reads return true even when the window ran short; only the string read reports
	/// failure.
	/// </summary>
	public bool Read(out sbyte value) { value = (sbyte)_Read(1); return true; }
	public bool Read(out byte value) { value = (byte)_Read(1); return true; }
	public bool Read(out bool value) { value = _Read(1) != 0; return true; }
	public bool Read(out short value) { value = (short)_Read(2); return true; }
	public bool Read(out ushort value) { value = (ushort)_Read(2); return true; }
	public bool Read(out int value) { value = (int)_Read(4); return true; }
	public bool Read(out uint value) { value = (uint)_Read(4); return true; }
	public bool Read(out long value) { value = (long)_Read(8); return true; }
	public bool Read(out ulong value) { value = _Read(8); return true; }
	public bool Read(out float value) { value = BitConverter.Int32BitsToSingle((int)_Read(4)); return true; }
	public bool Read(out double value) { value = BitConverter.Int64BitsToDouble((long)_Read(8)); return true; }
	public bool Read(out string value)
	{
		// With fewer than 4 bytes left, _Read would return 0 and the string would come back as an
		// empty success; forcing -1 makes a truncated prefix fail instead.
		int len = RemainLength < 4 ? -1 : (int)_Read(4);
		if (len < 0 || len > RemainLength)
		{
			_pos = _end;
			value = string.Empty;
			return false;
		}
		// Example: a prefix of 03 00 00 00 followed by three UTF-8 bytes gives len 3 and advances
		// _pos by 7 in all.
		value = Encoding.UTF8.GetString(_buffer, _pos, len);
		_pos += len;
		return true;
	}

	// The Enc* forms the protocol structs hold: the same bytes as the plain type.
	public bool Read(out EncInt8 value) { sbyte v; bool rt = Read(out v); value = v; return rt; }
	public bool Read(out EncUInt8 value) { byte v; bool rt = Read(out v); value = v; return rt; }
	public bool Read(out EncInt16 value) { short v; bool rt = Read(out v); value = v; return rt; }
	public bool Read(out EncUInt16 value) { ushort v; bool rt = Read(out v); value = v; return rt; }
	public bool Read(out EncInt32 value) { int v; bool rt = Read(out v); value = v; return rt; }
	public bool Read(out EncUInt32 value) { uint v; bool rt = Read(out v); value = v; return rt; }
	public bool Read(out EncInt64 value) { long v; bool rt = Read(out v); value = v; return rt; }
	public bool Read(out EncUInt64 value) { ulong v; bool rt = Read(out v); value = v; return rt; }
	public bool Read(out EncFloat value) { float v; bool rt = Read(out v); value = v; return rt; }
	public bool Read(out EncDouble value) { double v; bool rt = Read(out v); value = v; return rt; }

	ulong _Read(int size)
	{
		if (_pos + size > _end)
		{
			_pos = _end;
			return 0;
		}
		ulong value = 0;
		for (int i = 0; i < size; ++i)
			value |= (ulong)_buffer[_pos + i] << (8 * i);
		_pos += size;
		return value;
	}
}
