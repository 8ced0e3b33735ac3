// Stand-in for Unity.Entities (package com.unity.entities): the entity store of one world. Every
// component (unmanaged or managed) is kept in a box per entity, every buffer in a list; queries walk
// the live entities in creation order, skipping prefabs.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace Unity.Entities
{
    internal interface IComponentBox
    {
        IComponentBox Clone();

        /// <summary>The component's value; null for a buffer.</summary>
        object Boxed { get; }
    }

    internal sealed class ComponentBox<T> : IComponentBox
    {
        public T Value;

        public IComponentBox Clone() => new ComponentBox<T> { Value = Value };

        public object Boxed => Value;
    }

    internal sealed class BufferBox<T> : IComponentBox
    {
        public readonly List<T> Items = new List<T>();

        public IComponentBox Clone()
        {
            var clone = new BufferBox<T>();
            clone.Items.AddRange(Items);
            return clone;
        }

        public object Boxed => null;
    }

    public sealed class EntityManager
    {
        private sealed class EntityRecord
        {
            public int Version;
            public bool Alive;
            public Dictionary<Type, IComponentBox> Components = new Dictionary<Type, IComponentBox>();
        }

        private readonly List<EntityRecord> records = new List<EntityRecord> { null };

        internal EntityManager(World world) { World = world; }

        public World World { get; }

        public Entity CreateEntity(params ComponentType[] types)
        {
            var record = new EntityRecord { Version = 1, Alive = true };
            records.Add(record);
            var entity = new Entity { Index = records.Count - 1, Version = 1 };
            foreach (var type in types)
                AddComponent(entity, type);
            return entity;
        }

        public bool Exists(Entity entity) => Record(entity) != null;

        /// <summary>
        /// Unlike Unity, this stub does not destroy the entities listed in a LinkedEntityGroup
        /// buffer along with the entity. It also throws for an entity that is already gone. The
        /// destroyed record keeps its version, and its index is never handed out again.
        /// </summary>
        public void DestroyEntity(Entity entity)
        {
            var record = Record(entity) ?? throw new ArgumentException($"{entity} does not exist");
            record.Alive = false;
            record.Components.Clear();
        }

        /// <summary>Copies every component and buffer of the prefab onto a new entity, but its Prefab tag.</summary>
        public Entity Instantiate(Entity prefab)
        {
            // Only this one entity is copied, and any Entity fields in the copy still point where
            // the prefab's did. Unity also instantiates every entity in the prefab's
            // LinkedEntityGroup and remaps the references among them.
            var entity = CopyFrom(this, prefab);
            records[entity.Index].Components.Remove(typeof(Prefab));
            return entity;
        }

        /// <summary>Copies every component and buffer of an entity, of this world or another, onto a new entity.</summary>
        internal Entity CopyFrom(EntityManager source, Entity original)
        {
            var components = source.Existing(original).Components;
            var entity = CreateEntity();
            foreach (var pair in components)
                records[entity.Index].Components[pair.Key] = pair.Value.Clone();
            return entity;
        }

        public bool HasComponent<T>(Entity entity) => HasComponent(entity, typeof(T));

        public T GetComponentData<T>(Entity entity) => Box<T>(entity).Value;

        public void SetComponentData<T>(Entity entity, T value) => Box<T>(entity).Value = value;

        public bool AddComponent<T>(Entity entity) => AddComponent(entity, ComponentType.ReadWrite<T>());

        public bool AddComponent(Entity entity, ComponentType type)
        {
            var components = Existing(entity).Components;
            if (components.ContainsKey(type.Type))
                return false;
            var boxType = type.IsBuffer ? typeof(BufferBox<>) : typeof(ComponentBox<>);
            components[type.Type] = (IComponentBox)Activator.CreateInstance(boxType.MakeGenericType(type.Type));
            return true;
        }

        public bool AddComponentData<T>(Entity entity, T value)
        {
            var added = AddComponent<T>(entity);
            SetComponentData(entity, value);
            return added;
        }

        public DynamicBuffer<T> AddBuffer<T>(Entity entity) where T : struct, IBufferElementData
        {
            var buffer = new BufferBox<T>();
            Existing(entity).Components[typeof(T)] = buffer;
            return new DynamicBuffer<T>(buffer.Items);
        }

        public DynamicBuffer<T> GetBuffer<T>(Entity entity) where T : struct, IBufferElementData
        {
            var box = Existing(entity).Components.GetValueOrDefault(typeof(T)) as BufferBox<T>;
            if (box == null)
                throw new ArgumentException($"{entity} has no buffer {typeof(T).Name}");
            return new DynamicBuffer<T>(box.Items);
        }

        public EntityQuery CreateEntityQuery(params ComponentType[] types) => new EntityQuery(this, types.Select(t => t.Type), Array.Empty<Type>());

        public EntityQuery CreateEntityQuery(EntityQueryBuilder builder) => builder.Build(this);

        internal ComponentBox<T> Box<T>(Entity entity)
        {
            var components = Existing(entity).Components;
            if (components.GetValueOrDefault(typeof(T)) is ComponentBox<T> box)
                return box;
            throw new ArgumentException($"{entity} has no component {typeof(T).Name}");
        }

        internal IEnumerable<Entity> Matching(IReadOnlyCollection<Type> all, IReadOnlyCollection<Type> none)
        {
            for (int index = 1; index < records.Count; index++)
            {
                var record = records[index];
                // Only the Prefab tag hides an entity here. In Unity, a query also skips entities
                // tagged Disabled unless it asks for them.
                if (record.Alive && all.All(record.Components.ContainsKey) && !none.Any(record.Components.ContainsKey) && !record.Components.ContainsKey(typeof(Prefab)))
                    yield return new Entity { Index = index, Version = record.Version };
            }
        }

        internal IEnumerable<object> ComponentsOf(Entity entity) => Existing(entity).Components.Values.Select(box => box.Boxed).Where(value => value != null);

        private bool HasComponent(Entity entity, Type type) => Record(entity)?.Components.ContainsKey(type) ?? false;

        private EntityRecord Existing(Entity entity) => Record(entity) ?? throw new ArgumentException($"{entity} does not exist");

        private EntityRecord Record(Entity entity)
        {
            if (entity.Index <= 0 || entity.Index >= records.Count)
                return null;
            var record = records[entity.Index];
            return record.Alive && record.Version == entity.Version ? record : null;
        }
    }

    /// <summary>Copies entity references held in component values, so that entities made by a command
    /// buffer replace its placeholders (LinkedEntityGroup.Value, an RPC's entity fields) and an RPC's
    /// entity fields name the receiving world's ghosts.</summary>
    internal static class EntityRemap<T>
    {
        private static readonly FieldInfo[] EntityFields = typeof(T).IsValueType
            ? typeof(T).GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).Where(f => f.FieldType == typeof(Entity)).ToArray()
            : Array.Empty<FieldInfo>();

        public static T Apply(T value, Func<Entity, Entity> remap)
        {
            if (EntityFields.Length == 0)
                return value;
            object boxed = value;
            foreach (var field in EntityFields)
                field.SetValue(boxed, remap((Entity)field.GetValue(boxed)));
            return (T)boxed;
        }
    }
}
