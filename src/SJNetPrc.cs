using System;
using System.IO;
using System.Net.Sockets;
using System.Threading;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The TCP client of the game server. Each request connects, sends one framed packet, and its
/// connection's receive thread puts the answer (a 6-byte header, then its body) into
/// m_RecvPacket, where Net.ReceiveGamePlayData picks it up. The server's host and port are settings:
/// GAME_SERVER_HOST and GAME_SERVER_PORT, this machine by default.
/// </summary>
public class SJNetPrc
{
	private static SJNetPrc _instance = null;

	public static SJNetPrc Instance
	{
		get
		{
			if (_instance == null)
				_instance = new SJNetPrc();
			return _instance;
		}
	}

	public static string ServerHost = Environment.GetEnvironmentVariable("GAME_SERVER_HOST") ?? "localhost";
	public static int ServerPort = int.Parse(Environment.GetEnvironmentVariable("GAME_SERVER_PORT") ?? "7001");

	/// <summary>
	/// A request was sent and its answer has not come in yet.
	/// </summary>
	public bool isWait;
	public object m_SyncPacket = new object();
	public List<SJNetBuffPrc> m_RecvPacket = new List<SJNetBuffPrc>();
	public SJNetBuffMng m_RecvPacketMng = new SJNetBuffMng();

	TcpClient m_Client;
	int m_Pending;
	MemoryStream m_SendStream = new MemoryStream();
	BinaryWriter m_SendWriter;

	/// <summary>
	/// A new connection for the next request. A connection whose answer is still on its way keeps
	/// reading it and closes itself.
	/// </summary>
	public void ConnectServer(int channel)
	{
		try
		{
			TcpClient client = new TcpClient();
			client.Connect(ServerHost, ServerPort);
			m_Client = client;
		}
		catch (SocketException e)
		{
			m_Client = null;
			Debug.Log("ConnectServer : " + e.Message);
		}
	}

	/// <summary>
	/// The game is done with the current connection; its answer, if one is on its way, is still
	/// read.
	/// </summary>
	public void Disconnect()
	{
		m_Client = null;
	}

	public BinaryWriter GetTCP_Buff()
	{
		m_SendStream.SetLength(0);
		m_SendWriter = new BinaryWriter(m_SendStream);
		return m_SendWriter;
	}

	public void SendTCPServer_Buff(int size)
	{
		m_SendWriter.Flush();
		TcpClient client = m_Client;
		if (client == null)
			return;
		try
		{
			client.GetStream().Write(m_SendStream.GetBuffer(), 0, size);
		}
		catch (Exception e)
		{
			client.Close();
			Debug.Log("SendTCPServer_Buff : " + e.Message);
			return;
		}
		lock (m_SyncPacket)
		{
			m_Pending++;
			isWait = true;
		}
		Thread thread = new Thread(() => Receive(client));
		thread.IsBackground = true;
		thread.Start();
	}

	void Receive(TcpClient client)
	{
		try
		{
			NetworkStream stream = client.GetStream();
			byte[] header = ReadFull(stream, Net.HEADER_PACKET_SIZE);
			ushort size = BitConverter.ToUInt16(header, 0);
			byte[] body = ReadFull(stream, size);
			SJNetBuffPrc buff = m_RecvPacketMng.GetObj();
			buff.Set(size, BitConverter.ToUInt16(header, 2), BitConverter.ToUInt16(header, 4), body);
			lock (m_SyncPacket)
			{
				m_RecvPacket.Add(buff);
			}
		}
		catch (Exception)
		{
			// The connection closed before a whole answer came; NetState's wait runs out.
		}
		client.Close();
		lock (m_SyncPacket)
		{
			m_Pending--;
			isWait = m_Pending > 0;
		}
	}

	static byte[] ReadFull(NetworkStream stream, int size)
	{
		byte[] buff = new byte[size];
		int read = 0;
		while (read < size)
		{
			int n = stream.Read(buff, read, size - read);
			if (n <= 0)
				throw new IOException("closed");
			read += n;
		}
		return buff;
	}
}
