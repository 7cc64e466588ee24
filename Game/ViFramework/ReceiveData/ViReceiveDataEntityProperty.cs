/// <summary>
/// An entity's property table whose fields carry their field number from construction
/// (new ViReceiveDataInt32(7)); an update names the field by that number and the field reads its
/// own part through Receive. The derived table routes the numbers to its fields.
/// </summary>
public class ViReceiveDataEntityProperty : ViReceiveProperty
{
}
