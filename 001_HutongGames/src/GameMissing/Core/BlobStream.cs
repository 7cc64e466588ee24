/// <summary>
/// 打进资源包的一段二进制数据 (数据表等VIB资源), 读完后可释放.
/// </summary>
public class BlobStream : UnityEngine.Object
{
    public byte[] Datas;

    public void DiscardData()
    {
        Datas = null;
    }
}
