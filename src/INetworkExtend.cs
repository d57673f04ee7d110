/*
 * Like INetwork, but receives raw packet bytes and adds OnSend and OnReDisconnect notifications.
 */
using UnityEngine;

public interface INetworkExtend
{
    void OnReceivePacket( PROTOCAL_TYPE pType , byte[] pPacket );
    void OnConnect();
    void OnDisconnect();
    void OnSend();
    void OnReDisconnect();
};
