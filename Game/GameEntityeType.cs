/// <summary>
/// Two entity kinds: HERO at 0 and NPC at 1.
/// </summary>
public enum GameEntityeType
{
	HERO,
	NPC
}
