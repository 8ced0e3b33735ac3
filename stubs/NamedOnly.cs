// Stand-in for the types of Unity.Entities, Unity.Transforms and Unity.NetCode (packages
// com.unity.entities and com.unity.netcode) that the type registries only name: empty declarations, a
// struct where a registry reads one from a buffer, a class where it constructs one.

namespace Unity.Entities
{
    /// <summary>
    /// This type and the next are empty structs here, while Unity.Entities declares both as classes
    /// derived from EntityCommandBufferSystem, a managed system that plays back command buffers.
    /// </summary>
    public struct BeginSimulationEntityCommandBufferSystem { }
    public struct EndSimulationEntityCommandBufferSystem { }
    /// <summary>
    /// This group and the next three are empty structs here; in Unity.Entities each is a class
    /// derived from ComponentSystemGroup, which holds and updates child systems.
    /// </summary>
    public struct FixedStepSimulationSystemGroup { }
    public struct InitializationSystemGroup { }
    public struct LateSimulationSystemGroup { }
    public struct SimulationSystemGroup { }
    public struct UpdateWorldTimeSystem { }
}

namespace Unity.Transforms
{
    public struct LocalToWorldSystem { }
    /// <summary>
    /// An empty struct here; Unity.Transforms declares it as a class derived from
    /// ComponentSystemGroup.
    /// </summary>
    public struct TransformSystemGroup { }
}

namespace Unity.NetCode
{
    public struct ClientPopulatePrespawnedGhostsSystem { }
    public struct ClientPrespawnAckSystem { }
    public struct ClientServerTickRate { }
    public struct ClientServerTickRateRefreshRequest { }
    public struct ClientTickRate { }
    public struct ClientTrackLoadedPrespawnSections { }
    public struct CodeGhostPrefab { }
    public struct CommandDataInterpolationDelay { }
    public struct CommandReceiveClearSystem { }
    public struct CommandSendPacketSystem { }
    public struct CommandTarget { }
    public struct CommandTargetComponent { }
    public struct ConfigureClientWorldSystem { }
    public struct ConfigureServerWorldSystem { }
    public struct ConfigureThinClientWorldSystem { }
    public struct ConnectionApproved { }
    public struct ConnectionState { }
    public class CopyCommandBufferToInputSystemGroup { }
    public class CopyInputToCommandBufferSystemGroup { }
    public struct DefaultGhostSpawnClassificationSystem { }
    public struct DefaultSmoothingActionUserParams { }
    public class DefaultVariantSystemGroup { }
    public struct DisableAutomaticPrespawnSectionReporting { }
    public class DriverMigrationSystem { }
    public struct GameProtocolVersion { }
    public struct GhostChildEntity { }
    public struct GhostChildEntityComponent { }
    public struct GhostCleanup { }
    public struct GhostCollection { }
    public struct GhostCollectionComponentIndex { }
    public struct GhostCollectionComponentType { }
    public struct GhostCollectionCustomSerializers { }
    public struct GhostCollectionPrefab { }
    public struct GhostCollectionPrefabSerializer { }
    public struct GhostCollectionSystem { }
    public struct GhostComponent { }
    public struct GhostConnectionPosition { }
    public struct GhostCount { }
    public struct GhostDebugMeshBounds { }
    public struct GhostDespawnQueues { }
    public struct GhostDespawnSystem { }
    public struct GhostDistanceData { }
    public struct GhostDistancePartitionShared { }
    public struct GhostDistancePartitioningSystem { }
    public struct GhostGroup { }
    public struct GhostImportance { }
    public class GhostInputSystemGroup { }
    public struct GhostOwnerComponent { }
    public struct GhostOwnerPredictedSwitchingQueue { }
    public struct GhostPredictionDisableSimulateSystem { }
    public struct GhostPredictionEnableSimulateSystem { }
    public struct GhostPredictionGroupTickState { }
    public struct GhostPredictionHistoryState { }
    public struct GhostPredictionHistorySystem { }
    public struct GhostPredictionSmoothing { }
    public struct GhostPredictionSmoothingSystem { public struct SmoothingAction { } }
    public struct GhostPredictionSwitchingQueues { }
    public struct GhostPredictionSwitchingSystem { }
    public struct GhostPredictionSwitchingSystemForThinClient { }
    public struct GhostPrefabMetaData { }
    public struct GhostPrefabRuntimeStrip { }
    public struct GhostPrefabTracking { }
    public struct GhostReceiveSystem { }
    public struct GhostRelevancy { }
    public struct GhostSendSystem { }
    public struct GhostSendSystemData { }
    public class GhostSimulationSystemGroup { }
    public struct GhostSnapshotLastBackupTick { }
    public struct GhostSpawnBuffer { }
    public struct GhostSpawnClassificationSystem { }
    public class GhostSpawnClassificationSystemGroup { }
    public struct GhostSpawnQueue { }
    public struct GhostSpawnQueueComponent { }
    public struct GhostSpawnSystem { }
    public class GhostSpawnSystemGroup { }
    public struct GhostType { }
    public struct GhostTypeComponent { }
    public struct GhostTypePartition { }
    public struct GhostUpdateSystem { }
    public struct GhostUpdateVersion { }
    public struct IncomingCommandDataStreamBuffer { }
    public struct IncomingCommandDataStreamBufferComponent { }
    public struct IncomingRpcDataStreamBuffer { }
    public struct IncomingSnapshotDataStreamBuffer { }
    public struct IncomingSnapshotDataStreamBufferComponent { }
    public struct MigrationTicket { }
    public struct NetCodeConfig { }
    public struct NetCodeDebugConfig { }
    public struct NetDebug { }
    public struct NetDebugSystem { }
    public class NetworkGroupCommandBufferSystem { public struct Singleton { } }
    public struct NetworkIdComponent { }
    public struct NetworkProtocolVersion { }
    public class NetworkReceiveSystemGroup { }
    public struct NetworkSnapshotAck { }
    public struct NetworkSnapshotAckComponent { }
    public struct NetworkStreamConnectSystem { }
    public struct NetworkStreamDriver { }
    public struct NetworkStreamListenSystem { }
    public struct NetworkStreamReceiveSystem { }
    public struct NetworkStreamRequestConnect { }
    public struct NetworkStreamRequestDisconnect { }
    public struct NetworkStreamRequestListen { }
    public struct NetworkStreamRequestListenResult { }
    public struct NetworkStreamSnapshotTargetSize { }
    public struct NetworkTime { }
    public struct NetworkTimeSystem { }
    public struct NetworkTimeSystemData { }
    public struct OutgoingCommandDataStreamBuffer { }
    public struct OutgoingCommandDataStreamBufferComponent { }
    public struct OutgoingRpcDataStreamBuffer { }
    public struct OverrideAutomaticNetcodeBootstrap { }
    public struct PendingSpawnPlaceholder { }
    public struct PendingSpawnPlaceholderComponent { }
    public struct PreSerializedGhost { }
    public struct PreSpawnedGhostIndex { }
    public class PredictedFixedStepSimulationSystemGroup { }
    public struct PredictedGhostComponent { }
    public struct PredictedGhostSpawn { }
    public struct PredictedGhostSpawnList { }
    public struct PredictedGhostSpawnRequest { }
    public struct PredictedGhostSpawnRequestComponent { }
    public struct PredictedGhostSpawnSystem { }
    public class PredictedSimulationSystemGroup { }
    public struct PredictionSwitchingSmoothing { }
    public struct PrespawnGhostBaseline { }
    public struct PrespawnGhostIdRange { }
    public struct PrespawnGhostInitializationSystem { }
    public class PrespawnGhostSystemGroup { }
    public struct PrespawnSectionAck { }
    public struct PrespawnsSceneInitialized { }
    public struct PreviousServerTick { }
    public struct ReceiveRpcCommandRequestComponent { }
    public struct RequestProtocolVersionHandshake { }
    public struct RpcCollection { }
    public struct RpcSystem { public struct ProtocolVersionError { } }
    public struct RpcSystemErrors { }
    public struct SendRpcCommandRequestComponent { }
    public struct ServerApprovedConnection { }
    public struct ServerPopulatePrespawnedGhostsSystem { }
    public struct ServerPrespawnAckSystem { }
    public struct ServerRequestApprovalAfterHandshake { }
    public struct ServerTrackLoadedPrespawnSections { }
    public struct SharedGhostTypeComponent { }
    public struct SnapshotDataBuffer { }
    public struct SnapshotDynamicDataBuffer { }
    public struct SpawnedGhostEntityMap { }
    public struct SubSceneGhostComponentHash { }
    public struct SubScenePrespawnBaselineResolved { }
    public struct SubSceneWithGhostCleanup { }
    public struct SubSceneWithPrespawnGhosts { }
    public struct SwitchPredictionSmoothing { }
    public struct SwitchPredictionSmoothingSystem { }
    public class TransformDefaultVariantSystem { }
    public struct UnscaledClientTime { }
}

namespace Unity.NetCode.LowLevel
{
    public struct SnapshotDataLookupCache { }
    public struct SnapshotLookupCacheSystem { }
}

namespace Unity.NetCode
{
    /// <summary>
    /// Both generic types accept any type arguments and have no members here; Unity.NetCode
    /// constrains the first argument to input components and gives these types the logic that moves
    /// input between an input component and its command buffer.
    /// </summary>
    public struct ApplyCurrentInputBufferElementToInputDataSystem<TInputComponentData, TInputHelper> { }
    public struct CopyInputToCommandBufferSystem<TInputComponentData, TInputHelper> { }
}
