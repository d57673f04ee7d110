/*
 * Holds one emblem's mission data with its count, lock, derived level and equip state.
 */
using UnityEngine;


public class MissionSceneEmblemData {
    public BEmblemMissionData m_EmblemData;
    public int m_nEmblemCount;
    public bool m_bLock;
    public byte m_btEmblemLevel;
    public bool m_bEquip;
}
