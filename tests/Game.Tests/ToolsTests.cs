using System;
using System.IO;
using UnityEngine;
using Xunit;

public class ToolsTests
{
	// `--scene SQLTest`: the Player opens a scene with the tool at its root; its Start writes rows 3 and 4
	// of its table through SQLAgent and logs the values it reads back.
	[Fact]
	public void SqlTestReadsBackItsRows()
	{
		Host.Reset();
		TextWriter was = Console.Out;
		StringWriter log = new StringWriter();
		Console.SetOut(log);
		try
		{
			Player.Start(Path.Combine(Path.GetTempPath(), "tools-test-" + Guid.NewGuid()), false, "SQLTest");
			EngineHost.Run(3);
		}
		finally { Console.SetOut(was); Host.End(); }
		Assert.Contains("사랑하는 홍길동22\n사랑하는 홍길동1\n", log.ToString().Replace("\r", ""));
	}
}
