using System;
using System.IO;
using System.Text;

/// <summary>
/// Reads the fields of one received packet in the order PacketWriter wrote them. Reading past the
/// end throws EndOfStreamException.
/// </summary>
public class PacketReader {

	private BinaryReader m_Reader;

	public void DeSerializeStart( byte[] packet ) {

		m_Reader = new BinaryReader(new MemoryStream(packet ?? new byte[0]));
	}

	public void DeSerializeEnd() {

		m_Reader.Close();
	}

	public bool ReadBoolean()	{ return m_Reader.ReadBoolean(); }
	public byte ReadByte()		{ return m_Reader.ReadByte(); }
	public short ReadInt16()	{ return m_Reader.ReadInt16(); }
	public ushort ReadUInt16()	{ return m_Reader.ReadUInt16(); }
	public int ReadInt32()		{ return m_Reader.ReadInt32(); }
	public uint ReadUInt32()	{ return m_Reader.ReadUInt32(); }
	public float ReadFloat()	{ return m_Reader.ReadSingle(); }
	public double ReadDouble()	{ return m_Reader.ReadDouble(); }
	public Guid ReadGuid()		{ return new Guid(m_Reader.ReadBytes(16)); }

	public string ReadString() {

		return Encoding.UTF8.GetString(m_Reader.ReadBytes(m_Reader.ReadUInt16()));
	}
}
