/*
 * Holds the public fields of one first-charge bonus record, with no behaviour of its own.
 */
using System;
using UnityEngine;

public class BCommonFirstCharge
{
    public uint m_UID;
    public string m_Name;
    public string m_szPopupImg;
    public Int32 m_nChargeStarBonus;
    public Int32 m_nChargeGoldBonus;
    public Int32 m_nBonusIconType;
    public string m_BonusValue;
    public Int32 m_nAddItem;
    public string m_AddItemValue;
}
