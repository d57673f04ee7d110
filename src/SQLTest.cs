/*
 * Runs a single SQLite round trip in Start: initialize, write strValue twice through UpdateData
 * with 3 and 4, read rows back logging each strValue, then close.
 */
using UnityEngine;

public class SQLTest : MonoBehaviour {
	SQLAgent	m_SQLAgent = null;

	// Use this for initialization
	void Start () {
		m_SQLAgent	= new SQLAgent();
		m_SQLAgent.Initialize( 1 );
		
		MyTestData	data = new MyTestData();
		m_SQLAgent.InitialzeData( data );
		
		data.strValue = "사랑하는 홍길동22";
		m_SQLAgent.UpdateData( data, 3 );
		
		data.strValue = "사랑하는 홍길동1";
		m_SQLAgent.UpdateData( data, 4 );
		
		SQLiteQuery	query = m_SQLAgent.ReadStart( data, (int)GLOBAL_CONST_TYPE.eRESET_VALUE, "id" );
		if( query != null ) {
			while( data.ReadData( query ) ) {
				Debug.Log( data.strValue );
			}
		}
		m_SQLAgent.ReadEnd( query );
		
		m_SQLAgent.CloseDB();
		m_SQLAgent	= null;

	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	void OnApplicationQuit() 
	{
		// Start closes and clears the agent itself, so this close only runs if Start did not
		// finish.
		if( m_SQLAgent != null )
		{
			m_SQLAgent.CloseDB();
		}
		m_SQLAgent = null;
	}
}
