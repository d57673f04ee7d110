/*
 * Describes a row of "MyTestData6" holding a team UID, four float ratings, a string, a 20-int
 * array and a byte, and converts them to and from SQLite values for SQLAgent.
 */
using UnityEngine;

public class MyTestData : IDBOprator 
{
    /// <summary>
    /// Column names differ from the field names, for example "teamUID" for m_teamUID. Columns are
    /// tied to fields only by position in UpdateData and by the names used in ReadData.
    /// </summary>
    public int m_teamUID;
    public float m_Batting;
    public float m_Pitching;
    public float m_Fielding;
    public float m_Running;

    public string strValue;
    public int[] arrValue = new int[20];
    public byte btValue;

    public MyTestData()
    {
    }

    public string GetTableName() 
    {
        return "MyTestData6";
    }

    public bool InitializeData(out SQLScehma scehma) 
    {
        scehma = new SQLScehma();
        scehma.TableName = GetTableName();

		scehma.SQLBuildScehma("teamUID", (int)DBSchemaType.TYPE_INT);
		scehma.SQLBuildScehma("Batting", (int)DBSchemaType.TYPE_REAL);
		scehma.SQLBuildScehma("Pitching", (int)DBSchemaType.TYPE_REAL);
		scehma.SQLBuildScehma("Fielding", (int)DBSchemaType.TYPE_REAL);
		scehma.SQLBuildScehma("Running", (int)DBSchemaType.TYPE_REAL);
		scehma.SQLBuildScehma("strValue", (int)DBSchemaType.TYPE_TEXT);
		scehma.SQLBuildScehma("arrValue", (int)DBSchemaType.TYPE_BLOB);
		scehma.SQLBuildScehma("btValue", (int)DBSchemaType.TYPE_INT);

        return true;
    }

    public bool UpdateData(SQLiteQuery qr, int nKeyValue) 
    {
		qr.Bind(m_teamUID);
		// Floats are widened to double for the REAL columns, the array is bound as a blob and the
		// byte is widened to int.
		qr.Bind((double)m_Batting);
		qr.Bind((double)m_Pitching);
		qr.Bind((double)m_Fielding);
		qr.Bind((double)m_Running);
		qr.Bind(strValue);
		qr.Bind(Utility.IntArrayToByteArray(arrValue));
		qr.Bind((int)btValue);

        qr.Bind(nKeyValue);
        return false;
    }

    public bool ReadData(SQLiteQuery qr)
    {
        bool bFlag = qr.Step();

        if (bFlag) 
        {
            m_teamUID = qr.GetInteger("teamUID");
            m_Batting = (float) qr.GetDouble("Batting");
            m_Pitching = (float) qr.GetDouble("Pitching");
            m_Fielding = (float) qr.GetDouble("Fielding");
            m_Running = (float) qr.GetDouble("Running");
            strValue = qr.GetString("strValue");
			// The array is filled in place, so it keeps its 20 slots.
			Utility.ByteArrayToIntArray(qr.GetBlob("arrValue"), arrValue);
            // The stored integer is cast to byte, so only its low 8 bits are kept; for example,
            // 300 becomes 44.
            btValue = (byte) (qr.GetInteger("btValue"));
        }

        return bFlag;
    }

}
