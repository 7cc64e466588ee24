/// <summary>
/// 数据资源(VIB)的字节内容
/// </summary>
public class BlobStream : UnityEngine.Object
{
	public byte[] Datas;

	//字节已解析后释放
	public void DiscardData() { Datas = null; }
}
