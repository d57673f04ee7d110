/////////////////////////////////////////////////////////////////
/// Name : TEXTURE__DATA.cs
///
/// 모델에 맞는 Texture 경로정보를 가지고 있다
///
////////////////////////////////////////////////////////////////

using UnityEngine;

/// <summary>
/// One texture definition: an ID, a name, a folder and one texture name for each TEXTURE_MESH slot,
/// with the array sized to eTM_SIZE.
/// </summary>
public class TEXTURE_DATA 
{
	public uint		m_ID;
	public string	m_Name;
	public string	m_Folder;
	public string[]	m_TextureName;
	public TEXTURE_DATA()
	{
		m_TextureName = new string[(int)TEXTURE_MESH.eTM_SIZE];		
	}

	~TEXTURE_DATA()
	{
		m_TextureName = null;
	}
}
