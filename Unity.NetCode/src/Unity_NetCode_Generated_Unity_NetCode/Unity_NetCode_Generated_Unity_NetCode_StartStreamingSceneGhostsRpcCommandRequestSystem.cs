/*
 * Sends queued StartStreamingSceneGhosts RPC requests: OnCreate sets up the request helper, and
 * each update schedules a chunk job that passes every chunk matched by the helper's query to the
 * helper's send routine.
 */
namespace Unity_NetCode_Generated_Unity_NetCode
{
    using Unity.NetCode;
    using Unity.Entities;
    using Unity.Burst;
    using Unity.Burst.Intrinsics;

    [UpdateInGroup(typeof(RpcCommandRequestSystemGroup))]
    [CreateAfter(typeof(RpcSystem))]
    [BurstCompile]
    internal partial struct Unity_NetCode_Generated_Unity_NetCode_StartStreamingSceneGhostsRpcCommandRequestSystem : ISystem
    {
        /// <summary>
        /// Holds the query and send logic; OnCreate must initialise it before OnUpdate reads its
        /// Query.
        /// </summary>
        RpcCommandRequest<Unity_NetCode_Generated_Unity_NetCode_StartStreamingSceneGhostsSerializer, StartStreamingSceneGhosts> m_Request;
        public void OnCreate(ref SystemState state)
        {
            m_Request.OnCreate(ref state);
        }

        [BurstCompile]
        public void OnUpdate(ref SystemState state)
        {
            var sendJob = new SendRpc { data = m_Request.InitJobData(ref state) };
            // Chains onto the existing dependency, so the send job runs after earlier scheduled
            // jobs.
            state.Dependency = sendJob.Schedule(m_Request.Query, state.Dependency);
        }

        [BurstCompile]
        struct SendRpc : IJobChunk
        {
            public RpcCommandRequest<Unity_NetCode_Generated_Unity_NetCode_StartStreamingSceneGhostsSerializer, StartStreamingSceneGhosts>.SendRpcData data;
            public void Execute(in ArchetypeChunk chunk, int unfilteredChunkIndex, bool useEnabledMask, in v128 chunkEnabledMask)
            {
                data.Execute(chunk, unfilteredChunkIndex);
            }
        }
    }
}
