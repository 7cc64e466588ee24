/// <summary>
/// Pairs a ShareData value with a ReceiveDataFestivalShareStateProperty value as two plain public
/// fields.
/// </summary>
public class WeiXinShareInfo
{
	public ShareData ShareDataItem;

	public ReceiveDataFestivalShareStateProperty ReceiveData;
}
