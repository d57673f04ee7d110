using UnityEngine;
using Xunit;

// The engine's state is global: tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class BootTests
{
	[Fact]
	public void PlayerBootCreatesTheManagersOnce()
	{
		// With the logo scene's LoadLocalData step: every reader and every table from the shipped data.
		s_LevelManager lm = Host.Boot("boot-test", "LogoScene");
		Assert.Null(GameObject.Find("BootStrap"));
		Assert.NotNull(lm.m_TBLManager.GetTable(TBL_NAME.eTN_MAX - 1));
		Assert.NotNull(Host.Net);
		Assert.NotNull(GameObject.Find("LogoScene").GetComponent<LogoScene>());
	}
}
