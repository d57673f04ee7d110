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
		Assert.NotNull(GameObject.Find("LevelManager").GetComponent<s_LevelManager>());
		Assert.NotNull(GameObject.Find("NetManager").GetComponent<s_NetManager>());
		Assert.NotNull(GameObject.Find("LogoScene").GetComponent<LogoScene>());
	}
}
