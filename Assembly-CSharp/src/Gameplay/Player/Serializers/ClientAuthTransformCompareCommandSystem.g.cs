using System.Runtime.CompilerServices;
using Unity.Burst;
using Unity.Burst.Intrinsics;
using Unity.Collections.LowLevel.Unsafe;
using Unity.Entities;
using Unity.NetCode;
using Unity.Mathematics;
using Unity.Transforms;
using Unity.Collections;

namespace Assembly_CSharp_Generated
{
    [UpdateInGroup(typeof(CompareCommandSystemGroup))]
    [BurstCompile]
    internal partial struct Assembly_CSharp_Generated_ClientAuthTransformClientAuthTransformInputBufferDataCompareCommandSystem : ISystem
    {
        private EntityQuery m_Query;
        private EntityQuery m_TickMapQuery;
        private BufferTypeHandle<Unity.NetCode.InputBufferData<ClientAuthTransform>> m_Assembly_CSharp_Generated_ClientAuthTransformClientAuthTransformInputBufferDataHandle;
        [BurstCompile]
        public void OnCreate(ref SystemState state)
        {
            var rwQueryBuilder = new EntityQueryBuilder(Unity.Collections.Allocator.Temp).WithAllRW<Unity.NetCode.InputBufferData<ClientAuthTransform>>();
            m_Query = state.GetEntityQuery(rwQueryBuilder);
            rwQueryBuilder.Reset();
            rwQueryBuilder.WithAllRW<Unity.NetCode.UniqueInputTickMap>();
            m_TickMapQuery = state.GetEntityQuery(rwQueryBuilder);
            m_Assembly_CSharp_Generated_ClientAuthTransformClientAuthTransformInputBufferDataHandle = state.GetBufferTypeHandle<Unity.NetCode.InputBufferData<ClientAuthTransform>>(true);
            state.RequireForUpdate(m_Query);
            state.RequireForUpdate<Unity.NetCode.UniqueInputTickMap>();
        }

        [BurstCompile]
        public void OnUpdate(ref SystemState state)
        {
            m_Assembly_CSharp_Generated_ClientAuthTransformClientAuthTransformInputBufferDataHandle.Update(ref state);
            var job = new CompareJob
            {
                inputTypeHandle = m_Assembly_CSharp_Generated_ClientAuthTransformClientAuthTransformInputBufferDataHandle,
                map = m_TickMapQuery.GetSingletonRW<Unity.NetCode.UniqueInputTickMap>().ValueRW.Value.AsParallelWriter(),
            };
            state.Dependency = job.ScheduleParallel(m_Query, state.Dependency);
        }

        [BurstCompile]
        private partial struct CompareJob : IJobChunk
        {
            public NativeParallelHashMap<NetworkTick, NetworkTick>.ParallelWriter map;
            [ReadOnly]
            public BufferTypeHandle<Unity.NetCode.InputBufferData<ClientAuthTransform>> inputTypeHandle;
            void IJobChunk.Execute(in ArchetypeChunk chunk, int unfilteredChunkIndex, bool useEnabledMask, in v128 chunkEnabledMask)
            {
                Execute(in chunk, unfilteredChunkIndex, useEnabledMask, in chunkEnabledMask);
            }
        }
    }
}
