/*
 * Receives incoming AIPedAnimSynced input commands. On creation the wrapped CommandReceiveSystem
 * builds its query, and each update creates fresh job data and schedules a ReceiveJob. That job
 * hands every matching chunk to the data's Execute, which decodes with the AIPedAnimSynced
 * serializer.
 */
using Unity.Burst;
using Unity.Burst.Intrinsics;
using Unity.Entities;
using Unity.NetCode;
using Unity.Collections;
using Unity.Collections.LowLevel.Unsafe;
using Unity.Jobs;
using Unity.Mathematics;
using Unity.NetCode.LowLevel.Unsafe;

namespace Assembly_CSharp_Generated
{
    [UpdateInGroup(typeof(CommandReceiveSystemGroup))]
    [BurstCompile]
    internal struct Assembly_CSharp_Generated_AIPedAnimSyncedAIPedAnimSyncedInputBufferDataReceiveCommandSystem : ISystem
    {
        /// <summary>
        /// Holds the query and the per-frame setup; its type arguments bind decoding to the
        /// AIPedAnimSynced serializer in this document.
        /// </summary>
        private CommandReceiveSystem<Assembly_CSharp_Generated_AIPedAnimSyncedAIPedAnimSyncedInputBufferDataSerializer, InputBufferData<AIPedAnimSynced>> m_CommandRecv;
        
        [BurstCompile]
        public void OnCreate(ref SystemState state)
        {
            m_CommandRecv.OnCreate(ref state);
        }

        [BurstCompile]
        public void OnUpdate(ref SystemState state)
        {
            var recvJob = new ReceiveJob { data = m_CommandRecv.InitJobData(ref state) };
            // Schedule, unlike ScheduleParallel, runs the chunks one after another. Storing the
            // handle in Dependency makes later systems wait for this job.
            state.Dependency = recvJob.Schedule(m_CommandRecv.Query, state.Dependency);
        }
        
        [BurstCompile]
        private struct ReceiveJob : IJobChunk
        {
            public CommandReceiveSystem<Assembly_CSharp_Generated_AIPedAnimSyncedAIPedAnimSyncedInputBufferDataSerializer, InputBufferData<AIPedAnimSynced>>.ReceiveJobData data;
            
            public void Execute(in ArchetypeChunk chunk, int unfilteredChunkIndex, bool useEnabledMask, in v128 chunkEnabledMask)
            {
                // The enabled-mask arguments are ignored, so the whole chunk is passed on.
                data.Execute(chunk, unfilteredChunkIndex);
            }
        }
    }
}
