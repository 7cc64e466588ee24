/// <summary>
/// Wraps ViEntitySerialize for single Players and Player lists. The ViIStream overloads return
/// nothing, while the ViStringIStream overloads report whether parsing succeeded. PrintTo appends
/// player names to a string.
/// </summary>
public static class PlayerSerializer
{
	public static void Append(ViOStream OS, Player value)
{
	ViEntitySerialize.Append (OS, value);
}
public static void Append(ViOStream OS, System.Collections.Generic.List<Player> list)
{
	ViEntitySerialize.Append (OS, list);
}

	public static void Read(ViIStream IS, out Player value)
{
	ViEntitySerialize.Read (IS, out value);
}
public static void Read(ViIStream IS, out System.Collections.Generic.List<Player> list)
{
	ViEntitySerialize.Read (IS, out list);
}

	public static bool Read(ViStringIStream IS, out Player value)
{
	return ViEntitySerialize.Read (IS, out value);
}
public static bool Read(ViStringIStream IS, out System.Collections.Generic.List<Player> list)
{
	return ViEntitySerialize.Read (IS, out list);
}

	public static void PrintTo(Player value, ref string strValue)
{
	if(value != null)
	{
		strValue = strValue + value.Name;
	}
}

/// <summary>
/// Null entries are skipped, and each name gets a trailing comma, so players A and B print as
/// (A,B,) and an empty list prints as ().
/// </summary>
public static void PrintTo(System.Collections.Generic.List<Player> list, ref string strValue)
{
	strValue = strValue + "(";
	
	foreach(Player value in list)
	{
		if(value != null)
		{
			strValue = strValue + value.Name;
			strValue = strValue + ",";
		}
	}
	
	strValue = strValue + ")";
}
}
