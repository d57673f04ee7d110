public enum DEF_SHIFT
{
	DS_API = (int)DEF_FORMATION.eMMDF_NORMAL,	// the simulation places its fielders in the normal formation
}
