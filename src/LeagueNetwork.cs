/*
 * Defines the contract each league network handler implements: setup with scene managers,
 * per-frame processing, packet handling and network delay handling.
 */
using UnityEngine;

public abstract class LeagueNetwork
{
    public abstract void Initialize(s_LevelManager levelManager, s_NetManager netManager);
    public abstract void Process();
    public abstract bool onNetworkEventHandler(PROTOCAL_TYPE packetType);
    public abstract void OnNetworkDelay();
}
