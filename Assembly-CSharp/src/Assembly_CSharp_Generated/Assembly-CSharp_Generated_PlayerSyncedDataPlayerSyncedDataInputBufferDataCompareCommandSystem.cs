/*
 * Sets up a parallel chunk job over entities that hold PlayerSyncedData input buffers. The job
 * gets a read-only view of those buffers and a parallel writer into the tick-to-tick hash map of
 * the UniqueInputTickMap singleton. OnCreate builds both queries and the buffer handle. OnUpdate
 * refreshes the handle, fetches the map and schedules the job after earlier work.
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
    [UpdateInGroup(typeof(CompareCommandSystemGroup))]
    [BurstCompile]
    internal partial struct Assembly_CSharp_Generated_PlayerSyncedDataPlayerSyncedDataInputBufferDataCompareCommandSystem : ISystem
    {
        private EntityQuery m_Query;
        private EntityQuery m_TickMapQuery;
        private BufferTypeHandle<InputBufferData<PlayerSyncedData>> m_Assembly_CSharp_Generated_PlayerSyncedDataPlayerSyncedDataInputBufferDataHandle;
        
        [BurstCompile]
        public void OnCreate(ref SystemState state)
        {
            var builder = new EntityQueryBuilder(Allocator.Temp).WithAllRW<InputBufferData<PlayerSyncedData>>();
            m_Query = state.GetEntityQuery(builder);
            // Reset clears the first query's component list, so the second query matches only
            // UniqueInputTickMap.
            builder.Reset();
            builder.WithAllRW<UniqueInputTickMap>();
            m_TickMapQuery = state.GetEntityQuery(builder);
            m_Assembly_CSharp_Generated_PlayerSyncedDataPlayerSyncedDataInputBufferDataHandle = state.GetBufferTypeHandle<InputBufferData<PlayerSyncedData>>(true);
            // Together these keep the system from updating until matching entities and the
            // singleton exist, so the singleton lookup in OnUpdate has something to find.
            state.RequireForUpdate(m_Query);
            state.RequireForUpdate<UniqueInputTickMap>();
        }

        [BurstCompile]
        public void OnUpdate(ref SystemState state)
        {
            // The type handle must be refreshed each update before a job uses it.
            m_Assembly_CSharp_Generated_PlayerSyncedDataPlayerSyncedDataInputBufferDataHandle.Update(ref state);
            var job = new CompareJob
            {
                inputTypeHandle = m_Assembly_CSharp_Generated_PlayerSyncedDataPlayerSyncedDataInputBufferDataHandle,
                map = m_TickMapQuery.GetSingletonRW<UniqueInputTickMap>().ValueRW.Value.AsParallelWriter(),
            };
            // Chunks may run on several threads at once, which is why the map is passed as a
            // ParallelWriter.
            state.Dependency = job.ScheduleParallel(m_Query, state.Dependency);
        }
        
        [BurstCompile]
        private partial struct CompareJob : IJobChunk
        {
            public NativeParallelHashMap<NetworkTick, NetworkTick>.ParallelWriter map;
            /// <summary>
            /// Marked ReadOnly to match the read-only handle requested in OnCreate.
            /// </summary>
            [ReadOnly] public BufferTypeHandle<InputBufferData<PlayerSyncedData>> inputTypeHandle;    }
    }
}
