using UnityEngine;
using Xunit;

// The Player's boot and the logo scene's own login: s_NetManager connects to the main server
// stand-in, NETCONNECT_RESULT and A_USER_CONNECT bring it to the game server, LogoScene sends its
// encrypted R_GAMEACCOUNT_LOGIN on connect and reads the answer (no account yet: team creation).
public class NetworkTests
{
	[Fact]
	public void LogoSceneLogsInThroughTheMainServerToTheGameServer()
	{
		Host.Boot("login-test", "LogoScene");
		try
		{
			LogoScene logo = GameObject.Find("LogoScene").GetComponent<LogoScene>();
			s_NetManager net = Host.Net;
			Assert.True(net.ConnectServer());	// the logo sequence's ConnectServer step
			Host.Pump(() => logo.m_eLoginSequence == E_LogoSequence.End);
			Assert.True(net.IsConnectComplete());
			Assert.Equal("127.0.0.1:" + GameNetworkManager.s_nMainServerPort, net.GetServerAddress());
		}
		finally { Host.End(); }
	}
}
