// Stand-in for Unity.NetCode's RPC layer (package com.unity.netcode): RPC serializers, their function
// pointers, the executor that makes the received RPC entity, and the generic request system that sends
// an RPC type through its generated serializer.
using System;
using Unity.Collections;
using Unity.Entities;

namespace Unity.NetCode
{
    public struct RpcSerializerState
    {
    }

    public struct RpcDeserializerState
    {
    }

    /// <summary>Wraps a delegate; Ptr.Invoke calls it.</summary>
    public struct PortableFunctionPointer<T> where T : Delegate
    {
        public PortableFunctionPointer(T executeDelegate) { Ptr = executeDelegate; }

        public T Ptr { get; }
    }

    public interface IRpcCommandSerializer<T> where T : struct, IRpcCommand
    {
        void Serialize(ref DataStreamWriter writer, in RpcSerializerState state, in T data);
        void Deserialize(ref DataStreamReader reader, in RpcDeserializerState state, ref T data);
        PortableFunctionPointer<RpcExecutor.ExecuteDelegate> CompileExecute();
    }

    public static class RpcExecutor
    {
        public delegate void ExecuteDelegate(ref Parameters parameters);

        public struct Parameters
        {
            public DataStreamReader Reader;
            public Entity Connection;
            public RpcDeserializerState DeserializerState;
            internal EntityManager EntityManager;
        }

        /// <summary>Reads the RPC with its serializer and creates the entity that carries it, with
        /// ReceiveRpcCommandRequest naming the connection it came from.</summary>
        public static void ExecuteCreateRequestComponent<TActionSerializer, TActionRequest>(ref Parameters parameters)
            where TActionSerializer : struct, IRpcCommandSerializer<TActionRequest>
            where TActionRequest : struct, IRpcCommand
        {
            var rpc = default(TActionRequest);
            default(TActionSerializer).Deserialize(ref parameters.Reader, parameters.DeserializerState, ref rpc);
            var entity = parameters.EntityManager.CreateEntity();
            parameters.EntityManager.AddComponentData(entity, rpc);
            parameters.EntityManager.AddComponentData(entity, new ReceiveRpcCommandRequest { SourceConnection = parameters.Connection });
        }
    }

    public struct RpcCommandRequest<TActionSerializer, TActionRequest>
        where TActionSerializer : struct, IRpcCommandSerializer<TActionRequest>
        where TActionRequest : struct, IRpcCommand
    {
        public EntityQuery Query { get; private set; }

        public void OnCreate(ref SystemState state)
        {
            Query = state.GetEntityQuery(ComponentType.ReadWrite<TActionRequest>(), ComponentType.ReadOnly<SendRpcCommandRequest>());
            NetworkLink.SentBySerializer(state.World).Add(typeof(TActionRequest));
        }

        public SendRpcData InitJobData(ref SystemState state) => new SendRpcData { entityManager = state.EntityManager };

        public struct SendRpcData
        {
            internal EntityManager entityManager;

            /// <summary>Serializes each RPC of the chunk, has every target connection's peer run the
            /// serializer's execute pointer on the bytes, and destroys the request.</summary>
            public void Execute(ArchetypeChunk chunk, int orderIndex)
            {
                foreach (var entity in chunk.Entities)
                {
                    var writer = new DataStreamWriter(64, Allocator.Temp);
                    default(TActionSerializer).Serialize(ref writer, default, entityManager.GetComponentData<TActionRequest>(entity));
                    var execute = default(TActionSerializer).CompileExecute();
                    var target = entityManager.GetComponentData<SendRpcCommandRequest>(entity).TargetConnection;
                    foreach (var peer in NetworkLink.Peers(entityManager, target))
                    {
                        var parameters = new RpcExecutor.Parameters
                        {
                            Reader = new DataStreamReader(writer.ToArray()),
                            Connection = peer.Connection,
                            EntityManager = peer.World.EntityManager,
                        };
                        execute.Ptr.Invoke(ref parameters);
                    }
                    entityManager.DestroyEntity(entity);
                }
            }
        }
    }
}
