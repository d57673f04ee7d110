using System;
using System.IO;
using System.Text;

/// <summary>
/// Builds one packet at a time: SerializeStart names it, Serialize appends values (little-endian;
/// a string is a ushort byte count and its UTF-8 bytes), SerializeEnd sends it.
/// </summary>
public class PacketWriter {

	private GameNetworkManager m_NetworkManager;
	private MemoryStream m_Buffer = new MemoryStream();
	private BinaryWriter m_Writer;
	private PROTOCAL_TYPE m_Type;
	private PACKET_ENCRYPT_TYPE m_Encrypt = PACKET_ENCRYPT_TYPE.pET_NONE;

	public PacketWriter() {

		m_Writer = new BinaryWriter(m_Buffer);
	}

	public void SetNetworkManager( GameNetworkManager networkManager ) {

		m_NetworkManager = networkManager;
	}

	public void SerializeStart( PROTOCAL_TYPE type ) {

		m_Type = type;
		m_Encrypt = PACKET_ENCRYPT_TYPE.pET_NONE;
		m_Buffer.SetLength(0);
	}

	// The flag is the old fixed-size buffer choice; the buffer here grows as needed.
	public void SerializeStart( PROTOCAL_TYPE type, bool bLargeBuffer ) {

		SerializeStart(type);
	}

	// Encrypts the body of the packet being built.
	public void SetEncrpt( PACKET_ENCRYPT_TYPE encrypt ) {

		m_Encrypt = encrypt;
	}

	public void Serialize( byte value )		{ m_Writer.Write(value); }
	public void Serialize( bool value )		{ m_Writer.Write(value); }
	public void Serialize( short value )	{ m_Writer.Write(value); }
	public void Serialize( ushort value )	{ m_Writer.Write(value); }
	public void Serialize( int value )		{ m_Writer.Write(value); }
	public void Serialize( uint value )		{ m_Writer.Write(value); }
	public void Serialize( float value )	{ m_Writer.Write(value); }
	public void Serialize( double value )	{ m_Writer.Write(value); }
	public void Serialize( Guid value )		{ m_Writer.Write(value.ToByteArray()); }

	public void Serialize( string value ) {

		byte[] bytes = Encoding.UTF8.GetBytes(value ?? string.Empty);
		m_Writer.Write((ushort)bytes.Length);
		m_Writer.Write(bytes);
	}

	// Sends only once the link is complete (NETCONNECT_RESULT handled); before that the packet is
	// dropped.
	public bool SerializeEnd() {

		if( null == m_NetworkManager || !m_NetworkManager.IsConnectComplete() ) {
			return false;
		}
		return SerializeDirectBuffer();
	}

	// Sends at once on an open link, complete or not (the reconnect request).
	public bool SerializeDirectBuffer() {

		return null != m_NetworkManager && m_NetworkManager.Send(m_Type, m_Buffer.ToArray(), m_Encrypt);
	}
}
