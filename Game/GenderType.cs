/// <summary>
/// Genders with None = -1, so Male is 0 and is the default value.
/// </summary>
public enum GenderType
{
	None = -1,
	Male,
	Female
}
