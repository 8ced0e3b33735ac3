// DISABLE_SOURCEGEN_REQUIRED
using System.Runtime.CompilerServices;
using Unity.Entities;
using Unity.NetCode;
using Unity.Networking.Transport;
using Unity.Burst;
using Unity.Burst.Intrinsics;
using Unity.Collections;
using Unity.Collections.LowLevel.Unsafe;
using Unity.Entities.LowLevel.Unsafe;

namespace Assembly_CSharp_Generated
{
    [BurstCompile]
    internal struct Assembly_CSharp_Generated_WinInfoSerializer : IComponentData, IQueryTypeParameter, IRpcCommandSerializer<global::WinInfo>
    {
        public void Serialize(ref DataStreamWriter writer, in RpcSerializerState state, in global::WinInfo data)
        {
            // teamWinId is written as a plain 32-bit signed int, so any int value, negative ones
            // included, round-trips unchanged.
            writer.WriteInt(data.teamWinId);
        }

        public void Deserialize(ref DataStreamReader reader, in RpcDeserializerState state, ref global::WinInfo data)
        {
            // This read must mirror Serialize exactly, one int, or later fields in the stream
            // would be misread.
            data.teamWinId = reader.ReadInt();
        }
        /// <summary>
        /// Burst compiles this entry point for use only through the cached function pointer, since
        /// DisableDirectCall blocks direct managed calls.
        /// </summary>
        [BurstCompile(DisableDirectCall = true)]
        [AOT.MonoPInvokeCallback(typeof(RpcExecutor.ExecuteDelegate))]
        private static void InvokeExecute(ref RpcExecutor.Parameters parameters)
        {
            // When a WinInfo RPC arrives, this decodes it through Deserialize and puts the result
            // on a new entity for receiving systems to query.
            RpcExecutor.ExecuteCreateRequestComponent<Assembly_CSharp_Generated_WinInfoSerializer, global::WinInfo>(ref parameters);
        }
        /// <summary>
        /// Stored statically so the pointer is created once and shared by every CompileExecute
        /// call.
        /// </summary>
        private static readonly PortableFunctionPointer<RpcExecutor.ExecuteDelegate> InvokeExecuteFunctionPointer =
            new PortableFunctionPointer<RpcExecutor.ExecuteDelegate>(InvokeExecute);
        public PortableFunctionPointer<RpcExecutor.ExecuteDelegate> CompileExecute()
        {
            return InvokeExecuteFunctionPointer;
        }
    }

    [UpdateInGroup(typeof(RpcCommandRequestSystemGroup))]
    [CreateAfter(typeof(RpcSystem))]
    [BurstCompile]
    internal partial struct Assembly_CSharp_Generated_WinInfoRpcCommandRequestSystem : ISystem
    {
        RpcCommandRequest<Assembly_CSharp_Generated_WinInfoSerializer, global::WinInfo> m_Request;
        public void OnCreate(ref SystemState state)
        {
            // OnCreate has to run first; the job data and query used in OnUpdate come from the
            // request helper set up here.
            m_Request.OnCreate(ref state);
        }

        [BurstCompile]
        public void OnUpdate(ref SystemState state)
        {
            var sendJob = new SendRpc { data = m_Request.InitJobData(ref state) };
            // The job is chained after the current dependency so it reads WinInfo requests only
            // after the jobs writing them have finished.
            state.Dependency = sendJob.Schedule(m_Request.Query, state.Dependency);
        }

        [BurstCompile]
        struct SendRpc : IJobChunk
        {
            public RpcCommandRequest<Assembly_CSharp_Generated_WinInfoSerializer, global::WinInfo>.SendRpcData data;
            public void Execute(in ArchetypeChunk chunk, int unfilteredChunkIndex, bool useEnabledMask, in v128 chunkEnabledMask)
            {
                // useEnabledMask and chunkEnabledMask are not consulted; the whole chunk is handed
                // to the send logic.
                data.Execute(chunk, unfilteredChunkIndex);
            }
        }
    }
}
