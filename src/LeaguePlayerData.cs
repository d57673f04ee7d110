/*
 * Stores one player card's condition, stamina and two fixed 35-slot integer record arrays, and
 * maps them onto the "LeaguePlayerData" table for SQLAgent. The arrays are saved as blobs through
 * Utility.IntArrayToByteArray and read back in place with Utility.ByteArrayToIntArray.
 */
using UnityEngine;

public class LeaguePlayerData : IDBOprator 
{
	public int nPlayerCardUID;
	public int nCondition;
	public int nStamina;
	/// <summary>
	/// Both arrays have 35 entries, and the clear methods loop over exactly that count.
	/// </summary>
	public int[] m_MonthRecord = new int[35];
	public int[] m_TotalRecord = new int[35];
	
	public LeaguePlayerData()
	{
	}
	
	public string GetTableName()
	{
		return "LeaguePlayerData";
	}	
	
	public void	ClearData()
	{
		nPlayerCardUID = 0;
		nCondition = 0;
		nStamina = 0;
		ClearMonthRecord();
		ClearTotalRecord();
	}
	
	public void ClearMonthRecord()
	{
		for(int i=0; i<35; ++i)
		{
			m_MonthRecord[i] = 0;
		}
	}
	
	public void ClearTotalRecord()
	{
		for(int i=0; i<35; ++i)
		{
			m_TotalRecord[i] = 0;
		}
	}
	
	public bool InitializeData(out SQLScehma scehma)
	{
		scehma = new SQLScehma();
		scehma.TableName = GetTableName();
		scehma.SQLBuildScehma("nPlayerCardUID", (int)DBSchemaType.TYPE_INT);
		
		scehma.SQLBuildScehma("nCondition", (int)DBSchemaType.TYPE_INT);
		scehma.SQLBuildScehma("nStamina", (int)DBSchemaType.TYPE_INT);
		scehma.SQLBuildScehma("m_MonthRecord", (int)DBSchemaType.TYPE_BLOB);
		scehma.SQLBuildScehma("m_TotalRecord", (int)DBSchemaType.TYPE_BLOB);
		
		return true;
	}
	
	public bool UpdateData(SQLiteQuery qr, int nKeyValue)
	{
		// The bind order matches the column order in InitializeData, and the key comes last to
		// fill the id placeholder.
		qr.Bind(nPlayerCardUID);
		qr.Bind(nCondition);
		qr.Bind(nStamina);
		qr.Bind(Utility.IntArrayToByteArray(m_MonthRecord));
		qr.Bind(Utility.IntArrayToByteArray(m_TotalRecord));
		
		qr.Bind(nKeyValue);
		return false;
	}
	
	public bool ReadData(SQLiteQuery qr)
	{
		bool bReturn = qr.Step();
		
		if (bReturn)
		{
			nPlayerCardUID = qr.GetInteger("nPlayerCardUID");
			nCondition = qr.GetInteger("nCondition");
			nStamina = qr.GetInteger("nStamina");
			
			// The array is passed in to be filled, so the field keeps the same 35-slot array
			// object.
			Utility.ByteArrayToIntArray(qr.GetBlob("m_MonthRecord"), m_MonthRecord);
			Utility.ByteArrayToIntArray(qr.GetBlob("m_TotalRecord"), m_TotalRecord);
		}
		return bReturn;
	}	
}
