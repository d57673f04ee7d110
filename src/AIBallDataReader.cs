/*
 * Keeps an in-memory list of ball data entries, fills it from a line-per-value text table in the
 * "AssetBundle_TBL" asset bundle, and can write the same layout back to a text file under
 * Assets/Resources. Initialize creates the list and must run before any other member, since every
 * lookup, insert and navigation call reads m_BallList. LoadDataFromStream and SaveData share one
 * field order, so a change to one must be mirrored in the other. Entries are found by ID or name,
 * picked at random, or walked with a cursor that DeleteData resets to the first entry.
 */
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using UnityEngine;

//=================================================================================
public class AIBallDataReader
{
	[HideInInspector]
	public List<BALLDATA>	    m_BallList;
	/// <summary>
	/// Next ID handed out by GetID; after a load it sits one past the last entry's ID, so new
	/// inserts continue from there.
	/// </summary>
	protected int			    m_LastID		= 1000000;
	/// <summary>
	/// Read from the first line of the table and written first by SaveData; Initialize sets it to 1
	/// before loading replaces it.
	/// </summary>
	public float				ZoneWidth
	{
		get { return 	m_zoneWidth; 	}
		set { 	m_zoneWidth 	= value; 	}
	}

	protected float				m_zoneWidth		= 1.0f;

	private int GetID()
	{
		// Post-increment returns the current value and then advances: the first call after
		// construction yields 1000000 and leaves 1000001.
		return m_LastID++;
	}
	
	public bool Initialize()
	{
		m_BallList	= new List<BALLDATA>();
		ZoneWidth		= 1.0f;
		// LoadDataFromStream only ever returns true, so a malformed table surfaces as a parse
		// exception rather than a false result.
		return LoadDataAndroid();
	}
	
	/// <summary>
	/// Copies only the first count elements of SPMax and SPMin into new arrays, so both must hold
	/// at least count items, and later changes to the caller's arrays don't reach the stored entry.
	/// A duplicate name still adds a second entry with its own ID.
	/// </summary>
	public void InsertData( string name, int count, 
						   Vector3[] SPMax, Vector3[] SPMin, 
						   float fInTime, float fOutTime,
						   float fMinSpeed, float fMaxSpeed,
						   float fThrowViewThrowRatio,
						   float fHitViewThrowRatio )
	{
		BALLDATA inData	= new BALLDATA ();
		
		inData.ID		= GetID();
		inData.dataname = name;
		inData.count	= count;
		inData.SPMax	= new Vector3[count];
		inData.SPMin	= new Vector3[count];
		inData.fInTime	= fInTime;
		inData.fOutTime = fOutTime;
		inData.fMinSpeed= fMinSpeed;
		inData.fMaxSpeed= fMaxSpeed;
		inData.fThrowViewThrowRatio = fThrowViewThrowRatio;
		inData.fHitViewThrowRatio = fHitViewThrowRatio;

		for ( int i = 0 ; i < count ; i ++ )
		{
			inData.SPMax[i] = SPMax[i];
			inData.SPMin[i] = SPMin[i];
		}
		
		m_BallList.Add( inData );
	}
	
	/// <summary>
	/// Adds an entry with only an ID and name: count stays 0 and both arrays stay null, which
	/// SaveData handles because its vector loops run zero times. The returned object is the list
	/// item itself, so the caller can fill it in place.
	/// </summary>
	public BALLDATA InsertData( string name )
	{
		BALLDATA inData = new BALLDATA();
		inData.ID		= GetID ();
		inData.dataname = name;
		m_BallList.Add( inData );
		return inData;
	}	
	

	
	/// <summary>
	/// Removes only the first entry with a matching name; returning right after Remove keeps the
	/// foreach from going on over the changed list. The cursor goes back to 0 whether or not a
	/// match was found.
	/// </summary>
	public void DeleteData( string name )
	{
		foreach ( BALLDATA it in m_BallList )
		{
			if ( it.dataname == name ) 
			{
				m_BallList.Remove( it );
				m_currIndex	= 0;
				return;
			}
		}
		m_currIndex	= 0;
	}
	
	private void Clear()
	{
		m_BallList.Clear();	
	}
	
	private bool    LoadDataFromStream(StreamReader reader)
	{
		Clear();

		string textData		= null;
		textData			= reader.ReadLine();
		// Zone width is parsed as a float with the invariant culture.
		ZoneWidth			= float.Parse ( textData, CultureInfo.InvariantCulture );
		textData			= reader.ReadLine();
		int listCount		= int.Parse ( textData  );

		// Vector3 is a struct, so each store into an array copies it, and reusing tempVec doesn't
		// alter entries already stored.
		Vector3		tempVec;
		BALLDATA	pNewBall = null;
		for ( int i = 0 ; i < listCount ; i ++ )
		{
    		pNewBall			= new BALLDATA();
            
			//	read ID
			textData		= reader.ReadLine();
			pNewBall.ID		= int.Parse ( textData );
     			
			// Tracks the ID just read, so after the loop it holds the last entry's ID; with zero
			// entries it keeps its earlier value.
			m_LastID		= pNewBall.ID;

			//	read anme
			pNewBall.dataname	= reader.ReadLine();
			
			//	read place count
			textData			= reader.ReadLine();
			pNewBall.count		= int.Parse ( textData );
			pNewBall.SPMax		= new Vector3[ pNewBall.count ];
			
			//	read SPMAx
			for ( int j = 0 ; j < pNewBall.count ; j ++ )
			{
				textData	= reader.ReadLine();
				tempVec.x	= float.Parse ( textData, CultureInfo.InvariantCulture );
				textData	= reader.ReadLine();
				tempVec.y	= float.Parse ( textData, CultureInfo.InvariantCulture ) ;
				textData	= reader.ReadLine();
				tempVec.z	= float.Parse ( textData, CultureInfo.InvariantCulture ) ;
				pNewBall.SPMax[j]	= tempVec;
			}
			// read SPMin
			pNewBall.SPMin		= new Vector3[pNewBall.count];
			for ( int j = 0 ; j < pNewBall.count ; j ++ )
			{
				textData	= reader.ReadLine();
				tempVec.x	= float.Parse ( textData, CultureInfo.InvariantCulture );
				textData	= reader.ReadLine();
				tempVec.y	= float.Parse ( textData, CultureInfo.InvariantCulture ) ;
				textData	= reader.ReadLine();
				tempVec.z	= float.Parse ( textData, CultureInfo.InvariantCulture ) ;
				pNewBall.SPMin[j]	= tempVec;
			}
             
			//	read InTime
			textData			= reader.ReadLine();
			pNewBall.fInTime	= float.Parse ( textData, CultureInfo.InvariantCulture );
            
			//	read OutTime
			textData			= reader.ReadLine();
			pNewBall.fOutTime	= float.Parse ( textData, CultureInfo.InvariantCulture );
            
			//	read MinSpeed
			textData			= reader.ReadLine();
			pNewBall.fMinSpeed	= float.Parse ( textData, CultureInfo.InvariantCulture );
            
			//	read MaxSpeed
			textData			= reader.ReadLine();
			pNewBall.fMaxSpeed	= float.Parse ( textData, CultureInfo.InvariantCulture );

			// read Throw View ThrowRatio
			textData			= reader.ReadLine();
			pNewBall.fThrowViewThrowRatio = float.Parse ( textData, CultureInfo.InvariantCulture );

			// read Hit View ThrowRatio
			textData			= reader.ReadLine();
			pNewBall.fHitViewThrowRatio = float.Parse ( textData, CultureInfo.InvariantCulture );
            
			//	insert
			m_BallList.Add( pNewBall );
		}
		
		// Moves past the last ID so GetID doesn't repeat it: a table ending with ID 1000004 leaves
		// 1000005.
		m_LastID		+= 1;
		reader.Close();
		return true;
	}
	
	public bool     LoadDataAndroid()
	{	
        TextAsset asset = AssetBundleManager.LoadAssetBundleData( "AssetBundle_TBL" , "TBL/BallData_zero" ) as TextAsset;
		// The asset bytes are wrapped in a stream so the line reader can parse the bundle text;
		// LoadDataFromStream closes the reader.
		MemoryStream pStream	= new MemoryStream( asset.bytes );
		StreamReader reader		= new StreamReader( pStream );
		return LoadDataFromStream( reader );
	}

	public void SaveData()
	{
		// The relative path resolves against the process working directory, and CreateText
		// overwrites any existing file.
		FileInfo fl 		= new FileInfo("./Assets/Resources/BallData.txt");

		StreamWriter fWriter= fl.CreateText();

		// Floats are written with the invariant culture so that they read back the same under
		// any locale.
		fWriter.WriteLine ( ZoneWidth.ToString( CultureInfo.InvariantCulture ) );
		// One entry with count 2 writes 3 + 6×2 + 6 = 21 lines after these two header lines, 23
		// lines in all.
		fWriter.WriteLine ( m_BallList.Count.ToString () );
		foreach ( BALLDATA it in m_BallList )
		{
    		fWriter.WriteLine ( it.ID.ToString () );
    		fWriter.WriteLine ( it.dataname );
    		fWriter.WriteLine ( it.count.ToString() );
			
			// These loops run on count, not on array length, so count must match the arrays for
			// the file to load back.
			for ( int i = 0 ; i < it.count ; i ++ )
			{
        		fWriter.WriteLine ( it.SPMax[i].x.ToString ( CultureInfo.InvariantCulture ) );
        		fWriter.WriteLine ( it.SPMax[i].y.ToString ( CultureInfo.InvariantCulture ) );
        		fWriter.WriteLine ( it.SPMax[i].z.ToString ( CultureInfo.InvariantCulture ) );
			}
			for ( int i = 0 ; i < it.count ; i ++ )
			{
        		fWriter.WriteLine ( it.SPMin[i].x.ToString ( CultureInfo.InvariantCulture ) );
        		fWriter.WriteLine ( it.SPMin[i].y.ToString ( CultureInfo.InvariantCulture ) );
        		fWriter.WriteLine ( it.SPMin[i].z.ToString ( CultureInfo.InvariantCulture ) );
			}

    		fWriter.WriteLine ( it.fInTime.ToString ( CultureInfo.InvariantCulture ) );
    		fWriter.WriteLine ( it.fOutTime.ToString ( CultureInfo.InvariantCulture ) );
    		fWriter.WriteLine ( it.fMinSpeed.ToString ( CultureInfo.InvariantCulture ) );
    		fWriter.WriteLine ( it.fMaxSpeed.ToString ( CultureInfo.InvariantCulture ) );

			fWriter.WriteLine ( it.fThrowViewThrowRatio. ToString ( CultureInfo.InvariantCulture ) );
			fWriter.WriteLine ( it.fHitViewThrowRatio. ToString ( CultureInfo.InvariantCulture ) );
		}		
		fWriter.Close();
	}

	// get function
	public BALLDATA		GetBallData( int ID )
	{
		for ( int i = 0 ; i < m_BallList.Count ; i ++ )
		{
			if ( m_BallList[i].ID == ID )
			{
				return m_BallList[i];
			}
		}
		return null;
	} 
	/// <summary>
	/// Needs at least one entry; returns the first entry and its ID without moving the cursor.
	/// </summary>
	public BALLDATA		Get1stBallData( out int ID )
	{
		ID = m_BallList[0].ID;
		return m_BallList[0];
	}
	public BALLDATA		GetRandomBallData()
	{
		// The int Range excludes its upper bound, so Count is passed to let every entry be chosen;
		// an empty or one-item list always yields index 0.
		int index = UnityEngine.Random.Range( 0 , m_BallList.Count );		
		return m_BallList[index];
	} 
	
	/// <summary>
	/// Returns the first match, so with duplicate names later entries can't be reached by name;
	/// null when none matches.
	/// </summary>
	public BALLDATA		GetBallData( string ballDataName )
	{
		foreach ( BALLDATA it in m_BallList )
		{
			if ( it.dataname == ballDataName )
			{
				return it;
			}
		}
		return null;
	}
	//===========================================================
	
	private	int				m_currIndex = 0;
	public BALLDATA		GetCurrentBallData()
	{
		// Returns null rather than indexing when the cursor is past the end, as on an empty list.
		if ( m_currIndex >= m_BallList.Count ) 
		{
				return null;
		}		
		return  m_BallList[m_currIndex];
		
	}
	public BALLDATA		GetPrevBallData()
	{
		// Steps back but stops at 0, so repeated calls at the start keep returning the first
		// entry.
		m_currIndex --;
		if ( m_currIndex < 0 )
		{
			m_currIndex	= 0;
		}
		return m_BallList[m_currIndex];
	} // end function
	
	public BALLDATA		GetNextBallData()
	{
		// Clamps at the last index: with three entries, calls made at index 2 stay on 2.
		m_currIndex ++;
		if ( m_currIndex >= m_BallList.Count )
		{
			m_currIndex = m_BallList.Count - 1;
		}
		return m_BallList[m_currIndex];
	} // end function
	
	public void		EditBallData(	string name, int count, 
						   Vector3[] SPMax, Vector3[] SPMin, 
						   float fInTime, float fOutTime,
						   float fMinSpeed, float fMaxSpeed,
						   float fThrowViewThrowRatio,
						   float fHitViewThrowRatio )
	{
		// Updates only the first entry whose name matches and leaves its ID and name as they are;
		// with no match nothing changes. Both arrays get fresh copies of the first count items.
		foreach ( BALLDATA it in m_BallList )
		{
			if ( it.dataname == name )
			{
				it.count	= count;
				it.SPMax	= null;
				it.SPMax	= new Vector3[count];
				for ( int i = 0 ; i < count ; i ++ )
				{
					it.SPMax[i]	= SPMax[i];
				}
				it.SPMin	= new Vector3[count];
				for ( int i = 0 ; i < count ; i ++ )
				{
					it.SPMin[i]	= SPMin[i];
				}
				it.fInTime	= fInTime;
				it.fOutTime = fOutTime;
				it.fMinSpeed= fMinSpeed;
				it.fMaxSpeed= fMaxSpeed;
				it.fThrowViewThrowRatio = fThrowViewThrowRatio;
				it.fHitViewThrowRatio = fHitViewThrowRatio;
				return;
			}
		}		
	}
}
//=================================================================================
