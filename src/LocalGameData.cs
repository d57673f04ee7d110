/*
 * Keeps home-run mode bests with the player cards that set them, team rates, a play count, battle
 * mode season, rank and grade, and a first charge time as one row of "LocalGameData_1". SQLAgent
 * registers the columns from InitializeData, fills insert or update placeholders through
 * UpdateData and reads a row back with ReadData. Columns, binds and reads all follow the same
 * field order, and the row key is bound after the last field.
 */
using UnityEngine;

public class LocalGameData : IDBOprator
{
	public int m_nHomerunModeBestScore = 0;
	public int m_nHomerunModeBestScorePlayerCard = 0;
	public int m_nHomerunModeBestCombo = 0;
	public int m_nHomerunModeBestComboPlayerCard = 0;
	public int m_nTeamRate = 0;

	public int m_nPlayCount = 0;

	public int m_nBattleModeSeason = 0;
	public int m_nBattleModeRank=0;
	public int m_nBattleModeGrade=0;

	/// <summary>
	/// This is the only REAL column here, and it is stored and read as a double with no conversion.
	/// </summary>
	public double m_dFirstChargeTime = 0.0;
	public int m_nServerTeamRate = 0;


	public LocalGameData()
	{
	}
	
	public string GetTableName()
	{
		return "LocalGameData_1";
	}	
	
	public bool InitializeData(out SQLScehma scehma)
	{
		scehma = new SQLScehma();
		scehma.TableName = GetTableName();
		
		scehma.SQLBuildScehma("m_nHomerunModeBestScore", (int)DBSchemaType.TYPE_INT);
		scehma.SQLBuildScehma("m_nHomerunModeBestScorePlayerCard", (int)DBSchemaType.TYPE_INT);
		scehma.SQLBuildScehma("m_nHomerunModeBestCombo", (int)DBSchemaType.TYPE_INT);
		scehma.SQLBuildScehma("m_nHomerunModeBestComboPlayerCard", (int)DBSchemaType.TYPE_INT);
		scehma.SQLBuildScehma("m_nTeamRate", (int)DBSchemaType.TYPE_INT);

		scehma.SQLBuildScehma("m_nPlayCount", (int)DBSchemaType.TYPE_INT);
		scehma.SQLBuildScehma("m_nBattleModeSeason", (int)DBSchemaType.TYPE_INT);
		scehma.SQLBuildScehma("m_nBattleModeRank", (int)DBSchemaType.TYPE_INT);
		scehma.SQLBuildScehma("m_nBattleModeGrade", (int)DBSchemaType.TYPE_INT);

		// A new field must go into this list, into UpdateData at the same position, and into
		// ReadData. Because SQLAgent creates tables with CREATE TABLE IF NOT EXISTS, an existing
		// table of this name keeps its old columns.
		scehma.SQLBuildScehma("m_dFirstChargeTime", (int)DBSchemaType.TYPE_REAL);
		scehma.SQLBuildScehma("m_nServerTeamRate", (int)DBSchemaType.TYPE_INT);

		return true;
	}
	
	public bool UpdateData(SQLiteQuery qr, int nKeyValue)
	{
		qr.Bind(m_nHomerunModeBestScore);
		qr.Bind(m_nHomerunModeBestScorePlayerCard);
		qr.Bind(m_nHomerunModeBestCombo);
		qr.Bind(m_nHomerunModeBestComboPlayerCard);
		qr.Bind(m_nTeamRate);

		qr.Bind(m_nPlayCount);
		qr.Bind(m_nBattleModeSeason);
		qr.Bind(m_nBattleModeRank);
		qr.Bind(m_nBattleModeGrade);

		qr.Bind(m_dFirstChargeTime);
		qr.Bind(m_nServerTeamRate);
		
		qr.Bind(nKeyValue);
		// Returns false even after every field is bound. SQLAgent.UpdateData hands this value
		// back, so it does not show whether the write took effect.
		return false;
	}
	
	public bool ReadData(SQLiteQuery qr)
	{
		// Only the first row the query returns is read. With no row, the fields are left as they
		// were and false is returned.
		bool bFlag = qr.Step();
		
		if (bFlag) 
		{
			m_nHomerunModeBestScore = qr.GetInteger("m_nHomerunModeBestScore");
			m_nHomerunModeBestScorePlayerCard = qr.GetInteger("m_nHomerunModeBestScorePlayerCard");
			m_nHomerunModeBestCombo = qr.GetInteger("m_nHomerunModeBestCombo");
			m_nHomerunModeBestComboPlayerCard = qr.GetInteger("m_nHomerunModeBestComboPlayerCard");
			m_nTeamRate = qr.GetInteger("m_nTeamRate");

			m_nPlayCount = qr.GetInteger("m_nPlayCount");
			m_nBattleModeSeason = qr.GetInteger("m_nBattleModeSeason");
			m_nBattleModeRank = qr.GetInteger("m_nBattleModeRank");
			m_nBattleModeGrade = qr.GetInteger("m_nBattleModeGrade");
			m_dFirstChargeTime = qr.GetDouble("m_dFirstChargeTime");
			m_nServerTeamRate = qr.GetInteger("m_nServerTeamRate");
		}		
		return bFlag;		
	}	
}
