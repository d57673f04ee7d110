// Stand-in for the SQLite plugin's SQLiteQuery (a prepared statement with positional binds and a
// row cursor), over Microsoft.Data.Sqlite.
using System.Text;
using Microsoft.Data.Sqlite;

public class SQLiteQuery
{
	SqliteCommand m_Cmd;
	SqliteDataReader m_Reader;

	// Prepares the statement; throws on bad SQL. Each '?' becomes $pN so binds fill them in order.
	public SQLiteQuery(SQLiteDB db, string sql)
	{
		StringBuilder sb = new StringBuilder();
		int n = 0;
		bool quoted = false;
		foreach (char c in sql)
		{
			if (c == '\'') quoted = !quoted;
			if (c == '?' && !quoted) sb.Append("$p").Append(++n);
			else sb.Append(c);
		}
		m_Cmd = db.m_Conn.CreateCommand();
		m_Cmd.CommandText = sb.ToString();
		m_Cmd.Prepare();
	}

	void Add(object v) { m_Cmd.Parameters.AddWithValue("$p" + (m_Cmd.Parameters.Count + 1), v); }
	public void Bind(int v) { Add(v); }
	public void Bind(double v) { Add(v); }
	public void Bind(string v) { Add((object)v ?? System.DBNull.Value); }
	public void Bind(byte[] v) { Add((object)v ?? System.DBNull.Value); }

	// Runs the statement on the first call; true while a row is available.
	public bool Step()
	{
		if (m_Reader == null) m_Reader = m_Cmd.ExecuteReader();
		return m_Reader.Read();
	}

	public int GetInteger(string col) { return m_Reader.GetInt32(m_Reader.GetOrdinal(col)); }
	public double GetDouble(string col) { return m_Reader.GetDouble(m_Reader.GetOrdinal(col)); }
	public string GetString(string col) { int i = m_Reader.GetOrdinal(col); return m_Reader.IsDBNull(i) ? null : m_Reader.GetString(i); }
	public byte[] GetBlob(string col) { int i = m_Reader.GetOrdinal(col); return m_Reader.IsDBNull(i) ? null : (byte[])m_Reader.GetValue(i); }

	public void Release()
	{
		if (m_Reader != null) m_Reader.Dispose();
		m_Cmd.Dispose();
	}
}
