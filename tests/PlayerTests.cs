/*
 * Exercises Player through Program.join: where a spawned player lands, where the first two joins
 * go, and how a held keypad key sets velocity. NetworkManager.Singleton, Input.key_held and
 * server_rpc.playerCount are static, so their values carry over between joins and tests.
 */
using Unity.Netcode;
using UnityEngine;
using Xunit;

namespace TorleNor.Tests
{
    public class PlayerTests
    {
        [Fact]
        public void owner_spawns_on_plane()
        {
            // The spawn checks must hold with the singleton both as server and as client.
            foreach (var is_server in new[] { true, false })
            {
                NetworkManager.Singleton.IsServer = is_server;
                var player = Program.join(1);
                var position = player.Position.Value;
                Assert.Equal(position, player.transform.position);
                Assert.Equal(1f, position.y);
                Assert.InRange(position.x, -3f, 3f);
                Assert.InRange(position.z, -3f, 3f);
            }
        }

        [Fact]
        public void players_start_at_x_5_then_minus_5()
        {
            new GameObject().AddComponent<server_rpc>().OnNetworkSpawn();
            Assert.Equal(5f, Program.join(1).GetComponent<Rigidbody>().position.x);
            Assert.Equal(-5f, Program.join(2).GetComponent<Rigidbody>().position.x);
        }

        [Fact]
        public void keypad_moves_owner_on_client()
        {
            NetworkManager.Singleton.IsServer = false;
            // Only an owner on a client moves: Keypad4 gives -3 on x and Keypad6 gives +3, while
            // no key, a non-owner or the server leave the zero vector.
            Assert.Equal(new Vector3(-3f, 0f, 0f), velocity_after(KeyCode.Keypad4, true));
            Assert.Equal(new Vector3(3f, 0f, 0f), velocity_after(KeyCode.Keypad6, true));
            Assert.Equal(new Vector3(), velocity_after(KeyCode.None, true));
            Assert.Equal(new Vector3(), velocity_after(KeyCode.Keypad4, false));
            NetworkManager.Singleton.IsServer = true;
            Assert.Equal(new Vector3(), velocity_after(KeyCode.Keypad4, true));
        }

        static Vector3 velocity_after(KeyCode key, bool owner)
        {
            var player = Program.join(1);
            // This is set after join, which makes every player an owner, so the choice reaches
            // Update only.
            player.IsOwner = owner;
            Input.key_held = key;
            player.gameObject.SendMessage("Update");
            return player.GetComponent<Rigidbody>().velocity;
        }
    }
}
