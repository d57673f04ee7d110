/// <summary>
/// Plain data rows for a platform fee rate and a typed value record, with no behaviour.
/// </summary>
public class BConsignmentFeeData
{
    // 거래 플랫폼에 따른 수수료
    public int nPlatformUID;
    public float fPlatformRate;
}

public class BDisparityData
{
    public int UID;
    public byte Type;
    public byte Value;
    public byte ValueType;
    public string szValue;
}
