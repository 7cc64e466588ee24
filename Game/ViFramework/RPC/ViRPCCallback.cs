/// <summary>
/// A server call that waits for an answer carries a callback ID; the client answers it once with
/// a value (ViRPCCallbackSerialize.Invoke), in a RPC_CALLBACK packet:
///   ulong entityID, uint callback ID, the value.
/// </summary>
public class ViRPCCallback<T>
{
	public uint ID;

	public override string ToString() { return "ViRPCCallback(" + ID + ")"; }
}

public static class ViRPCCallbackSerializer
{
	public static void Read<T>(ViIStream IS, out ViRPCCallback<T> callback)
	{
		callback = new ViRPCCallback<T>();
		IS.Read(out callback.ID);
	}

	public static bool Read<T>(ViStringIStream IS, out ViRPCCallback<T> callback)
	{
		callback = new ViRPCCallback<T>();
		return IS.Read(out callback.ID);
	}
}

public static class ViRPCCallbackSerialize
{
	public static void Invoke(ViRPCCallback<long> callback, ViRPCEntity entity, long value)
	{
		_Begin(callback.ID, entity).Append(value);
		entity.RPC.SendMessage();
	}

	public static void Invoke(ViRPCCallback<byte> callback, ViRPCEntity entity, byte value)
	{
		_Begin(callback.ID, entity).Append(value);
		entity.RPC.SendMessage();
	}

	static ViOStream _Begin(uint ID, ViRPCEntity entity)
	{
		entity.RPC.Net.Client.ResetSendStream((ushort)ViRPCMessage.RPC_CALLBACK);
		entity.RPC.OS.Append(entity.ID);
		entity.RPC.OS.Append(ID);
		return entity.RPC.OS;
	}
}
