// Stand-in for Unity.Entities (package com.unity.entities): systems and their state, the world that
// creates and updates them, and the bootstrap that finds the project's systems.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Unity.Jobs;

namespace Unity.Entities
{
    public interface ISystem
    {
        void OnCreate(ref SystemState state) { }
        void OnUpdate(ref SystemState state) { }
    }

    public sealed class SystemState
    {
        private readonly List<EntityQuery> required = new List<EntityQuery>();

        internal SystemState(World world, Type systemType)
        {
            World = world;
            SystemType = systemType;
        }

        internal Type SystemType { get; }
        internal object System { get; set; }

        public World World { get; }
        public EntityManager EntityManager => World.EntityManager;
        public WorldUnmanaged WorldUnmanaged => World.Unmanaged;
        public bool Enabled { get; set; } = true;
        /// <summary>
        /// Never read or combined here: jobs scheduled through JobChunkExtensions have already
        /// finished by the time they return, so nothing waits on this handle.
        /// </summary>
        public JobHandle Dependency { get; set; }

        public void RequireForUpdate<T>() => required.Add(EntityManager.CreateEntityQuery(ComponentType.ReadOnly<T>()));
        public void RequireForUpdate(EntityQuery query) => required.Add(query);

        public EntityQuery GetEntityQuery(EntityQueryBuilder builder) => EntityManager.CreateEntityQuery(builder);
        public EntityQuery GetEntityQuery(params ComponentType[] types) => EntityManager.CreateEntityQuery(types);
        public ComponentLookup<T> GetComponentLookup<T>(bool isReadOnly = false) => new ComponentLookup<T>(EntityManager);
        public BufferTypeHandle<T> GetBufferTypeHandle<T>(bool isReadOnly = false) where T : struct, IBufferElementData => default;

        /// <summary>Whether OnUpdate runs: enabled, and every required type or query matches an entity.</summary>
        internal bool ShouldRun => Enabled && required.All(query => !query.IsEmpty);

        internal void Create()
        {
            var state = this;
            if (System is ISystem system)
                system.OnCreate(ref state);
            else
                ((SystemBase)System).Create(this);
        }

        internal void Update()
        {
            if (!ShouldRun)
                return;
            var state = this;
            if (System is ISystem system)
                system.OnUpdate(ref state);
            else
                ((SystemBase)System).Update();
        }
    }

    public abstract class SystemBase
    {
        private SystemState state;

        public EntityManager EntityManager => state.EntityManager;

        protected virtual void OnCreate() { }
        protected abstract void OnUpdate();

        protected void RequireForUpdate<T>() => state.RequireForUpdate<T>();

        internal void Create(SystemState systemState)
        {
            state = systemState;
            OnCreate();
        }

        internal void Update() => OnUpdate();
    }

    [Flags]
    public enum WorldFlags
    {
        None = 0,
        Live = 1,
        Game = 1 << 2 | Live,
        GameServer = 1 << 8 | Live,
        GameClient = 1 << 9 | Live,
        GameThinClient = 1 << 10 | Live,
    }

    public struct WorldUnmanaged
    {
        private readonly World world;

        internal WorldUnmanaged(World world) { this.world = world; }

        public WorldFlags Flags => world.Flags;

        public SystemState GetExistingSystemState<T>() => world.Systems.FirstOrDefault(s => s.SystemType == typeof(T));
    }

    public class World : IDisposable
    {
        [ThreadStatic] private static World updating;

        internal readonly List<SystemState> Systems = new List<SystemState>();

        public World(string name, WorldFlags flags = WorldFlags.Live)
        {
            Name = name;
            Flags = flags;
            EntityManager = new EntityManager(this);
        }

        public static World DefaultGameObjectInjectionWorld { get; set; }

        /// <summary>The world whose systems are updating: the one SystemAPI works on.</summary>
        internal static World Updating => updating ?? throw new InvalidOperationException("SystemAPI is only available while a world updates its systems");

        public string Name { get; }
        public WorldFlags Flags { get; }
        public EntityManager EntityManager { get; }
        public WorldUnmanaged Unmanaged => new WorldUnmanaged(this);

        /// <summary>Runs after the systems of each update: the netcode link sends what they queued.</summary>
        internal event Action<World> AfterUpdate;

        /// <summary>Creates the systems in the given order, each ISystem boxed once so that its fields live
        /// on, and runs their OnCreate.</summary>
        public void CreateSystems(IEnumerable<Type> systemTypes)
        {
            var previous = updating;
            updating = this;
            try
            {
                foreach (var type in systemTypes)
                {
                    var state = new SystemState(this, type) { System = Activator.CreateInstance(type, nonPublic: true) };
                    Systems.Add(state);
                    state.Create();
                }
            }
            finally
            {
                updating = previous;
            }
        }

        /// <summary>Updates every system in order; one whose update throws is logged to the console and the
        /// next one runs, as Unity logs and goes on.</summary>
        public void Update()
        {
            var previous = updating;
            updating = this;
            try
            {
                foreach (var system in Systems.ToList())
                {
                    try
                    {
                        system.Update();
                    }
                    catch (Exception exception)
                    {
                        Console.WriteLine($"{system.SystemType.Name}: {exception}");
                    }
                }
            }
            finally
            {
                updating = previous;
            }
            AfterUpdate?.Invoke(this);
        }

        /// <summary>
        /// Only the default-world reference is cleared here. Unity's World.Dispose also destroys
        /// every system, running its OnDestroy, and frees the world's entities.
        /// </summary>
        public void Dispose()
        {
            if (DefaultGameObjectInjectionWorld == this)
                DefaultGameObjectInjectionWorld = null;
        }
    }

    public static class DefaultWorldInitialization
    {
        private static List<Type> allSystems;

        /// <summary>Every non-generic ISystem and SystemBase of the assemblies that build on this stand-in
        /// (those beside it that reference it), whose WorldSystemFilter fits: its own, else its group's
        /// child default, else client and server. DisableAutoCreation keeps a system out.</summary>
        public static IReadOnlyList<Type> GetAllSystems(WorldSystemFilterFlags filter)
        {
            // Systems are ordered by full type name, and World.Update runs them in that flat
            // order. Unlike Unity, this stub builds no system groups and does not sort by
            // UpdateInGroup, UpdateBefore, UpdateAfter, OrderFirst or OrderLast. UpdateInGroup is
            // read only to find a filter.
            allSystems ??= ProjectAssemblies()
                .SelectMany(assembly => assembly.GetTypes())
                .Where(t => !t.IsAbstract && !t.IsGenericTypeDefinition && !t.ContainsGenericParameters)
                .Where(t => (t.IsValueType && typeof(ISystem).IsAssignableFrom(t)) || t.IsSubclassOf(typeof(SystemBase)))
                .Where(t => t.GetCustomAttribute<DisableAutoCreationAttribute>() == null)
                .OrderBy(t => t.FullName, StringComparer.Ordinal)
                .ToList();
            return allSystems.Where(t => (FilterOf(t) & filter) != 0).ToList();
        }

        private static WorldSystemFilterFlags FilterOf(Type system)
        {
            var own = system.GetCustomAttribute<WorldSystemFilterAttribute>();
            if (own != null)
                return own.FilterFlags;
            var group = system.GetCustomAttribute<UpdateInGroupAttribute>()?.GroupType.GetCustomAttribute<WorldSystemFilterAttribute>();
            if (group != null)
                return group.ChildDefaultFilterFlags;
            return WorldSystemFilterFlags.ClientSimulation | WorldSystemFilterFlags.ServerSimulation;
        }

        private static IEnumerable<Assembly> ProjectAssemblies()
        {
            var standIn = typeof(World).Assembly.GetName().Name;
            foreach (var path in System.IO.Directory.GetFiles(AppContext.BaseDirectory, "*.dll"))
            {
                AssemblyName name;
                try { name = AssemblyName.GetAssemblyName(path); }
                catch (BadImageFormatException) { continue; }
                var assembly = Assembly.Load(name);
                if (assembly.GetReferencedAssemblies().Any(r => r.Name == standIn))
                    yield return assembly;
            }
        }
    }
}
