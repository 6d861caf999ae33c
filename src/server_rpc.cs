using Unity.Netcode;

namespace TorleNor
{
    public class server_rpc : NetworkBehaviour
    {
        // The number of players that have joined so far.
        public static int playerCount = 0;

        public override void OnNetworkSpawn()
        {
            NetworkManager.Singleton.OnClientConnectedCallback += (client_id) => { playerCount++; };
        }
    }
}
