/// <summary>
/// Value struct pairing a HOG_POSITIVE_TYPE with three floats; the constructor assigns each field
/// from its matching argument.
/// </summary>
public struct HOG_POSITIVE_DATA
{
	public HOG_POSITIVE_TYPE type;

	public float fLHValue;

	public float fLRValue;

	public float fHitForce;

	public HOG_POSITIVE_DATA(HOG_POSITIVE_TYPE pType, float pfLHValue, float pfLRValue, float pfHitForce)
	{
		this.type = pType;
		this.fLHValue = pfLHValue;
		this.fLRValue = pfLRValue;
		this.fHitForce = pfHitForce;
	}
}
