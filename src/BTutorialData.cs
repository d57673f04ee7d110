/*
 * Holds one tutorial page's type, page number and texts, with the strings starting empty rather
 * than null.
 */
using UnityEngine;

public class BTutorialData
{
	public int m_Type;
	public int m_Page;
	public string m_Title = string.Empty;
	public string m_ImgFileName = string.Empty;
	public string m_Desc = string.Empty;
}
