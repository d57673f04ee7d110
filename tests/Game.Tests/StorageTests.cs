using System.IO;
using UnityEngine;
using Xunit;

public class StorageTests
{
	// The option screen's settings go through GameDataStorage and SQLAgent into a real SQLite file
	// under the data folder, and a new storage opened for the same user reads them back.
	[Fact]
	public void ConfigSavedThroughSqlAgentIsReadBack()
	{
		Host.Reset();
		EngineHost.PersistentDataPath = Path.Combine(Path.GetTempPath(), "storage-test-" + System.Guid.NewGuid());
		Directory.CreateDirectory(EngineHost.PersistentDataPath);
		GameDataStorage s = new GameDataStorage();
		s.Initialize();
		s.InitializeUserDB(7);
		s.save_Config.m_bgmVolume = 0.25f;
		s.save_Config.m_vibe = 0;
		s.UpdateConfig();
		s.CloseDB();

		GameDataStorage t = new GameDataStorage();
		t.Initialize();
		t.InitializeUserDB(7);
		Assert.Equal(0.25f, t.save_Config.m_bgmVolume);
		Assert.Equal(0, t.save_Config.m_vibe);
		t.CloseDB();
	}
}
