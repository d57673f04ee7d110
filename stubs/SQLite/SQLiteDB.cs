// Stand-in for the SQLite plugin's SQLiteDB (a database file connection), over Microsoft.Data.Sqlite.
using Microsoft.Data.Sqlite;

public class SQLiteDB
{
	internal SqliteConnection m_Conn;

	// Opens the file, creating it if missing.
	public void Open(string path)
	{
		m_Conn = new SqliteConnection(new SqliteConnectionStringBuilder { DataSource = path, Pooling = false }.ToString());
		m_Conn.Open();
	}

	// The bundled SQLite has no encryption: the file stays plain.
	public void Key(string key) { UnityEngine.Debug.Log("SQLite: no encryption available, database file is not encrypted"); }

	public void Close()
	{
		m_Conn.Dispose();
		m_Conn = null;
	}
}
