// The host's part, which Unity plays in the game: boot a server world and a client world with every
// system of the project's assemblies, put the scene's objects in place, connect, go in game, and tick
// both worlds. Usage: dotnet run --project example -- [playerTeam]
using System;
using Unity.Entities;
using Unity.NetCode;
using UnityEngine;

var playerTeam = args.Length > 0 ? int.Parse(args[0]) : 0;

var server = ClientServerBootstrap.CreateServerWorld("ServerWorld");
var client = ClientServerBootstrap.CreateClientWorld("ClientWorld");

// The scene: Game (it takes the client world's EntityManager when it wakes) and the spawn marker,
// whose number stays -1 until the server's answer arrives.
var game = new GameObject("Game").AddComponent<Game>();
game.playerTeam = playerTeam;
var playerSpawn = new GameObject("PlayerSpawn").AddComponent<PlayerSpawn>();
playerSpawn.spawnNumber = -1;

var connection = ClientServerBootstrap.Connect(client, server);
var request = client.EntityManager.CreateEntity();
client.EntityManager.AddComponentData(request, new InGameStateRequest());
client.EntityManager.AddComponentData(request, new SendRpcCommandRequest { TargetConnection = connection });
client.EntityManager.AddComponent<NetworkStreamInGame>(connection);

for (int tick = 0; tick < 40 && playerSpawn.spawnNumber < 0; tick++)
{
    client.Update();
    server.Update();
}

foreach (var inGame in server.EntityManager.CreateEntityQuery(ComponentType.ReadOnly<NetworkId>(), ComponentType.ReadOnly<NetworkStreamInGame>()).ToEntityArray(Unity.Collections.Allocator.Temp))
    Console.WriteLine($"Server: client {server.EntityManager.GetComponentData<NetworkId>(inGame).Value} is in game");
Console.WriteLine(playerSpawn.spawnNumber < 0
    ? $"Client: no spawn point came for team {playerTeam}"
    : $"Client: team {playerTeam}, spawn point {playerSpawn.spawnNumber}");
