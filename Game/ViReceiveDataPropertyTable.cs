/// <summary>
/// The longest strings the player's synced string properties hold: names, and other texts.
/// </summary>
public static class ViReceiveDataPropertyTable
{
    public const int CHAR_NAME_SIZE = 32;
    public const int RECEIVE_DATA_STRING_SIZE = 256;
}
