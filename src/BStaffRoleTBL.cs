/*
 * Loads staff credit rows into a list in file order; each row has a UID, a text, a type and a font
 * colour string. Nothing is sorted or de-duplicated. LoadData appends to the existing list, so a
 * second Initialize adds every row again.
 */
using UnityEngine;
using System.Collections.Generic;
using System.IO;
using System.Text;

// 개발자 소개
public class BStaffRoleData
{
	public int m_UID;
	public int m_nType;
	public string m_text = string.Empty;
	public string m_szFontColor = string.Empty;
}

public class BStaffRoleTBL : ClassObject
{
	private List<BStaffRoleData> m_BStaffRoleList;							// 리스트
	
	public BStaffRoleTBL()
	{
		m_BStaffRoleList = new List<BStaffRoleData>();
	}
	
	~BStaffRoleTBL()
	{
		
	}
	
	public override int GetClassType()
	{
		return 69;
	}
	
	private bool LoadData(string tblName)
	{
		TextAsset textAsset = TBLManager.GetTextAsset(tblName);
		
		if( null == textAsset )
			return false;
		
		MemoryStream file = new MemoryStream( ((TextAsset)textAsset).bytes );
		StreamReader reader = new StreamReader( file, Encoding.UTF8 );
		
		string line = null;
		
		while( reader.EndOfStream == false)
		{
			line = reader.ReadLine();
			
			string[] tkn = line.Split(","[0]);
			BStaffRoleData data = new BStaffRoleData();
			
			int count = 0;
			
			// The column order is UID, text, type, colour, which differs from the field
			// declaration order. The text cannot contain a comma.
			data.m_UID = int.Parse(tkn[count++]);
			data.m_text = tkn[count++];
			data.m_nType = int.Parse(tkn[count++]);
			data.m_szFontColor = tkn[count++];
			
			m_BStaffRoleList.Add(data);
		}	
		
		Debug.LogWarning("-BStaffRoleTBL Data " + m_BStaffRoleList.Count + " Loaded!!");
		
		reader.Close();
		file.Close();
		return true;
	}
	
	public bool Initialize(string tblName)
	{
		if (LoadData(tblName) == false)
			return false;
		
		return true;
	}

	/// <summary>
	/// Returns the live list; callers that change it change the table.
	/// </summary>
	public List<BStaffRoleData> GetStaffRoleList()
	{
		return m_BStaffRoleList;
	}
}
