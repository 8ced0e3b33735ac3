using System;
using System.Collections.Generic;
using System.Linq;
using Unity.Entities;
using Unity.Mathematics;
using Unity.NetCode;
using Unity.Transforms;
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
        // Clients connect in order, and the tests take Clients[0] as NetworkId 1 and Clients[1] as
        // NetworkId 2.
        for (int i = 0; i < clients; i++)
        {
            var client = ClientServerBootstrap.CreateClientWorld($"ClientWorld{i + 1}");
            Clients.Add(client);
            ClientServerBootstrap.Connect(client, Server);
        }
        Game = new GameObject("Game").AddComponent<Game>();
        PlayerSpawn = new GameObject("PlayerSpawn").AddComponent<PlayerSpawn>();
        // -1 means no spawn point has been answered yet, and the tests check that it stays so.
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
            // The client marks its own side in game; the server's side is set by the
            // InGameStateRequest.
            client.EntityManager.AddComponent<NetworkStreamInGame>(Connection(client));
        }
        Tick();
    }

    /// <summary>As the game, once in game: the server's spawners hold baked ghost containers (players and
    /// zombies at 100 hp); client 1 asks for a PLAYER at (1, 2, 3), client 2 for a PLAYER at (4, 5, 6) and
    /// an AI at (7, 8, 9). One update later the server has made them and the clients hold their ghosts.</summary>
    public void SpawnPeds()
    {
        var manager = Server.EntityManager;
        manager.AddComponentData(manager.CreateEntity(), new PlayerSpawner { playerEmptyContainer = Container(PedType.PLAYER) });
        manager.AddComponentData(manager.CreateEntity(), new AISpawner { aiEmptyContainer = Container(PedType.AI) });
        foreach (var (client, type, position) in new[] { (0, PedType.PLAYER, new float3(1, 2, 3)), (1, PedType.PLAYER, new float3(4, 5, 6)), (1, PedType.AI, new float3(7, 8, 9)) })
            Send(Clients[client], new PedCreationRequest { pedType = type, position = position, rotation = quaternion.identity }, Connection(Clients[client]));
        Tick();
    }

    private Entity Container(PedType type)
    {
        var manager = Server.EntityManager;
        var container = manager.CreateEntity();
        manager.AddComponentData(container, new GhostInstance());
        // The Prefab tag keeps containers out of default queries, so Ped and All see only spawned
        // peds.
        manager.AddComponentData(container, new Prefab());
        manager.AddComponentData(container, new Ped());
        manager.AddComponentData(container, new GhostOwner());
        manager.AddComponentData(container, new PredictedGhost());
        manager.AddComponentData(container, new ClientAuthTransform());
        manager.AddComponentData(container, LocalTransform.FromPosition(default));
        if (type == PedType.AI)
        {
            manager.AddComponentData(container, new AIPedSynced { hp = 100 });
            manager.AddBuffer<InputBufferData<AIPedAnimSynced>>(container);
        }
        else
        {
            manager.AddComponentData(container, new PlayerSyncedData { hp = 100 });
            manager.AddBuffer<InputBufferData<PlayerSyncedData>>(container);
            manager.AddBuffer<InputBufferData<ClientAuthTransform>>(container);
        }
        return container;
    }

    /// <summary>A world's entity of the ped of that type that a NetworkId owns: on a client, its ghost.</summary>
    public static Entity Ped(World world, int networkId, PedType type) =>
        world.EntityManager.CreateEntityQuery(ComponentType.ReadOnly<Ped>()).ToEntityArray(Unity.Collections.Allocator.Temp)
            .Single(e => world.EntityManager.GetComponentData<Ped>(e).type == type && world.EntityManager.GetComponentData<GhostOwner>(e).NetworkId == networkId);

    /// <summary>Sends an RPC from a world, as a system would: an entity with it and SendRpcCommandRequest.</summary>
    public static void Send<T>(World from, T rpc, Entity target = default) where T : struct, IRpcCommand
    {
        var entity = from.EntityManager.CreateEntity();
        from.EntityManager.AddComponentData(entity, rpc);
        // With no target given, TargetConnection stays Entity.Null.
        from.EntityManager.AddComponentData(entity, new SendRpcCommandRequest { TargetConnection = target });
    }

    /// <summary>The values of T on the entities of a world that have it.</summary>
    public static List<T> All<T>(World world) =>
        world.EntityManager.CreateEntityQuery(ComponentType.ReadOnly<T>()).ToEntityArray(Unity.Collections.Allocator.Temp)
            .Select(e => world.EntityManager.GetComponentData<T>(e)).ToList();

    /// <summary>The RPCs of type T that a world received; their entities are destroyed.</summary>
    public static List<T> Take<T>(World world)
    {
        // Only received RPCs have ReceiveRpcCommandRequest, so requests still waiting to be sent
        // are left alone.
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
            // Clients update before the server in each round, so a reply from the server reaches
            // the clients only in the next round.
            foreach (var client in Clients)
                client.Update();
            Server.Update();
        }
    }

    public void Dispose()
    {
        // The list is copied first, because Destroy changes Live.
        foreach (var gameObject in GameObject.Live.ToList())
            UnityEngine.Object.Destroy(gameObject);
        // These statics outlive a world, which is also why tests do not run in parallel.
        Game.Instance = null;
        BloodScreenEffect.Instance = null;
        AkUnitySoundEngine.Posted.Clear();
        foreach (var client in Clients)
            client.Dispose();
        Server.Dispose();
    }
}
