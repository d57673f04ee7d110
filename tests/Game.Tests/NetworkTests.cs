using UnityEngine;
using Xunit;

// Through s_NetManager and the game server stand-in: the framing, NETCONNECT_RESULT and
// A_USER_CONNECT bring the client to the game server, and an encrypted login is answered.
public class NetworkTests
{
	[Fact]
	public void ConnectsThroughMainServerAndReadsLoginAnswer()
	{
		Host.Reset();
		int port = GameServer.Start(0);
		try
		{
			GameNetworkManager.s_nMainServerPort = port;
			s_NetManager net = new GameObject("NetManager").AddComponent<s_NetManager>();
			EngineHost.Frame();
			byte result = 255;
			Host h = new Host { m_OnMessage = t => { if (t == PROTOCAL_TYPE.A_GAMEACCOUNT_LOGIN) result = net.Read.ReadByte(); return true; } };
			h.Connect();
			Assert.True(net.IsConnectComplete());
			Assert.Equal("127.0.0.1:" + port, net.GetServerAddress());

			h.Answered(PROTOCAL_TYPE.A_GAMEACCOUNT_LOGIN, () =>
			{
				net.Write.SerializeStart(PROTOCAL_TYPE.R_GAMEACCOUNT_LOGIN);
				net.Write.SetEncrpt(PACKET_ENCRYPT_TYPE.pET_AES);
				foreach (string s in new[] { "vid", "uid", "did", "model" }) net.Write.Serialize(s);
				net.Write.Serialize((byte)0);
				net.Write.Serialize((byte)0);
				Assert.True(net.Write.SerializeEnd());
			});
			Assert.Equal(2, result);	// no account yet: on to team creation
		}
		finally { Host.End(); }
	}
}
