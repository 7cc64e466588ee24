/// <summary>
/// A row of the local server table: the server's name and note (ID, Name, Note of the base) and the
/// cell server's address that the login window hands to GameApplication.
/// </summary>
public class ServerConfigViewStruct : ViSealedData
{
    public string GameIP;
    public int GamePort;
}
