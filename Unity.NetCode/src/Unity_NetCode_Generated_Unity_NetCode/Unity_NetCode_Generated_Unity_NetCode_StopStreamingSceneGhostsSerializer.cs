/*
 * Defines the wire format and receive hook for StopStreamingSceneGhosts RPCs, plus the system that
 * sends them. The serializer writes the scene hash as one 64-bit value and reads it back in the
 * same order. On receipt, the executor entry point turns the message into a request component. The
 * system follows the same pattern as the start-streaming sender: the helper is set up in OnCreate,
 * and each update schedules a chunk job that sends whatever its query matches.
 */
namespace Unity_NetCode_Generated_Unity_NetCode
{
    using Unity.NetCode;
    using Unity.Entities;
    using Unity.Burst;
    using Unity.Burst.Intrinsics;
    using Unity.Collections;

    [BurstCompile]
    internal struct Unity_NetCode_Generated_Unity_NetCode_StopStreamingSceneGhostsSerializer : IComponentData, IQueryTypeParameter, IRpcCommandSerializer<StopStreamingSceneGhosts>
    {
        public void Serialize(ref DataStreamWriter writer, in RpcSerializerState state, in StopStreamingSceneGhosts data)
        {
            // The whole payload is this 8-byte value, so Deserialize must read exactly one ulong
            // to stay aligned.
            writer.WriteULong(data.SceneHash);
        }

        public void Deserialize(ref DataStreamReader reader, in RpcDeserializerState state, ref StopStreamingSceneGhosts data)
        {
            data.SceneHash = reader.ReadULong();
        }

        /// <summary>
        /// Burst-compiled and referenced only by the function pointer below; the callback attribute
        /// lets AOT platforms invoke it from native code.
        /// </summary>
        [BurstCompile(DisableDirectCall = true)]
        [AOT.MonoPInvokeCallback(typeof(RpcExecutor.ExecuteDelegate))]
        private static void InvokeExecute(ref RpcExecutor.Parameters parameters)
        {
            RpcExecutor.ExecuteCreateRequestComponent<Unity_NetCode_Generated_Unity_NetCode_StopStreamingSceneGhostsSerializer, StopStreamingSceneGhosts>(ref parameters);
        }

        /// <summary>
        /// Built once per type in a static field, so CompileExecute hands back the same pointer on
        /// every call.
        /// </summary>
        static readonly PortableFunctionPointer<RpcExecutor.ExecuteDelegate> InvokeExecuteFunctionPointer =
            new PortableFunctionPointer<RpcExecutor.ExecuteDelegate>(InvokeExecute);
        public PortableFunctionPointer<RpcExecutor.ExecuteDelegate> CompileExecute()
        {
            return InvokeExecuteFunctionPointer;
        }
    }

    [UpdateInGroup(typeof(RpcCommandRequestSystemGroup))]
    [CreateAfter(typeof(RpcSystem))]
    [BurstCompile]
    internal partial struct Unity_NetCode_Generated_Unity_NetCode_StopStreamingSceneGhostsRpcCommandRequestSystem : ISystem
    {
        RpcCommandRequest<Unity_NetCode_Generated_Unity_NetCode_StopStreamingSceneGhostsSerializer, StopStreamingSceneGhosts> m_Request;
        public void OnCreate(ref SystemState state)
        {
            m_Request.OnCreate(ref state);
        }

        [BurstCompile]
        public void OnUpdate(ref SystemState state)
        {
            var sendJob = new SendRpc { data = m_Request.InitJobData(ref state) };
            // The send job is chained after the system's current dependency and becomes the new
            // one.
            state.Dependency = sendJob.Schedule(m_Request.Query, state.Dependency);
        }

        [BurstCompile]
        struct SendRpc : IJobChunk
        {
            public RpcCommandRequest<Unity_NetCode_Generated_Unity_NetCode_StopStreamingSceneGhostsSerializer, StopStreamingSceneGhosts>.SendRpcData data;
            public void Execute(in ArchetypeChunk chunk, int unfilteredChunkIndex, bool useEnabledMask, in v128 chunkEnabledMask)
            {
                data.Execute(chunk, unfilteredChunkIndex);
            }
        }
    }
}
