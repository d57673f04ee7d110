/// <summary>
/// Members eCT_POS, eCT_ROT and eCT_FOV are valued 0 to 2, and eCT_MAX equals three.
/// </summary>
public enum eCameraTween
{
	eCT_POS,
	eCT_ROT,
	eCT_FOV,
	eCT_MAX,
}
