/*
 * Loads the TBL/BallData text asset, one value per line, into m_BallList, then hands entries out
 * by ID or by position while remembering the last one picked in m_currIndex. Initialize must run
 * first, because every getter indexes the list directly. GetBallData and Get1stBallData move the
 * remembered index, and GetCurrentBallData returns whatever entry it points at.
 */
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using UnityEngine;

//=================================================================================
// @brief : 투구 볼 데이터 ( TBL/BallData ) : AIBallDataReader 와 같은 형식, 한 줄에 값 하나
//=================================================================================
public class BallDataReader
{
	public List<BALLDATA>	m_BallList;
	private int				m_currIndex		= 0;	// 마지막으로 고른 볼

	public bool Initialize()
	{
		// The list is replaced before the asset check, so a failed load leaves it empty rather
		// than null.
		m_BallList	= new List<BALLDATA>();
		TextAsset asset = TBLManager.GetTextAsset( "TBL/BallData" );
		if ( asset == null )
		{
			return false;
		}
		StringReader reader	= new StringReader( asset.text );
		// This line's value is read and never used; the entry count is on the next line.
		reader.ReadLine();		// zone width
		// A missing or non-numeric line makes int.Parse throw, so a malformed table raises an
		// exception instead of returning false.
		int listCount		= int.Parse( reader.ReadLine() );
		for ( int i = 0 ; i < listCount ; i ++ )
		{
			BALLDATA pNewBall	= new BALLDATA();
			pNewBall.ID			= int.Parse( reader.ReadLine() );
			pNewBall.dataname	= reader.ReadLine();
			pNewBall.count		= int.Parse( reader.ReadLine() );
			// Each entry holds count max points and then count min points, each point taking three
			// lines (x, y, z); for example, a count of 2 takes 12 lines before the six float lines
			// that follow.
			pNewBall.SPMax		= ReadPoints( reader, pNewBall.count );
			pNewBall.SPMin		= ReadPoints( reader, pNewBall.count );
			pNewBall.fInTime	= float.Parse( reader.ReadLine(), CultureInfo.InvariantCulture );
			pNewBall.fOutTime	= float.Parse( reader.ReadLine(), CultureInfo.InvariantCulture );
			pNewBall.fMinSpeed	= float.Parse( reader.ReadLine(), CultureInfo.InvariantCulture );
			pNewBall.fMaxSpeed	= float.Parse( reader.ReadLine(), CultureInfo.InvariantCulture );
			pNewBall.fThrowViewThrowRatio	= float.Parse( reader.ReadLine(), CultureInfo.InvariantCulture );
			pNewBall.fHitViewThrowRatio		= float.Parse( reader.ReadLine(), CultureInfo.InvariantCulture );
			m_BallList.Add( pNewBall );
		}
		// A listed count of zero returns false even though the asset loaded.
		return m_BallList.Count > 0;
	}

	private static Vector3[] ReadPoints( StringReader reader, int count )
	{
		Vector3[] points = new Vector3[count];
		for ( int j = 0 ; j < count ; j ++ )
		{
			points[j].x	= float.Parse( reader.ReadLine(), CultureInfo.InvariantCulture );
			points[j].y	= float.Parse( reader.ReadLine(), CultureInfo.InvariantCulture );
			points[j].z	= float.Parse( reader.ReadLine(), CultureInfo.InvariantCulture );
		}
		return points;
	}

	/// <summary>
	/// Linear search in which the first entry with that ID wins and becomes current; an unknown ID
	/// returns null and leaves the current index unchanged.
	/// </summary>
	public BALLDATA		GetBallData( int ID )
	{
		for ( int i = 0 ; i < m_BallList.Count ; i ++ )
		{
			if ( m_BallList[i].ID == ID )
			{
				m_currIndex = i;
				return m_BallList[i];
			}
		}
		return null;
	}

	/// <summary>
	/// Makes the first entry current; on an empty list the index access throws.
	/// </summary>
	public BALLDATA		Get1stBallData( out int ID )
	{
		m_currIndex = 0;
		ID = m_BallList[0].ID;
		return m_BallList[0];
	}

	/// <summary>
	/// Before any lookup this returns entry 0; on an empty list it throws.
	/// </summary>
	public BALLDATA		GetCurrentBallData()
	{
		return m_BallList[m_currIndex];
	}
}
