/// <summary>
/// The entity-name record a name field is bound to (ViReceiveDataNode.DataBinding): its name type
/// says which kind of name the field holds, and PlayerReceiveProperty hands it on with each update
/// of PlayerName.
/// </summary>
public class ReceiveDataEntityNameProperty : ViReceiveDataNode
{
    public ViReceiveDataInt32 NameType = new ViReceiveDataInt32(0);
}
