/*
 * Groups a name string, a second name string and an unsigned version number.
 */
using System;
using System.Runtime.InteropServices; // For DllImport

// Structures
struct PatchDataList
{
	public string strName;
	public string strDpName;
	public UInt32 verNum;
};
