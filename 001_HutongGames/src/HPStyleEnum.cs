public enum HPStyleEnum
{
	/// <summary>
	/// Plain is 0, the default; Boss is 2.
	/// </summary>
	Plain,
	Elite,
	Boss
}
