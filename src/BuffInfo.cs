/*
 * Holds one buff as an integer value and type, both reset to zero by Init.
 */
using UnityEngine;

public class BuffInfo
{
	public int m_value;
	public int m_type;
	
	public BuffInfo()
	{
	}
	
	public void Init()
	{
		m_value = 0;
		m_type = 0;
	}
}
