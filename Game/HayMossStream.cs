/*
 * Wraps each primitive numeric type and string in a small class that keeps the value in an
 * Enc-typed field, fills it from a ViIStream through Read, and hands it back as a plain value
 * through Value, implicit conversions and equality operators against the raw type. ViStringIStream
 * is a separate cursor over a list of string tokens. Init sets the list and resets the position.
 * Each typed Read converts the token at the position with System.Convert and moves forward only on
 * success; a failure returns false with a zero value. The Enc overloads call the plain readers and
 * cast the result, so they share the same position and failure rules.
 */
using System;
using System.Collections.Generic;

/// <summary>
/// Holds a signed byte in an EncInt8 field; Value casts it back, and every operator and conversion
/// below goes through Value rather than the field.
/// </summary>
public class ViStreamInt8 : ViStreamDataInterface {
	/// <summary>
	/// Starts at zero, so a default-constructed instance reads as 0 until Read or the value
	/// constructor sets it.
	/// </summary>
	private EncInt8 _value = (EncInt8)0;
	public ViStreamInt8() { }
	public ViStreamInt8( sbyte value ) { _value = (EncInt8)value; }

	/// <summary>
	/// Overwrites the held value through the ViIStream overload that takes an EncInt8.
	/// </summary>
	public void Read( ViIStream IS ) { IS.Read( out _value ); }
	public sbyte Value { get { return (sbyte)_value; } }

	public override int GetHashCode()	{ return _value.GetHashCode(); }
	/// <summary>
	/// Only another ViStreamInt8 can be equal; a bare sbyte or any other type gives false, because
	/// the type test runs before the field is compared with the other side's Value.
	/// </summary>
	public override bool Equals( object other ) {	return other is ViStreamInt8 && _value.Equals( ((ViStreamInt8)other).Value );	}

	/// <summary>
	/// These operators compare a wrapper with a raw sbyte and read lhs.Value, so a null lhs throws
	/// NullReferenceException.
	/// </summary>
	public static bool operator !=( ViStreamInt8 lhs, sbyte rhs ) { return lhs.Value != rhs; }
	public static bool operator ==( ViStreamInt8 lhs, sbyte rhs ) { return lhs.Value == rhs; }
	public static implicit operator sbyte( ViStreamInt8 data ) { return data.Value; }
	/// <summary>
	/// Widening sbyte to int loses nothing, so the wrapper can be used directly in int arithmetic.
	/// </summary>
	public static implicit operator int( ViStreamInt8 data ) { return data.Value; }
};

/// <summary>
/// Follows the ViStreamInt8 pattern for an unsigned byte kept in an EncUInt8 field, so Value stays
/// within 0 to 255.
/// </summary>
public class ViStreamUInt8 : ViStreamDataInterface {
	private EncUInt8 _value = (EncUInt8)0;
	public ViStreamUInt8() { }
	public ViStreamUInt8( byte value ) { _value = (EncUInt8)value; }

	public void Read( ViIStream IS ) { IS.Read( out _value ); }
	public byte Value { get { return (byte)_value; } }

	public override int GetHashCode()	{ return _value.GetHashCode(); }
	public override bool Equals( object other ) {	return other is ViStreamUInt8 && _value.Equals( ((ViStreamUInt8)other).Value );	}

	public static bool operator !=( ViStreamUInt8 lhs, byte rhs ) { return lhs.Value != rhs; }
	public static bool operator ==( ViStreamUInt8 lhs, byte rhs ) { return lhs.Value == rhs; }
	public static implicit operator byte( ViStreamUInt8 data ) { return data.Value; }
	public static implicit operator int( ViStreamUInt8 data ) { return data.Value; }
};

/// <summary>
/// Follows the same pattern for Int16 kept in an EncInt16 field.
/// </summary>
public class ViStreamInt16 : ViStreamDataInterface {
	private EncInt16 _value = (EncInt16)0;
	public ViStreamInt16() { }
	public ViStreamInt16( Int16 value ) { _value = (EncInt16)value; }

	public void Read( ViIStream IS ) { IS.Read( out _value ); }
	public Int16 Value { get { return (Int16)_value; } }

	public override int GetHashCode()	{ return _value.GetHashCode(); }
	public override bool Equals( object other ) {	return other is ViStreamInt16 && _value.Equals( ((ViStreamInt16)other).Value );	}

	public static bool operator !=( ViStreamInt16 lhs, Int16 rhs ) { return lhs.Value != rhs; }
	public static bool operator ==( ViStreamInt16 lhs, Int16 rhs ) { return lhs.Value == rhs; }
	public static implicit operator Int16( ViStreamInt16 data ) { return data.Value; }
	public static implicit operator int( ViStreamInt16 data ) { return data.Value; }
};

/// <summary>
/// Follows the same pattern for UInt16 kept in an EncUInt16 field; its int conversion widens
/// without loss.
/// </summary>
public class ViStreamUInt16 : ViStreamDataInterface {
	private EncUInt16 _value = (EncUInt16)0;
	public ViStreamUInt16() { }
	public ViStreamUInt16( UInt16 value ) { _value = (EncUInt16)value; }

	public void Read( ViIStream IS ) { IS.Read( out _value ); }
	public UInt16 Value { get { return (UInt16)_value; } }

	public override int GetHashCode()	{ return _value.GetHashCode(); }
	public override bool Equals( object other ) {	return other is ViStreamUInt16 && _value.Equals( ((ViStreamUInt16)other).Value );	}

	public static bool operator !=( ViStreamUInt16 lhs, UInt16 rhs ) { return lhs.Value != rhs; }
	public static bool operator ==( ViStreamUInt16 lhs, UInt16 rhs ) { return lhs.Value == rhs; }
	public static implicit operator UInt16( ViStreamUInt16 data ) { return data.Value; }
	public static implicit operator int( ViStreamUInt16 data ) { return data.Value; }
};

/// <summary>
/// Follows the same pattern for Int32. It has no extra int conversion because Int32 and int are the
/// same type.
/// </summary>
public class ViStreamInt32 : ViStreamDataInterface {
	private EncInt32 _value =  (EncInt32)0;
	public ViStreamInt32() { }
	public ViStreamInt32( Int32 value ) { _value = (EncInt32)value; }

	public void Read( ViIStream IS ) { IS.Read( out _value ); }
	public Int32 Value { get { return (Int32)_value; } }

	public override int GetHashCode()	{ return _value.GetHashCode(); }
	public override bool Equals( object other ) {	return other is ViStreamInt32 && _value.Equals( ((ViStreamInt32)other).Value );	}

	public static bool operator !=( ViStreamInt32 lhs, Int32 rhs ) { return lhs.Value != rhs; }
	public static bool operator ==( ViStreamInt32 lhs, Int32 rhs ) { return lhs.Value == rhs; }
	public static implicit operator Int32( ViStreamInt32 data ) { return data.Value; }
};

/// <summary>
/// Follows the same pattern for UInt32 kept in an EncUInt32 field.
/// </summary>
public class ViStreamUInt32 : ViStreamDataInterface {
	private EncUInt32 _value = (EncUInt32)0;
	public ViStreamUInt32() { }
	public ViStreamUInt32( UInt32 value ) { _value = (EncUInt32)value; }

	public void Read( ViIStream IS ) { IS.Read( out _value ); }
	public UInt32 Value { get { return (UInt32)_value; } }

	public override int GetHashCode()	{ return _value.GetHashCode(); }
	public override bool Equals( object other ) {	return other is ViStreamUInt32 && _value.Equals( ((ViStreamUInt32)other).Value );	}

	public static bool operator !=( ViStreamUInt32 lhs, UInt32 rhs ) { return lhs.Value != rhs; }
	public static bool operator ==( ViStreamUInt32 lhs, UInt32 rhs ) { return lhs.Value == rhs; }
	public static implicit operator UInt32( ViStreamUInt32 data ) { return data.Value; }
	/// <summary>
	/// The cast to int wraps values above int.MaxValue in an unchecked context; for example,
	/// 4294967295 becomes -1.
	/// </summary>
	public static implicit operator int( ViStreamUInt32 data ) { return (int)data.Value; }
};

/// <summary>
/// Follows the same pattern for Int64 kept in an EncInt64 field.
/// </summary>
public class ViStreamInt64 : ViStreamDataInterface {
	private EncInt64 _value = (EncInt64)0;
	public ViStreamInt64() { }
	public ViStreamInt64( Int64 value ) { _value = (EncInt64)value; }

	public void Read( ViIStream IS ) { IS.Read( out _value ); }
	public Int64 Value { get { return (Int64)_value; } }

	public override int GetHashCode()	{ return _value.GetHashCode(); }
	public override bool Equals( object other ) {	return other is ViStreamInt64 && _value.Equals( ((ViStreamInt64)other).Value );	}

	public static bool operator !=( ViStreamInt64 lhs, Int64 rhs ) { return lhs.Value != rhs; }
	public static bool operator ==( ViStreamInt64 lhs, Int64 rhs ) { return lhs.Value == rhs; }
	public static implicit operator Int64( ViStreamInt64 data ) { return data.Value; }
	/// <summary>
	/// The cast keeps only the low 32 bits in an unchecked context, so 4294967296 becomes 0 and
	/// 4294967297 becomes 1.
	/// </summary>
	public static implicit operator int( ViStreamInt64 data ) { return (int)data.Value; }
};

/// <summary>
/// Follows the same pattern for UInt64. It is the only wrapper here that also converts implicitly
/// from its raw type.
/// </summary>
public class ViStreamUInt64 : ViStreamDataInterface {
	private EncUInt64 _value = (EncUInt64)0;
	public ViStreamUInt64() { }
	public ViStreamUInt64( UInt64 value ) { _value = (EncUInt64)value; }
	/// <summary>
	/// Lets a plain ulong be assigned where a ViStreamUInt64 is expected; each conversion builds a
	/// new wrapper.
	/// </summary>
	public static implicit operator ViStreamUInt64( UInt64 value ) { return new ViStreamUInt64( value ); }

	public void Read( ViIStream IS ) { IS.Read( out _value ); }
	public UInt64 Value { get { return (UInt64)_value; } }

	public override int GetHashCode()	{ return _value.GetHashCode(); }
	public override bool Equals( object other ) {	return other is ViStreamUInt64 && _value.Equals( ((ViStreamUInt64)other).Value );	}

	public static bool operator !=( ViStreamUInt64 lhs, UInt64 rhs ) { return lhs.Value != rhs; }
	public static bool operator ==( ViStreamUInt64 lhs, UInt64 rhs ) { return lhs.Value == rhs; }
	public static implicit operator UInt64( ViStreamUInt64 data ) { return data.Value; }
	/// <summary>
	/// The cast keeps only the low 32 bits, so 4294967295 stays -1 and 4294967296 becomes 0.
	/// </summary>
	public static implicit operator int( ViStreamUInt64 data ) { return (int)data.Value; }
};

/// <summary>
/// Follows the same pattern for float but declares no == or != operators against float.
/// </summary>
public class ViStreamFloat : ViStreamDataInterface {
	private EncFloat _value = (EncFloat)0;
	public ViStreamFloat() { }
	public ViStreamFloat( float value ) { _value = (EncFloat)value; }

	public void Read( ViIStream IS ) { IS.Read( out _value ); }
	public float Value { get { return (float)_value; } }

	public override int GetHashCode()	{ return _value.GetHashCode(); }
	public override bool Equals( object other ) {	return other is ViStreamFloat && _value.Equals( ((ViStreamFloat)other).Value );	}

	public static implicit operator float( ViStreamFloat data ) { return data.Value; }
	/// <summary>
	/// The cast to int truncates toward zero, so 2.7 gives 2 and -2.7 gives -2.
	/// </summary>
	public static implicit operator int( ViStreamFloat data ) { return (int)data.Value; }
};

/// <summary>
/// Follows the same pattern for double kept in an EncDouble field.
/// </summary>
public class ViStreamDouble : ViStreamDataInterface {
	private EncDouble _value = (EncDouble)0;
	public ViStreamDouble() { }
	public ViStreamDouble( double value ) { _value = (EncDouble)value; }

	public void Read( ViIStream IS ) { IS.Read( out _value ); }
	public double Value { get { return (double)_value; } }

	public override int GetHashCode()	{ return _value.GetHashCode(); }
	public override bool Equals( object other ) {	return other is ViStreamDouble && _value.Equals( ((ViStreamDouble)other).Value );	}

	public static bool operator !=( ViStreamDouble lhs, double rhs ) { return lhs.Value != rhs; }
	public static bool operator ==( ViStreamDouble lhs, double rhs ) { return lhs.Value == rhs; }
	public static implicit operator double( ViStreamDouble data ) { return data.Value; }
	/// <summary>
	/// Truncates toward zero like the float wrapper, so 9.99 gives 9.
	/// </summary>
	public static implicit operator int( ViStreamDouble data ) { return (int)data.Value; }
};

/// <summary>
/// Stores the string as is, with no Enc wrapper.
/// </summary>
public class ViStreamString : ViStreamDataInterface {
	/// <summary>
	/// Stays null when the parameterless constructor is used, until Read or the string constructor
	/// sets it.
	/// </summary>
	private string _value;
	public ViStreamString() { }
	public ViStreamString( string value ) { _value = value; }

	public void Read( ViIStream IS ) { IS.Read( out _value ); }
	public string Value { get { return _value; } }

	public override int GetHashCode()	{ return _value.GetHashCode(); }
	public override bool Equals( object other ) {	return other is ViStreamString && _value.Equals( ((ViStreamString)other).Value );	}

	/// <summary>
	/// String comparison here is by value and case-sensitive, so "Abc" != "abc".
	/// </summary>
	public static bool operator !=( ViStreamString lhs, string rhs ) { return lhs.Value != rhs; }
	public static bool operator ==( ViStreamString lhs, string rhs ) { return lhs.Value == rhs; }
	public static implicit operator string( ViStreamString data ) { return data.Value; }
};

/// <summary>
/// Reads typed values one token at a time from a list of strings, so one token supplies one value.
/// </summary>
public class ViStringIStream {
	/// <summary>
	/// Holds the caller's list by reference, so later changes to that list show up in later reads.
	/// </summary>
	List<string> _buffer;

	/// <summary>
	/// Index of the next token to read. It moves forward only after a successful conversion.
	/// </summary>
	int _offset = 0;

	public ViStringIStream() {}

	/// <summary>
	/// Tokens left to read: a 3-element list after two good reads gives 1. Init must run first
	/// because _buffer starts null.
	/// </summary>
	public int RemainLength {
		get { return _buffer.Count - _offset; }
	}

	/// <summary>
	/// Must be called before any read. It also resets the position, so the same instance can be
	/// reused for a new list.
	/// </summary>
	public void Init( List<string> buffer ) {
		_buffer = buffer;
		_offset = 0;
	}

	/// <summary>
	/// Sets the position back to the first token of the current list so the same tokens can be read
	/// again.
	/// </summary>
	public void ReWind() { _offset = 0; }


	/// <summary>
	/// The named ReadXxx methods just forward to the matching Read overload, for callers that pick
	/// a reader by name rather than by out type.
	/// </summary>
	public bool ReadInt8( out sbyte value ) {return Read( out value );}
	/// <summary>
	/// For the list ["12","abc"], the first call yields 12 and moves to "abc". The next call fails
	/// with a FormatException, returns false and stays on "abc", so a Read(out string) can still
	/// take that token.
	/// </summary>
	public bool Read( out sbyte value ) {
		// Past the end, the value is 0 and the result is false, with no exception.
		if( _offset >= _buffer.Count ) { value = 0; return false; }

		try {
			// Convert.ToSByte accepts -128 to 127. A token like "200" throws OverflowException,
			// which is turned into a false result below.
			value = Convert.ToSByte( _buffer[_offset] );
		}
		catch( OverflowException ) {
			value = 0;
			return false;
		}
		catch( FormatException  ) {
			value = 0;
			return false;
		}

		// Moving forward only here keeps a bad token in place for a retry with another type.
		++_offset;
		return true;
	}
	public bool ReadEncInt8( out EncInt8 value ) {return Read( out value );}
	/// <summary>
	/// The Enc readers always assign a value: on failure they wrap the plain reader's 0, so check
	/// the returned bool rather than the value.
	/// </summary>
	public bool Read( out EncInt8 value ) {
		sbyte iv;
		bool rt = Read( out iv );

		value = (EncInt8)iv;
		return rt;
	}

	public bool ReadUInt8( out byte value ) {return Read( out value );}
	public bool Read( out byte value ) {
		if( _offset >= _buffer.Count ) { value = 0; return false; }

		try {
			// Accepts 0 to 255, so "300" or "-1" overflows and returns false.
			value = Convert.ToByte( _buffer[_offset] );
		}
		catch( OverflowException ) {
			value = 0;
			return false;
		}
		catch( FormatException  ) {
			value = 0;
			return false;
		}

		++_offset;
		return true;
	}
	public bool ReadEncUInt8( out EncUInt8 value ) {return Read( out value );}
	public bool Read( out EncUInt8 value ) {
		byte iv;
		bool rt = Read( out iv );

		value = (EncUInt8)iv;
		return rt;
	}

	public bool ReadInt16( out Int16 value ) {return Read( out value );}
	public bool Read( out Int16 value ) {
		if( _offset >= _buffer.Count ) { value = 0; return false; }

		try {
			// Accepts -32768 to 32767.
			value = Convert.ToInt16( _buffer[_offset] );
		}
		catch( OverflowException ) {
			value = 0;
			return false;
		}
		catch( FormatException  ) {
			value = 0;
			return false;
		}

		++_offset;
		return true;
	}
	public bool ReadEncInt16( out EncInt16 value ) {return Read( out value );}
	public bool Read( out EncInt16 value ) {
		Int16 iv;
		bool rt = Read( out iv );

		value = (EncInt16)iv;
		return rt;
	}

	public bool ReadUInt16( out UInt16 value ) {return Read( out value );}
	public bool Read( out UInt16 value ) {
		if( _offset >= _buffer.Count ) { value = 0; return false; }

		try {
			// Accepts 0 to 65535, so "70000" fails without moving forward.
			value = Convert.ToUInt16( _buffer[_offset] );
		}
		catch( OverflowException ) {
			value = 0;
			return false;
		}
		catch( FormatException  ) {
			value = 0;
			return false;
		}

		++_offset;
		return true;
	}
	public bool ReadEncUInt16( out EncUInt16 value ) {return Read( out value );}
	public bool Read( out EncUInt16 value ) {
		UInt16 iv;
		bool rt = Read( out iv );

		value = (EncUInt16)iv;
		return rt;
	}

	public bool ReadInt32( out Int32 value ) {return Read( out value );}
	public bool Read( out Int32 value ) {
		if( _offset >= _buffer.Count ) { value = 0; return false; }

		try {
			value = Convert.ToInt32( _buffer[_offset] );
		}
		catch( OverflowException ) {
			value = 0;
			return false;
		}
		catch( FormatException  ) {
			value = 0;
			return false;
		}

		++_offset;
		return true;
	}
	public bool ReadEncInt32( out EncInt32 value ) {return Read( out value );}
	public bool Read( out EncInt32 value ) {
		Int32 iv;
		bool rt = Read( out iv );

		value = (EncInt32)iv;
		return rt;
	}

	public bool ReadUInt32( out UInt32 value ) {return Read( out value );}
	public bool Read( out UInt32 value ) {
		if( _offset >= _buffer.Count ) { value = 0; return false; }

		try {
			// Accepts 0 to 4294967295; a negative token such as "-5" overflows.
			value = Convert.ToUInt32( _buffer[_offset] );
		}
		catch( OverflowException ) {
			value = 0;
			return false;
		}
		catch( FormatException  ) {
			value = 0;
			return false;
		}

		++_offset;
		return true;
	}
	public bool ReadEncUInt32( out EncUInt32 value ) {return Read( out value );}
	public bool Read( out EncUInt32 value ) {
		UInt32 iv;
		bool rt = Read( out iv );

		value = (EncUInt32)iv;
		return rt;
	}


	public bool ReadInt64( out Int64 value ) {return Read( out value );}
	public bool Read( out Int64 value ) {
		if( _offset >= _buffer.Count ) { value = 0; return false; }

		try {
			// Accepts the full Int64 range; a token with a decimal point such as "1.0" is a
			// FormatException.
			value = Convert.ToInt64( _buffer[_offset] );
		}
		catch( OverflowException ) {
			value = 0;
			return false;
		}
		catch( FormatException  ) {
			value = 0;
			return false;
		}

		++_offset;
		return true;
	}
	public bool ReadEncInt64( out EncInt64 value ) {return Read( out value );}
	public bool Read( out EncInt64 value ) {
		Int64 iv;
		bool rt = Read( out iv );

		value = (EncInt64)iv;
		return rt;
	}

	public bool ReadUInt64( out UInt64 value ) {return Read( out value );}
	public bool Read( out UInt64 value ) {
		if( _offset >= _buffer.Count ) { value = 0; return false; }

		try {
			value = Convert.ToUInt64( _buffer[_offset] );
		}
		catch( OverflowException ) {
			value = 0;
			return false;
		}
		catch( FormatException  ) {
			value = 0;
			return false;
		}

		++_offset;
		return true;
	}
	public bool ReadEncUInt64( out EncUInt64 value ) {return Read( out value );}
	public bool Read( out EncUInt64 value ) {
		UInt64 iv;
		bool rt = Read( out iv );

		value = (EncUInt64)iv;
		return rt;
	}

	public bool Readfloat( out float value ) { return Read( out value ); }
	/// <summary>
	/// Only FormatException becomes a false result here, unlike the integer readers, which also
	/// turn OverflowException into false.
	/// </summary>
	public bool Read( out float value ) {
		if( _offset >= _buffer.Count ) { value = 0; return false; }

		try {
			// Convert.ToSingle parses with the current culture, so whether "1.5" or "1,5" is
			// accepted depends on the culture settings.
			value = Convert.ToSingle( _buffer[_offset] );
		}
		catch( FormatException  ) {
			value = 0;
			return false;
		}

		++_offset;
		return true;
	}
	public bool ReadEncFloat( out EncFloat value ) {return Read( out value );}
	public bool Read( out EncFloat value ) {
		float iv;
		bool rt = Read( out iv );

		value = (EncFloat)iv;
		return rt;
	}

	public bool Readdouble( out double value ) { return Read( out value ); }
	public bool Read( out double value ) {
		if( _offset >= _buffer.Count ) { value = 0; return false; }

		try {
			// Parses with the current culture, the same as the float reader.
			value = Convert.ToDouble( _buffer[_offset] );
		}
		catch( FormatException  ) {
			value = 0;
			return false;
		}

		++_offset;
		return true;
	}
	public bool ReadEncDouble( out EncDouble value ) {return Read( out value );}
	public bool Read( out EncDouble value ) {
		double iv;
		bool rt = Read( out iv );

		value = (EncDouble)iv;
		return rt;
	}

	public bool ReadViString( out string value ) {return Read( out value );}
	public bool Readstring( out string value ) { return Read( out value ); }
	/// <summary>
	/// A string read fails only at the end of the list, because no conversion is applied.
	/// </summary>
	public bool Read( out string value ) {
		// At the end it gives the empty string rather than null, unlike the numeric readers, which
		// give 0.
		if( _offset >= _buffer.Count ) { value = string.Empty; return false; }

		// Returns the stored token unchanged, including a null entry if the list holds one.
		value = _buffer[_offset];

		++_offset;
		return true;
	}
};
