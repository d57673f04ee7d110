/*
 * Reads the TBL/FormationData table, one comma-separated row per formation, into a dictionary
 * keyed by the row's unsigned ID, and looks formations up by that ID. Every position lies on the
 * ground, with y fixed at zero. A load clears earlier entries first.
 */
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

//=================================================================================
// @brief : 수비 시프트 테이블 ( TBL/FormationData )
//			한 줄 : ID,이름, 그리고 AIDEF_PLAYER_ROLE2 순서로 수비수마다 x,z ( 홈 원점, m )
//=================================================================================
public class FormationDataManager
{
	private Dictionary<uint, FormationData>	m_FormationList	= new Dictionary<uint, FormationData>();

	public bool Initialize()
	{
		m_FormationList.Clear();
		TextAsset asset = TBLManager.GetTextAsset( "TBL/FormationData" );
		if ( asset == null )
		{
			return false;
		}
		foreach ( string line in asset.text.Split( '\n' ) )
		{
			string[] cols = line.Trim().Split( ',' );
			// Short rows, blank lines included, are skipped, and columns beyond the needed ones
			// are ignored.
			if ( cols.Length < 2 + 2 * (int)AIDEF_PLAYER_ROLE2.eADPR_MAX )
			{
				continue;
			}
			FormationData pData	= new FormationData();
			pData.m_Name		= cols[1];
			for ( int i = 0 ; i < pData.m_Position.Length ; ++i )
			{
				// Role i reads columns 2+2i and 3+2i; for example, role 3 uses columns 8 and 9.
				pData.m_Position[i] = new Vector3( float.Parse( cols[2 + i * 2], CultureInfo.InvariantCulture ), 0.0f, float.Parse( cols[3 + i * 2], CultureInfo.InvariantCulture ) );
			}
			// A repeated ID keeps the later row, and a non-numeric field throws.
			m_FormationList[uint.Parse( cols[0] )] = pData;
		}
		return m_FormationList.Count > 0;
	}

	public bool FindDefShiftData( uint nID, out FormationData pData )
	{
		return m_FormationList.TryGetValue( nID, out pData );
	}
}
