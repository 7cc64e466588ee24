/// <summary>
/// Three display levels numbered 0 to 2: Unknown, Little and Only.
/// </summary>
public enum HeroShows
{
	Unknown, 
	Little, 
	Only
}
