// 服务器数据
public struct ServerData
{
    public enum Status
    {
        Down = 0, // 下线，默认属性，不需要判断
        Hot = 1, // 火爆
        Recommend = 2 // 推荐
    }

    public int idx;
    public int areaID;
    public int groupID;
    public string groupName;
    public string serverName;
    public string serverNote;
    public string GameIP;
    public int GamePort;
    public int serverCode;
    /// <summary>
    /// Holds a Status value as int; Down is 0, the default of a new struct, so a default ServerData
    /// is neither hot nor recommended.
    /// </summary>
    public int status { get; set; }

    public bool isRecommonded
    {
        get { return status == (int) Status.Recommend; }
    }

    public bool isHot
    {
        get { return status == (int) Status.Hot; }
    }
}
