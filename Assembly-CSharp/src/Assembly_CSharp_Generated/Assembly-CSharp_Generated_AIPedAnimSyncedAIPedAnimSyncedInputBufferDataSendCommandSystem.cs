/*
 * Sends AIPedAnimSynced input commands. The wrapped CommandSendSystem sets up its query on
 * creation. Each update first asks ShouldRunCommandJob and, only if it agrees, builds job data and
 * schedules a SendJob. That job passes each matching chunk to the data for encoding with the
 * AIPedAnimSynced serializer.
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
    [UpdateInGroup(typeof(CommandSendSystemGroup))]
    [BurstCompile]
    internal struct Assembly_CSharp_Generated_AIPedAnimSyncedAIPedAnimSyncedInputBufferDataSendCommandSystem : ISystem
    {
        private CommandSendSystem<Assembly_CSharp_Generated_AIPedAnimSyncedAIPedAnimSyncedInputBufferDataSerializer, InputBufferData<AIPedAnimSynced>> m_CommandSend;
        
        [BurstCompile]
        public void OnCreate(ref SystemState state)
        {
            m_CommandSend.OnCreate(ref state);
        }

        [BurstCompile]
        public void OnUpdate(ref SystemState state)
        {
            // Returning early schedules nothing and leaves Dependency unchanged for this update.
            if (!m_CommandSend.ShouldRunCommandJob(ref state))
                return;
            var sendJob = new SendJob { data = m_CommandSend.InitJobData(ref state) };
            // The job is chained on Dependency, so later systems wait for it to finish.
            state.Dependency = sendJob.Schedule(m_CommandSend.Query, state.Dependency);
        }
        
        [BurstCompile]
        private struct SendJob : IJobChunk
        {
            public CommandSendSystem<Assembly_CSharp_Generated_AIPedAnimSyncedAIPedAnimSyncedInputBufferDataSerializer, InputBufferData<AIPedAnimSynced>>.SendJobData data;
            
            public void Execute(in ArchetypeChunk chunk, int unfilteredChunkIndex, bool useEnabledMask, in v128 chunkEnabledMask)
            {
                // The enabled-mask arguments are unused, so every chunk is passed whole.
                data.Execute(chunk, unfilteredChunkIndex);
            }
        }
    }
}
