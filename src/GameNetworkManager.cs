using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Text;
using System.Threading;

/// <summary>
/// The TCP link to the main server and then the game server. A packet on the wire is an int body
/// length, a ushort PROTOCAL_TYPE, a byte PACKET_ENCRYPT_TYPE and the body, all little-endian.
/// Socket events wait in a queue until Update hands them to the INetworkExtend on the main thread.
/// </summary>
public class GameNetworkManager {

	public const int HEADER_SIZE = 7;

	// Main server used until LoadConfig (ServerData.txt) names another.
	public static string s_szMainServerIP = "127.0.0.1";
	public static int s_nMainServerPort = 20000;

	// Key of the protocol's own XOR and AES packet encryption, the same at both ends.
	private static readonly byte[] s_Key = Encoding.ASCII.GetBytes("PROTOCAL_TYPE_v1");

	public bool m_bConnected;

	private INetworkExtend m_Delegate;
	private TcpClient m_Client;
	private NetworkStream m_Stream;
	private string m_szIP;
	private int m_nPort;
	private int m_nTimeOut = 7000;
	private bool m_bConnectComplete;
	private bool m_bReConnecting;
	private int m_nLink;						// events of an older link are dropped
	private Queue<KeyValuePair<int, Action>> m_Events = new Queue<KeyValuePair<int, Action>>();

	public GameNetworkManager() {
	}

	// The server's end of a link its listener accepted.
	public GameNetworkManager( TcpClient client ) {

		m_Client = client;
		m_Stream = client.GetStream();
		m_bConnected = m_bConnectComplete = true;
	}

	public bool Initialize() {

		m_szIP = s_szMainServerIP;
		m_nPort = s_nMainServerPort;
		return true;
	}

	public void SetNetDelegate( INetworkExtend netDelegate ) {

		m_Delegate = netDelegate;
	}

	// ServerData.txt: the first line holding "host:port" or "host port" names the main server.
	public void LoadConfig( string text ) {

		foreach( string line in text.Split('\n') ) {

			string[] parts = line.Trim().Split(new char[] { ':', ' ', '\t', ',' }, StringSplitOptions.RemoveEmptyEntries);
			int port;
			if( parts.Length >= 2 && int.TryParse(parts[1], out port) ) {
				m_szIP = parts[0];
				m_nPort = port;
				return;
			}
		}
	}

	public void ChangeServerInfo( uint ip, ushort port ) {

		m_szIP = new IPAddress(ip).ToString();
		m_nPort = port;
	}

	public string GetServerAddress() {

		return m_szIP + ":" + m_nPort;
	}

	public bool isConnected() {

		return m_bConnected;
	}

	public bool IsConnected() {

		return m_Client != null && m_Client.Connected;
	}

	public bool ConnectCheck( SelectMode mode ) {

		try {
			return m_Client != null && m_Client.Client.Poll(0, mode);
		}
		catch( Exception ) {
			return false;
		}
	}

	public bool IsConnectComplete() {

		return m_bConnectComplete;
	}

	public void SetConnectComplete( bool bComplete ) {

		m_bConnectComplete = bComplete;
	}

	// Starts connecting and returns at once; the server's NETCONNECT_RESULT follows a success, a
	// failure or time-out reports OnDisconnect (OnReDisconnect while reconnecting).
	public bool ConnectWithCallBack( int nTimeOut ) {

		if( string.IsNullOrEmpty(m_szIP) ) {
			return false;
		}
		Disconnect();
		m_nTimeOut = nTimeOut;
		TcpClient client = m_Client = new TcpClient();
		int link = m_nLink;
		string ip = m_szIP;
		int port = m_nPort;
		Thread thread = new Thread(() => Receive(client, link, ip, port, nTimeOut));
		thread.IsBackground = true;
		thread.Start();
		return true;
	}

	public void ReConnectAsync() {

		m_bReConnecting = true;
		ConnectWithCallBack(m_nTimeOut);
	}

	// Closes the link without telling the delegate.
	public void Disconnect() {

		lock( m_Events ) {
			m_nLink++;
		}
		if( null != m_Client ) {
			m_Client.Close();
			m_Client = null;
		}
		m_Stream = null;
		m_bConnected = false;
		m_bConnectComplete = false;
	}

	public bool Send( PROTOCAL_TYPE type, byte[] body, PACKET_ENCRYPT_TYPE encrypt ) {

		if( null == m_Stream ) {
			return false;
		}
		byte[] packet = MakePacket(type, body, encrypt);
		try {
			m_Stream.Write(packet, 0, packet.Length);
		}
		catch( Exception ) {
			return false;
		}
		if( null != m_Delegate ) {
			m_Delegate.OnSend();
		}
		return true;
	}

	// Runs the queued socket events on the calling (main) thread.
	public void Update() {

		while( true ) {

			KeyValuePair<int, Action> ev;
			lock( m_Events ) {
				if( m_Events.Count == 0 ) {
					return;
				}
				ev = m_Events.Dequeue();
				if( ev.Key != m_nLink ) {
					continue;
				}
			}
			ev.Value();
		}
	}

	private void Post( int link, Action action ) {

		lock( m_Events ) {
			m_Events.Enqueue(new KeyValuePair<int, Action>(link, action));
		}
	}

	private void Receive( TcpClient client, int link, string ip, int port, int nTimeOut ) {

		try {
			if( !client.ConnectAsync(ip, port).Wait(nTimeOut) ) {
				throw new TimeoutException();
			}
			NetworkStream stream = client.GetStream();
			Post(link, () => { m_Stream = stream; m_bConnected = true; m_bReConnecting = false; });
			while( true ) {
				byte[] body;
				PROTOCAL_TYPE type = ReadPacket(stream, out body);
				Post(link, () => m_Delegate.OnReceivePacket(type, body));
			}
		}
		catch( Exception ) {
			Post(link, () => {
				bool bReConnecting = m_bReConnecting;
				Disconnect();
				if( bReConnecting ) {
					m_Delegate.OnReDisconnect();
				}
				else {
					m_Delegate.OnDisconnect();
				}
			});
		}
	}

	public static byte[] MakePacket( PROTOCAL_TYPE type, byte[] body, PACKET_ENCRYPT_TYPE encrypt ) {

		body = Crypt(body, encrypt, true);
		byte[] packet = new byte[HEADER_SIZE + body.Length];
		BitConverter.GetBytes(body.Length).CopyTo(packet, 0);
		BitConverter.GetBytes((ushort)type).CopyTo(packet, 4);
		packet[6] = (byte)encrypt;
		body.CopyTo(packet, HEADER_SIZE);
		return packet;
	}

	// Blocks until a whole packet is in; throws EndOfStreamException when the link closes.
	public static PROTOCAL_TYPE ReadPacket( Stream stream, out byte[] body ) {

		byte[] head = new byte[HEADER_SIZE];
		stream.ReadExactly(head, 0, HEADER_SIZE);
		body = new byte[BitConverter.ToInt32(head, 0)];
		stream.ReadExactly(body, 0, body.Length);
		body = Crypt(body, (PACKET_ENCRYPT_TYPE)head[6], false);
		return (PROTOCAL_TYPE)BitConverter.ToUInt16(head, 4);
	}

	private static byte[] Crypt( byte[] data, PACKET_ENCRYPT_TYPE encrypt, bool bEncrypt ) {

		if( encrypt == PACKET_ENCRYPT_TYPE.pET_XOR ) {
			byte[] result = new byte[data.Length];
			for( int i = 0; i < data.Length; i++ ) {
				result[i] = (byte)(data[i] ^ s_Key[i % s_Key.Length]);
			}
			return result;
		}
		if( encrypt == PACKET_ENCRYPT_TYPE.pET_AES ) {
			using( Aes aes = Aes.Create() ) {
				aes.Key = s_Key;
				return bEncrypt ? aes.EncryptCbc(data, s_Key) : aes.DecryptCbc(data, s_Key);
			}
		}
		return data;
	}
}
