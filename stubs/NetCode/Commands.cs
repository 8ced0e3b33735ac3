// Stand-in for Unity.NetCode's command (input) stream (package com.unity.netcode): a client sends the
// input buffer of its local player through the generated serializer, the newest input in full and the
// older ones as deltas against it; the server reads them into the buffer of the player it owns.
using System.Linq;
using Unity.Collections;
using Unity.Entities;

namespace Unity.NetCode
{
    public struct CommandSendSystem<TCommandDataSerializer, TCommandData>
        where TCommandDataSerializer : unmanaged, ICommandDataSerializer<TCommandData>
        where TCommandData : unmanaged, ICommandData
    {
        public EntityQuery Query { get; private set; }

        public void OnCreate(ref SystemState state)
        {
            Query = state.GetEntityQuery(ComponentType.ReadOnly<TCommandData>(), ComponentType.ReadOnly<GhostOwner>());
        }

        /// <summary>The client's connection is in game.</summary>
        public bool ShouldRunCommandJob(ref SystemState state) =>
            !state.EntityManager.CreateEntityQuery(ComponentType.ReadOnly<NetworkStreamInGame>(), ComponentType.ReadOnly<NetworkLink.Peer>()).IsEmpty;

        public SendJobData InitJobData(ref SystemState state) => new SendJobData { entityManager = state.EntityManager };

        public struct SendJobData
        {
            internal EntityManager entityManager;

            public void Execute(ArchetypeChunk chunk, int orderIndex)
            {
                var manager = entityManager;
                var connection = manager.CreateEntityQuery(ComponentType.ReadOnly<NetworkStreamInGame>(), ComponentType.ReadOnly<NetworkLink.Peer>()).GetSingletonEntity();
                var localId = manager.GetComponentData<NetworkId>(connection).Value;
                var peer = manager.GetComponentData<NetworkLink.Peer>(connection);
                foreach (var entity in chunk.Entities.Where(e => manager.GetComponentData<GhostOwner>(e).NetworkId == localId))
                {
                    var inputs = manager.GetBuffer<TCommandData>(entity).OrderByDescending(input => input.Tick.SerializedData).ToList();
                    if (inputs.Count == 0)
                        continue;
                    var serializer = default(TCommandDataSerializer);
                    var writer = new DataStreamWriter(128, Allocator.Temp);
                    writer.WriteInt(inputs.Count);
                    writer.WriteUInt(inputs[0].Tick.SerializedData);
                    serializer.Serialize(ref writer, default, inputs[0]);
                    foreach (var input in inputs.Skip(1))
                    {
                        writer.WriteUInt(input.Tick.SerializedData);
                        serializer.Serialize(ref writer, default, input, inputs[0], StreamCompressionModel.Default);
                    }
                    // The encoded inputs go straight into a queue on the other world's peer
                    // component, in memory; Unity.NetCode instead writes command data into packets
                    // that it sends through its network driver.
                    peer.World.EntityManager.GetComponentData<NetworkLink.Peer>(peer.Connection).CommandsOf(typeof(TCommandData)).Enqueue(writer.ToArray());
                }
            }
        }
    }

    public struct CommandReceiveSystem<TCommandDataSerializer, TCommandData>
        where TCommandDataSerializer : unmanaged, ICommandDataSerializer<TCommandData>
        where TCommandData : unmanaged, ICommandData
    {
        public EntityQuery Query { get; private set; }

        public void OnCreate(ref SystemState state)
        {
            Query = state.GetEntityQuery(ComponentType.ReadOnly<NetworkId>(), ComponentType.ReadOnly<NetworkLink.Peer>());
        }

        public ReceiveJobData InitJobData(ref SystemState state) => new ReceiveJobData { entityManager = state.EntityManager };

        public struct ReceiveJobData
        {
            internal EntityManager entityManager;

            /// <summary>For each connection of the chunk, reads the command streams that came in into the
            /// input buffer of the entity whose GhostOwner is that connection, in tick order.</summary>
            public void Execute(ArchetypeChunk chunk, int orderIndex)
            {
                var manager = entityManager;
                var serializer = default(TCommandDataSerializer);
                foreach (var connection in chunk.Entities)
                {
                    var id = manager.GetComponentData<NetworkId>(connection).Value;
                    var owned = manager.CreateEntityQuery(ComponentType.ReadOnly<GhostOwner>(), ComponentType.ReadWrite<TCommandData>()).Entities()
                        .Where(e => manager.GetComponentData<GhostOwner>(e).NetworkId == id).ToList();
                    var stream = manager.GetComponentData<NetworkLink.Peer>(connection).CommandsOf(typeof(TCommandData));
                    while (stream.TryDequeue(out var bytes))
                    {
                        if (owned.Count == 0)
                            continue;
                        var reader = new DataStreamReader(bytes);
                        var count = reader.ReadInt();
                        var newest = default(TCommandData);
                        var newestTick = new NetworkTick(reader.ReadUInt());
                        serializer.Deserialize(ref reader, default, ref newest);
                        newest.Tick = newestTick;
                        var received = new System.Collections.Generic.List<TCommandData> { newest };
                        for (int i = 1; i < count; i++)
                        {
                            var input = default(TCommandData);
                            var tick = new NetworkTick(reader.ReadUInt());
                            serializer.Deserialize(ref reader, default, ref input, newest, StreamCompressionModel.Default);
                            input.Tick = tick;
                            received.Add(input);
                        }
                        var buffer = manager.GetBuffer<TCommandData>(owned[0]);
                        var merged = buffer.Where(old => received.All(r => !r.Tick.Equals(old.Tick))).Concat(received).OrderBy(c => c.Tick.SerializedData).ToList();
                        buffer.Clear();
                        foreach (var input in merged)
                            buffer.Add(input);
                    }
                }
            }
        }
    }
}
