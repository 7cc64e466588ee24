using UnityEngine;

public enum LinkType	
{
	/// <summary>
	/// None is 0, so URL is 1, SkyMonster is 2 and Other is 3.
	/// </summary>
	None = 0,
	URL,				// URL
	SkyMonster,			// 天怒
	Other,
}
