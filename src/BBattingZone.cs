/*
 * Plain record for one batting zone: index, name, angle bounds and bonus values.
 */
using UnityEngine;

public class BBattingZone
{
    public int nIndex;
    public string szName;
    public float fMinAngle;
    public float fMaxAngle;
    public float fBonus;
    public int nHomerunBonus;
};
