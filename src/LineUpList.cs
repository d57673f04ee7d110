/*
 * Two plain data holders, without behavior, that pair a PlayerCard with Unity GameObjects: one
 * keyed by an inventory slot number, the other by a lineup index.
 */
using UnityEngine;

public class InvenDragList
{
    public int m_nInvenSlot = 0;
    public PlayerCard m_pCard = null;

    public GameObject m_ListGroup;
    public GameObject m_ListGroupChild;
}

public class LineUpList
{
    public int m_nLineupIndex = 0;
    public PlayerCard m_pCard = null;

    public GameObject m_ListGroup;
    public GameObject m_ListCardObj;
    public GameObject m_LineupPosMissPosition;
    public GameObject m_LineupPosText;
    public GameObject m_LineupTeamDeck;
}
