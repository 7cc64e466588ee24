/// <summary>
/// The client side of one remote entity: builds it when the server creates it, routes property
/// updates to it and decodes the server's calls on it (OnMessage, one method per function index).
/// </summary>
public abstract class ViRPCExecer
{
	public abstract ulong ID();
	public abstract ViRPCEntity Entity { get; }

	public abstract void Start(ulong ID, ViEntityManager entityManager, ushort channelMask, ViIStream IS);
	public abstract void OnPropertyUpdateStart(byte channel);
	public abstract void OnPropertyUpdate(byte channel, ViIStream IS);
	public abstract void OnPropertyUpdateEnd(byte channel);
	public abstract void End(ViEntityManager entityManager);

	/// <summary>
	/// A function index no execer handles: the arguments stay unread.
	/// </summary>
	public virtual void OnMessage(ushort funcIdx, ViIStream IS) { }
}
