using System;
using System.Text;

/// <summary>
/// The game's binary output stream: fixed-size little-endian integers and floats, a bool as one
/// byte, a string as an int byte count followed by its UTF-8 bytes. ViIStream reads the same layout.
/// </summary>
public class ViOStream
{
	byte[] _cache = new byte[256];
	int _length;

	public byte[] Cache { get { return _cache; } }
	public int Length { get { return _length; } }

	public void Reset() { _length = 0; }

	public void Append(sbyte value) { _Reserve(1); _cache[_length++] = (byte)value; }
	public void Append(byte value) { _Reserve(1); _cache[_length++] = value; }
	public void Append(bool value) { Append(value ? (byte)1 : (byte)0); }
	public void Append(short value) { _Write((ulong)value, 2); }
	public void Append(ushort value) { _Write(value, 2); }
	public void Append(int value) { _Write((ulong)value, 4); }
	public void Append(uint value) { _Write(value, 4); }
	public void Append(long value) { _Write((ulong)value, 8); }
	public void Append(ulong value) { _Write(value, 8); }
	public void Append(float value) { Append(BitConverter.SingleToInt32Bits(value)); }
	public void Append(double value) { Append(BitConverter.DoubleToInt64Bits(value)); }
	public void Append(string value)
	{
		byte[] bytes = Encoding.UTF8.GetBytes(value ?? string.Empty);
		Append(bytes.Length);
		Append(bytes, 0, bytes.Length);
	}
	public void Append(byte[] data, int offset, int len)
	{
		_Reserve(len);
		Buffer.BlockCopy(data, offset, _cache, _length, len);
		_length += len;
	}

	/// <summary>
	/// Writes over bytes already appended, e.g. a size field once the body is known.
	/// </summary>
	public void Write(int pos, uint value)
	{
		for (int i = 0; i < 4; ++i)
			_cache[pos + i] = (byte)(value >> (8 * i));
	}

	void _Write(ulong value, int size)
	{
		_Reserve(size);
		for (int i = 0; i < size; ++i)
			_cache[_length++] = (byte)(value >> (8 * i));
	}

	void _Reserve(int size)
	{
		if (_length + size <= _cache.Length)
			return;
		int newSize = _cache.Length * 2;
		while (newSize < _length + size)
			newSize *= 2;
		Array.Resize(ref _cache, newSize);
	}
}
