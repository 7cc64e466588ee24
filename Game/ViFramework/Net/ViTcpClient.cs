using System;
using System.Collections.Generic;
using System.Net.Sockets;

/// <summary>
/// One TCP connection speaking the game's packets. Every packet, in both directions, is a 15-byte
/// header and a body:
///   ushort flag (a ViRPCMessage), uint size (the bytes after these first 6),
///   uint packet index, int token, byte checksum (XOR of the body bytes), then the body.
/// A client writes its calls with ResetSendStream and OS, then Send; Update reads whatever the
/// socket holds and queues each whole packet for GetIStream. A server wraps an accepted TcpClient.
/// </summary>
public class ViTcpClient
{
	public const int HEAD_SIZE = 15;
	const int PREFIX_SIZE = 6;
	const int MAX_PACKET_SIZE = 1 << 20;

	TcpClient _tcp = new TcpClient();
	ViOStream _OS = new ViOStream();
	List<int> _tokenList = new List<int>();
	int _tokenIndex;
	uint _pktIndex;
	bool _connected;

	byte[] _prefix = new byte[PREFIX_SIZE];
	int _prefixSize;
	ViTcpCLientReceiver _receiver = new ViTcpCLientReceiver(MAX_PACKET_SIZE);
	Queue<KeyValuePair<ushort, byte[]>> _packets = new Queue<KeyValuePair<ushort, byte[]>>();

	public Dictionary<int, byte[]> CachePkg = new Dictionary<int, byte[]>();

	public ViTcpClient() { }
	public ViTcpClient(TcpClient tcp) { _tcp = tcp; _connected = tcp.Connected; }

	public TcpClient TCP { get { return _tcp; } }
	public ViOStream OS { get { return _OS; } }

	public bool Connected
	{
		get { return _connected && _tcp.Connected; }
		set { _connected = value; }
	}

	public void BeginConnect(string ip, int port, AsyncCallback requestCallback, object state)
	{
		_Renew();
		_connected = true;
		_tcp.BeginConnect(ip, port, requestCallback, state);
	}

	public void Connect(string ip, int port)
	{
		_Renew();
		_tcp.Connect(ip, port);
		_connected = true;
	}

	/// <summary>
	/// A closed TcpClient cannot connect again, so each connect starts on a fresh one.
	/// </summary>
	void _Renew()
	{
		_tcp.Close();
		_tcp = new TcpClient();
		_tcp.NoDelay = true;
		_prefixSize = 0;
		_receiver.Clear();
		_packets.Clear();
	}

	/// <summary>
	/// Leaves a fresh, unconnected TcpClient behind: ViNet.IsConnected reads TCP.Client after a close.
	/// </summary>
	public void Close()
	{
		_connected = false;
		_Renew();
	}

	public void SetToken(List<int> tokenList) { _tokenList = new List<int>(tokenList); }
	public void ResetTokenIndex() { _tokenIndex = 0; }
	public void ResetPktIndex() { _pktIndex = 0; }

	public void ResetSendStream() { ResetSendStream((ushort)ViRPCMessage.ENTITY_MESSAGE); }

	public void ResetSendStream(ushort flag)
	{
		_OS.Reset();
		_OS.Append(flag);
		_OS.Append((uint)0);
		_OS.Append((uint)0);
		_OS.Append((int)0);
		_OS.Append((byte)0);
	}

	/// <summary>
	/// Fills the header of the packet in OS and writes it to the socket.
	/// </summary>
	public void Send()
	{
		byte[] cache = _OS.Cache;
		_OS.Write(2, (uint)(_OS.Length - PREFIX_SIZE));
		_OS.Write(6, _pktIndex++);
		int token = _tokenList.Count > 0 ? _tokenList[_tokenIndex++ % _tokenList.Count] : 0;
		_OS.Write(10, (uint)token);
		byte sum = 0;
		for (int i = HEAD_SIZE; i < _OS.Length; ++i)
			sum ^= cache[i];
		cache[14] = sum;
		_Write(cache, _OS.Length);
	}

	/// <summary>
	/// Sends again the packets kept from before a reconnect, in their order.
	/// </summary>
	public void HandleReconnect()
	{
		List<int> keys = new List<int>(CachePkg.Keys);
		keys.Sort();
		foreach (int key in keys)
			_Write(CachePkg[key], CachePkg[key].Length);
		CachePkg.Clear();
	}

	void _Write(byte[] data, int len)
	{
		if (!Connected)
			return;
		try
		{
			_tcp.GetStream().Write(data, 0, len);
		}
		catch (Exception)
		{
			_connected = false;
		}
	}

	/// <summary>
	/// Reads what has arrived without blocking and queues every packet that is now whole.
	/// </summary>
	public void Update()
	{
		if (!Connected)
			return;
		try
		{
			NetworkStream stream = _tcp.GetStream();
			while (_tcp.Available > 0)
			{
				if (_prefixSize < PREFIX_SIZE)
				{
					_prefixSize += stream.Read(_prefix, _prefixSize, PREFIX_SIZE - _prefixSize);
					if (_prefixSize < PREFIX_SIZE)
						continue;
					ushort flag = (ushort)(_prefix[0] | (_prefix[1] << 8));
					uint size = (uint)(_prefix[2] | (_prefix[3] << 8) | (_prefix[4] << 16) | (_prefix[5] << 24));
					_receiver.Clear();
					_receiver.SetCompleteSize(flag, size);
				}
				else
				{
					_receiver.Read(stream);
				}
				if (_prefixSize == PREFIX_SIZE && _receiver.IsComplete)
				{
					byte[] body = new byte[_receiver.Size];
					Buffer.BlockCopy(_receiver.Data, 0, body, 0, body.Length);
					_packets.Enqueue(new KeyValuePair<ushort, byte[]>(_receiver.Flag, body));
					_prefixSize = 0;
					_receiver.Clear();
				}
			}
		}
		catch (Exception)
		{
			_connected = false;
		}
	}

	/// <summary>
	/// The next whole packet: its flag, and a stream over its body after the header. A packet
	/// whose checksum does not match its body is dropped.
	/// </summary>
	public bool GetIStream(out ushort flag, out ViIStream IS)
	{
		while (_packets.Count > 0)
		{
			KeyValuePair<ushort, byte[]> packet = _packets.Dequeue();
			byte[] data = packet.Value;
			int bodyStart = HEAD_SIZE - PREFIX_SIZE;
			if (data.Length < bodyStart)
				continue;
			byte sum = 0;
			for (int i = bodyStart; i < data.Length; ++i)
				sum ^= data[i];
			if (sum != data[bodyStart - 1])
				continue;
			flag = packet.Key;
			IS = new ViIStream(data, bodyStart, data.Length - bodyStart);
			return true;
		}
		flag = 0;
		IS = null;
		return false;
	}
}
