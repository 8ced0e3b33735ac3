/*
 * Registers, once at system creation, how the game's networked components are serialized. It finds
 * the single GhostComponentSerializerCollectionData entity and adds a serialization strategy for
 * each of eight component types. It then adds three generated ghost serializers and pairs three
 * input components with their InputBufferData buffers. Six strategies are flagged as input: three
 * components plus their buffer wrappers. ReplicatedPlayerSyncedData, ReplicatedAIPedAnimSynced and
 * Ped are the types given serializers. The attributes order creation after
 * GhostComponentSerializerCollectionSystemGroup and before DefaultVariantSystemGroup, and OnUpdate
 * only switches the system off, so all work happens in OnCreate.
 */
using Unity.Burst;
using Unity.Collections;
using Unity.Entities;
using Unity.NetCode;
namespace Assembly_CSharp.Generated
{
    [BurstCompile]
    [UpdateInGroup(typeof(GhostComponentSerializerCollectionSystemGroup))]
    [CreateAfter(typeof(GhostComponentSerializerCollectionSystemGroup))]
    [CreateBefore(typeof(DefaultVariantSystemGroup))]
    [BakingVersion(true)]
    public partial struct GhostComponentSerializerRegistrationSystem : ISystem, IGhostComponentSerializerRegistration
    {

        /// <summary>
        /// All registration runs here in a fixed order: strategies first, then serializers, then
        /// input pairings, each call writing into the same singleton.
        /// </summary>
        public void OnCreate(ref SystemState state)
        {
            // The builder and the query are declared with using var, so both are disposed when
            // OnCreate returns; the query only has to live long enough to fetch the singleton.
            using var componentCollectionBuilder = new EntityQueryBuilder(Allocator.Temp)
                .WithAllRW<GhostComponentSerializerCollectionData>();
            using var serializerCollection = state.EntityManager.CreateEntityQuery(componentCollectionBuilder);
            // GetSingletonRW requires exactly one entity with
            // GhostComponentSerializerCollectionData and throws with none or several; the
            // CreateAfter attribute places this system's creation after the collection group's.
            var collectionData = serializerCollection.GetSingletonRW<GhostComponentSerializerCollectionData>();
            // Binding ValueRW by ref makes every Add call below modify the singleton component
            // itself rather than a local copy.
            ref var serializers = ref collectionData.ValueRW;
            // One strategy variable is reused: each block replaces it entirely with a new
            // initializer before it is passed by ref to AddSerializationStrategy. Every entry
            // leaves SelfIndex and SerializerIndex at -1, and Hash is a fixed constant per entry
            // that is not derived anywhere in this code.
            ComponentTypeSerializationStrategy strategy;
            strategy = new ComponentTypeSerializationStrategy
            {
                DisplayName = (FixedString64Bytes)"ClientAuthTransform",
                Component = ComponentType.ReadWrite<ClientAuthTransform>(),
                Hash = 3837045347507381102,
                SelfIndex = -1,
                SerializerIndex = -1,
                PrefabType = GhostPrefabType.All,
                SendTypeOptimization = GhostSendType.AllClients,
                SendForChildEntities = 0,
                IsDefaultSerializer = 1,
                IsInputComponent = 1,
                IsInputBuffer = 0,
                IsTestVariant = 0,
                HasDontSupportPrefabOverridesAttribute = 0,
            };
            serializers.AddSerializationStrategy(ref strategy);
            // The InputBufferData wrapper of an input component gets its own strategy with the
            // same flags as the bare component, including IsInputComponent = 1 and IsInputBuffer =
            // 0.
            strategy = new ComponentTypeSerializationStrategy
            {
                DisplayName = (FixedString64Bytes)"Unity.NetCode.InputBufferData<ClientAuthTransform>",
                Component = ComponentType.ReadWrite<global::Unity.NetCode.InputBufferData<global::ClientAuthTransform>>(),
                Hash = 6898917373878706158,
                SelfIndex = -1,
                SerializerIndex = -1,
                PrefabType = GhostPrefabType.All,
                SendTypeOptimization = GhostSendType.AllClients,
                SendForChildEntities = 0,
                IsDefaultSerializer = 1,
                IsInputComponent = 1,
                IsInputBuffer = 0,
                IsTestVariant = 0,
                HasDontSupportPrefabOverridesAttribute = 0,
            };
            serializers.AddSerializationStrategy(ref strategy);
            strategy = new ComponentTypeSerializationStrategy
            {
                DisplayName = (FixedString64Bytes)"PlayerSyncedData",
                Component = ComponentType.ReadWrite<PlayerSyncedData>(),
                Hash = 301778189566708462,
                SelfIndex = -1,
                SerializerIndex = -1,
                PrefabType = GhostPrefabType.All,
                SendTypeOptimization = GhostSendType.AllClients,
                SendForChildEntities = 0,
                IsDefaultSerializer = 1,
                IsInputComponent = 1,
                IsInputBuffer = 0,
                IsTestVariant = 0,
                HasDontSupportPrefabOverridesAttribute = 0,
            };
            serializers.AddSerializationStrategy(ref strategy);
            strategy = new ComponentTypeSerializationStrategy
            {
                DisplayName = (FixedString64Bytes)"Unity.NetCode.InputBufferData<PlayerSyncedData>",
                Component = ComponentType.ReadWrite<global::Unity.NetCode.InputBufferData<PlayerSyncedData>>(),
                Hash = 14150866938643675886,
                SelfIndex = -1,
                SerializerIndex = -1,
                PrefabType = GhostPrefabType.All,
                SendTypeOptimization = GhostSendType.AllClients,
                SendForChildEntities = 0,
                IsDefaultSerializer = 1,
                IsInputComponent = 1,
                IsInputBuffer = 0,
                IsTestVariant = 0,
                HasDontSupportPrefabOverridesAttribute = 0,
            };
            serializers.AddSerializationStrategy(ref strategy);
            strategy = new ComponentTypeSerializationStrategy
            {
                DisplayName = (FixedString64Bytes)"AIPedAnimSynced",
                Component = ComponentType.ReadWrite<AIPedAnimSynced>(),
                Hash = 7962637288442985156,
                SelfIndex = -1,
                SerializerIndex = -1,
                PrefabType = GhostPrefabType.All,
                SendTypeOptimization = GhostSendType.AllClients,
                SendForChildEntities = 0,
                IsDefaultSerializer = 1,
                IsInputComponent = 1,
                IsInputBuffer = 0,
                IsTestVariant = 0,
                HasDontSupportPrefabOverridesAttribute = 0,
            };
            serializers.AddSerializationStrategy(ref strategy);
            strategy = new ComponentTypeSerializationStrategy
            {
                DisplayName = (FixedString64Bytes)"Unity.NetCode.InputBufferData<AIPedAnimSynced>",
                Component = ComponentType.ReadWrite<global::Unity.NetCode.InputBufferData<AIPedAnimSynced>>(),
                Hash = 1379345981087208060,
                SelfIndex = -1,
                SerializerIndex = -1,
                PrefabType = GhostPrefabType.All,
                SendTypeOptimization = GhostSendType.AllClients,
                SendForChildEntities = 0,
                IsDefaultSerializer = 1,
                IsInputComponent = 1,
                IsInputBuffer = 0,
                IsTestVariant = 0,
                HasDontSupportPrefabOverridesAttribute = 0,
            };
            serializers.AddSerializationStrategy(ref strategy);
            // The remaining three entries set IsInputComponent to 0, and they are exactly the
            // three types for which ghost serializers are added below.
            strategy = new ComponentTypeSerializationStrategy
            {
                DisplayName = (FixedString64Bytes)"ReplicatedPlayerSyncedData",
                Component = ComponentType.ReadWrite<ReplicatedPlayerSyncedData>(),
                Hash = 838833676633316444,
                SelfIndex = -1,
                SerializerIndex = -1,
                PrefabType = GhostPrefabType.All,
                SendTypeOptimization = GhostSendType.AllClients,
                SendForChildEntities = 0,
                IsDefaultSerializer = 1,
                IsInputComponent = 0,
                IsInputBuffer = 0,
                IsTestVariant = 0,
                HasDontSupportPrefabOverridesAttribute = 0,
            };
            serializers.AddSerializationStrategy(ref strategy);
            strategy = new ComponentTypeSerializationStrategy
            {
                DisplayName = (FixedString64Bytes)"ReplicatedAIPedAnimSynced",
                Component = ComponentType.ReadWrite<ReplicatedAIPedAnimSynced>(),
                Hash = 5359663063176717038,
                SelfIndex = -1,
                SerializerIndex = -1,
                PrefabType = GhostPrefabType.All,
                SendTypeOptimization = GhostSendType.AllClients,
                SendForChildEntities = 0,
                IsDefaultSerializer = 1,
                IsInputComponent = 0,
                IsInputBuffer = 0,
                IsTestVariant = 0,
                HasDontSupportPrefabOverridesAttribute = 0,
            };
            serializers.AddSerializationStrategy(ref strategy);
            strategy = new ComponentTypeSerializationStrategy
            {
                DisplayName = (FixedString64Bytes)"Ped",
                Component = ComponentType.ReadWrite<Ped>(),
                Hash = 6448340407254904798,
                SelfIndex = -1,
                SerializerIndex = -1,
                PrefabType = GhostPrefabType.All,
                SendTypeOptimization = GhostSendType.AllClients,
                SendForChildEntities = 0,
                IsDefaultSerializer = 1,
                IsInputComponent = 0,
                IsInputBuffer = 0,
                IsTestVariant = 0,
                HasDontSupportPrefabOverridesAttribute = 0,
            };
            serializers.AddSerializationStrategy(ref strategy);
            // Each GetState call builds serializer state from the system state. The three calls
            // match the three non-input strategies above; the input types receive no AddSerializer
            // call.
            serializers.AddSerializer(Assembly_CSharp_Generated.Assembly_CSharp_Generated_ReplicatedPlayerSyncedDataGhostComponentSerializer.GetState(ref state));
            serializers.AddSerializer(Assembly_CSharp_Generated.Assembly_CSharp_Generated_ReplicatedAIPedAnimSyncedGhostComponentSerializer.GetState(ref state));
            serializers.AddSerializer(Assembly_CSharp_Generated.Assembly_CSharp_Generated_PedGhostComponentSerializer.GetState(ref state));
            // Each pairing links a bare input component, given first, to its InputBufferData
            // wrapper, given second; both types were already registered as strategies above.
            serializers.AddInputComponent(ComponentType.ReadWrite<global::ClientAuthTransform>(), ComponentType.ReadWrite<global::Unity.NetCode.InputBufferData<global::ClientAuthTransform>>());
            serializers.AddInputComponent(ComponentType.ReadWrite<PlayerSyncedData>(), ComponentType.ReadWrite<global::Unity.NetCode.InputBufferData<PlayerSyncedData>>());
            serializers.AddInputComponent(ComponentType.ReadWrite<AIPedAnimSynced>(), ComponentType.ReadWrite<global::Unity.NetCode.InputBufferData<AIPedAnimSynced>>());
        }

        /// <summary>
        /// Disabling itself on the first update means OnUpdate has an effect at most once, and the
        /// system does no per-frame work after registration.
        /// </summary>
        [BurstCompile]
        public void OnUpdate(ref SystemState state) => state.Enabled = false;

    }
}
