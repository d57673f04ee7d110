/*
 * Callback contract for server connect and disconnect events and for messages identified by
 * PROTOCAL_TYPE.
 */
using UnityEngine;

public interface INetwork
{
    void OnReceiveServerMessage( PROTOCAL_TYPE pType );
    void OnConnectServer();
    void OnDisconnectServer();
};
