// Stand-in for Unity.NetCode (package com.unity.netcode): the connection, ghost, RPC and input
// components and interfaces the project uses, and the system groups whose world filter its systems
// inherit.
using Unity.Collections;
using Unity.Entities;

namespace Unity.NetCode
{
    public struct NetworkId : IComponentData
    {
        public int Value;
    }

    public struct NetworkStreamConnection : IComponentData
    {
    }

    public struct NetworkStreamInGame : IComponentData
    {
    }

    public struct EnablePacketLogging : IComponentData
    {
    }

    public struct GhostOwner : IComponentData
    {
        public int NetworkId;
    }

    public struct GhostOwnerIsLocal : IComponentData
    {
    }

    /// <summary>Marks a ghost: the server spawns a copy of it on each client that is in game.</summary>
    public struct GhostInstance : IComponentData
    {
    }

    public struct PredictedGhost : IComponentData
    {
    }

    public struct AutoCommandTarget : IComponentData
    {
        public bool Enabled;
    }

    public struct PrespawnSceneLoaded : IBufferElementData
    {
        public ulong SubSceneHash;
        public ulong BaselineHash;
        public int FirstGhostId;
        public int PrespawnCount;
    }

    public interface IRpcCommand : IComponentData
    {
    }

    public struct SendRpcCommandRequest : IComponentData
    {
        /// <summary>The connection to send to; Entity.Null sends to every connection.</summary>
        public Entity TargetConnection;
    }

    public struct ReceiveRpcCommandRequest : IComponentData
    {
        public Entity SourceConnection;
    }

    public struct StartStreamingSceneGhosts : IRpcCommand
    {
        public ulong SceneHash;
    }

    public struct StopStreamingSceneGhosts : IRpcCommand
    {
        public ulong SceneHash;
    }

    /// <summary>
    /// This stub stores the index as given and treats every tick as valid. The NetworkTick in
    /// Netcode for Entities also has an invalid value (Invalid, IsValid) and tick comparisons such
    /// as IsNewerThan and TicksSince, which this stub lacks.
    /// </summary>
    public struct NetworkTick
    {
        public NetworkTick(uint tickIndex) { SerializedData = tickIndex; }

        public uint SerializedData { get; set; }
        public uint TickIndexForValidTick => SerializedData;

        public override string ToString() => $"NetworkTick({SerializedData})";
    }

    /// <summary>The ticks whose input changed on this client (one singleton in each client world).</summary>
    public struct UniqueInputTickMap : IComponentData
    {
        public NativeParallelHashMap<NetworkTick, NetworkTick> Value;
    }

    public interface IInputComponentData : IComponentData
    {
    }

    public interface ICommandData : IBufferElementData
    {
        NetworkTick Tick { get; set; }
    }

    public struct InputBufferData<T> : ICommandData where T : unmanaged
    {
        public NetworkTick Tick { get; set; }
        public T InternalInput;
    }

    public interface IInputEventHelper<T> where T : unmanaged
    {
        void DecrementEvents(ref T input, in T prevInput);
        void IncrementEvents(ref T input, in T lastInput);
    }

    public interface ICommandDataSerializer<T> where T : unmanaged, ICommandData
    {
        void Serialize(ref DataStreamWriter writer, in RpcSerializerState state, in T data);
        void Deserialize(ref DataStreamReader reader, in RpcDeserializerState state, ref T data);
        void Serialize(ref DataStreamWriter writer, in RpcSerializerState state, in T data, in T baseline, StreamCompressionModel compressionModel);
        void Deserialize(ref DataStreamReader reader, in RpcDeserializerState state, ref T data, in T baseline, StreamCompressionModel compressionModel);
        uint CalculateChangeMask(in T snapshot, in T baseline);
    }

    /// <summary>Where one ghost's interpolated snapshots lie for CopyFromSnapshot.</summary>
    public struct SnapshotData
    {
        public struct DataAtTick
        {
            public System.IntPtr SnapshotBefore;
            public System.IntPtr SnapshotAfter;
            public float InterpolationFactor;
        }
    }

    /// <summary>
    /// In Netcode for Entities, these groups are ComponentSystemGroups that update the systems
    /// placed in them. Here they are plain classes that only carry a world filter.
    /// ClientServerBootstrap.Phase orders the systems in one world by which of these groups their
    /// UpdateInGroup names.
    /// </summary>
    [WorldSystemFilter(WorldSystemFilterFlags.ClientSimulation | WorldSystemFilterFlags.ServerSimulation | WorldSystemFilterFlags.ThinClientSimulation,
        WorldSystemFilterFlags.ClientSimulation | WorldSystemFilterFlags.ServerSimulation | WorldSystemFilterFlags.ThinClientSimulation)]
    public class GhostComponentSerializerCollectionSystemGroup
    {
        public struct NeverCreatedSingleton
        {
        }
    }

    [WorldSystemFilter(WorldSystemFilterFlags.ServerSimulation, WorldSystemFilterFlags.ServerSimulation)]
    public class CommandReceiveSystemGroup
    {
    }

    [WorldSystemFilter(WorldSystemFilterFlags.ClientSimulation, WorldSystemFilterFlags.ClientSimulation)]
    public class CompareCommandSystemGroup
    {
    }

    [WorldSystemFilter(WorldSystemFilterFlags.ClientSimulation | WorldSystemFilterFlags.ThinClientSimulation,
        WorldSystemFilterFlags.ClientSimulation | WorldSystemFilterFlags.ThinClientSimulation)]
    public class CommandSendSystemGroup
    {
    }

    [WorldSystemFilter(WorldSystemFilterFlags.ClientSimulation | WorldSystemFilterFlags.ServerSimulation | WorldSystemFilterFlags.ThinClientSimulation,
        WorldSystemFilterFlags.ClientSimulation | WorldSystemFilterFlags.ServerSimulation | WorldSystemFilterFlags.ThinClientSimulation)]
    public class RpcCommandRequestSystemGroup
    {
    }
}
