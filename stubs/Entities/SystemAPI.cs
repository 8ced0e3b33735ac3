// Stand-in for Unity.Entities (package com.unity.entities): SystemAPI, on the world whose systems are
// updating. Query gives, for every entity with all the listed types (and the WithAll ones, and none of
// the WithNone ones), a reference into the stored value for RefRO/RefRW and a copy for a plain type.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace Unity.Entities
{
    public static class SystemAPI
    {
        private static EntityManager Manager => World.Updating.EntityManager;

        public static QueryEnumerable<T1> Query<T1>() => new QueryEnumerable<T1>(new QueryFilter(Manager, QueryItem<T1>.Type));

        public static QueryEnumerable<T1, T2> Query<T1, T2>() => new QueryEnumerable<T1, T2>(new QueryFilter(Manager, QueryItem<T1>.Type, QueryItem<T2>.Type));

        public static T GetSingleton<T>() => Singleton<T>().GetSingleton<T>();

        public static void SetSingleton<T>(T value) => Singleton<T>().SetSingleton(value);

        public static Entity GetSingletonEntity<T>() => Singleton<T>().GetSingletonEntity();

        public static bool TryGetSingleton<T>(out T value)
        {
            var query = Singleton<T>();
            var found = query.CalculateEntityCount() == 1;
            value = found ? query.GetSingleton<T>() : default;
            return found;
        }

        public static T GetComponent<T>(Entity entity) => Manager.GetComponentData<T>(entity);

        private static EntityQuery Singleton<T>() => Manager.CreateEntityQuery(ComponentType.ReadWrite<T>());
    }

    internal sealed class QueryFilter
    {
        private readonly EntityManager manager;
        private readonly List<Type> all;
        private readonly List<Type> none = new List<Type>();

        public QueryFilter(EntityManager manager, params Type[] types)
        {
            this.manager = manager;
            all = types.ToList();
        }

        public EntityManager Manager => manager;
        public void All(Type type) => all.Add(type);
        public void None(Type type) => none.Add(type);
        public List<Entity> Entities() => manager.Matching(all, none).ToList();
    }

    /// <summary>How a Query type parameter reads an entity: RefRO/RefRW of a component, or its value.</summary>
    internal static class QueryItem<T>
    {
        /// <summary>
        /// Only RefRO and RefRW are unwrapped to their component type. A DynamicBuffer or aspect
        /// type parameter is looked up as a component of that very type, so it matches no entity,
        /// while Unity's SystemAPI.Query supports both.
        /// </summary>
        public static readonly Type Type = typeof(T).IsGenericType && (typeof(T).GetGenericTypeDefinition() == typeof(RefRO<>) || typeof(T).GetGenericTypeDefinition() == typeof(RefRW<>))
            ? typeof(T).GetGenericArguments()[0]
            : typeof(T);

        private static readonly Func<EntityManager, Entity, T> read = Reader();

        public static T Get(EntityManager manager, Entity entity) => read(manager, entity);

        private static Func<EntityManager, Entity, T> Reader()
        {
            if (Type == typeof(T))
                return (manager, entity) => manager.GetComponentData<T>(entity);
            var box = typeof(EntityManager).GetMethod(nameof(EntityManager.Box), BindingFlags.Instance | BindingFlags.NonPublic).MakeGenericMethod(Type);
            var constructor = typeof(T).GetConstructors(BindingFlags.Instance | BindingFlags.NonPublic).Single();
            return (manager, entity) => (T)constructor.Invoke(new[] { box.Invoke(manager, new object[] { entity }) });
        }
    }

    public sealed class QueryEnumerable<T1> : IEnumerable<T1>
    {
        private readonly QueryFilter filter;

        internal QueryEnumerable(QueryFilter filter) { this.filter = filter; }

        public QueryEnumerable<T1> WithAll<TAll>() { filter.All(typeof(TAll)); return this; }
        public QueryEnumerable<T1> WithNone<TNone>() { filter.None(typeof(TNone)); return this; }
        public QueryEnumerableWithEntity<T1> WithEntityAccess() => new QueryEnumerableWithEntity<T1>(filter);

        /// <summary>
        /// The matching entities are listed when enumeration starts, so creating or destroying
        /// entities inside the loop neither upsets it nor throws. Unity forbids such structural
        /// changes inside a SystemAPI.Query loop.
        /// </summary>
        public IEnumerator<T1> GetEnumerator() => filter.Entities().Select(e => QueryItem<T1>.Get(filter.Manager, e)).GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    public sealed class QueryEnumerableWithEntity<T1> : IEnumerable<(T1, Entity)>
    {
        private readonly QueryFilter filter;

        internal QueryEnumerableWithEntity(QueryFilter filter) { this.filter = filter; }

        public QueryEnumerableWithEntity<T1> WithAll<TAll>() { filter.All(typeof(TAll)); return this; }
        public QueryEnumerableWithEntity<T1> WithNone<TNone>() { filter.None(typeof(TNone)); return this; }

        public IEnumerator<(T1, Entity)> GetEnumerator() => filter.Entities().Select(e => (QueryItem<T1>.Get(filter.Manager, e), e)).GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    public sealed class QueryEnumerable<T1, T2> : IEnumerable<(T1, T2)>
    {
        private readonly QueryFilter filter;

        internal QueryEnumerable(QueryFilter filter) { this.filter = filter; }

        public QueryEnumerable<T1, T2> WithAll<TAll>() { filter.All(typeof(TAll)); return this; }
        public QueryEnumerable<T1, T2> WithNone<TNone>() { filter.None(typeof(TNone)); return this; }
        public QueryEnumerableWithEntity<T1, T2> WithEntityAccess() => new QueryEnumerableWithEntity<T1, T2>(filter);

        public IEnumerator<(T1, T2)> GetEnumerator() =>
            filter.Entities().Select(e => (QueryItem<T1>.Get(filter.Manager, e), QueryItem<T2>.Get(filter.Manager, e))).GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    public sealed class QueryEnumerableWithEntity<T1, T2> : IEnumerable<(T1, T2, Entity)>
    {
        private readonly QueryFilter filter;

        internal QueryEnumerableWithEntity(QueryFilter filter) { this.filter = filter; }

        public QueryEnumerableWithEntity<T1, T2> WithAll<TAll>() { filter.All(typeof(TAll)); return this; }
        public QueryEnumerableWithEntity<T1, T2> WithNone<TNone>() { filter.None(typeof(TNone)); return this; }

        public IEnumerator<(T1, T2, Entity)> GetEnumerator() =>
            filter.Entities().Select(e => (QueryItem<T1>.Get(filter.Manager, e), QueryItem<T2>.Get(filter.Manager, e), e)).GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }
}
