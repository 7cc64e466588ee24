//auto create



public class AccountCellClientExecer : ViRPCExecer
{
	/// <summary>
	/// Entity that incoming calls are forwarded to. Start sets it and End clears it, so ID() and
	/// the handlers below need it non-null between those calls.
	/// </summary>
	protected Account _entity;

	public AccountCellClientExecer()
	{
	}

	public static AccountCellClientExecer Create()
	{
		return new AccountCellClientExecer();
	}

	public override ulong ID()
	{
		return _entity.ID;
	}

	public override ViRPCEntity Entity
	{
		get
		{
			return _entity;
		}
	}

	public void SetEntity(Account entity)
	{
		_entity = entity;
	}

	/// <summary>
	/// Enables the new entity under the given ID and reads its initial properties for the channels
	/// in channelMask from IS. Only after its starting state is read is it registered with the
	/// entity manager.
	/// </summary>
	public override void Start(ulong ID, ViEntityManager entityManager, ushort channelMask, ViIStream IS)
	{
		// create entity
		_entity = new Account();
		SetEntity(_entity);
		_entity.Enable(ID);
		_entity.StartProperty(channelMask, IS);
		entityManager.AddEntity(ID, (ViEntity)_entity);
	}
	public override void OnPropertyUpdateStart(byte channel)
	{
		_entity.OnPropertyUpdateStart(channel);
	}
	public override void OnPropertyUpdate(byte channel, ViIStream IS)
	{
		_entity.OnPropertyUpdate(channel, IS);
	}
	public override void OnPropertyUpdateEnd(byte channel)
	{
		_entity.OnPropertyUpdateEnd(channel);
	}

	/// <summary>
	/// Ends property tracking before unregistering, then drops the reference, so no handler may run
	/// after this.
	/// </summary>
	public override void End(ViEntityManager entityManager)
	{
		_entity.EndProperty();
		entityManager.DelEntity((ViEntity)_entity);
		_entity = null;
	}

	/// <summary>
	/// Casts the wire index to a method enum; indexes that match none of the listed cases go to the
	/// base class.
	/// </summary>
	public override void OnMessage(ushort funcIdx, ViIStream IS)
	{
		switch ((AccountCellClientMethod)funcIdx)
		{
		case AccountCellClientMethod.INF:
			{
				_0_OnCreateStart(IS);
				break;
			}
		case AccountCellClientMethod.METHOD_1_OnRandomName:
			{
				_1_OnRandomName(IS);
				break;
			}
		case AccountCellClientMethod.METHOD_2_OnCreateResult:
			{
				_2_OnCreateResult(IS);
				break;
			}
		case AccountCellClientMethod.METHOD_3_ResponseTime:
			{
				_3_ResponseTime(IS);
				break;
			}
		case AccountCellClientMethod.METHOD_4_OnPing:
			{
				_4_OnPing(IS);
				break;
			}
		case AccountCellClientMethod.METHOD_5_OnPacketFlag:
			{
				_5_OnPacketFlag(IS);
				break;
			}
		default:
			base.OnMessage(funcIdx, IS);
			break;
		}
	}
	private void _0_OnCreateStart(ViIStream IS)
	{

		if (ViDebuger.LogLevel == ViLogLevel.FLW)
			ViDebuger.Note("Execer >> [" + _entity.ID + "].OnCreateStart()");
		_entity.OnCreateStart();
	}
	/// <summary>
	/// Each handler reads its arguments from IS in the order they were written and logs them only
	/// at the FLW log level. It then calls the matching entity method. The read must come first
	/// because it advances the stream.
	/// </summary>
	private void _1_OnRandomName(ViIStream IS)
	{
		string _name;
		StringSerializer.Read(IS, out _name);

		if (ViDebuger.LogLevel == ViLogLevel.FLW)
			ViDebuger.Note("Execer >> [" + _entity.ID + "].OnRandomName(, " + _name + ")");
		_entity.OnRandomName(_name);
	}
	private void _2_OnCreateResult(ViIStream IS)
	{
		byte _errno;
		UInt8Serializer.Read(IS, out _errno);

		if (ViDebuger.LogLevel == ViLogLevel.FLW)
			ViDebuger.Note("Execer >> [" + _entity.ID + "].OnCreateResult(, " + _errno + ")");
		_entity.OnCreateResult(_errno);
	}
	/// <summary>
	/// The callback is deserialized from the stream and passed to the entity as is.
	/// </summary>
	private void _3_ResponseTime(ViIStream IS)
	{
		ViRPCCallback<long> _callback;
		ViRPCCallbackSerializer.Read(IS, out _callback);

		if (ViDebuger.LogLevel == ViLogLevel.FLW)
			ViDebuger.Note("Execer >> [" + _entity.ID + "].ResponseTime(, " + _callback + ")");
		_entity.ResponseTime(_callback);
	}
	private void _4_OnPing(ViIStream IS)
	{
		long _time;
		Int64Serializer.Read(IS, out _time);

		if (ViDebuger.LogLevel == ViLogLevel.FLW)
			ViDebuger.Note("Execer >> [" + _entity.ID + "].OnPing(, " + _time + ")");
		_entity.OnPing(_time);
	}
	private void _5_OnPacketFlag(ViIStream IS)
	{
		int _val;
		Int32Serializer.Read(IS, out _val);

		if (ViDebuger.LogLevel == ViLogLevel.FLW)
			ViDebuger.Note("Execer >> [" + _entity.ID + "].OnPacketFlag(, " + _val + ")");
		_entity.OnPacketFlag(_val);
	}
}
