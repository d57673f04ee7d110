/*
 * Holds the user settings, three volume levels and several integer options, and maps them onto one
 * row of "ConfigData_1" through the IDBOprator calls that SQLAgent makes. InitializeData declares
 * the columns, UpdateData binds the values in the same order followed by the row key, and ReadData
 * copies a stepped row back into the fields. The column order and the bind order must stay
 * identical, because SQLAgent builds its placeholders from the schema list.
 */
using UnityEngine;

public class ConfigData : IDBOprator
{
    public float m_bgmVolume = 1.0f;
    public float m_effVolume = 1.0f;
    public float m_broadcastVolume = 1.0f;
    public int m_vibe = 1;
    public int m_AutoTracking = 1;
    public int m_ChancePlayPush = 1;
    public int m_Quality = 1;
	public int m_NetworkInningAlarm = 0;
	public int m_nLeaguePlayType = 0;	//정규:0, 스프링:1

    public ConfigData()
    {
    }

    public string GetTableName() 
    {
        return "ConfigData_1";
    }

    public bool InitializeData(out SQLScehma scehma) 
    {
        scehma = new SQLScehma();
        scehma.TableName = GetTableName();

		scehma.SQLBuildScehma("m_bgmVolume", (int)DBSchemaType.TYPE_REAL);
		scehma.SQLBuildScehma("m_effVolume", (int)DBSchemaType.TYPE_REAL);
		scehma.SQLBuildScehma("m_broadcastVolume", (int)DBSchemaType.TYPE_REAL);
		scehma.SQLBuildScehma("m_vibe", (int)DBSchemaType.TYPE_INT);
        scehma.SQLBuildScehma("m_AutoTracking", (int)DBSchemaType.TYPE_INT);
        scehma.SQLBuildScehma("m_ChancePlayPush", (int)DBSchemaType.TYPE_INT);
        scehma.SQLBuildScehma("m_Quality", (int)DBSchemaType.TYPE_INT);
		scehma.SQLBuildScehma("m_NetworkInningAlarm", (int)DBSchemaType.TYPE_INT);
		scehma.SQLBuildScehma("m_nLeaguePlayType", (int)DBSchemaType.TYPE_INT);

        return true;
    }

    public bool UpdateData(SQLiteQuery qr, int nKeyValue) 
    {
		// Floats are widened to double to match the REAL columns; ReadData casts them back to
		// float.
		qr.Bind((double)m_bgmVolume);
		qr.Bind((double)m_effVolume);
		qr.Bind((double)m_broadcastVolume);
		qr.Bind(m_vibe);
        qr.Bind(m_AutoTracking);
        qr.Bind(m_ChancePlayPush);
        qr.Bind(m_Quality);
		qr.Bind(m_NetworkInningAlarm);
		qr.Bind(m_nLeaguePlayType);

        qr.Bind(nKeyValue);
        // Returns false even after a full bind, and SQLAgent.UpdateData passes this value straight
        // back to its caller.
        return false;
    }

    public bool ReadData(SQLiteQuery qr)
    {
        // Step moves to the first result row. When there is no row, the fields keep their current
        // values and false is returned.
        bool bFlag = qr.Step();

        if (bFlag) 
        {
            m_bgmVolume = (float) qr.GetDouble("m_bgmVolume");
            m_effVolume = (float) qr.GetDouble("m_effVolume");
            m_broadcastVolume = (float) qr.GetDouble("m_broadcastVolume");
            m_vibe = qr.GetInteger("m_vibe");
            m_AutoTracking = qr.GetInteger("m_AutoTracking");
            m_ChancePlayPush = qr.GetInteger("m_ChancePlayPush");
            m_Quality = qr.GetInteger("m_Quality");
			m_NetworkInningAlarm = qr.GetInteger("m_NetworkInningAlarm");
			m_nLeaguePlayType = qr.GetInteger("m_nLeaguePlayType");
        }

        return bFlag;
    }
	
	public void ResetDate()
	{
		// Restores the initializer values except m_NetworkInningAlarm, which is set to 1 here but
		// starts at 0. The stored row changes only when UpdateData is called.
		m_bgmVolume = 1.0f;
		m_effVolume = 1.0f;
		m_broadcastVolume = 1.0f;
		m_vibe = 1;
		m_AutoTracking = 1;
		m_ChancePlayPush = 1;
		m_Quality = 1;
		m_NetworkInningAlarm = 1;
		m_nLeaguePlayType = 0;	//정규:0, 스프링:1
	}
}
