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
        private readonly List<Action<EntityManager, Func<Entity, Entity>>> commands = new List<Action<EntityManager, Func<Entity, Entity>>>();
        private int placeholders;

        public EntityCommandBuffer(Allocator allocator) { }

        public Entity CreateEntity() => Placeholder((manager, remap) => manager.CreateEntity());

        public Entity Instantiate(Entity prefab) => Placeholder((manager, remap) => manager.Instantiate(remap(prefab)));

        public void DestroyEntity(Entity entity) => commands.Add((manager, remap) => manager.DestroyEntity(remap(entity)));

        public void AddComponent<T>(Entity entity) => commands.Add((manager, remap) => manager.AddComponent<T>(remap(entity)));

        public void AddComponent<T>(Entity entity, T component) =>
            commands.Add((manager, remap) => manager.AddComponentData(remap(entity), EntityRemap<T>.Apply(component, remap)));

        public void SetComponent<T>(Entity entity, T component) =>
            commands.Add((manager, remap) => manager.SetComponentData(remap(entity), EntityRemap<T>.Apply(component, remap)));

        public void AppendToBuffer<T>(Entity entity, T element) where T : struct, IBufferElementData =>
            commands.Add((manager, remap) => manager.GetBuffer<T>(remap(entity)).Add(EntityRemap<T>.Apply(element, remap)));

        public void Playback(EntityManager entityManager)
        {
            var created = new Dictionary<Entity, Entity>();
            Entity Remap(Entity entity) => created.TryGetValue(entity, out var real) ? real : entity;
            foreach (var command in commands)
            {
                // Commands that make an entity are recorded by Placeholder, which numbers them in order.
                if (command.Target is PlaceholderCommand maker)
                    created[maker.Placeholder] = maker.Make(entityManager, Remap);
                else
                    command(entityManager, Remap);
            }
        }

        public void Dispose() { }

        private Entity Placeholder(Func<EntityManager, Func<Entity, Entity>, Entity> make)
        {
            var entity = new Entity { Index = -(++placeholders), Version = 0 };
            commands.Add(new PlaceholderCommand { Placeholder = entity, Make = make }.Run);
            return entity;
        }

        private sealed class PlaceholderCommand
        {
            public Entity Placeholder;
            public Func<EntityManager, Func<Entity, Entity>, Entity> Make;

            public void Run(EntityManager manager, Func<Entity, Entity> remap) => Make(manager, remap);
        }
    }
}
