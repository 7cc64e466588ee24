/// <summary>
/// Data row pairing a TargetID with a ViVector3Struct position.
/// </summary>
public class TransPointStruct : ViSealedData
{
    public int TargetID;
    public ViVector3Struct Pos;
}
