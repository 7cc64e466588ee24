/// <summary>
/// Growth steps handed to PoolManager.GetObject as its PoolIncreaseNum: pools of player-made
/// objects (skill contexts) grow two objects at a time.
/// </summary>
public static class PoolType
{
    public const int PLAYER_MANAGED = 2;
}
