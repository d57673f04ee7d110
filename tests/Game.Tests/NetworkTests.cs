using System;
using System.Threading;
using UnityEngine;
using Xunit;

// Through s_NetManager and the game server stand-in: the framing, NETCONNECT_RESULT and
// A_USER_CONNECT bring the client to the game server, and an encrypted login is answered.
public class NetworkTests : INetwork
{
	s_NetManager m_Net;
	bool m_bConnected;
	PROTOCAL_TYPE m_Last;
	byte m_btResult = 255;

	public void OnConnectServer() { m_bConnected = true; }
	public void OnDisconnectServer() { }
	public void OnReceiveServerMessage(PROTOCAL_TYPE pType) { m_Last = pType; m_btResult = m_Net.Read.ReadByte(); }

	void Pump(Func<bool> done)
	{
		for (int i = 0; i < 400 && !done(); i++) { EngineHost.Frame(); Thread.Sleep(5); }
		Assert.True(done());
	}

	[Fact]
	public void ConnectsThroughMainServerAndReadsLoginAnswer()
	{
		EngineHost.Reset();
		int port = GameServer.Start(0);
		try
		{
			GameNetworkManager.s_nMainServerPort = port;
			m_Net = new GameObject("NetManager").AddComponent<s_NetManager>();
			EngineHost.Frame();
			m_Net.SetInterface(this);
			Assert.True(m_Net.ConnectServer());
			Pump(() => m_bConnected);
			Assert.True(m_Net.IsConnectComplete());
			Assert.Equal("127.0.0.1:" + port, m_Net.GetServerAddress());

			m_Net.Write.SerializeStart(PROTOCAL_TYPE.R_GAMEACCOUNT_LOGIN);
			m_Net.Write.SetEncrpt(PACKET_ENCRYPT_TYPE.pET_AES);
			foreach (string s in new[] { "vid", "uid", "did", "model" }) m_Net.Write.Serialize(s);
			m_Net.Write.Serialize((byte)0);
			m_Net.Write.Serialize((byte)0);
			Assert.True(m_Net.Write.SerializeEnd());
			Pump(() => m_Last == PROTOCAL_TYPE.A_GAMEACCOUNT_LOGIN);
			Assert.Equal(2, m_btResult);	// no account yet: on to team creation
		}
		finally
		{
			GameServer.Stop();
			EngineHost.Reset();
		}
	}
}
