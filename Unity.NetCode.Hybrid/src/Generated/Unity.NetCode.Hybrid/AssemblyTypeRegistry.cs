/*
 * Turns numeric component type indices and system Type objects into concrete results. It can
 * rebuild a boxed component value from raw memory, return the attribute set that places a system
 * in a world and in the update order, or construct a system object. The three static methods share
 * no mutable state and need no particular call order. Each one is a flat dispatch table keyed by
 * an integer switch or by a chain of exact Type comparisons. Each throws instead of returning null
 * when the key matches no entry, and each call allocates a fresh result, so nothing returned is
 * shared between callers.
 */
using System;
using System.Runtime.CompilerServices;
using UnityEngine.Scripting;
using Unity.Assertions;
using Unity.Burst;
using Unity.Entities;
using Unity.Entities.LowLevel.Unsafe;
using Unity.Collections;
using Unity.Networking.Transport;

namespace Unity.Entities.CodeGeneratedRegistry
{
    /// <summary>
    /// The Preserve attribute from UnityEngine.Scripting tells the managed code stripper to keep
    /// this class and its members even when no code path references them directly, so the static
    /// lookups stay callable in stripped player builds.
    /// </summary>
    [Preserve]
    public class AssemblyTypeRegistry
    {
        /// <summary>
        /// Shared registry reference. Because the field is static readonly, it can only be assigned
        /// during type initialization, and every caller reads the same reference afterward.
        /// </summary>
        public static readonly TypeRegistry TypeRegistry;

        /// <summary>
        /// Rebuilds one component value from raw memory. The caller must pass a non-null buffer
        /// that covers at least the size of the struct selected by typeIndexNoFlags, with its bytes
        /// laid out as that struct. The index must already have any flag bits removed, because only
        /// the plain values 0 to 129 are matched. The result is a boxed copy, so the buffer can be
        /// reused or released as soon as the call returns without affecting the returned object.
        /// </summary>
        public static unsafe object ConstructComponentFromBuffer(void* buffer, int typeIndexNoFlags)
        {
            // Each of the 130 arms casts buffer to a pointer to one struct type, dereferences it
            // to copy the value out, and returns that copy boxed as object. No two arms share an
            // index, so the index alone decides how the bytes are read.
            switch(typeIndexNoFlags)
            {
                // Indices 0 and 1 are the only entries whose types sit outside the Unity.NetCode
                // namespace tree. All later indices name types under Unity.NetCode, including its
                // LowLevel sub-namespaces.
                case 0:
                    return *((Unity_NetCode_Generated_Unity_NetCode.Unity_NetCode_Generated_Unity_NetCode_StartStreamingSceneGhostsSerializer*)buffer);
                // C# allows a pointer cast like this only for unmanaged structs, so every type in
                // this switch holds no managed references. If a listed type gained a class-typed
                // field, its arm here would no longer compile.
                case 1:
                    return *((Unity_NetCode_Generated_Unity_NetCode.Unity_NetCode_Generated_Unity_NetCode_StopStreamingSceneGhostsSerializer*)buffer);
                // Example: typeIndexNoFlags 2 reads sizeof(ClientServerTickRate) bytes at buffer
                // as a ClientServerTickRate and boxes the copy. If 2 were passed for memory that
                // actually holds a ClientTickRate (index 4), the bytes would be interpreted with
                // the ClientServerTickRate layout instead.
                case 2:
                    return *((Unity.NetCode.ClientServerTickRate*)buffer);
                case 3:
                    return *((Unity.NetCode.ClientServerTickRateRefreshRequest*)buffer);
                case 4:
                    return *((Unity.NetCode.ClientTickRate*)buffer);
                case 5:
                    return *((Unity.NetCode.OverrideAutomaticNetcodeBootstrap*)buffer);
                case 6:
                    return *((Unity.NetCode.AutoCommandTarget*)buffer);
                case 7:
                    return *((Unity.NetCode.CommandDataInterpolationDelay*)buffer);
                case 8:
                    return *((Unity.NetCode.UniqueInputTickMap*)buffer);
                case 9:
                    return *((Unity.NetCode.CommandTargetComponent*)buffer);
                case 10:
                    return *((Unity.NetCode.CommandTarget*)buffer);
                case 11:
                    return *((Unity.NetCode.MigrationTicket*)buffer);
                // Nested types such as NetworkGroupCommandBufferSystem.Singleton are named through
                // their declaring type. Moving or renaming the outer type therefore changes this
                // arm as well as the nested type's own code.
                case 12:
                    return *((Unity.NetCode.NetworkGroupCommandBufferSystem.Singleton*)buffer);
                // NetworkIdComponent at 13 and NetworkId at 14 each have their own index. The
                // index must name the exact type stored in the buffer even where two type names
                // look alike.
                case 13:
                    return *((Unity.NetCode.NetworkIdComponent*)buffer);
                case 14:
                    return *((Unity.NetCode.NetworkId*)buffer);
                case 15:
                    return *((Unity.NetCode.ServerApprovedConnection*)buffer);
                case 16:
                    return *((Unity.NetCode.NetworkProtocolVersion*)buffer);
                case 17:
                    return *((Unity.NetCode.GameProtocolVersion*)buffer);
                case 18:
                    return *((Unity.NetCode.RequestProtocolVersionHandshake*)buffer);
                case 19:
                    return *((Unity.NetCode.ServerRequestApprovalAfterHandshake*)buffer);
                case 20:
                    return *((Unity.NetCode.NetworkSnapshotAckComponent*)buffer);
                case 21:
                    return *((Unity.NetCode.NetworkSnapshotAck*)buffer);
                case 22:
                    return *((Unity.NetCode.NetworkStreamConnection*)buffer);
                case 23:
                    return *((Unity.NetCode.NetworkStreamInGame*)buffer);
                case 24:
                    return *((Unity.NetCode.ConnectionApproved*)buffer);
                case 25:
                    return *((Unity.NetCode.NetworkStreamSnapshotTargetSize*)buffer);
                case 26:
                    return *((Unity.NetCode.ConnectionState*)buffer);
                case 27:
                    return *((Unity.NetCode.NetworkStreamRequestDisconnect*)buffer);
                // The connection request types at 27 to 30 are read like any other entry: the
                // switch copies whatever bytes are present without checking that they are valid
                // for the type.
                case 28:
                    return *((Unity.NetCode.NetworkStreamRequestConnect*)buffer);
                case 29:
                    return *((Unity.NetCode.NetworkStreamRequestListen*)buffer);
                case 30:
                    return *((Unity.NetCode.NetworkStreamRequestListenResult*)buffer);
                case 31:
                    return *((Unity.NetCode.IncomingCommandDataStreamBufferComponent*)buffer);
                case 32:
                    return *((Unity.NetCode.OutgoingCommandDataStreamBufferComponent*)buffer);
                case 33:
                    return *((Unity.NetCode.IncomingSnapshotDataStreamBufferComponent*)buffer);
                // Stream buffer types appear in component-named and plain-named forms at 31 to 36.
                // Each form has a distinct index, so swapping 33 and 36 would read the bytes under
                // a different declared type even if the layouts matched.
                case 34:
                    return *((Unity.NetCode.IncomingCommandDataStreamBuffer*)buffer);
                case 35:
                    return *((Unity.NetCode.OutgoingCommandDataStreamBuffer*)buffer);
                case 36:
                    return *((Unity.NetCode.IncomingSnapshotDataStreamBuffer*)buffer);
                case 37:
                    return *((Unity.NetCode.NetworkStreamDriver*)buffer);
                case 38:
                    return *((Unity.NetCode.GhostDebugMeshBounds*)buffer);
                case 39:
                    return *((Unity.NetCode.NetCodeDebugConfig*)buffer);
                case 40:
                    return *((Unity.NetCode.EnablePacketLogging*)buffer);
                case 41:
                    return *((Unity.NetCode.NetDebug*)buffer);
                case 42:
                    return *((Unity.NetCode.NetCodeConfig*)buffer);
                case 43:
                    return *((Unity.NetCode.NetworkTime*)buffer);
                case 44:
                    return *((Unity.NetCode.UnscaledClientTime*)buffer);
                case 45:
                    return *((Unity.NetCode.NetworkTimeSystemData*)buffer);
                case 46:
                    return *((Unity.NetCode.PreviousServerTick*)buffer);
                case 47:
                    return *((Unity.NetCode.RpcCollection*)buffer);
                case 48:
                    return *((Unity.NetCode.SendRpcCommandRequestComponent*)buffer);
                case 49:
                    return *((Unity.NetCode.ReceiveRpcCommandRequestComponent*)buffer);
                case 50:
                    return *((Unity.NetCode.SendRpcCommandRequest*)buffer);
                case 51:
                    return *((Unity.NetCode.ReceiveRpcCommandRequest*)buffer);
                case 52:
                    return *((Unity.NetCode.OutgoingRpcDataStreamBuffer*)buffer);
                case 53:
                    return *((Unity.NetCode.IncomingRpcDataStreamBuffer*)buffer);
                case 54:
                    return *((Unity.NetCode.RpcSystem.ProtocolVersionError*)buffer);
                case 55:
                    return *((Unity.NetCode.DefaultSmoothingActionUserParams*)buffer);
                case 56:
                    return *((Unity.NetCode.GhostPrefabMetaData*)buffer);
                case 57:
                    return *((Unity.NetCode.GhostPrefabRuntimeStrip*)buffer);
                case 58:
                    return *((Unity.NetCode.GhostPrefabTracking*)buffer);
                case 59:
                    return *((Unity.NetCode.GhostCollection*)buffer);
                case 60:
                    return *((Unity.NetCode.GhostCollectionPrefab*)buffer);
                case 61:
                    return *((Unity.NetCode.GhostCollectionPrefabSerializer*)buffer);
                case 62:
                    return *((Unity.NetCode.GhostCollectionComponentType*)buffer);
                case 63:
                    return *((Unity.NetCode.GhostCollectionComponentIndex*)buffer);
                case 64:
                    return *((Unity.NetCode.GhostCollectionCustomSerializers*)buffer);
                case 65:
                    return *((Unity.NetCode.CodeGhostPrefab*)buffer);
                case 66:
                    return *((Unity.NetCode.GhostComponent*)buffer);
                case 67:
                    return *((Unity.NetCode.GhostChildEntityComponent*)buffer);
                case 68:
                    return *((Unity.NetCode.GhostTypeComponent*)buffer);
                case 69:
                    return *((Unity.NetCode.SharedGhostTypeComponent*)buffer);
                case 70:
                    return *((Unity.NetCode.PredictedGhostComponent*)buffer);
                case 71:
                    return *((Unity.NetCode.PredictedGhostSpawnRequestComponent*)buffer);
                case 72:
                    return *((Unity.NetCode.PendingSpawnPlaceholderComponent*)buffer);
                case 73:
                    return *((Unity.NetCode.GhostInstance*)buffer);
                case 74:
                    return *((Unity.NetCode.GhostChildEntity*)buffer);
                case 75:
                    return *((Unity.NetCode.GhostType*)buffer);
                case 76:
                    return *((Unity.NetCode.GhostTypePartition*)buffer);
                case 77:
                    return *((Unity.NetCode.PredictedGhost*)buffer);
                case 78:
                    return *((Unity.NetCode.PredictedGhostSpawnRequest*)buffer);
                case 79:
                    return *((Unity.NetCode.PendingSpawnPlaceholder*)buffer);
                // Another nested type, reached through
                // GhostComponentSerializerCollectionSystemGroup. Like every arm, it only copies
                // bytes and never runs a constructor, so any field initializers in the type play
                // no part in the result.
                case 80:
                    return *((Unity.NetCode.GhostComponentSerializerCollectionSystemGroup.NeverCreatedSingleton*)buffer);
                case 81:
                    return *((Unity.NetCode.GhostComponentSerializerCollectionData*)buffer);
                case 82:
                    return *((Unity.NetCode.GhostCount*)buffer);
                case 83:
                    return *((Unity.NetCode.GhostDespawnQueues*)buffer);
                case 84:
                    return *((Unity.NetCode.GhostConnectionPosition*)buffer);
                case 85:
                    return *((Unity.NetCode.GhostDistanceData*)buffer);
                case 86:
                    return *((Unity.NetCode.GhostDistancePartitionShared*)buffer);
                case 87:
                    return *((Unity.NetCode.GhostGroup*)buffer);
                case 88:
                    return *((Unity.NetCode.GhostImportance*)buffer);
                case 89:
                    return *((Unity.NetCode.GhostOwnerComponent*)buffer);
                case 90:
                    return *((Unity.NetCode.GhostOwner*)buffer);
                case 91:
                    return *((Unity.NetCode.GhostOwnerIsLocal*)buffer);
                case 92:
                    return *((Unity.NetCode.GhostSnapshotLastBackupTick*)buffer);
                case 93:
                    return *((Unity.NetCode.GhostPredictionHistoryState*)buffer);
                case 94:
                    return *((Unity.NetCode.GhostPredictionSmoothing*)buffer);
                case 95:
                    return *((Unity.NetCode.GhostPredictionSmoothingSystem.SmoothingAction*)buffer);
                case 96:
                    return *((Unity.NetCode.GhostPredictionSwitchingQueues*)buffer);
                case 97:
                    return *((Unity.NetCode.PredictionSwitchingSmoothing*)buffer);
                case 98:
                    return *((Unity.NetCode.GhostOwnerPredictedSwitchingQueue*)buffer);
                case 99:
                    return *((Unity.NetCode.PreSerializedGhost*)buffer);
                case 100:
                    return *((Unity.NetCode.GhostRelevancy*)buffer);
                case 101:
                    return *((Unity.NetCode.GhostCleanup*)buffer);
                case 102:
                    return *((Unity.NetCode.GhostSendSystemData*)buffer);
                case 103:
                    return *((Unity.NetCode.GhostSpawnQueueComponent*)buffer);
                case 104:
                    return *((Unity.NetCode.GhostSpawnQueue*)buffer);
                case 105:
                    return *((Unity.NetCode.GhostSpawnBuffer*)buffer);
                case 106:
                    return *((Unity.NetCode.GhostPredictionGroupTickState*)buffer);
                case 107:
                    return *((Unity.NetCode.PredictedGhostSpawnList*)buffer);
                case 108:
                    return *((Unity.NetCode.PredictedGhostSpawn*)buffer);
                case 109:
                    return *((Unity.NetCode.StartStreamingSceneGhosts*)buffer);
                case 110:
                    return *((Unity.NetCode.StopStreamingSceneGhosts*)buffer);
                case 111:
                    return *((Unity.NetCode.DisableAutomaticPrespawnSectionReporting*)buffer);
                case 112:
                    return *((Unity.NetCode.SubSceneGhostComponentHash*)buffer);
                case 113:
                    return *((Unity.NetCode.PreSpawnedGhostIndex*)buffer);
                case 114:
                    return *((Unity.NetCode.PrespawnsSceneInitialized*)buffer);
                case 115:
                    return *((Unity.NetCode.SubSceneWithPrespawnGhosts*)buffer);
                case 116:
                    return *((Unity.NetCode.SubScenePrespawnBaselineResolved*)buffer);
                case 117:
                    return *((Unity.NetCode.PrespawnGhostBaseline*)buffer);
                case 118:
                    return *((Unity.NetCode.PrespawnSceneLoaded*)buffer);
                case 119:
                    return *((Unity.NetCode.PrespawnGhostIdRange*)buffer);
                case 120:
                    return *((Unity.NetCode.SubSceneWithGhostCleanup*)buffer);
                case 121:
                    return *((Unity.NetCode.PrespawnSectionAck*)buffer);
                case 122:
                    return *((Unity.NetCode.SnapshotData*)buffer);
                case 123:
                    return *((Unity.NetCode.SnapshotDataBuffer*)buffer);
                case 124:
                    return *((Unity.NetCode.SnapshotDynamicDataBuffer*)buffer);
                case 125:
                    return *((Unity.NetCode.GhostUpdateVersion*)buffer);
                case 126:
                    return *((Unity.NetCode.SpawnedGhostEntityMap*)buffer);
                case 127:
                    return *((Unity.NetCode.SwitchPredictionSmoothing*)buffer);
                // Indices 128 and 129 are the largest handled and reach into the LowLevel
                // namespaces. Any index above 129, or any negative index, matches no arm and falls
                // through to the exception below.
                case 128:
                    return *((Unity.NetCode.LowLevel.SnapshotDataLookupCache*)buffer);
                case 129:
                    return *((Unity.NetCode.LowLevel.Unsafe.GhostComponentSerializer.State*)buffer);
            }
            // Reached only when no arm matched, so callers never receive null from this method. An
            // unknown index surfaces as NotSupportedException carrying this fixed message.
            throw new System.NotSupportedException("FATAL: Tried to construct a type that is unknown to the StaticTypeRegistry");
        }

        /// <summary>
        /// Returns the attribute set for one system type by comparing systemType against each
        /// listed type in turn; the first equal Type returns. Equality is on the exact Type, so a
        /// subclass of a listed type gets no entry. A null systemType equals none of them and
        /// reaches the ArgumentException at the end. No type is tested twice, so the order of the
        /// tests does not change any result. Each call builds a new array of new attribute
        /// instances, so a caller may modify the result without affecting later calls.
        /// </summary>
        public static Attribute[] GetSystemAttributes(Type systemType)
        {
            // The two RPC command request systems here carry identical sets. They update inside
            // RpcCommandRequestSystemGroup and are created after RpcSystem. CreateAfter only
            // orders creation within one world; their update timing comes from that group, which
            // runs before RpcSystem.
            if (systemType == typeof(Unity_NetCode_Generated_Unity_NetCode.Unity_NetCode_Generated_Unity_NetCode_StartStreamingSceneGhostsRpcCommandRequestSystem))
                return new Attribute[]{
                    new System.Runtime.CompilerServices.CompilerGeneratedAttribute(),
                    new UpdateInGroupAttribute(typeof(Unity.NetCode.RpcCommandRequestSystemGroup)),
                    new CreateAfterAttribute(typeof(Unity.NetCode.RpcSystem)),
                    new global::Unity.Burst.BurstCompileAttribute()};
            if (systemType == typeof(Unity_NetCode_Generated_Unity_NetCode.Unity_NetCode_Generated_Unity_NetCode_StopStreamingSceneGhostsRpcCommandRequestSystem))
                return new Attribute[]{
                    new System.Runtime.CompilerServices.CompilerGeneratedAttribute(),
                    new UpdateInGroupAttribute(typeof(Unity.NetCode.RpcCommandRequestSystemGroup)),
                    new CreateAfterAttribute(typeof(Unity.NetCode.RpcSystem)),
                    new global::Unity.Burst.BurstCompileAttribute()};
            // BakingSystem in the filter puts DefaultVariantSystemGroup in baking worlds as well
            // as client, server and thin client simulation worlds. Several other systems order
            // their creation around this group, so changing its filter can leave those
            // CreateBefore and CreateAfter targets absent from a world.
            if (systemType == typeof(Unity.NetCode.DefaultVariantSystemGroup))
                return new Attribute[]{
                    new WorldSystemFilterAttribute(WorldSystemFilterFlags.ClientSimulation | WorldSystemFilterFlags.ServerSimulation | WorldSystemFilterFlags.ThinClientSimulation | WorldSystemFilterFlags.BakingSystem),
                    new System.Runtime.CompilerServices.CompilerGeneratedAttribute()};
            // The three Configure systems each target exactly one kind of world: server, client or
            // thin client. Each is created after NetworkStreamReceiveSystem, and none of the three
            // carries an UpdateInGroup entry.
            if (systemType == typeof(Unity.NetCode.ConfigureServerWorldSystem))
                return new Attribute[]{
                    new WorldSystemFilterAttribute(global::Unity.Entities.WorldSystemFilterFlags.ServerSimulation),
                    new CreateAfterAttribute(typeof(Unity.NetCode.NetworkStreamReceiveSystem)),
                    new System.Runtime.CompilerServices.CompilerGeneratedAttribute()};
            if (systemType == typeof(Unity.NetCode.ConfigureClientWorldSystem))
                return new Attribute[]{
                    new WorldSystemFilterAttribute(global::Unity.Entities.WorldSystemFilterFlags.ClientSimulation),
                    new CreateAfterAttribute(typeof(Unity.NetCode.NetworkStreamReceiveSystem)),
                    new System.Runtime.CompilerServices.CompilerGeneratedAttribute()};
            if (systemType == typeof(Unity.NetCode.ConfigureThinClientWorldSystem))
                return new Attribute[]{
                    new WorldSystemFilterAttribute(global::Unity.Entities.WorldSystemFilterFlags.ThinClientSimulation),
                    new CreateAfterAttribute(typeof(Unity.NetCode.NetworkStreamReceiveSystem)),
                    new System.Runtime.CompilerServices.CompilerGeneratedAttribute()};
            // The second WorldSystemFilter argument sets the default filter for systems placed in
            // this group. Here both arguments are ServerSimulation, so a child system with no
            // filter of its own exists only in server worlds. Inside NetworkReceiveSystemGroup the
            // group runs after NetworkStreamReceiveSystem.
            if (systemType == typeof(Unity.NetCode.CommandReceiveSystemGroup))
                return new Attribute[]{
                    new WorldSystemFilterAttribute(WorldSystemFilterFlags.ServerSimulation, WorldSystemFilterFlags.ServerSimulation),
                    new UpdateInGroupAttribute(typeof(Unity.NetCode.NetworkReceiveSystemGroup)),
                    new UpdateAfterAttribute(typeof(Unity.NetCode.NetworkStreamReceiveSystem))};
            // OrderLast makes this system the final update in CommandReceiveSystemGroup.
            // RequireMatchingQueriesForUpdate skips its update on frames when none of its queries
            // matches any entity.
            if (systemType == typeof(Unity.NetCode.CommandReceiveClearSystem))
                return new Attribute[]{
                    new global::Unity.Entities.RequireMatchingQueriesForUpdateAttribute(),
                    new UpdateInGroupAttribute(typeof(Unity.NetCode.CommandReceiveSystemGroup)) { OrderLast = true },
                    new Unity.Burst.BurstCompileAttribute(),
                    new System.Runtime.CompilerServices.CompilerGeneratedAttribute()};
            // The group exists in client, presentation and thin client worlds, but its child
            // default is only ClientSimulation plus Presentation. A child system with no filter of
            // its own therefore lands in client worlds but is left out of thin client worlds, even
            // though the group itself is present there.
            if (systemType == typeof(Unity.NetCode.GhostInputSystemGroup))
                return new Attribute[]{
                    new WorldSystemFilterAttribute(WorldSystemFilterFlags.ClientSimulation | WorldSystemFilterFlags.Presentation | WorldSystemFilterFlags.ThinClientSimulation, WorldSystemFilterFlags.ClientSimulation | WorldSystemFilterFlags.Presentation),
                    new UpdateInGroupAttribute(typeof(Unity.NetCode.GhostSimulationSystemGroup))};
            // OrderLast places this group at the end of GhostInputSystemGroup. Its child default
            // is ClientSimulation alone, so unfiltered children skip thin client worlds even
            // though the group also runs in ThinClientSimulation.
            if (systemType == typeof(Unity.NetCode.CopyInputToCommandBufferSystemGroup))
                return new Attribute[]{
                    new WorldSystemFilterAttribute(global::Unity.Entities.WorldSystemFilterFlags.ClientSimulation | WorldSystemFilterFlags.ThinClientSimulation, WorldSystemFilterFlags.ClientSimulation),
                    new UpdateInGroupAttribute(typeof(Unity.NetCode.GhostInputSystemGroup)) { OrderLast = true }};
            // OrderFirst puts this group at the start of PredictedSimulationSystemGroup, in both
            // client and server worlds. Anything added to it therefore runs before the rest of the
            // predicted systems in that group.
            if (systemType == typeof(Unity.NetCode.CopyCommandBufferToInputSystemGroup))
                return new Attribute[]{
                    new WorldSystemFilterAttribute(global::Unity.Entities.WorldSystemFilterFlags.ClientSimulation | WorldSystemFilterFlags.ServerSimulation, WorldSystemFilterFlags.ClientSimulation | WorldSystemFilterFlags.ServerSimulation),
                    new UpdateInGroupAttribute(typeof(Unity.NetCode.PredictedSimulationSystemGroup)) { OrderFirst = true }};
            // Client-only group, with an identical child default, that runs in
            // GhostSimulationSystemGroup after GhostInputSystemGroup has finished.
            if (systemType == typeof(Unity.NetCode.CompareCommandSystemGroup))
                return new Attribute[]{
                    new WorldSystemFilterAttribute(WorldSystemFilterFlags.ClientSimulation, WorldSystemFilterFlags.ClientSimulation),
                    new UpdateInGroupAttribute(typeof(Unity.NetCode.GhostSimulationSystemGroup)),
                    new UpdateAfterAttribute(typeof(Unity.NetCode.GhostInputSystemGroup))};
            // CommandSendSystemGroup runs after both GhostInputSystemGroup and GhostReceiveSystem
            // inside GhostSimulationSystemGroup. Removing either UpdateAfter lets the group run
            // before one of them within that frame.
            if (systemType == typeof(Unity.NetCode.CommandSendSystemGroup))
                return new Attribute[]{
                    new WorldSystemFilterAttribute(WorldSystemFilterFlags.ClientSimulation | WorldSystemFilterFlags.ThinClientSimulation, WorldSystemFilterFlags.ClientSimulation | WorldSystemFilterFlags.ThinClientSimulation),
                    new UpdateInGroupAttribute(typeof(Unity.NetCode.GhostSimulationSystemGroup)),
                    new UpdateAfterAttribute(typeof(Unity.NetCode.GhostInputSystemGroup)),
                    new UpdateAfterAttribute(typeof(Unity.NetCode.GhostReceiveSystem)),
                    new System.Runtime.CompilerServices.CompilerGeneratedAttribute()};
            // This system has no WorldSystemFilter of its own, so it inherits
            // CommandSendSystemGroup's child default of client plus thin client worlds. OrderLast
            // puts it after every other system in that group.
            if (systemType == typeof(Unity.NetCode.CommandSendPacketSystem))
                return new Attribute[]{
                    new UpdateInGroupAttribute(typeof(Unity.NetCode.CommandSendSystemGroup)) { OrderLast = true },
                    new global::Unity.Burst.BurstCompileAttribute(),
                    new System.Runtime.CompilerServices.CompilerGeneratedAttribute()};
            // DisableAutoCreation keeps default world setup from creating this system, so it
            // exists only where it is created explicitly. Its filter names only Presentation.
            if (systemType == typeof(Unity.NetCode.DriverMigrationSystem))
                return new Attribute[]{
                    new DisableAutoCreationAttribute(),
                    new WorldSystemFilterAttribute(WorldSystemFilterFlags.Presentation),
                    new System.Runtime.CompilerServices.CompilerGeneratedAttribute()};
            // Last system in NetworkReceiveSystemGroup, so it runs after every other member of
            // that group, including NetworkStreamReceiveSystem. It exists in client, server and
            // thin client worlds.
            if (systemType == typeof(Unity.NetCode.NetworkGroupCommandBufferSystem))
                return new Attribute[]{
                    new WorldSystemFilterAttribute(global::Unity.Entities.WorldSystemFilterFlags.ClientSimulation | WorldSystemFilterFlags.ServerSimulation | WorldSystemFilterFlags.ThinClientSimulation),
                    new UpdateInGroupAttribute(typeof(Unity.NetCode.NetworkReceiveSystemGroup)) { OrderLast = true },
                    new Unity.Burst.BurstCompileAttribute(),
                    new System.Runtime.CompilerServices.CompilerGeneratedAttribute()};
            // Ordered first in SimulationSystemGroup, after
            // BeginSimulationEntityCommandBufferSystem and before GhostSimulationSystemGroup. Its
            // child default is client plus server, so unfiltered children skip thin client worlds.
            if (systemType == typeof(Unity.NetCode.NetworkReceiveSystemGroup))
                return new Attribute[]{
                    new WorldSystemFilterAttribute(global::Unity.Entities.WorldSystemFilterFlags.ClientSimulation | WorldSystemFilterFlags.ServerSimulation | WorldSystemFilterFlags.ThinClientSimulation, WorldSystemFilterFlags.ClientSimulation | WorldSystemFilterFlags.ServerSimulation),
                    new UpdateInGroupAttribute(typeof(Unity.Entities.SimulationSystemGroup)){OrderFirst=true},
                    new UpdateAfterAttribute(typeof(BeginSimulationEntityCommandBufferSystem)),
                    new UpdateBeforeAttribute(typeof(Unity.NetCode.GhostSimulationSystemGroup))};
            // Client and thin client worlds only, and it updates before NetworkStreamReceiveSystem
            // in the same group.
            if (systemType == typeof(Unity.NetCode.NetworkStreamConnectSystem))
                return new Attribute[]{
                    new WorldSystemFilterAttribute(WorldSystemFilterFlags.ClientSimulation | WorldSystemFilterFlags.ThinClientSimulation),
                    new UpdateInGroupAttribute(typeof(Unity.NetCode.NetworkReceiveSystemGroup)),
                    new UpdateBeforeAttribute(typeof(Unity.NetCode.NetworkStreamReceiveSystem)),
                    new global::Unity.Burst.BurstCompileAttribute(),
                    new System.Runtime.CompilerServices.CompilerGeneratedAttribute()};
            // Server-side counterpart of the connect system. It also updates before
            // NetworkStreamReceiveSystem, so both request paths run ahead of the receive step.
            if (systemType == typeof(Unity.NetCode.NetworkStreamListenSystem))
                return new Attribute[]{
                    new WorldSystemFilterAttribute(global::Unity.Entities.WorldSystemFilterFlags.ServerSimulation),
                    new UpdateInGroupAttribute(typeof(Unity.NetCode.NetworkReceiveSystemGroup)),
                    new UpdateBeforeAttribute(typeof(Unity.NetCode.NetworkStreamReceiveSystem)),
                    new global::Unity.Burst.BurstCompileAttribute(),
                    new System.Runtime.CompilerServices.CompilerGeneratedAttribute()};
            // Present in client, server and thin client worlds and created after RpcSystem. The
            // Configure world systems are created after this one and NetDebugSystem before it, so
            // this entry sits in the middle of a creation chain.
            if (systemType == typeof(Unity.NetCode.NetworkStreamReceiveSystem))
                return new Attribute[]{
                    new WorldSystemFilterAttribute(WorldSystemFilterFlags.ClientSimulation | WorldSystemFilterFlags.ServerSimulation | WorldSystemFilterFlags.ThinClientSimulation),
                    new UpdateInGroupAttribute(typeof(Unity.NetCode.NetworkReceiveSystemGroup)),
                    new CreateAfterAttribute(typeof(Unity.NetCode.RpcSystem)),
                    new global::Unity.Burst.BurstCompileAttribute(),
                    new System.Runtime.CompilerServices.CompilerGeneratedAttribute()};
            // Created before NetworkStreamReceiveSystem but updated after GhostCollectionSystem,
            // so creation order and update order differ here. It runs in thin client worlds plus
            // whatever WorldSystemFilterFlags.Default covers, and only on frames where its queries
            // match entities.
            if (systemType == typeof(Unity.NetCode.NetDebugSystem))
                return new Attribute[]{
                    new global::Unity.Burst.BurstCompileAttribute(),
                    new RequireMatchingQueriesForUpdateAttribute(),
                    new UpdateInGroupAttribute(typeof(Unity.NetCode.GhostSimulationSystemGroup)),
                    new WorldSystemFilterAttribute(global::Unity.Entities.WorldSystemFilterFlags.ThinClientSimulation | WorldSystemFilterFlags.Default),
                    new CreateBeforeAttribute(typeof(Unity.NetCode.NetworkStreamReceiveSystem)),
                    new UpdateAfterAttribute(typeof(Unity.NetCode.GhostCollectionSystem)),
                    new System.Runtime.CompilerServices.CompilerGeneratedAttribute()};
            // Client-only system that is OrderFirst in PredictedSimulationSystemGroup, while the
            // Enable counterpart below is OrderLast. The pair therefore brackets everything else
            // that group updates.
            if (systemType == typeof(Unity.NetCode.GhostPredictionDisableSimulateSystem))
                return new Attribute[]{
                    new RequireMatchingQueriesForUpdateAttribute(),
                    new WorldSystemFilterAttribute(WorldSystemFilterFlags.ClientSimulation),
                    new UpdateInGroupAttribute(typeof(Unity.NetCode.PredictedSimulationSystemGroup)) { OrderFirst = true },
                    new global::Unity.Burst.BurstCompileAttribute(),
                    new System.Runtime.CompilerServices.CompilerGeneratedAttribute()};
            // Closing half of the bracket: OrderLast in PredictedSimulationSystemGroup, client
            // worlds only, and skipped when its queries match nothing.
            if (systemType == typeof(Unity.NetCode.GhostPredictionEnableSimulateSystem))
                return new Attribute[]{
                    new RequireMatchingQueriesForUpdateAttribute(),
                    new WorldSystemFilterAttribute(WorldSystemFilterFlags.ClientSimulation),
                    new UpdateInGroupAttribute(typeof(Unity.NetCode.PredictedSimulationSystemGroup)) { OrderLast = true },
                    new global::Unity.Burst.BurstCompileAttribute(),
                    new System.Runtime.CompilerServices.CompilerGeneratedAttribute()};
            // OrderFirst in SimulationSystemGroup, after BeginSimulationEntityCommandBufferSystem
            // and before FixedStepSimulationSystemGroup. GhostSimulationSystemGroup declares
            // UpdateBefore on this group, so this group follows it.
            if (systemType == typeof(Unity.NetCode.PredictedSimulationSystemGroup))
                return new Attribute[]{
                    new WorldSystemFilterAttribute(global::Unity.Entities.WorldSystemFilterFlags.ThinClientSimulation | WorldSystemFilterFlags.Default),
                    new UpdateInGroupAttribute(typeof(Unity.Entities.SimulationSystemGroup)){OrderFirst=true},
                    new UpdateBeforeAttribute(typeof(Unity.Entities.FixedStepSimulationSystemGroup)),
                    new UpdateAfterAttribute(typeof(Unity.Entities.BeginSimulationEntityCommandBufferSystem))};
            // OrderFirst here puts this group in the first bucket of
            // PredictedSimulationSystemGroup along with CopyCommandBufferToInputSystemGroup and
            // GhostPredictionDisableSimulateSystem. None of the three lists an UpdateBefore or
            // UpdateAfter against the others in this table.
            if (systemType == typeof(Unity.NetCode.PredictedFixedStepSimulationSystemGroup))
                return new Attribute[]{
                    new WorldSystemFilterAttribute(WorldSystemFilterFlags.Default),
                    new UpdateInGroupAttribute(typeof(Unity.NetCode.PredictedSimulationSystemGroup)) { OrderFirst = true }};
            // Within SimulationSystemGroup's first bucket, the ordering traced from this table is
            // GhostSpawnSystemGroup, then NetworkReceiveSystemGroup, then this group, then
            // PredictedSimulationSystemGroup. All four come after
            // BeginSimulationEntityCommandBufferSystem. The child default excludes Presentation
            // and thin client worlds, even though the group itself runs in both.
            if (systemType == typeof(Unity.NetCode.GhostSimulationSystemGroup))
                return new Attribute[]{
                    new WorldSystemFilterAttribute(global::Unity.Entities.WorldSystemFilterFlags.ClientSimulation | WorldSystemFilterFlags.ServerSimulation | WorldSystemFilterFlags.Presentation | WorldSystemFilterFlags.ThinClientSimulation, WorldSystemFilterFlags.ClientSimulation | WorldSystemFilterFlags.ServerSimulation),
                    new UpdateInGroupAttribute(typeof(Unity.Entities.SimulationSystemGroup)){OrderFirst=true},
                    new UpdateBeforeAttribute(typeof(Unity.Entities.FixedStepSimulationSystemGroup)),
                    new UpdateBeforeAttribute(typeof(Unity.NetCode.PredictedSimulationSystemGroup))};
            // The only system here placed in InitializationSystemGroup. It updates after
            // UpdateWorldTimeSystem in client and thin client worlds, so it runs before any
            // simulation group in the frame.
            if (systemType == typeof(Unity.NetCode.NetworkTimeSystem))
                return new Attribute[]{
                    new global::Unity.Burst.BurstCompileAttribute(),
                    new WorldSystemFilterAttribute(global::Unity.Entities.WorldSystemFilterFlags.ClientSimulation | WorldSystemFilterFlags.ThinClientSimulation),
                    new UpdateInGroupAttribute(typeof(Unity.Entities.InitializationSystemGroup)),
                    new UpdateAfterAttribute(typeof(UpdateWorldTimeSystem)),
                    new System.Runtime.CompilerServices.CompilerGeneratedAttribute()};
            // OrderLast in SimulationSystemGroup, after EndSimulationEntityCommandBufferSystem and
            // before RpcSystem. The child default matches all three simulation kinds, so
            // unfiltered children run in client, server and thin client worlds alike.
            if (systemType == typeof(Unity.NetCode.RpcCommandRequestSystemGroup))
                return new Attribute[]{
                    new WorldSystemFilterAttribute(WorldSystemFilterFlags.ClientSimulation | WorldSystemFilterFlags.ServerSimulation | WorldSystemFilterFlags.ThinClientSimulation, WorldSystemFilterFlags.ClientSimulation | WorldSystemFilterFlags.ServerSimulation | WorldSystemFilterFlags.ThinClientSimulation),
                    new UpdateInGroupAttribute(typeof(Unity.Entities.SimulationSystemGroup)) { OrderLast = true },
                    new UpdateBeforeAttribute(typeof(Unity.NetCode.RpcSystem)),
                    new UpdateAfterAttribute(typeof(Unity.Entities.EndSimulationEntityCommandBufferSystem))};
            // Also OrderLast after EndSimulationEntityCommandBufferSystem.
            // RpcCommandRequestSystemGroup declares UpdateBefore on this system, so those request
            // systems finish before it runs.
            if (systemType == typeof(Unity.NetCode.RpcSystem))
                return new Attribute[]{
                    new WorldSystemFilterAttribute(global::Unity.Entities.WorldSystemFilterFlags.ClientSimulation | WorldSystemFilterFlags.ServerSimulation | WorldSystemFilterFlags.ThinClientSimulation),
                    new UpdateInGroupAttribute(typeof(Unity.Entities.SimulationSystemGroup)) { OrderLast = true },
                    new UpdateAfterAttribute(typeof(Unity.Entities.EndSimulationEntityCommandBufferSystem)),
                    new global::Unity.Burst.BurstCompileAttribute(),
                    new System.Runtime.CompilerServices.CompilerGeneratedAttribute()};
            // No filter of its own, so it inherits GhostSimulationSystemGroup's child default.
            // With client plus server, it exists in those worlds but not in thin client worlds.
            if (systemType == typeof(Unity.NetCode.RpcSystemErrors))
                return new Attribute[]{
                    new UpdateInGroupAttribute(typeof(Unity.NetCode.GhostSimulationSystemGroup)),
                    new global::Unity.Burst.BurstCompileAttribute(),
                    new System.Runtime.CompilerServices.CompilerGeneratedAttribute()};
            // Created after DefaultVariantSystemGroup. The serializer collection group is created
            // before that group and the registration system between them, so this system comes
            // last in that creation chain.
            if (systemType == typeof(Unity.NetCode.GhostCollectionSystem))
                return new Attribute[]{
                    new global::Unity.Burst.BurstCompileAttribute(),
                    new UpdateInGroupAttribute(typeof(Unity.NetCode.GhostSimulationSystemGroup)), 
                    new CreateAfterAttribute(typeof(Unity.NetCode.DefaultVariantSystemGroup)),
                    new WorldSystemFilterAttribute(global::Unity.Entities.WorldSystemFilterFlags.ThinClientSimulation | WorldSystemFilterFlags.Default),
                    new System.Runtime.CompilerServices.CompilerGeneratedAttribute()};
            // Carries no UpdateInGroup entry, only a filter and CreateBefore
            // DefaultVariantSystemGroup. Its child default repeats all four flags, including
            // BakingSystem, so unfiltered children also appear in baking worlds.
            if (systemType == typeof(Unity.NetCode.GhostComponentSerializerCollectionSystemGroup))
                return new Attribute[]{
                    new WorldSystemFilterAttribute(WorldSystemFilterFlags.ClientSimulation | WorldSystemFilterFlags.ServerSimulation | WorldSystemFilterFlags.ThinClientSimulation | WorldSystemFilterFlags.BakingSystem, WorldSystemFilterFlags.ClientSimulation | WorldSystemFilterFlags.ServerSimulation | WorldSystemFilterFlags.ThinClientSimulation | WorldSystemFilterFlags.BakingSystem),
                    new CreateBeforeAttribute(typeof(Unity.NetCode.DefaultVariantSystemGroup))};
            // Client and thin client worlds only, inside GhostSimulationSystemGroup, and it
            // updates only when its queries match entities.
            if (systemType == typeof(Unity.NetCode.GhostDespawnSystem))
                return new Attribute[]{
                    new global::Unity.Burst.BurstCompileAttribute(),
                    new RequireMatchingQueriesForUpdateAttribute(),
                    new UpdateInGroupAttribute(typeof(Unity.NetCode.GhostSimulationSystemGroup)),
                    new WorldSystemFilterAttribute(WorldSystemFilterFlags.ClientSimulation | WorldSystemFilterFlags.ThinClientSimulation),
                    new System.Runtime.CompilerServices.CompilerGeneratedAttribute()};
            // Server-only and OrderFirst in GhostSimulationSystemGroup, so it runs ahead of every
            // system there that is not itself OrderFirst.
            if (systemType == typeof(Unity.NetCode.GhostDistancePartitioningSystem))
                return new Attribute[]{
                    new WorldSystemFilterAttribute(WorldSystemFilterFlags.ServerSimulation),
                    new UpdateInGroupAttribute(typeof(Unity.NetCode.GhostSimulationSystemGroup)) {OrderFirst = true},
                    new global::Unity.Burst.BurstCompileAttribute(),
                    new System.Runtime.CompilerServices.CompilerGeneratedAttribute()};
            // OrderLast in PredictedSimulationSystemGroup for client worlds.
            // GhostPredictionSmoothingSystem declares UpdateBefore on this system, so smoothing
            // always runs first within the last bucket.
            if (systemType == typeof(Unity.NetCode.GhostPredictionHistorySystem))
                return new Attribute[]{
                    new WorldSystemFilterAttribute(global::Unity.Entities.WorldSystemFilterFlags.ClientSimulation),
                    new UpdateInGroupAttribute(typeof(Unity.NetCode.PredictedSimulationSystemGroup)) { OrderLast = true },
                    new global::Unity.Burst.BurstCompileAttribute(),
                    new System.Runtime.CompilerServices.CompilerGeneratedAttribute()};
            // Shares the OrderLast bucket with the history system and is explicitly ordered ahead
            // of it. Removing this UpdateBefore would leave their relative order unset by this
            // table.
            if (systemType == typeof(Unity.NetCode.GhostPredictionSmoothingSystem))
                return new Attribute[]{
                    new WorldSystemFilterAttribute(global::Unity.Entities.WorldSystemFilterFlags.ClientSimulation),
                    new UpdateInGroupAttribute(typeof(Unity.NetCode.PredictedSimulationSystemGroup)) { OrderLast = true },
                    new UpdateBeforeAttribute(typeof(Unity.NetCode.GhostPredictionHistorySystem)),
                    new Unity.Burst.BurstCompileAttribute(),
                    new System.Runtime.CompilerServices.CompilerGeneratedAttribute()};
            // Ordered between GhostReceiveSystem and GhostUpdateSystem in client worlds. The
            // client ghost path traced here is receive, then prediction switching, then update,
            // then spawn classification, then input.
            if (systemType == typeof(Unity.NetCode.GhostPredictionSwitchingSystem))
                return new Attribute[]{
                    new global::Unity.Burst.BurstCompileAttribute(),
                    new WorldSystemFilterAttribute(global::Unity.Entities.WorldSystemFilterFlags.ClientSimulation),
                    new UpdateInGroupAttribute(typeof(Unity.NetCode.GhostSimulationSystemGroup)),
                    new UpdateAfterAttribute(typeof(Unity.NetCode.GhostReceiveSystem)),
                    new UpdateBeforeAttribute(typeof(Unity.NetCode.GhostUpdateSystem)),
                    new System.Runtime.CompilerServices.CompilerGeneratedAttribute()};
            // Thin client variant with no ordering entries of its own, so its place inside
            // GhostSimulationSystemGroup is set only by other systems' attributes.
            if (systemType == typeof(Unity.NetCode.GhostPredictionSwitchingSystemForThinClient))
                return new Attribute[]{
                    new global::Unity.Burst.BurstCompileAttribute(),
                    new WorldSystemFilterAttribute(global::Unity.Entities.WorldSystemFilterFlags.ThinClientSimulation),
                    new UpdateInGroupAttribute(typeof(Unity.NetCode.GhostSimulationSystemGroup))};
            // Updates after PrespawnGhostSystemGroup, GhostCollectionSystem and NetDebugSystem in
            // client and thin client worlds. SnapshotLookupCacheSystem is created before it and
            // the spawn classification system after it.
            if (systemType == typeof(Unity.NetCode.GhostReceiveSystem))
                return new Attribute[]{
                    new WorldSystemFilterAttribute(WorldSystemFilterFlags.ClientSimulation | WorldSystemFilterFlags.ThinClientSimulation),
                    new UpdateInGroupAttribute(typeof(Unity.NetCode.GhostSimulationSystemGroup)),
                    new UpdateAfterAttribute(typeof(Unity.NetCode.PrespawnGhostSystemGroup)),
                    new UpdateAfterAttribute(typeof(Unity.NetCode.GhostCollectionSystem)),
                    new UpdateAfterAttribute(typeof(Unity.NetCode.NetDebugSystem)),
                    new global::Unity.Burst.BurstCompileAttribute(),
                    new System.Runtime.CompilerServices.CompilerGeneratedAttribute()};
            // Server-only and OrderLast in SimulationSystemGroup after
            // EndSimulationEntityCommandBufferSystem, sharing that last bucket with the RPC
            // entries above.
            if (systemType == typeof(Unity.NetCode.GhostSendSystem))
                return new Attribute[]{
                    new global::Unity.Entities.WorldSystemFilterAttribute(WorldSystemFilterFlags.ServerSimulation),
                    new UpdateInGroupAttribute(typeof(Unity.Entities.SimulationSystemGroup)){OrderLast=true},
                    new UpdateAfterAttribute(typeof(Unity.Entities.EndSimulationEntityCommandBufferSystem)),
                    new global::Unity.Burst.BurstCompileAttribute(),
                    new System.Runtime.CompilerServices.CompilerGeneratedAttribute()};
            // Client-only group with an identical child default. It runs before
            // GhostInputSystemGroup, and GhostUpdateSystem declares UpdateBefore on it.
            if (systemType == typeof(Unity.NetCode.GhostSpawnClassificationSystemGroup))
                return new Attribute[]{
                    new WorldSystemFilterAttribute(global::Unity.Entities.WorldSystemFilterFlags.ClientSimulation, WorldSystemFilterFlags.ClientSimulation),
                    new UpdateInGroupAttribute(typeof(Unity.NetCode.GhostSimulationSystemGroup)),
                    new UpdateBeforeAttribute(typeof(Unity.NetCode.GhostInputSystemGroup))};
            // Created after both GhostCollectionSystem and GhostReceiveSystem and updated inside
            // GhostSpawnClassificationSystemGroup, client worlds only.
            if (systemType == typeof(Unity.NetCode.GhostSpawnClassificationSystem))
                return new Attribute[]{
                    new global::Unity.Entities.WorldSystemFilterAttribute(WorldSystemFilterFlags.ClientSimulation),
                    new UpdateInGroupAttribute(typeof(Unity.NetCode.GhostSpawnClassificationSystemGroup)),
                    new CreateAfterAttribute(typeof(Unity.NetCode.GhostCollectionSystem)),
                    new CreateAfterAttribute(typeof(Unity.NetCode.GhostReceiveSystem)),
                    new global::Unity.Burst.BurstCompileAttribute(),
                    new System.Runtime.CompilerServices.CompilerGeneratedAttribute()};
            // OrderLast in the classification group, so it runs after the other classification
            // systems, including the one listed just above.
            if (systemType == typeof(Unity.NetCode.DefaultGhostSpawnClassificationSystem))
                return new Attribute[]{
                    new global::Unity.Entities.WorldSystemFilterAttribute(WorldSystemFilterFlags.ClientSimulation),
                    new UpdateInGroupAttribute(typeof(Unity.NetCode.GhostSpawnClassificationSystemGroup)) { OrderLast = true },
                    new global::Unity.Burst.BurstCompileAttribute(),
                    new System.Runtime.CompilerServices.CompilerGeneratedAttribute()};
            // Client and thin client worlds, updating inside GhostSpawnSystemGroup.
            // PredictedGhostSpawnSystem declares UpdateAfter on it.
            if (systemType == typeof(Unity.NetCode.GhostSpawnSystem))
                return new Attribute[]{
                    new global::Unity.Burst.BurstCompileAttribute(),
                    new global::Unity.Entities.WorldSystemFilterAttribute(WorldSystemFilterFlags.ClientSimulation | WorldSystemFilterFlags.ThinClientSimulation),
                    new UpdateInGroupAttribute(typeof(Unity.NetCode.GhostSpawnSystemGroup)),
                    new System.Runtime.CompilerServices.CompilerGeneratedAttribute()};
            // OrderFirst in SimulationSystemGroup after BeginSimulationEntityCommandBufferSystem
            // and before NetworkReceiveSystemGroup, so spawning happens before that frame's
            // network receive. Its child default is client only.
            if (systemType == typeof(Unity.NetCode.GhostSpawnSystemGroup))
                return new Attribute[]{
                    new global::Unity.Entities.WorldSystemFilterAttribute(global::Unity.Entities.WorldSystemFilterFlags.ClientSimulation | WorldSystemFilterFlags.ThinClientSimulation, WorldSystemFilterFlags.ClientSimulation),
                    new UpdateInGroupAttribute(typeof(Unity.Entities.SimulationSystemGroup)){OrderFirst=true},
                    new UpdateAfterAttribute(typeof(BeginSimulationEntityCommandBufferSystem)), 
                    new UpdateBeforeAttribute(typeof(Unity.NetCode.NetworkReceiveSystemGroup))};
            // Client-only system ordered after GhostReceiveSystem and before both the spawn
            // classification group and GhostInputSystemGroup. GhostPredictionSwitchingSystem is
            // placed before it.
            if (systemType == typeof(Unity.NetCode.GhostUpdateSystem))
                return new Attribute[]{
                    new UpdateInGroupAttribute(typeof(Unity.NetCode.GhostSimulationSystemGroup)),
                    new UpdateAfterAttribute(typeof(Unity.NetCode.GhostReceiveSystem)),
                    new UpdateBeforeAttribute(typeof(Unity.NetCode.GhostSpawnClassificationSystemGroup)),
                    new UpdateBeforeAttribute(typeof(Unity.NetCode.GhostInputSystemGroup)),
                    new WorldSystemFilterAttribute(WorldSystemFilterFlags.ClientSimulation),
                    new Unity.Burst.BurstCompileAttribute(),
                    new System.Runtime.CompilerServices.CompilerGeneratedAttribute()};
            // Client-only system in GhostSpawnSystemGroup that updates after GhostSpawnSystem.
            if (systemType == typeof(Unity.NetCode.PredictedGhostSpawnSystem))
                return new Attribute[]{
                    new UpdateInGroupAttribute(typeof(Unity.NetCode.GhostSpawnSystemGroup)),
                    new Entities.WorldSystemFilterAttribute(WorldSystemFilterFlags.ClientSimulation),
                    new Unity.Entities.UpdateAfterAttribute(typeof(Unity.NetCode.GhostSpawnSystem)),
                    new global::Unity.Burst.BurstCompileAttribute(),
                    new System.Runtime.CompilerServices.CompilerGeneratedAttribute()};
            // Client-side prespawn acknowledgement, which runs before
            // ClientTrackLoadedPrespawnSections inside PrespawnGhostSystemGroup.
            if (systemType == typeof(Unity.NetCode.ClientPrespawnAckSystem))
                return new Attribute[]{
                    new WorldSystemFilterAttribute(WorldSystemFilterFlags.ClientSimulation | WorldSystemFilterFlags.ThinClientSimulation),
                    new UpdateInGroupAttribute(typeof(Unity.NetCode.PrespawnGhostSystemGroup)),
                    new UpdateBeforeAttribute(typeof(Unity.NetCode.ClientTrackLoadedPrespawnSections)),
                    new global::Unity.Burst.BurstCompileAttribute(),
                    new System.Runtime.CompilerServices.CompilerGeneratedAttribute()};
            // Server mirror of the client acknowledgement, ordered before
            // ServerTrackLoadedPrespawnSections.
            if (systemType == typeof(Unity.NetCode.ServerPrespawnAckSystem))
                return new Attribute[]{
                    new global::Unity.Entities.WorldSystemFilterAttribute(WorldSystemFilterFlags.ServerSimulation),
                    new UpdateInGroupAttribute(typeof(Unity.NetCode.PrespawnGhostSystemGroup)),
                    new UpdateBeforeAttribute(typeof(Unity.NetCode.ServerTrackLoadedPrespawnSections)), 
                    new global::Unity.Burst.BurstCompileAttribute(),
                    new System.Runtime.CompilerServices.CompilerGeneratedAttribute()};
            // Runs after PrespawnGhostInitializationSystem in client and thin client worlds.
            // ClientTrackLoadedPrespawnSections also follows initialization, but this table sets
            // no order between those two.
            if (systemType == typeof(Unity.NetCode.ClientPopulatePrespawnedGhostsSystem))
                return new Attribute[]{
                    new WorldSystemFilterAttribute(WorldSystemFilterFlags.ClientSimulation | WorldSystemFilterFlags.ThinClientSimulation),
                    new UpdateInGroupAttribute(typeof(Unity.NetCode.PrespawnGhostSystemGroup)),
                    new UpdateAfterAttribute(typeof(Unity.NetCode.PrespawnGhostInitializationSystem)),
                    new global::Unity.Burst.BurstCompileAttribute(),
                    new System.Runtime.CompilerServices.CompilerGeneratedAttribute()};
            // Follows PrespawnGhostInitializationSystem. ClientPrespawnAckSystem is placed before
            // it.
            if (systemType == typeof(Unity.NetCode.ClientTrackLoadedPrespawnSections))
                return new Attribute[]{
                    new WorldSystemFilterAttribute(WorldSystemFilterFlags.ClientSimulation | WorldSystemFilterFlags.ThinClientSimulation),
                    new UpdateInGroupAttribute(typeof(Unity.NetCode.PrespawnGhostSystemGroup)),
                    new UpdateAfterAttribute(typeof(Unity.NetCode.PrespawnGhostInitializationSystem)),
                    new global::Unity.Burst.BurstCompileAttribute(),
                    new System.Runtime.CompilerServices.CompilerGeneratedAttribute()};
            // The only prespawn entry with no ordering of its own. The populate and track systems
            // order themselves after it, so it leads the prespawn sequence.
            if (systemType == typeof(Unity.NetCode.PrespawnGhostInitializationSystem))
                return new Attribute[]{
                    new Unity.Entities.WorldSystemFilterAttribute(WorldSystemFilterFlags.ThinClientSimulation | WorldSystemFilterFlags.Default),
                    new UpdateInGroupAttribute(typeof(Unity.NetCode.PrespawnGhostSystemGroup)),
                    new global::Unity.Burst.BurstCompileAttribute(),
                    new System.Runtime.CompilerServices.CompilerGeneratedAttribute()};
            // Runs inside GhostSimulationSystemGroup after GhostCollectionSystem, and
            // GhostReceiveSystem follows it. Its filter, like initialization's, is thin client
            // plus WorldSystemFilterFlags.Default.
            if (systemType == typeof(Unity.NetCode.PrespawnGhostSystemGroup))
                return new Attribute[]{
                    new Unity.Entities.WorldSystemFilterAttribute(WorldSystemFilterFlags.ThinClientSimulation | WorldSystemFilterFlags.Default),
                    new UpdateInGroupAttribute(typeof(Unity.NetCode.GhostSimulationSystemGroup)),
                    new UpdateAfterAttribute(typeof(Unity.NetCode.GhostCollectionSystem))};
            // Server-side populate step that follows PrespawnGhostInitializationSystem.
            if (systemType == typeof(Unity.NetCode.ServerPopulatePrespawnedGhostsSystem))
                return new Attribute[]{
                    new Unity.Entities.WorldSystemFilterAttribute(WorldSystemFilterFlags.ServerSimulation),
                    new UpdateInGroupAttribute(typeof(Unity.NetCode.PrespawnGhostSystemGroup)),
                    new UpdateAfterAttribute(typeof(Unity.NetCode.PrespawnGhostInitializationSystem)),
                    new global::Unity.Burst.BurstCompileAttribute(),
                    new System.Runtime.CompilerServices.CompilerGeneratedAttribute()};
            // On the server, tracking follows populate: the order traced here is initialization,
            // then populate, then track, with ServerPrespawnAckSystem also before track.
            if (systemType == typeof(Unity.NetCode.ServerTrackLoadedPrespawnSections))
                return new Attribute[]{
                    new Unity.Entities.WorldSystemFilterAttribute(WorldSystemFilterFlags.ServerSimulation),
                    new UpdateInGroupAttribute(typeof(Unity.NetCode.PrespawnGhostSystemGroup)),
                    new UpdateAfterAttribute(typeof(Unity.NetCode.ServerPopulatePrespawnedGhostsSystem)),
                    new global::Unity.Burst.BurstCompileAttribute(),
                    new System.Runtime.CompilerServices.CompilerGeneratedAttribute()};
            // Runs in TransformSystemGroup before LocalToWorldSystem in client worlds, outside the
            // ghost and prediction groups entirely.
            if (systemType == typeof(Unity.NetCode.SwitchPredictionSmoothingSystem))
                return new Attribute[]{
                    new global::Unity.Entities.WorldSystemFilterAttribute(WorldSystemFilterFlags.ClientSimulation),
                    new UpdateInGroupAttribute(typeof(Unity.Transforms.TransformSystemGroup)),
                    new UpdateBeforeAttribute(typeof(Unity.Transforms.LocalToWorldSystem)),
                    new global::Unity.Burst.BurstCompileAttribute(),
                    new System.Runtime.CompilerServices.CompilerGeneratedAttribute()};
            // Created after GhostComponentSerializerCollectionSystemGroup and OrderLast in
            // DefaultVariantSystemGroup. Its filter includes BakingSystem to match that group's
            // worlds.
            if (systemType == typeof(Unity.NetCode.TransformDefaultVariantSystem))
                return new Attribute[]{
                    new global::Unity.Entities.WorldSystemFilterAttribute(WorldSystemFilterFlags.ClientSimulation | WorldSystemFilterFlags.ServerSimulation | WorldSystemFilterFlags.ThinClientSimulation | WorldSystemFilterFlags.BakingSystem),
                    new CreateAfterAttribute(typeof(Unity.NetCode.GhostComponentSerializerCollectionSystemGroup)),
                    new UpdateInGroupAttribute(typeof(Unity.NetCode.DefaultVariantSystemGroup)) { OrderLast = true }};
            // Updates inside GhostComponentSerializerCollectionSystemGroup, is created after it,
            // and is created before DefaultVariantSystemGroup. This places its creation between
            // the two groups.
            if (systemType == typeof(Unity.NetCode.Generated.GhostComponentSerializerRegistrationSystem))
                return new Attribute[]{
                    new global::Unity.Burst.BurstCompileAttribute(),
                    new System.Runtime.CompilerServices.CompilerGeneratedAttribute(),
                    new global::Unity.Entities.UpdateInGroupAttribute(typeof(Unity.NetCode.GhostComponentSerializerCollectionSystemGroup)),
                    new global::Unity.Entities.CreateAfterAttribute(typeof(Unity.NetCode.GhostComponentSerializerCollectionSystemGroup)),
                    new global::Unity.Entities.CreateBeforeAttribute(typeof(Unity.NetCode.DefaultVariantSystemGroup)),
                    new global::Unity.Entities.BakingVersionAttribute(true)};
            // Client-only; created after GhostCollectionSystem and before GhostReceiveSystem. It
            // carries no UpdateInGroup entry.
            if (systemType == typeof(Unity.NetCode.LowLevel.SnapshotLookupCacheSystem))
                return new Attribute[]{
                    new Unity.Entities.WorldSystemFilterAttribute(WorldSystemFilterFlags.ClientSimulation),
                    new Entities.CreateAfterAttribute(typeof(Unity.NetCode.GhostCollectionSystem)),
                    new Entities.CreateBeforeAttribute(typeof(Unity.NetCode.GhostReceiveSystem)),
                    new System.Runtime.CompilerServices.CompilerGeneratedAttribute()};
            // Reached when no listed type matched, including when systemType is null. The
            // exception carries this fixed message.
            throw new System.ArgumentException("FATAL: GetSystemAttributes asked to create an unknown Type.");
        }

        /// <summary>
        /// Creates a system or group by calling the parameterless constructor of the exact matching
        /// type and returns it as object, so callers must cast. Only 19 types are handled. A type
        /// that GetSystemAttributes knows but that is absent here, such as RpcSystem or
        /// GhostSendSystem, still throws ArgumentException. Each call returns a new instance.
        /// </summary>
        public static object CreateSystem(Type systemType)
        {
            if (systemType == typeof(Unity.NetCode.DefaultVariantSystemGroup)) return new Unity.NetCode.DefaultVariantSystemGroup();
            if (systemType == typeof(Unity.NetCode.CommandReceiveSystemGroup)) return new Unity.NetCode.CommandReceiveSystemGroup();
            if (systemType == typeof(Unity.NetCode.GhostInputSystemGroup)) return new Unity.NetCode.GhostInputSystemGroup();
            if (systemType == typeof(Unity.NetCode.CopyInputToCommandBufferSystemGroup)) return new Unity.NetCode.CopyInputToCommandBufferSystemGroup();
            if (systemType == typeof(Unity.NetCode.CopyCommandBufferToInputSystemGroup)) return new Unity.NetCode.CopyCommandBufferToInputSystemGroup();
            if (systemType == typeof(Unity.NetCode.CompareCommandSystemGroup)) return new Unity.NetCode.CompareCommandSystemGroup();
            if (systemType == typeof(Unity.NetCode.CommandSendSystemGroup)) return new Unity.NetCode.CommandSendSystemGroup();
            // DisableAutoCreation only stops automatic creation, so an explicit request through
            // this method still constructs a DriverMigrationSystem.
            if (systemType == typeof(Unity.NetCode.DriverMigrationSystem)) return new Unity.NetCode.DriverMigrationSystem();
            if (systemType == typeof(Unity.NetCode.NetworkGroupCommandBufferSystem)) return new Unity.NetCode.NetworkGroupCommandBufferSystem();
            if (systemType == typeof(Unity.NetCode.NetworkReceiveSystemGroup)) return new Unity.NetCode.NetworkReceiveSystemGroup();
            if (systemType == typeof(Unity.NetCode.PredictedSimulationSystemGroup)) return new Unity.NetCode.PredictedSimulationSystemGroup();
            if (systemType == typeof(Unity.NetCode.PredictedFixedStepSimulationSystemGroup)) return new Unity.NetCode.PredictedFixedStepSimulationSystemGroup();
            if (systemType == typeof(Unity.NetCode.GhostSimulationSystemGroup)) return new Unity.NetCode.GhostSimulationSystemGroup();
            if (systemType == typeof(Unity.NetCode.RpcCommandRequestSystemGroup)) return new Unity.NetCode.RpcCommandRequestSystemGroup();
            if (systemType == typeof(Unity.NetCode.GhostComponentSerializerCollectionSystemGroup)) return new Unity.NetCode.GhostComponentSerializerCollectionSystemGroup();
            if (systemType == typeof(Unity.NetCode.GhostSpawnClassificationSystemGroup)) return new Unity.NetCode.GhostSpawnClassificationSystemGroup();
            if (systemType == typeof(Unity.NetCode.GhostSpawnSystemGroup)) return new Unity.NetCode.GhostSpawnSystemGroup();
            if (systemType == typeof(Unity.NetCode.PrespawnGhostSystemGroup)) return new Unity.NetCode.PrespawnGhostSystemGroup();
            // Each test compares the exact Type, so a subclass of a listed type, or a null
            // argument, falls through to the exception.
            if (systemType == typeof(Unity.NetCode.TransformDefaultVariantSystem)) return new Unity.NetCode.TransformDefaultVariantSystem();

            // Thrown for any type not matched above. The message states that only
            // ComponentSystemBase subclasses can be constructed here.
            throw new System.ArgumentException("FATAL: CreateSystem asked to create an unknown type. Only subclasses of ComponentSystemBase can be constructed.");
        }
    }
}
