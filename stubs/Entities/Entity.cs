// Stand-in for Unity.Entities (package com.unity.entities): entities, the prefab tag, component kinds and the
// component type handle.
using System;
using System.Reflection;

namespace Unity.Entities
{
    public struct Entity : IEquatable<Entity>
    {
        public int Index;
        public int Version;

        public static Entity Null => default;

        public static bool operator ==(Entity a, Entity b) => a.Index == b.Index && a.Version == b.Version;
        public static bool operator !=(Entity a, Entity b) => !(a == b);
        public bool Equals(Entity other) => this == other;
        public override bool Equals(object obj) => obj is Entity other && this == other;
        public override int GetHashCode() => HashCode.Combine(Index, Version);
        public override string ToString() => this == Null ? "Entity.Null" : $"Entity({Index}:{Version})";
    }

    public interface IQueryTypeParameter
    {
    }

    public interface IComponentData : IQueryTypeParameter
    {
    }

    public interface IBufferElementData
    {
    }

    public interface IAspect
    {
    }

    /// <summary>Links the entities that are destroyed with their owner (a connection's players).</summary>
    public struct LinkedEntityGroup : IBufferElementData
    {
        public Entity Value;
    }

    /// <summary>Marks a baked prefab: Instantiate leaves it off the copy, and queries skip it.</summary>
    public struct Prefab : IComponentData
    {
    }

    public struct ComponentType : IEquatable<ComponentType>
    {
        internal Type Type;

        public static ComponentType ReadWrite<T>() => new ComponentType { Type = typeof(T) };
        public static ComponentType ReadOnly<T>() => new ComponentType { Type = typeof(T) };

        public Type GetManagedType() => Type;

        /// <summary>A tag: a struct without instance fields.</summary>
        public bool IsZeroSized => Type.IsValueType && Type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).Length == 0;

        internal bool IsBuffer => typeof(IBufferElementData).IsAssignableFrom(Type);

        public bool Equals(ComponentType other) => Type == other.Type;
        public override bool Equals(object obj) => obj is ComponentType other && Equals(other);
        public override int GetHashCode() => Type?.GetHashCode() ?? 0;
        public override string ToString() => Type?.Name ?? "None";
    }
}
