/*
 * Serializes Account entities by forwarding to ViEntitySerialize and formats them as text for
 * printing. The ViIStream reads return nothing, while the ViStringIStream reads return whether
 * parsing succeeded.
 */
using System.Collections.Generic;

/// Account serialize process class
public static class  AccountSerializer 
{   
	public static void Append(ViOStream OS, Account value)
	{   
		ViEntitySerialize.Append<Account>(OS, value);
	}	
	
	public static void Append(ViOStream OS, List<Account> list)
	{   
		ViEntitySerialize.Append<Account>(OS, list);
	}	
	
	public static void Read(ViIStream IS, out Account value)
	{   
		ViEntitySerialize.Read<Account>(IS, out value);
	}	
	
	public static void Read(ViIStream IS, out List<Account> list)
	{   
		ViEntitySerialize.Read<Account>(IS, out list);
	}	
	
	public static bool Read(ViStringIStream IS, out Account value )
	{   
		return ViEntitySerialize.Read<Account>(IS, out value);
	}	
	
	public static bool Read(ViStringIStream IS, out List<Account> list )
	{   
		return ViEntitySerialize.Read<Account>(IS, out list);
	}	

	public static  void PrintTo(Account value, ref string strValue)
	{
		// A null Account adds nothing to the string.
		if (value != null)
		{
			strValue += value.Name;
		}
	}

	/// <summary>
	/// Wraps the list in parentheses and appends each non-null Name followed by a comma, so
	/// accounts A and B give "(A,B,)" and an empty list gives "()". A null list throws when foreach
	/// runs.
	/// </summary>
	public static  void PrintTo(List<Account> list, ref string strValue)
	{
		strValue += "(";

		foreach(var value in list)
		{
			if (value != null)
			{
				strValue += value.Name;
				strValue += ",";
			}
		}
		strValue += ")";
	}
}
