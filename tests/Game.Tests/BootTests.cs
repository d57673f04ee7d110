using UnityEngine;
using Xunit;

// The engine's state is global: tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class BootTests
{
	[Fact]
	public void PlayerBootCreatesTheManagersOnce()
	{
		Player.Start(System.IO.Path.Combine(System.IO.Path.GetTempPath(), "boot-test"), false, "LogoScene");
		EngineHost.Run(3);
		Assert.Null(GameObject.Find("BootStrap"));
		s_LevelManager lm = GameObject.Find("LevelManager").GetComponent<s_LevelManager>();
		// The logo scene's LoadLocalData step: every reader and every table from the shipped data.
		Assert.True(lm.LoadData());
		Assert.NotNull(lm.m_TBLManager.GetTable(TBL_NAME.eTN_MAX - 1));
		Assert.NotNull(GameObject.Find("NetManager").GetComponent<s_NetManager>());
		Assert.NotNull(GameObject.Find("LogoScene").GetComponent<LogoScene>());
	}
}
