/*
 * Plain record for one row of the ground table, filled column by column by
 * BCommonGroundTBL.LoadData; it has no logic of its own.
 */
using System;

public class BCommonGround
{
    public UInt32 m_UID;
    public string m_Name;
    public string m_Icon;
    public string m_Resource;
    public string m_DirtyObject;
    public string m_Dirty0;
    public string m_Dirty1;
    public string m_Dirty2;
    public string m_Image;
	public int	m_String1;
	public int	m_String2;
	public int	m_String3;
	public int	m_String4;
	public int	m_String5;
    public string m_HomeTeam1;
    public string m_HomeTeam2;
    public float m_Length;
    public string m_AIStatiumImg;
}
