/*
 * Loads the TBL/SplineData table into named Spline objects, one per comma-separated row, after
 * clearing any loaded before; success means at least one curve was kept.
 */
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

//=================================================================================
// @brief : 이름 붙은 곡선 경로 테이블 ( TBL/SplineData )
//			한 줄 : 이름, 그리고 점마다 x,y,z
//=================================================================================
public class SplineData
{
	public Dictionary<string, Spline>	m_SplineList	= new Dictionary<string, Spline>();

	public bool Initialize()
	{
		m_SplineList.Clear();
		TextAsset asset = TBLManager.GetTextAsset( "TBL/SplineData" );
		if ( asset == null )
		{
			return false;
		}
		foreach ( string line in asset.text.Split( '\n' ) )
		{
			string[] cols = line.Trim().Split( ',' );
			// Leftover columns beyond a multiple of three are dropped; for example, 8 columns give
			// 2 points.
			int nCount = ( cols.Length - 1 ) / 3;
			Vector3[] points = new Vector3[nCount];
			for ( int i = 0 ; i < nCount ; ++i )
			{
				points[i] = new Vector3( float.Parse( cols[1 + i * 3], CultureInfo.InvariantCulture ), float.Parse( cols[2 + i * 3], CultureInfo.InvariantCulture ), float.Parse( cols[3 + i * 3], CultureInfo.InvariantCulture ) );
			}
			Spline spline = new Spline();
			// Rows with fewer than two points, blank lines included, are not stored, and a
			// repeated name keeps the later row.
			if ( spline.Initialize( nCount, points ) )
			{
				m_SplineList[cols[0]] = spline;
			}
		}
		return m_SplineList.Count > 0;
	}
}
