// A plain stand-in for Unity Netcode, which no registry serves: the members the project calls. One
// process plays every peer, so a [ServerRpc] method runs where it is called.
using System;
using UnityEngine;

namespace Unity.Netcode
{
    public class NetworkManager
    {
        public static NetworkManager Singleton = new NetworkManager();
        public bool IsServer;
        public Action<ulong> OnClientConnectedCallback;
    }

    public class NetworkBehaviour : MonoBehaviour
    {
        public bool IsOwner;

        public virtual void OnNetworkSpawn() { }
    }

    public class NetworkVariable<T>
    {
        public T Value;
    }

    public class ServerRpcAttribute : Attribute { }

    public struct ServerRpcParams { }
}
