// Stand-in for Unity.NetCode's bootstrap and transport (package com.unity.netcode,
// com.unity.transport): server and client worlds in one process, linked directly. Connecting makes a
// connection entity on each side; after each server update its ghosts are spawned on the clients that
// are in game, and after each world update the RPCs its systems queued arrive at the peers as entities
// with ReceiveRpcCommandRequest, their entity fields naming the receiver's ghosts.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using Unity.Collections;
using Unity.Entities;

namespace Unity.NetCode
{
    public static class ClientServerBootstrap
    {
        public static World CreateServerWorld(string name) => CreateWorld(name, WorldFlags.GameServer, WorldSystemFilterFlags.ServerSimulation);

        /// <summary>The first client world made is also World.DefaultGameObjectInjectionWorld, the one the
        /// GameObjects see.</summary>
        public static World CreateClientWorld(string name)
        {
            var world = CreateWorld(name, WorldFlags.GameClient, WorldSystemFilterFlags.ClientSimulation);
            World.DefaultGameObjectInjectionWorld ??= world;
            return world;
        }

        /// <summary>Links a client world to a server world; the server gives the client the next NetworkId
        /// (1, 2, ...). Returns the client's connection entity.</summary>
        public static Entity Connect(World client, World server)
        {
            var id = server.EntityManager.CreateEntityQuery(ComponentType.ReadOnly<NetworkId>()).CalculateEntityCount() + 1;
            var serverConnection = NetworkLink.CreateConnection(server, id);
            var clientConnection = NetworkLink.CreateConnection(client, id);
            server.EntityManager.SetComponentData(serverConnection, new NetworkLink.Peer { World = client, Connection = clientConnection });
            client.EntityManager.SetComponentData(clientConnection, new NetworkLink.Peer { World = server, Connection = serverConnection });
            return clientConnection;
        }

        private static World CreateWorld(string name, WorldFlags flags, WorldSystemFilterFlags filter)
        {
            var world = new World(name, flags);
            var manager = world.EntityManager;
            manager.AddComponentData(manager.CreateEntity(), new GhostComponentSerializerCollectionData
            {
                SerializationStrategies = new List<ComponentTypeSerializationStrategy>(),
                Serializers = new List<LowLevel.Unsafe.GhostComponentSerializer.State>(),
                InputComponentBufferMap = new Dictionary<ComponentType, ComponentType>(),
            });
            if (flags == WorldFlags.GameClient)
            {
                var map = new NativeParallelHashMap<NetworkTick, NetworkTick>(32, Allocator.Persistent);
                manager.AddComponentData(manager.CreateEntity(), new UniqueInputTickMap { Value = map });
            }
            if (flags == WorldFlags.GameServer)
                world.AfterUpdate += NetworkLink.SendGhosts;
            world.AfterUpdate += NetworkLink.SendRpcs;
            // Unity.NetCode nests systems in its groups; here a group only sets the system's place
            // in one flat order.
            world.CreateSystems(DefaultWorldInitialization.GetAllSystems(filter).OrderBy(Phase));
            return world;
        }

        /// <summary>Update order: serializer registration, command receive, the rest, command compare,
        /// command send, RPC request systems.</summary>
        private static int Phase(Type system)
        {
            var group = system.GetCustomAttribute<UpdateInGroupAttribute>()?.GroupType;
            return group == typeof(GhostComponentSerializerCollectionSystemGroup) ? 0
                : group == typeof(CommandReceiveSystemGroup) ? 1
                : group == typeof(CompareCommandSystemGroup) ? 3
                : group == typeof(CommandSendSystemGroup) ? 4
                : group == typeof(RpcCommandRequestSystemGroup) ? 5
                : 2;
        }
    }

    internal static class NetworkLink
    {
        /// <summary>The other side of a connection entity, the command streams that came in on it, and the
        /// ghosts both sides hold: this world's entity to the other world's entity of the same ghost.</summary>
        internal sealed class Peer : IComponentData
        {
            public World World;
            public Entity Connection;
            public readonly Dictionary<Entity, Entity> Ghosts = new Dictionary<Entity, Entity>();
            public readonly Dictionary<Type, Queue<byte[]>> Commands = new Dictionary<Type, Queue<byte[]>>();

            public Queue<byte[]> CommandsOf(Type commandType)
            {
                if (!Commands.TryGetValue(commandType, out var queue))
                    Commands[commandType] = queue = new Queue<byte[]>();
                return queue;
            }
        }

        internal static Entity CreateConnection(World world, int id)
        {
            var manager = world.EntityManager;
            var connection = manager.CreateEntity(ComponentType.ReadWrite<NetworkStreamConnection>(), ComponentType.ReadWrite<Peer>());
            manager.AddComponentData(connection, new NetworkId { Value = id });
            manager.AddBuffer<LinkedEntityGroup>(connection);
            return connection;
        }

        /// <summary>The peers of the target connection, or of every connection for Entity.Null.</summary>
        internal static IEnumerable<Peer> Peers(EntityManager manager, Entity target)
        {
            var connections = target == Entity.Null
                ? manager.CreateEntityQuery(ComponentType.ReadOnly<Peer>()).Entities()
                : new[] { target };
            return connections.Select(connection => manager.GetComponentData<Peer>(connection)).ToList();
        }

        private static readonly ConditionalWeakTable<World, HashSet<Type>> serialized = new ConditionalWeakTable<World, HashSet<Type>>();

        /// <summary>The RPC types of a world that a request system sends through their generated serializer.</summary>
        internal static HashSet<Type> SentBySerializer(World world) => serialized.GetOrCreateValue(world);

        /// <summary>Sends every entity with SendRpcCommandRequest: each IRpcCommand component on it becomes
        /// an entity at the target's peer, and the sent entity is destroyed. RPC types that a request
        /// system sends through their serializer are left to it.</summary>
        internal static void SendRpcs(World world)
        {
            var manager = world.EntityManager;
            foreach (var entity in manager.CreateEntityQuery(ComponentType.ReadOnly<SendRpcCommandRequest>()).Entities())
            {
                var rpcs = manager.ComponentsOf(entity).OfType<IRpcCommand>().ToList();
                if (rpcs.Any(rpc => SentBySerializer(world).Contains(rpc.GetType())))
                    continue;
                foreach (var peer in Peers(manager, manager.GetComponentData<SendRpcCommandRequest>(entity).TargetConnection))
                {
                    foreach (var rpc in rpcs)
                        Receive.MakeGenericMethod(rpc.GetType()).Invoke(null, new object[] { peer, rpc });
                }
                manager.DestroyEntity(entity);
            }
        }

        /// <summary>For each server connection in game: a ghost the server destroyed is destroyed on its client,
        /// and every ghost (GhostInstance, no prefab) the client does not hold yet is spawned there as a copy
        /// of its components and buffers, with GhostOwnerIsLocal where the client owns it.</summary>
        internal static void SendGhosts(World server)
        {
            var manager = server.EntityManager;
            var ghosts = manager.CreateEntityQuery(ComponentType.ReadOnly<GhostInstance>()).Entities();
            foreach (var connection in manager.CreateEntityQuery(ComponentType.ReadOnly<Peer>(), ComponentType.ReadOnly<NetworkStreamInGame>()).Entities())
            {
                var peer = manager.GetComponentData<Peer>(connection);
                var client = peer.World.EntityManager;
                var clientPeer = client.GetComponentData<Peer>(peer.Connection);
                foreach (var destroyed in peer.Ghosts.Keys.Where(ghost => !manager.Exists(ghost)).ToList())
                {
                    var copy = peer.Ghosts[destroyed];
                    if (client.Exists(copy))
                        client.DestroyEntity(copy);
                    peer.Ghosts.Remove(destroyed);
                    clientPeer.Ghosts.Remove(copy);
                }
                var networkId = manager.GetComponentData<NetworkId>(connection).Value;
                foreach (var ghost in ghosts.Where(ghost => !peer.Ghosts.ContainsKey(ghost)))
                {
                    var copy = client.CopyFrom(manager, ghost);
                    if (manager.HasComponent<GhostOwner>(ghost) && manager.GetComponentData<GhostOwner>(ghost).NetworkId == networkId)
                        client.AddComponent<GhostOwnerIsLocal>(copy);
                    peer.Ghosts[ghost] = copy;
                    clientPeer.Ghosts[copy] = ghost;
                }
            }
        }

        private static readonly MethodInfo Receive = typeof(NetworkLink).GetMethod(nameof(ReceiveRpc), BindingFlags.Static | BindingFlags.NonPublic);

        /// <summary>Makes the RPC's entity at the peer; each entity field names the peer's entity of the same
        /// ghost, or Entity.Null where it has none.</summary>
        private static void ReceiveRpc<T>(Peer peer, T rpc)
        {
            var manager = peer.World.EntityManager;
            var entity = manager.CreateEntity();
            manager.AddComponentData(entity, EntityRemap<T>.Apply(rpc, ghost => peer.Ghosts.GetValueOrDefault(ghost)));
            manager.AddComponentData(entity, new ReceiveRpcCommandRequest { SourceConnection = peer.Connection });
        }
    }
}
