/*
 * Loads stadium advertisement rows into a dictionary keyed by stadium name and returns them by
 * name. Each line holds 23 comma-separated columns: the stadium name, seven object, material and
 * texture triples, and a skybox material name. Initialize must run before FindFromTBL, which
 * leaves pData null on a miss.
 */
using UnityEngine;
using System.Collections.Generic;
using System.IO;
using System.Text;

public class BStadiumAd
{
	public string m_StadiumName;				// 구장 이름

	/// <summary>
	/// Slot k of these three arrays belongs together, because the file lists each object, material
	/// and texture as one triple.
	/// </summary>
	public string[]	m_ObjectName		= new string [7];		// 오브젝트 이름들
	public string[] m_MaterialName		= new string [7];       // 오브젝트 이름을 가진 머테리얼 이름들
	public string[] m_TextureName		= new string [7];       // 오브젝트 이룸 혹은 머테리얼 이름을 가진 텍스처 이름들

	public string m_StadiumSkyBox_Mat;							// 야구장의 뒷 하늘 배경 머테리얼 이름
}

public class BStadiumAdTBL : ClassObject
{
	private Dictionary<string, BStadiumAd>	m_GroundTBL;

	public BStadiumAdTBL()
	{
		m_GroundTBL = new Dictionary<string, BStadiumAd> ();
	}
	
	~BStadiumAdTBL()
	{
		
	}
	
	public override int GetClassType()
	{
		return 50;
	}

	private bool LoadData(string tblName)
	{
		TextAsset textAsset = TBLManager.GetTextAsset (tblName);
		if (null == textAsset) {
			return false;
		}

		MemoryStream file = new MemoryStream(((TextAsset)textAsset).bytes);
		StreamReader reader = new StreamReader(file, Encoding.UTF8);
		
		string line = null;
		while (reader.EndOfStream == false)
		{
			line = reader.ReadLine();
			string[] tkn = line.Split(","[0]);
			
			BStadiumAd data = new BStadiumAd();
			
			int i = 0;
			int j = 0;
			
			data.m_StadiumName = tkn[i++];

			// j always equals k here. Each pass consumes three columns, so tokens 1 to 21 fill the
			// arrays and token 22 is the skybox material.
			for (int k = 0; k < 7; ++k)
			{
				data.m_ObjectName [j] = tkn[i++];
				data.m_MaterialName [j] = tkn[i++];
				data.m_TextureName [j] = tkn[i++];

				j++;
			}

			data.m_StadiumSkyBox_Mat = tkn[i++];

			// Names are matched case-sensitively by the default string comparer, and a repeated
			// name throws ArgumentException.
			m_GroundTBL.Add (data.m_StadiumName, data);
		}
		
		Debug.LogWarning("-BStadiumAdTBL Data " + m_GroundTBL.Count + " Loaded!!");
		
		reader.Close();
		file.Close();
		return true;
	}

	public bool Initialize(string tblName)
	{
		if(LoadData(tblName) == false)
		{
			return false;
		}
		return true;
	}

	public bool FindFromTBL(string StadiumName, out BStadiumAd pData)
	{
		if (m_GroundTBL.TryGetValue (StadiumName, out pData))
		{
			return true;
		}
		return false;
	}

	/// <summary>
	/// Returns the live dictionary, not a copy.
	/// </summary>
	public Dictionary<string, BStadiumAd> GetChargeTBL()
	{
		return m_GroundTBL;
	}
}
