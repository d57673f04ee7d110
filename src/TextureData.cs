/////////////////////////////////////////////////////////////////
/// Name : TextureData.cs
///
/// 모델에 맞는 Texturepath 정보를 로딩하고 사용한다
///
////////////////////////////////////////////////////////////////

using UnityEngine;
using System;
using System.IO;
using System.Text;
using System.Collections.Generic;

public class TextureData  
{
	/// <summary>
	/// Null until Initialize runs, so calling Find or LoadData before that throws
	/// NullReferenceException.
	/// </summary>
	private Dictionary<uint, TEXTURE_DATA> m_TDataDictionary = null;		

	public TextureData()
	{
	}

	~TextureData()
	{
	}	


	// 초기화.. 한방에 로딩이므로 나중에 실행하도록 하자.	
	public bool Initialize() 
	{	
		// Each call builds a new dictionary, so calling Initialize again reloads every entry
		// instead of adding duplicates.
		m_TDataDictionary = new Dictionary<uint, TEXTURE_DATA>();
		bool bFlag = LoadData();		
		return bFlag;
	}
	
	// 데이타 로딩...
	public bool LoadData() 
	{	
		//csv로드용	
		TextAsset asset = Resources.Load("TextureDefine") as TextAsset;
		
		if (asset == null)		
			return false;

		MemoryStream stream = new MemoryStream(asset.bytes);
		StreamReader reader = new StreamReader(stream, Encoding.UTF8);

		string strReadLine = null;

		while (!reader.EndOfStream) 
		{
			strReadLine = reader.ReadLine();
			// Each line holds id, name and folder, then one texture name per TEXTURE_MESH value
			// from eTM_START up to eTM_SIZE. A short line throws IndexOutOfRangeException, and a
			// non-numeric id throws FormatException.
			string[] arrData = strReadLine.Split(",".ToCharArray());

			int ix = 0;

			TEXTURE_DATA newData = new TEXTURE_DATA();
			newData.m_ID = uint.Parse(arrData[ix++]);
			newData.m_Name = arrData[ix++];
			newData.m_Folder = arrData[ix++];

			//4. TextureName = 7개. 
			for(TEXTURE_MESH i= TEXTURE_MESH.eTM_START; i<TEXTURE_MESH.eTM_SIZE; ++i) 
			{				
				newData.m_TextureName[(int)i] = arrData[ix++];			
			}			

			// A repeated ID makes Dictionary.Add throw ArgumentException, which ends the load.
			m_TDataDictionary.Add(newData.m_ID, newData);
		}

		reader = null;
		stream = null;

		return true;  
	}

	// 한 Text 데이타 찾기..
	public bool Find(uint ID, out TEXTURE_DATA tData) 
	{
		// On a miss, tData is left null and false is returned.
		if (m_TDataDictionary.TryGetValue(ID, out tData)) 
		{
			return true; 
		}

		return false;
	}  
}
