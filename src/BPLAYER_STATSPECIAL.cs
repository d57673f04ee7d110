public enum BPLAYER_STATSPECIAL
{
	eBPSS_KIND1,
	eBPSS_MAX = 5,	// BPlayerStatSpecial.m_StatSpecial holds 5
}
