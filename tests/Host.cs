using System;
using System.Collections.Generic;
using System.Linq;
using Unity.Entities;
using Unity.NetCode;
using UnityEngine;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Boots a server world and client worlds the way example/ does, with the scene's Game and
/// PlayerSpawn, and clears what the engine keeps between scenes (the GameObjects, the posted sounds)
/// when the test ends.</summary>
internal sealed class Host : IDisposable
{
    public readonly World Server;
    public readonly List<World> Clients = new List<World>();
    public readonly Game Game;
    public readonly PlayerSpawn PlayerSpawn;

    public Host(int clients = 1)
    {
        World.DefaultGameObjectInjectionWorld = null;
        Server = ClientServerBootstrap.CreateServerWorld("ServerWorld");
        for (int i = 0; i < clients; i++)
        {
            var client = ClientServerBootstrap.CreateClientWorld($"ClientWorld{i + 1}");
            Clients.Add(client);
            ClientServerBootstrap.Connect(client, Server);
        }
        Game = new GameObject("Game").AddComponent<Game>();
        PlayerSpawn = new GameObject("PlayerSpawn").AddComponent<PlayerSpawn>();
        PlayerSpawn.spawnNumber = -1;
    }

    public World Client => Clients[0];

    /// <summary>The connection entity of a client world, or the server's one for a NetworkId.</summary>
    public static Entity Connection(World world, int networkId = 0) =>
        world.EntityManager.CreateEntityQuery(ComponentType.ReadOnly<NetworkId>()).ToEntityArray(Unity.Collections.Allocator.Temp)
            .Single(e => networkId == 0 || world.EntityManager.GetComponentData<NetworkId>(e).Value == networkId);

    /// <summary>As the example: each client sends InGameStateRequest and marks its own connection in game.</summary>
    public void GoInGame()
    {
        foreach (var client in Clients)
        {
            var request = client.EntityManager.CreateEntity();
            client.EntityManager.AddComponentData(request, new InGameStateRequest());
            client.EntityManager.AddComponentData(request, new SendRpcCommandRequest { TargetConnection = Connection(client) });
            client.EntityManager.AddComponent<NetworkStreamInGame>(Connection(client));
        }
        Tick();
    }

    /// <summary>Sends an RPC from a world, as a system would: an entity with it and SendRpcCommandRequest.</summary>
    public static void Send<T>(World from, T rpc, Entity target = default) where T : struct, IRpcCommand
    {
        var entity = from.EntityManager.CreateEntity();
        from.EntityManager.AddComponentData(entity, rpc);
        from.EntityManager.AddComponentData(entity, new SendRpcCommandRequest { TargetConnection = target });
    }

    /// <summary>The values of T on the entities of a world that have it.</summary>
    public static List<T> All<T>(World world) =>
        world.EntityManager.CreateEntityQuery(ComponentType.ReadOnly<T>()).ToEntityArray(Unity.Collections.Allocator.Temp)
            .Select(e => world.EntityManager.GetComponentData<T>(e)).ToList();

    /// <summary>The RPCs of type T that a world received; their entities are destroyed.</summary>
    public static List<T> Take<T>(World world)
    {
        var entities = world.EntityManager.CreateEntityQuery(ComponentType.ReadOnly<T>(), ComponentType.ReadOnly<ReceiveRpcCommandRequest>()).ToEntityArray(Unity.Collections.Allocator.Temp);
        var values = entities.Select(e => world.EntityManager.GetComponentData<T>(e)).ToList();
        foreach (var entity in entities)
            world.EntityManager.DestroyEntity(entity);
        return values;
    }

    public void Tick(int updates = 1)
    {
        for (int i = 0; i < updates; i++)
        {
            foreach (var client in Clients)
                client.Update();
            Server.Update();
        }
    }

    public void Dispose()
    {
        foreach (var gameObject in GameObject.Live.ToList())
            UnityEngine.Object.Destroy(gameObject);
        Game.Instance = null;
        BloodScreenEffect.Instance = null;
        AkUnitySoundEngine.Posted.Clear();
        foreach (var client in Clients)
            client.Dispose();
        Server.Dispose();
    }
}
