/// <summary>
/// The synced form of ServantList: four fixed servant slots (0 when empty), read and registered in
/// index order, like the other fixed lists of receive data.
/// </summary>
public class ReceiveDataServantList : ViReceiveDataFixedList<ViReceiveDataInt32>
{
    /// <summary>
    /// The fixed number of slots, not the number of servants filled in.
    /// </summary>
    public static readonly int Count = 4;

    public ReceiveDataServantList() : base(Count) { }

    public static implicit operator ServantList(ReceiveDataServantList data)
    {
        return new ServantList()
        {
            Element0 = data[0],
            Element1 = data[1],
            Element2 = data[2],
            Element3 = data[3],
        };
    }
}
