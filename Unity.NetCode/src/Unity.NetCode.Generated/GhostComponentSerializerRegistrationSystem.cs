/*
 * Registers, once at system creation, the serialization strategies and serializers for
 * LocalTransform, AutoCommandTarget and PrespawnSceneLoaded in the singleton
 * GhostComponentSerializerCollectionData. The attributes create the system after the serializer
 * collection group and before DefaultVariantSystemGroup. All work happens in OnCreate, so OnUpdate
 * only switches the system off. Strategies, each naming a component and a variant hash, are added
 * first, then one serializer state per strategy in the same order.
 */
using Unity.Burst;
using Unity.Collections;
using Unity.Entities;
using Unity.Transforms;
using Unity_NetCode_Generated_Unity_NetCode;
using Unity_NetCode_Generated_Unity_Transforms;

namespace Unity.NetCode.Generated
{
    [BurstCompile]
    [UpdateInGroup(typeof(GhostComponentSerializerCollectionSystemGroup))]
    [CreateAfter(typeof(GhostComponentSerializerCollectionSystemGroup))]
    [CreateBefore(typeof(DefaultVariantSystemGroup))]
    [BakingVersion(true)]
    public partial struct GhostComponentSerializerRegistrationSystem : ISystem, IGhostComponentSerializerRegistration
    {
        /// <summary>
        /// Reads the collection singleton read-write through a temporary query; GetSingletonRW
        /// throws unless exactly one entity matches, so the singleton must exist when this runs.
        /// </summary>
        public void OnCreate(ref SystemState state)
        {
            // Both the builder and the query are declared with using var, so they are disposed
            // when OnCreate returns.
            using var componentCollectionBuilder = new EntityQueryBuilder(Allocator.Temp)
                .WithAllRW<GhostComponentSerializerCollectionData>();
            using var serializerCollection = state.EntityManager.CreateEntityQuery(componentCollectionBuilder);
            var collectionData = serializerCollection.GetSingletonRW<GhostComponentSerializerCollectionData>();
            // A ref to the component data, so the Add calls below change the singleton itself
            // rather than a copy.
            ref var serializers = ref collectionData.ValueRW;
            // Reused for every entry; each new initializer resets the fields it does not name to
            // their defaults, so a missing IsDefaultSerializer means zero rather than the previous
            // entry's value.
            ComponentTypeSerializationStrategy strategy;
            // Of the six LocalTransform variants only this one sets IsDefaultSerializer to 1,
            // giving LocalTransform exactly one default.
            strategy = new ComponentTypeSerializationStrategy { DisplayName = (FixedString64Bytes)"LocalTransform - TransformDefaultVariant", Component = ComponentType.ReadWrite<LocalTransform>(), Hash = 6907887384974514810, SelfIndex = -1, SerializerIndex = -1, PrefabType = GhostPrefabType.All, SendTypeOptimization = GhostSendType.AllClients, IsDefaultSerializer = 1 };
            serializers.AddSerializationStrategy(ref strategy);
            // The remaining LocalTransform variants share the component type and differ from each
            // other only in display name and hash.
            strategy = new ComponentTypeSerializationStrategy { DisplayName = (FixedString64Bytes)"LocalTransform - PositionOnlyVariant", Component = ComponentType.ReadWrite<LocalTransform>(), Hash = 18225908329647095764, SelfIndex = -1, SerializerIndex = -1, PrefabType = GhostPrefabType.All, SendTypeOptimization = GhostSendType.AllClients };
            serializers.AddSerializationStrategy(ref strategy);
            strategy = new ComponentTypeSerializationStrategy { DisplayName = (FixedString64Bytes)"LocalTransform - PositionRotationVariant", Component = ComponentType.ReadWrite<LocalTransform>(), Hash = 17312028693704544116, SelfIndex = -1, SerializerIndex = -1, PrefabType = GhostPrefabType.All, SendTypeOptimization = GhostSendType.AllClients };
            serializers.AddSerializationStrategy(ref strategy);
            strategy = new ComponentTypeSerializationStrategy { DisplayName = (FixedString64Bytes)"LocalTransform - PositionScaleVariant", Component = ComponentType.ReadWrite<LocalTransform>(), Hash = 0x9c6b5006f5dadc18, SelfIndex = -1, SerializerIndex = -1, PrefabType = GhostPrefabType.All, SendTypeOptimization = GhostSendType.AllClients };
            serializers.AddSerializationStrategy(ref strategy);
            strategy = new ComponentTypeSerializationStrategy { DisplayName = (FixedString64Bytes)"LocalTransform - RotationOnlyVariant", Component = ComponentType.ReadWrite<LocalTransform>(), Hash = 7796477309335575595, SelfIndex = -1, SerializerIndex = -1, PrefabType = GhostPrefabType.All, SendTypeOptimization = GhostSendType.AllClients };
            serializers.AddSerializationStrategy(ref strategy);
            strategy = new ComponentTypeSerializationStrategy { DisplayName = (FixedString64Bytes)"LocalTransform - RotationScaleVariant", Component = ComponentType.ReadWrite<LocalTransform>(), Hash = 9047104784138368255, SelfIndex = -1, SerializerIndex = -1, PrefabType = GhostPrefabType.All, SendTypeOptimization = GhostSendType.AllClients };
            serializers.AddSerializationStrategy(ref strategy);
            // AutoCommandTarget and PrespawnSceneLoaded each register one strategy, marked as
            // default, for all prefab types and all clients.
            strategy = new ComponentTypeSerializationStrategy { DisplayName = (FixedString64Bytes)"AutoCommandTarget", Component = ComponentType.ReadWrite<AutoCommandTarget>(), Hash = 243651038875383252, SelfIndex = -1, SerializerIndex = -1, PrefabType = GhostPrefabType.All, SendTypeOptimization = GhostSendType.AllClients, IsDefaultSerializer = 1 };
            serializers.AddSerializationStrategy(ref strategy);
            strategy = new ComponentTypeSerializationStrategy { DisplayName = (FixedString64Bytes)"PrespawnSceneLoaded", Component = ComponentType.ReadWrite<PrespawnSceneLoaded>(), Hash = 8334338724400524892, SelfIndex = -1, SerializerIndex = -1, PrefabType = GhostPrefabType.All, SendTypeOptimization = GhostSendType.AllClients, IsDefaultSerializer = 1 };
            serializers.AddSerializationStrategy(ref strategy);
            // Serializer states follow in the order of the strategies above, each built from the
            // SystemState passed in.
            serializers.AddSerializer(Unity_NetCode_Generated_Unity_Transforms_TransformDefaultVariantGhostComponentSerializer.GetState(ref state));
            serializers.AddSerializer(Unity_NetCode_Generated_Unity_Transforms_PositionOnlyVariantGhostComponentSerializer.GetState(ref state));
            serializers.AddSerializer(Unity_NetCode_Generated_Unity_Transforms_PositionRotationVariantGhostComponentSerializer.GetState(ref state));
            serializers.AddSerializer(Unity_NetCode_Generated_Unity_Transforms_PositionScaleVariantGhostComponentSerializer.GetState(ref state));
            serializers.AddSerializer(Unity_NetCode_Generated_Unity_Transforms_RotationOnlyVariantGhostComponentSerializer.GetState(ref state));
            serializers.AddSerializer(Unity_NetCode_Generated_Unity_Transforms_RotationScaleVariantGhostComponentSerializer.GetState(ref state));
            serializers.AddSerializer(Unity_NetCode_Generated_Unity_NetCode_AutoCommandTargetGhostComponentSerializer.GetState(ref state));
            serializers.AddSerializer(Unity_NetCode_Generated_Unity_NetCode_PrespawnSceneLoadedGhostComponentSerializer.GetState(ref state));
        }

        /// <summary>
        /// Turns the system off on its first update, since registration already ran in OnCreate.
        /// </summary>
        [BurstCompile]
        public void OnUpdate(ref SystemState state) => state.Enabled = false;
    }
}
