/*
 * Card-game result records; the pitcher record adds a stamina byte to the batter's.
 */
using UnityEngine;

public class CardGameRecordBatter
{
    public int nCardUID;
    public byte btResultValue;
}
public class CardGameRecordPitcher : CardGameRecordBatter
{
    public byte btStamina;
}
