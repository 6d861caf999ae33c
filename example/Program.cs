// The start: plays the engine's and Netcode's part.
using Unity.Netcode;
using UnityEngine;

namespace TorleNor
{
    public static class Program
    {
        // A client's player is spawned and started, then its connection reported.
        public static Player join(ulong client_id)
        {
            var player_object = new GameObject();
            player_object.AddComponent<Rigidbody>();
            var player = player_object.AddComponent<Player>();
            // One process plays every peer, so each joined player is made the local owner.
            player.IsOwner = true;
            // Network spawn comes before Start and the connected callback fires last, so anything
            // run by Start sees server_rpc.playerCount without this join.
            player.OnNetworkSpawn();
            player_object.SendMessage("Start");
            NetworkManager.Singleton.OnClientConnectedCallback?.Invoke(client_id);
            return player;
        }

        static void show(string name, Player player)
        {
            Debug.Log(name + " player at " + player.GetComponent<Rigidbody>().position + ", Position " + player.Position.Value);
        }

        public static void Main()
        {
            NetworkManager.Singleton.IsServer = true;
            // Spawned while IsServer is true, server_rpc subscribes its counter to the connect
            // callback, so each later join raises playerCount.
            new GameObject().AddComponent<server_rpc>().OnNetworkSpawn();

            // From here on, the clients.
            NetworkManager.Singleton.IsServer = false;
            var first = join(1);
            show("first", first);
            var second = join(2);
            show("second", second);

            Input.key_held = KeyCode.Keypad4;
            // Only the second player's components get Update, with Keypad4 held and IsServer
            // false.
            second.gameObject.SendMessage("Update");
            Debug.Log("second player velocity: " + second.GetComponent<Rigidbody>().velocity);
        }
    }
}
