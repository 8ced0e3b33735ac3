// Stand-in for Unity.Entities (package com.unity.entities): the entity command buffer. Commands are
// recorded and played back in order; entities it creates or instantiates are placeholders until then,
// and after Playback every recorded reference to one (as target or inside a component value) is the
// real entity.
using System;
using System.Collections.Generic;
using Unity.Collections;

namespace Unity.Entities
{
    public sealed class EntityCommandBuffer : IDisposable
    {
        private readonly List<Action<EntityManager>> commands = new List<Action<EntityManager>>();
        private readonly Dictionary<Entity, Entity> created = new Dictionary<Entity, Entity>();
        private int placeholders;

        public EntityCommandBuffer(Allocator allocator) { }

        public Entity CreateEntity() => Placeholder(manager => manager.CreateEntity());

        public Entity Instantiate(Entity prefab) => Placeholder(manager => manager.Instantiate(Remap(prefab)));

        public void DestroyEntity(Entity entity) => commands.Add(manager => manager.DestroyEntity(Remap(entity)));

        public void AddComponent<T>(Entity entity) => commands.Add(manager => manager.AddComponent<T>(Remap(entity)));

        public void AddComponent<T>(Entity entity, T component) =>
            commands.Add(manager => manager.AddComponentData(Remap(entity), EntityRemap<T>.Apply(component, Remap)));

        public void SetComponent<T>(Entity entity, T component) =>
            commands.Add(manager => manager.SetComponentData(Remap(entity), EntityRemap<T>.Apply(component, Remap)));

        public void AppendToBuffer<T>(Entity entity, T element) where T : struct, IBufferElementData =>
            commands.Add(manager => manager.GetBuffer<T>(Remap(entity)).Add(EntityRemap<T>.Apply(element, Remap)));

        public void Playback(EntityManager entityManager)
        {
            created.Clear();
            foreach (var command in commands)
                command(entityManager);
        }

        public void Dispose() { }

        /// <summary>Records a command that makes an entity, and gives the placeholder that stands for it.</summary>
        private Entity Placeholder(Func<EntityManager, Entity> make)
        {
            var entity = new Entity { Index = -(++placeholders), Version = 0 };
            commands.Add(manager => created[entity] = make(manager));
            return entity;
        }

        /// <summary>The entity a placeholder became during Playback; any other entity as it is.</summary>
        private Entity Remap(Entity entity) => created.TryGetValue(entity, out var real) ? real : entity;
    }
}
