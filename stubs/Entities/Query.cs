// Stand-in for Unity.Entities (package com.unity.entities): entity queries, their builder, references
// into stored components, and dynamic buffers.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Unity.Collections;

namespace Unity.Entities
{
    public sealed class EntityQuery : IDisposable
    {
        private readonly EntityManager entityManager;
        private readonly Type[] all;
        private readonly Type[] none;

        internal EntityQuery(EntityManager entityManager, IEnumerable<Type> all, IEnumerable<Type> none)
        {
            this.entityManager = entityManager;
            this.all = all.ToArray();
            this.none = none.ToArray();
        }

        internal EntityManager EntityManager => entityManager;
        internal IReadOnlyList<Entity> Entities() => entityManager.Matching(all, none).ToList();

        public bool IsEmpty => !entityManager.Matching(all, none).Any();

        public Entity[] ToEntityArray(Allocator allocator) => Entities().ToArray();

        public int CalculateEntityCount() => entityManager.Matching(all, none).Count();

        public Entity GetSingletonEntity()
        {
            var entities = Entities();
            if (entities.Count != 1)
                throw new InvalidOperationException($"GetSingleton() requires exactly one entity matching {string.Join(", ", all.Select(t => t.Name))}; found {entities.Count}");
            return entities[0];
        }

        public T GetSingleton<T>() => entityManager.GetComponentData<T>(GetSingletonEntity());

        public void SetSingleton<T>(T value) => entityManager.SetComponentData(GetSingletonEntity(), value);

        public RefRW<T> GetSingletonRW<T>() => new RefRW<T>(entityManager.Box<T>(GetSingletonEntity()));

        public void Dispose() { }
    }

    /// <summary>A value type whose WithAll/WithNone change the builder itself; Reset clears it.</summary>
    public struct EntityQueryBuilder : IDisposable
    {
        private readonly List<Type> all;
        private readonly List<Type> none;

        public EntityQueryBuilder(Allocator allocator)
        {
            all = new List<Type>();
            none = new List<Type>();
        }

        public EntityQueryBuilder WithAll<T>() { all.Add(typeof(T)); return this; }
        public EntityQueryBuilder WithAllRW<T>() { all.Add(typeof(T)); return this; }
        public EntityQueryBuilder WithNone<T>() { none.Add(typeof(T)); return this; }

        public void Reset()
        {
            all.Clear();
            none.Clear();
        }

        internal EntityQuery Build(EntityManager entityManager) => new EntityQuery(entityManager, all, none);

        public void Dispose() { }
    }

    public struct RefRO<T>
    {
        private readonly ComponentBox<T> box;

        internal RefRO(ComponentBox<T> box) { this.box = box; }

        public ref readonly T ValueRO => ref box.Value;
    }

    public struct RefRW<T>
    {
        private readonly ComponentBox<T> box;

        internal RefRW(ComponentBox<T> box) { this.box = box; }

        public ref readonly T ValueRO => ref box.Value;
        public ref T ValueRW => ref box.Value;
    }

    public struct DynamicBuffer<T> : IEnumerable<T> where T : struct
    {
        private readonly List<T> items;

        internal DynamicBuffer(List<T> items) { this.items = items; }

        public int Length => items.Count;

        public T this[int index]
        {
            get => items[index];
            set => items[index] = value;
        }

        public int Add(T element)
        {
            items.Add(element);
            return items.Count - 1;
        }

        public void Clear() => items.Clear();

        public IEnumerator<T> GetEnumerator() => items.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    public struct ComponentLookup<T>
    {
        private EntityManager entityManager;

        internal ComponentLookup(EntityManager entityManager) { this.entityManager = entityManager; }

        /// <summary>
        /// Read-only in this stub, while the indexer of Unity's ComponentLookup also has a setter
        /// that writes the component.
        /// </summary>
        public T this[Entity entity] => entityManager.GetComponentData<T>(entity);

        public void Update(ref SystemState state) { entityManager = state.EntityManager; }
    }

    public struct BufferTypeHandle<T> where T : struct, IBufferElementData
    {
        /// <summary>
        /// Empty here, since the handle carries no data and BufferAccessor fetches buffers through
        /// the chunk's EntityManager. In Unity, Update must run before each use to refresh the
        /// handle.
        /// </summary>
        public void Update(ref SystemState state) { }
    }
}
