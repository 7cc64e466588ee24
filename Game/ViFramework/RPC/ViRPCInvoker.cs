/// <summary>
/// Writes one call into its connection's send stream (ResetSendStream, then the function index,
/// the entity ID and the arguments through OS) and sends it as one packet.
/// </summary>
public class ViRPCInvoker
{
	ViNet _net;

	public void Start(ViNet net) { _net = net; }

	public ViNet Net { get { return _net; } }
	public ViOStream OS { get { return _net.OS; } }

	public void ResetSendStream() { _net.ResetSendStream(); }

	public void SendMessage() { _net.Client.Send(); }
}
