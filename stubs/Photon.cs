// Stand-in for Photon PUN 2 and its game server (Photon.Pun, Photon.Realtime, ExitGames.Client.Photon):
// an in-process server for this one client. Rooms with custom properties, callbacks dispatched on the
// next frame as PUN does, RPCs to [PunRPC] methods, and other players entering or leaving on command.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using ExitGames.Client.Photon;
using Photon.Realtime;

namespace ExitGames.Client.Photon
{
    public class Hashtable : Dictionary<object, object>
    {
        // As Photon's: a missing key reads as null.
        public new object this[object key]
        {
            get => TryGetValue(key, out var v) ? v : null;
            set => base[key] = value;
        }
    }
}
namespace ExitGames.Client.Photon.StructWrapping { internal static class Marker { } }
namespace Photon.Chat { internal static class Marker { } }
namespace Photon.Pun.UtilityScripts { internal static class Marker { } }

namespace Photon.Realtime
{
    public class Player
    {
        public Player(string nickName, bool isLocal)
        {
            NickName = nickName; IsLocal = isLocal;
            UserId = Guid.NewGuid().ToString();
        }
        public string NickName { get; set; }
        public string UserId { get; }
        public bool IsLocal { get; }
    }

    public class RoomOptions
    {
        public int MaxPlayers;
        public Hashtable CustomRoomProperties;
        public string[] CustomRoomPropertiesForLobby;
    }

    public class TypedLobby { }

    public class Room
    {
        internal readonly List<Player> players = new List<Player>();
        public Room(string name, RoomOptions options)
        {
            Name = name;
            MaxPlayers = options?.MaxPlayers ?? 0;
            if (options?.CustomRoomProperties != null)
                foreach (var p in options.CustomRoomProperties) CustomProperties[p.Key] = p.Value;
        }
        public string Name { get; }
        public int MaxPlayers { get; }
        public Hashtable CustomProperties { get; } = new Hashtable();
        public int PlayerCount => players.Count;
        public Player MasterClient => players.FirstOrDefault();

        // Merges the given properties (a null value removes the key), then tells every client.
        public bool SetCustomProperties(Hashtable propertiesToSet, Hashtable expectedProperties = null, object webFlags = null)
        {
            // expectedProperties and webFlags are ignored, so every call succeeds; in PUN,
            // expected properties make the update a check-and-swap that the server can refuse.
            var changed = new Hashtable();
            foreach (var p in propertiesToSet)
            {
                if (p.Value == null) CustomProperties.Remove(p.Key); else CustomProperties[p.Key] = p.Value;
                changed[p.Key] = p.Value;
            }
            Photon.Pun.PhotonNetwork.Callback(c => c.OnRoomPropertiesUpdate(changed));
            return true;
        }
        public override string ToString() => "Room: '" + Name + "' " + PlayerCount + "/" + MaxPlayers;
    }
}

namespace Photon.Pun
{
    /// <summary>
    /// PUN also has MasterClient and the buffered and via-server targets.
    /// </summary>
    public enum RpcTarget { All, Others }

    [AttributeUsage(AttributeTargets.Method)]
    public class PunRPC : Attribute { }

    public static class PhotonNetwork
    {
        // The server's settings (PUN's PhotonServerSettings): the app version the server answers with.
        public static string AppVersion = Environment.GetEnvironmentVariable("PHOTON_APP_VERSION") ?? "1.0";
        static readonly Dictionary<string, Room> Rooms = new Dictionary<string, Room>();
        public static bool IsConnected { get; private set; }
        public static Room CurrentRoom { get; private set; }
        public static Player LocalPlayer { get; private set; } = new Player("", true);
        public static bool InRoom => CurrentRoom != null;
        public static bool IsMasterClient => InRoom && CurrentRoom.MasterClient == LocalPlayer;
        static readonly List<Action<MonoBehaviourPunCallbacks>> pending = new List<Action<MonoBehaviourPunCallbacks>>();
        static int roomCount;

        static PhotonNetwork() { Engine.BeforeFrame += Dispatch; }

        public static void Reset()
        {
            Rooms.Clear(); pending.Clear();
            IsConnected = false; CurrentRoom = null;
            LocalPlayer = new Player("", true);
        }

        internal static void Callback(Action<Photon.Pun.MonoBehaviourPunCallbacks> call) => pending.Add(call);

        static void Dispatch()
        {
            var calls = pending.ToList();
            pending.Clear();
            foreach (var call in calls)
                foreach (var cb in UnityEngine.Object.FindObjectsOfType<MonoBehaviourPunCallbacks>().Where(c => c.enabled))
                {
                    try { call(cb); }
                    catch (Exception e) { Debug.LogException(e); }
                }
        }

        public static bool ConnectUsingSettings()
        {
            if (IsConnected)
            {
                Debug.LogWarning("ConnectUsingSettings() failed. Can only connect while in state 'Disconnected'.");
                return false;
            }
            IsConnected = true;
            Debug.Log("Connected to the server (app version " + AppVersion + ")");
            Callback(c => c.OnConnectedToMaster());
            return true;
        }

        static bool ReadyForMatchmaking(string op)
        {
            if (IsConnected && !InRoom) return true;
            Debug.LogError(op + " failed. Client is " + (IsConnected ? "in a room" : "not connected") + ".");
            return false;
        }

        public static bool CreateRoom(string roomName, RoomOptions roomOptions = null, TypedLobby typedLobby = null, string[] expectedUsers = null)
        {
            if (!ReadyForMatchmaking("CreateRoom")) return false;
            roomName ??= "room" + (++roomCount);
            if (Rooms.ContainsKey(roomName))
            {
                Debug.LogError("CreateRoom failed: a game with the specified id already exists.");
                return true;
            }
            var room = new Room(roomName, roomOptions);
            Rooms[roomName] = room;
            Enter(room);
            Callback(c => c.OnCreatedRoom());
            Callback(c => c.OnJoinedRoom());
            return true;
        }

        public static bool JoinRoom(string roomName, string[] expectedUsers = null)
        {
            if (!ReadyForMatchmaking("JoinRoom")) return false;
            if (roomName == null || !Rooms.TryGetValue(roomName, out var room))
            {
                Callback(c => c.OnJoinRoomFailed(32758, "Game does not exist"));
                return true;
            }
            if (room.MaxPlayers > 0 && room.PlayerCount >= room.MaxPlayers)
            {
                Callback(c => c.OnJoinRoomFailed(32765, "Game full"));
                return true;
            }
            Enter(room);
            Callback(c => c.OnJoinedRoom());
            return true;
        }

        static void Enter(Room room)
        {
            room.players.Add(LocalPlayer);
            CurrentRoom = room;
        }

        public static bool LeaveRoom(bool becomeInactive = true)
        {
            if (!InRoom) return false;
            CurrentRoom.players.Remove(LocalPlayer);
            if (CurrentRoom.PlayerCount == 0) Rooms.Remove(CurrentRoom.Name);
            CurrentRoom = null;
            Callback(c => c.OnConnectedToMaster());
            return true;
        }

        // Server side: another client enters or leaves the current room.
        public static Player OtherPlayerJoins(string nickName)
        {
            if (!InRoom) { Debug.LogError("No room to join."); return null; }
            var p = new Player(nickName, false);
            CurrentRoom.players.Add(p);
            Callback(c => c.OnPlayerEnteredRoom(p));
            return p;
        }
        public static void OtherPlayerLeaves(string nickName)
        {
            var p = CurrentRoom?.players.FirstOrDefault(x => !x.IsLocal && x.NickName == nickName);
            if (p == null) { Debug.LogError("No player " + nickName + " in the room."); return; }
            CurrentRoom.players.Remove(p);
            Callback(c => c.OnPlayerLeftRoom(p));
        }

        public static readonly Dictionary<string, int> SceneNames = new Dictionary<string, int>();
        public static void LoadLevel(string levelName)
            => Engine.LoadScene(SceneNames.TryGetValue(levelName, out int i) ? i : int.Parse(levelName));

        /// <summary>
        /// Destroys only the local object; PUN's Destroy removes a networked object on every
        /// client.
        /// </summary>
        public static void Destroy(GameObject go) => UnityEngine.Object.Destroy(go);
    }

    public class PhotonView : Component
    {
        public int ViewID = 1 + UnityEngine.Object.FindObjectsOfType<PhotonView>().Length;

        public static PhotonView Find(int viewID)
            => UnityEngine.Object.FindObjectsOfType<PhotonView>().FirstOrDefault(v => v.ViewID == viewID);

        // Calls the [PunRPC] method of that name on this view's object; a wrong argument list is an error, as in PUN.
        public void RPC(string methodName, RpcTarget target, params object[] parameters)
        {
            parameters ??= new object[] { null };
            if (!PhotonNetwork.InRoom)
            {
                Debug.LogWarning("RPCs can only be sent in rooms. Call of \"" + methodName + "\" gets executed locally only, if at all.");
                return;
            }
            if (target == RpcTarget.Others) return;
            bool found = false;
            foreach (var b in gameObject.GetComponents<MonoBehaviour>())
                foreach (var m in b.GetType().GetMethods(System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic)
                             .Where(m => m.Name == methodName && m.IsDefined(typeof(PunRPC), true)))
                {
                    var ps = m.GetParameters();
                    if (ps.Length != parameters.Length ||
                        ps.Where((p, i) => parameters[i] == null ? p.ParameterType.IsValueType : !p.ParameterType.IsInstanceOfType(parameters[i])).Any())
                        continue;
                    found = true;
                    Engine.Invoke(b, m, parameters);
                    break;
                }
            if (!found)
                Debug.LogError("PhotonView with ID " + ViewID + " has no (non-static) method \"" + methodName + "\" marked with the [PunRPC](C#) or @PunRPC(JS) property! Args: "
                    + string.Join(", ", parameters.Select(p => p?.GetType().Name ?? "null")));
        }
    }

    public class MonoBehaviourPun : MonoBehaviour
    {
        public PhotonView photonView => GetComponent<PhotonView>();
    }

    public class MonoBehaviourPunCallbacks : MonoBehaviourPun
    {
        public virtual void OnConnectedToMaster() { }
        public virtual void OnCreatedRoom() { }
        public virtual void OnJoinedRoom() { }
        public virtual void OnJoinRoomFailed(short returnCode, string message) { }
        public virtual void OnPlayerEnteredRoom(Player newPlayer) { }
        public virtual void OnPlayerLeftRoom(Player otherPlayer) { }
        public virtual void OnRoomPropertiesUpdate(Hashtable propertiesThatChanged) { }
    }
}
