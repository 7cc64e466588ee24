/*
 * ViNet wraps one ViTcpClient and forwards connecting, closing, send-stream and token/packet-index
 * resets, the per-tick Update and incoming-stream retrieval to it. ViTcpCLientReceiver collects
 * one framed packet into a fixed buffer: SetCompleteSize sets the expected length and flag,
 * repeated Read calls fill the buffer until IsComplete, then Clear resets the counters for the
 * next packet.
 */
using System;
using System.Collections.Generic;
using System.Net.Sockets;


public class ViNet
{
		/// <summary>
		/// Created with the instance; every member of ViNet forwards to this client.
		/// </summary>
		private ViTcpClient _client = new ViTcpClient ();
		
		public ViOStream OS {
				get{
						return _client.OS;
				}
		}
		public	TcpClient TCP {
				get{
						return _client.TCP;
				}	
		}
		
		public 	ViTcpClient Client{
				get{
						return _client;
				}
		}
		
		public bool IsConnected {
				get{
						// Socket.Connected reflects the state as of the last I/O operation, not a
						// live check.
						return _client.TCP.Client.Connected;	
				}
		}
		
		public void BeginConnect (string ip, int port, AsyncCallback requestCallback, object state)
		{
				_client.BeginConnect (ip, port, requestCallback, state);
		}
		
		public	void Connect (string ip, int port)
		{
				// Skips connecting again when the TcpClient already reports a connection.
				if (_client.TCP.Connected)
						return;
				_client.Connect (ip, port);
		}
		
		public void Close ()
		{
				_client.Close ();
		}
		
		public void ResetSendStream ()
		{
				_client.ResetSendStream ();	
		}
		
		public void SetToken (List<int> tokenList)
		{
				_client.SetToken (tokenList);
		}

		public void ResetTokenIndex(){
				_client.ResetTokenIndex();
			
		}
		public void ResetPktIndex(){
				_client.ResetPktIndex();
		}
		public void Update ()
		{
				_client.Update ();	
		}
		
		
		public bool GetIStream (out	ushort	flag, out ViIStream IS)
		{
				return _client.GetIStream (out flag,out	IS);
		}
}
public class ViTcpCLientReceiver
{
		byte[]	Datas;
	
		public ViTcpCLientReceiver(int maxSize){
				Datas = new byte[maxSize];	
		}
		int	_size;
		int	_receiveSize;
		ushort	_flag;
		
		public void	SetCompleteSize(ushort flag, uint size)
		{
				// Keeps every later Read inside the buffer, e.g. maxSize 1024 with size 2000
				// throws.
				if (size > (uint)Datas.Length)
						throw new ArgumentOutOfRangeException ("size");
				_flag = flag;
				_size = (int)size;	
		}
		public void	Read(System.Net.Sockets.NetworkStream netStream)
		{				
				// Example: _size 100 with 40 received asks for 60 bytes at offset 40; the stream
				// may return fewer, so callers repeat until IsComplete.
				int len = _size-_receiveSize;
				int realLen = netStream.Read(Datas, _receiveSize, len); 			
				_receiveSize += realLen;	
		}
		
		public void	Clear()
		{
				// Only the counters reset; the flag and buffer bytes stay as they were.
				_size = 0;
				_receiveSize = 0;				
		}
		
		public int	Size{
				get{
						return _size;
				}
		}
		public	ushort	Flag{
				get{
						return _flag;
				}
		}
		public bool IsComplete{
				get{
						// Also true right after Clear, when both counters are zero.
						return _receiveSize == _size;
				}
		}
		public byte[] Data{
				get{
						return Datas;
				}
		}
}
