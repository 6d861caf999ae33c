/*
 * Networked player that is placed when it spawns and then pushed left or right by keypad presses.
 * Only the owning instance acts: a server or host instance does placement itself, while a client
 * sends server RPCs. The server picks a random spot and stores it in the Position network
 * variable, or sets the Rigidbody's position or velocity. Start caches the Rigidbody, and the RPC
 * handlers use it.
 */
using Unity.Netcode;
using UnityEngine;

namespace TorleNor
{
    public class Player : NetworkBehaviour
    {
        private Rigidbody rb;
        /// <summary>
        /// The count is copied once, when the component is created, so later changes to
        /// server_rpc.playerCount are not seen here.
        /// </summary>
        int playercount = server_rpc.playerCount;

        private void Start()
        {
            rb = GetComponent<Rigidbody>();

            if (rb != null) {
                Debug.Log("worked again");
            }
            // Only the owner sends this, so each player asks once rather than once for every
            // client's copy.
            if (IsOwner)
            {
                InitPlayersServerRpc();
            }
        }  



        public NetworkVariable<Vector3> Position = new NetworkVariable<Vector3>(); 
        public override void OnNetworkSpawn()
        {
            if (IsOwner)
            {
                Move();
            }
        }
        public void Move()
        {
            // A server or host writes Position directly. A client must go through the RPC, because
            // by default only the server may write a NetworkVariable.
            if (NetworkManager.Singleton.IsServer)
            {
                Debug.Log("Debug 1 (request move)");

                var randomPosition = GetRandomPositionOnPlane();
                transform.position = randomPosition;
                Position.Value = randomPosition;
            }
            else
            {
                Debug.Log("Debug 2 (submit)");

                SubmitPositionRequestServerRpc();
            }
        }

        public void move_player(int dir)
        {
            if (NetworkManager.Singleton.IsServer)
            {
                Debug.Log("Debug 1 (request move)");
            }
            else
            {
                if (IsOwner)
                {              
                    Debug.Log("Debug 2 (submit)");
                    // The codes follow the keypad layout: 4 is left and 6 is right. Any other
                    // value sends nothing.
                    if (dir == 4) { req_move_left_ServerRpc(); }
                    if (dir == 6) { req_move_right_ServerRpc(); }
                }
            }
        }


        [ServerRpc]
        void SubmitPositionRequestServerRpc(ServerRpcParams rpcParams = default)
        {
            Debug.Log("Debug 3 (server rpc)");
            Position.Value = GetRandomPositionOnPlane();
            transform.position = Position.Value;
        }


        [ServerRpc]
        void InitPlayersServerRpc(ServerRpcParams rpcParams = default)
        {
            Debug.Log("init players");
            Debug.Log("Player count: " + playercount);

            // For example, a count of 1 puts this player at x = -5, and a count of 0 puts it at x
            // = 5.
            if (playercount > 0) {
                Debug.Log("set p1");
                this.rb.position = new Vector3(-5.0f, 0.0f, 0.0f);
            } else {
                Debug.Log("set p2");
                this.rb.position = new Vector3(5.0f, 0.0f, 0.0f);
            }
        }


        [ServerRpc]
        void req_move_left_ServerRpc(ServerRpcParams rpcParams = default)
        {
            Debug.Log("Debug 3 (server rpc)");

            // The velocity is replaced, not added to, so repeated presses keep the speed at 3
            // units per second.
            this.rb.velocity = new Vector3(-3.0f, 0.0f, 0.0f);
        }        


        [ServerRpc]
        void req_move_right_ServerRpc(ServerRpcParams rpcParams = default)
        {
            Debug.Log("Debug 3 (server rpc)");

            this.rb.velocity = new Vector3(3.0f, 0.0f, 0.0f);
        }

        static Vector3 GetRandomPositionOnPlane()
        {
            Debug.Log("Debug 4 (vector)");

            // The height is fixed at 1, and x and z each fall between -3 and 3.
            return new Vector3(Random.Range(-3f, 3f), 1f, Random.Range(-3f, 3f));
        }

        void Update()
        {
            if (IsOwner)
            {
                // GetKeyDown fires only on the frame of the press, so holding the key sends one
                // request.
                if (Input.GetKeyDown(KeyCode.Keypad4))
                {         
                    move_player(4);    
                }    
                if (Input.GetKeyDown(KeyCode.Keypad6))
                {         
                    move_player(6);    
                }    
            }  
        } 
    }
}
