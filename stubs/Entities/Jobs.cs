// Stand-in for Unity.Entities chunk jobs (package com.unity.entities) and Unity.Jobs: a scheduled
// IJobChunk runs at once, over the query's entities as one chunk.
using System.Collections.Generic;
using Unity.Burst.Intrinsics;
using Unity.Jobs;

namespace Unity.Jobs
{
    public struct JobHandle
    {
    }
}

namespace Unity.Entities
{
    public interface IJobChunk
    {
        void Execute(in ArchetypeChunk chunk, int unfilteredChunkIndex, bool useEnabledMask, in v128 chunkEnabledMask);
    }

    public struct ArchetypeChunk
    {
        internal ArchetypeChunk(EntityManager entityManager, IReadOnlyList<Entity> entities)
        {
            EntityManager = entityManager;
            Entities = entities;
        }

        internal EntityManager EntityManager { get; }
        internal IReadOnlyList<Entity> Entities { get; }

        public int Count => Entities.Count;

        public BufferAccessor<T> GetBufferAccessor<T>(ref BufferTypeHandle<T> handle) where T : struct, IBufferElementData => new BufferAccessor<T>(this);
    }

    public struct BufferAccessor<T> where T : struct, IBufferElementData
    {
        private readonly ArchetypeChunk chunk;

        internal BufferAccessor(ArchetypeChunk chunk) { this.chunk = chunk; }

        public int Length => chunk.Count;

        public DynamicBuffer<T> this[int index] => chunk.EntityManager.GetBuffer<T>(chunk.Entities[index]);
    }

    public static class JobChunkExtensions
    {
        public static JobHandle Schedule<T>(this T jobData, EntityQuery query, JobHandle dependsOn) where T : struct, IJobChunk
        {
            // The job runs here at once on the calling thread, over all matching entities as chunk
            // 0, and dependsOn comes back unchanged. Unity queues the job to run later, one
            // Execute per chunk, and returns a new handle.
            Run(jobData, query);
            return dependsOn;
        }

        public static JobHandle ScheduleParallel<T>(this T jobData, EntityQuery query, JobHandle dependsOn) where T : struct, IJobChunk => Schedule(jobData, query, dependsOn);

        private static void Run<T>(T jobData, EntityQuery query) where T : struct, IJobChunk
        {
            var entities = query.Entities();
            if (entities.Count > 0)
                jobData.Execute(new ArchetypeChunk(query.EntityManager, entities), 0, false, default);
        }
    }
}
