/*
 * A static on-screen log. InitLogSystem must run first, because it creates the list and the
 * half-transparent black background texture. AddString appends to a bounded list and SetString
 * replaces a single line. OnGUIDraw, called during a GUI pass, draws either the list or the single
 * string depending on the log type, and only while it is shown. BeginProfile and EndProfile
 * measure real time between two calls.
 */
using UnityEngine;
using System.Collections.Generic;

public class ScreenLogSystem 
{
	static public List<string> m_ScreenLogList;
	public static int m_LineCount = 10;
	public static bool m_bShow = false;
	
	static LOG_SYSTEM_TYPE m_LogSystemType = LOG_SYSTEM_TYPE.eLST_STRING;
	static string m_LogString = string.Empty;

	~ScreenLogSystem()
	{
	}
	
	public static void InitLogSystem( int lineCount )
	{
		m_ScreenLogList = new List<string>();
		m_LineCount = lineCount;

		// A 600 by 1 texture is enough here, because it is used as a GUIStyle background and
		// stretched to each row.
		m_Texture2D = MakeTex( 600, 1, new Color( 0f, 0f, 0f, 0.5f ) );
	}

	public static void SetLogSystemType( LOG_SYSTEM_TYPE logType )
	{
		m_LogSystemType = logType;
	}

	public static void SetLineCount( int lineCount )
	{
		m_LineCount = lineCount;
	}

	public static void SetActive( bool bActive )
	{
		m_bShow = bActive;
	}

	public static void SetString( string logString )
	{
		m_LogString = logString;
	}

	public static void AddString( string logString )
	{
		// The list grows to 11 entries. Once Count is above 10, each add removes the oldest entry
		// first, so the count stays at 11.
		if ( m_ScreenLogList.Count > 10 )
		{
			m_ScreenLogList.RemoveAt( 0 );
			m_ScreenLogList.Add( logString );
		}
		else
		{
			m_ScreenLogList.Add( logString );
		}
	}

	static float m_ProfileStartTime;

	public static void BeginProfile()
	{
	    m_ProfileStartTime = Time.realtimeSinceStartup;	
	}
	
	/// <summary>
	/// Returns seconds of real time since the last BeginProfile. realtimeSinceStartup is not
	/// affected by the game's time scale.
	/// </summary>
	public static float EndProfile()
	{
		float fCurrRealTime = Time.realtimeSinceStartup;
		float fTermTime = fCurrRealTime - m_ProfileStartTime;
		
		return fTermTime;
	}
	static Texture2D m_Texture2D;

	static private Texture2D MakeTex( int width, int height, Color col )
	{
		Color[] pix = new Color[width*height];
		for( int i = 0; i < pix.Length; ++i )
		{
			pix[i] = col;
		}
		Texture2D result = new Texture2D(width, height);
		result.SetPixels( pix );
		result.Apply();
		return result;
	}

	public static void OnGUIDraw()
	{
		if ( m_bShow )
		{
			GUIStyle myStyle = new GUIStyle ();

			myStyle.normal.background = m_Texture2D;

			// List mode draws one background row per stored entry. String mode draws just one row
			// holding the text from SetString.
			if ( m_LogSystemType == LOG_SYSTEM_TYPE.eLST_LIST )
			{
				foreach ( string sData in m_ScreenLogList )
				{
					GUILayout.BeginHorizontal( myStyle );
					GUILayout.Label( sData );
					GUILayout.EndHorizontal();
				}
			}
			else
			{
				GUILayout.BeginHorizontal( myStyle );
				GUILayout.Label( m_LogString );
				GUILayout.EndHorizontal();
			}
		}
	}
}
