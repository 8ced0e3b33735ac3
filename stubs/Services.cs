// Stand-in for Wwise's sound engine (AkUnitySoundEngine) and the Unity Gaming Services packages
// com.unity.services.authentication and com.unity.services.lobbies: no device or server here. The sound
// engine remembers what was posted; sign-in gives this process one player id; lobbies live in memory.
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using UnityEngine;

public static class AkUnitySoundEngine
{
    internal static readonly List<(uint EventId, GameObject GameObject)> Posted = new List<(uint, GameObject)>();

    public static uint PostEvent(uint in_eventID, GameObject in_gameObjectID)
    {
        Posted.Add((in_eventID, in_gameObjectID));
        return (uint)Posted.Count;
    }
}

namespace Unity.Services.Authentication
{
    public class AuthenticationService
    {
        public static AuthenticationService Instance { get; } = new AuthenticationService();

        public string PlayerId { get; } = Guid.NewGuid().ToString("N");
    }
}

namespace Unity.Services.Lobbies
{
    public class LobbyService
    {
        public static LobbyService Instance { get; } = new LobbyService();

        /// <summary>The players of each lobby, by lobby id.</summary>
        internal readonly Dictionary<string, List<string>> Lobbies = new Dictionary<string, List<string>>();

        public Task RemovePlayerAsync(string lobbyId, string playerId)
        {
            if (lobbyId != null && Lobbies.TryGetValue(lobbyId, out var players))
                players.Remove(playerId);
            return Task.CompletedTask;
        }
    }
}
