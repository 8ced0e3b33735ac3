/*
 * Converts the two boolean animation flags of a ReplicatedAIPedAnimSynced component to and from a
 * compact Snapshot for Unity NetCode ghost replication. On the sending side, component values are
 * copied into a Snapshot as 0/1 integers, a two-bit change mask is built against a baseline, and
 * only the changed fields are written to the stream as packed deltas. The receiving side reads the
 * mask, rebuilds the Snapshot from the stream and the baseline, and copies it back into the
 * component. GetState builds a shared static descriptor once, and SetupFunctionPointers fills it
 * with the Burst-compiled AOT_ entry points that NetCode calls through PortableFunctionPointer.
 * The explicit IGhostSerializer members cast their IntPtr arguments to raw pointers and forward
 * them.
 */
using System.Runtime.CompilerServices;
using AOT;
using Unity.Burst;
using Unity.Burst.Intrinsics;
using Unity.Collections;
using Unity.Collections.LowLevel.Unsafe;
using Unity.Entities;
using Unity.NetCode;
using Unity.NetCode.LowLevel.Unsafe;
using Unity.Mathematics;
using Unity.Networking.Transport;

namespace Assembly_CSharp_Generated
{
    [BurstCompile]
    public unsafe partial struct Assembly_CSharp_Generated_ReplicatedAIPedAnimSyncedGhostComponentSerializer : IGhostSerializer
    {
        /// <summary>
        /// Wire-side copy of the component. Each bool is held as a uint that is 1 for true and 0
        /// for false, so change detection, delta prediction and packed writes all work on integers.
        /// </summary>
        public struct Snapshot
        {
            public uint isMove;
            public uint jumping;
        }
        /// <summary>
        /// One change-mask bit per snapshot field: bit 0 is isMove and bit 1 is jumping. The same
        /// count is reported through ChangeMaskSizeInBits and stored in the state built by
        /// GetState.
        /// </summary>
        private const int ChangeMaskBits = 2;
        public int ChangeMaskSizeInBits => ChangeMaskBits;
        public bool HasGhostFields => true;
        /// <summary>
        /// Two uint fields, so this is 8 bytes per component in each snapshot.
        /// </summary>
        public int SizeInSnapshot => UnsafeUtility.SizeOf<Snapshot>();
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public void CopyToSnapshot(in GhostSerializerState serializerState, [NoAlias] void* snapshot, [ReadOnly, NoAlias]void* component)
        {
            // Reinterprets the raw pointers at offset 0 as a Snapshot and a component, then fills
            // the snapshot field by field.
            CopyToSnapshotGenerated(in serializerState, ref GhostComponentSerializer.TypeCast<Snapshot>(snapshot, 0), in GhostComponentSerializer.TypeCast<ReplicatedAIPedAnimSynced>(component, 0));
        }
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        private void CopyToSnapshotGenerated(in GhostSerializerState serializerState, ref Snapshot snapshot, in ReplicatedAIPedAnimSynced component)
        {
            // true becomes 1u and false becomes 0u. For example, isMove true and jumping false
            // give the snapshot {1, 0}.
            snapshot.isMove = component.isMove ? 1u : 0u;
            snapshot.jumping = component.jumping ? 1u : 0u;
        }

        /// <summary>
        /// Booleans cannot be blended, so only snapshotBefore is read; the interpolation factors
        /// and snapshotAfter are ignored. Any nonzero stored value reads back as true.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        static void CopyFromSnapshotGenerated(in GhostDeserializerState deserializerState, ref ReplicatedAIPedAnimSynced component, float snapshotInterpolationFactor, float snapshotInterpolationFactorRaw, in Snapshot snapshotBefore, in Snapshot snapshotAfter)
        {
            component.isMove = snapshotBefore.isMove != 0;
            component.jumping = snapshotBefore.jumping != 0;
        }
        /// <summary>
        /// Overwrites both flags with the saved values, so nothing from the current component
        /// survives the restore.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        static void RestoreFromBackupGenerated(ref ReplicatedAIPedAnimSynced component, in ReplicatedAIPedAnimSynced backup)
        {
            component.isMove = backup.isMove;
            component.jumping = backup.jumping;
        }
        /// <summary>
        /// Replaces each field with the predictor's result for the current value, given the two
        /// older baselines. The uint values pass through int casts, which leave 0 and 1 unchanged.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        static void PredictDeltaGenerated(ref Snapshot snapshot, in Snapshot baseline1, in Snapshot baseline2, ref GhostDeltaPredictor predictor)
        {
            snapshot.isMove = (uint)predictor.PredictInt((int)snapshot.isMove, (int)baseline1.isMove, (int)baseline2.isMove);
            snapshot.jumping = (uint)predictor.PredictInt((int)snapshot.jumping, (int)baseline1.jumping, (int)baseline2.jumping);
        }
        /// <summary>
        /// Bit 0 is set when isMove differs from the baseline and bit 1 when jumping differs. For
        /// example, baseline {0, 1} and snapshot {1, 1} give mask 1. The two bits are stored
        /// starting at bit startOffset of changeMaskData.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        static void CalculateChangeMaskGenerated(in Snapshot snapshot, in Snapshot baseline, [NoAlias]void* changeMaskData, int startOffset)
        {
            uint changeMask = (snapshot.isMove != baseline.isMove) ? 1u : 0;
            changeMask |= (snapshot.jumping != baseline.jumping) ? (1u<<1) : 0;
            GhostComponentSerializer.CopyToChangeMask(changeMaskData, changeMask, startOffset, ChangeMaskBits);
        }
        /// <summary>
        /// Reads back the two mask bits stored at startOffset and writes only the fields whose bit
        /// is set, each packed as a delta from the baseline value. A field whose bit is clear costs
        /// no stream bits, and the reader learns this from the same mask.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        static void SerializeGenerated(in Snapshot snapshot, in Snapshot baseline, [NoAlias]void* changeMaskData, int startOffset, ref DataStreamWriter writer, in StreamCompressionModel compressionModel)
        {
            uint changeMask = GhostComponentSerializer.CopyFromChangeMask(changeMaskData, startOffset, ChangeMaskBits);
            // isMove must be written before jumping because DeserializeGenerated reads the fields
            // in that order. Swapping them would make the reader decode one field's bits as the
            // other.
            if ((changeMask & (1u << 0)) != 0)
                writer.WritePackedUIntDelta(snapshot.isMove, baseline.isMove, compressionModel);
            if ((changeMask & (1u << 1)) != 0)
                writer.WritePackedUIntDelta(snapshot.jumping, baseline.jumping, compressionModel);
        }
        /// <summary>
        /// Does the work of CalculateChangeMaskGenerated and SerializeGenerated in one pass. Each
        /// field's bit is computed just before its write, and the finished mask is stored only
        /// after both fields are handled. For example, baseline {1, 0} and snapshot {1, 1}: isMove
        /// sets no bit and is not written, jumping sets bit 1 and is written, and mask 2 is stored.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        static void SerializeCombinedGenerated(in Snapshot snapshot, in Snapshot baseline, [NoAlias]void* changeMaskData, int startOffset, ref DataStreamWriter writer, in StreamCompressionModel compressionModel)
        {
            uint changeMask = (snapshot.isMove != baseline.isMove) ? 1u : 0;
            if ((changeMask & (1u << 0)) != 0)
                writer.WritePackedUIntDelta(snapshot.isMove, baseline.isMove, compressionModel);
            changeMask |= (snapshot.jumping != baseline.jumping) ? (1u<<1) : 0;
            if ((changeMask & (1u << 1)) != 0)
                writer.WritePackedUIntDelta(snapshot.jumping, baseline.jumping, compressionModel);
            // Stored last because changeMask is complete only after the jumping bit has been
            // added.
            GhostComponentSerializer.CopyToChangeMask(changeMaskData, changeMask, startOffset, ChangeMaskBits);
        }
        /// <summary>
        /// Mirrors SerializeGenerated. It reads the mask bits at startOffset and, for each set bit,
        /// decodes a packed delta against the same baseline value the writer used. A clear bit
        /// means the field was unchanged, so the baseline value is copied; either way the result is
        /// a complete snapshot.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        static void DeserializeGenerated(ref DataStreamReader reader, in StreamCompressionModel compressionModel, void* changeMaskData, int startOffset, ref Snapshot snapshot, in Snapshot baseline)
        {
            uint changeMask = GhostComponentSerializer.CopyFromChangeMask(changeMaskData, startOffset, ChangeMaskBits);
            if ((changeMask & (1u << 0)) != 0)
                snapshot.isMove = reader.ReadPackedUIntDelta(baseline.isMove, compressionModel);
            else
                snapshot.isMove = baseline.isMove;
            // Read second to match the write order of isMove then jumping.
            if ((changeMask & (1u << 1)) != 0)
                snapshot.jumping = reader.ReadPackedUIntDelta(baseline.jumping, compressionModel);
            else
                snapshot.jumping = baseline.jumping;
        }
        /// <summary>
        /// Caches the descriptor across calls. It stays false when SetupFunctionPointers finds no
        /// client, server or thin-client world flag, so the descriptor is rebuilt on every later
        /// call until such a world appears.
        /// </summary>
        static bool s_StateInitialized = false;
        /// <summary>
        /// One descriptor shared by every caller of GetState; it is filled in once the setup
        /// succeeds.
        /// </summary>
        static GhostComponentSerializer.State s_State;
        /// <summary>
        /// Builds the descriptor on the first call made with a client, server or thin-client world,
        /// and returns the cached value afterwards. The numeric hash values are fixed constants and
        /// are kept exactly as given.
        /// </summary>
        internal static GhostComponentSerializer.State GetState(ref SystemState state)
        {
            if (!s_StateInitialized)
            {
                s_State = new GhostComponentSerializer.State
                {
                    GhostFieldsHash = 15715212353518195692,
                    ComponentType = ComponentType.ReadWrite<ReplicatedAIPedAnimSynced>(),
                    ComponentSize = UnsafeUtility.SizeOf<ReplicatedAIPedAnimSynced>(),
                    SnapshotSize = UnsafeUtility.SizeOf<Snapshot>(),
                    ChangeMaskBits = ChangeMaskBits,
                    PrefabType = GhostPrefabType.All,
                    SendMask = GhostSendType.AllClients | GhostSendType.OnlyInterpolatedClients,
                    SendToOwner = SendToOwnerType.All,
                    VariantHash = 5359663063176717038,
                    SerializationStrategyIndex = -1,
                    SerializesEnabledBit = 0,
                };
                // A component type with no data reports size 0 here, instead of the 1 byte SizeOf
                // gives an empty struct.
                if(s_State.ComponentType.IsZeroSized)
                    s_State.ComponentSize = 0;
                // Only a successful function-pointer setup marks the cache as ready.
                s_StateInitialized = SetupFunctionPointers(ref s_State, ref state);
            }
            return s_State;
        }
        /// <summary>
        /// Accepts a world whose flags contain all the bits of GameClient, GameServer or
        /// GameThinClient. Each check masks the flags and compares against the full flag value, so
        /// a world holding only part of a multi-bit flag does not match. In any other world the
        /// pointers are left unset and false is returned.
        /// </summary>
        private static bool SetupFunctionPointers(ref GhostComponentSerializer.State state, ref SystemState systemState)
        {
            var worldFlags = systemState.WorldUnmanaged.Flags;
            if ((worldFlags & WorldFlags.GameClient) == WorldFlags.GameClient ||
                (worldFlags & WorldFlags.GameServer) == WorldFlags.GameServer ||
                (worldFlags & WorldFlags.GameThinClient) == WorldFlags.GameThinClient)
            {
                // Each pointer wraps one of the AOT_ methods below, so the serializer's work can
                // be invoked through the state's function pointers without holding an instance of
                // this struct.
                state.PostSerialize = new PortableFunctionPointer<GhostComponentSerializer.PostSerializeDelegate>(AOT_PostSerialize);
                state.Serialize = new PortableFunctionPointer<GhostComponentSerializer.SerializeDelegate>(AOT_Serialize);
                state.CopyFromSnapshot = new PortableFunctionPointer<GhostComponentSerializer.CopyToFromSnapshotDelegate>(AOT_CopyFromSnapshot);
                state.CopyToSnapshot = new PortableFunctionPointer<GhostComponentSerializer.CopyToFromSnapshotDelegate>(AOT_CopyToSnapshot);
                state.RestoreFromBackup = new PortableFunctionPointer<GhostComponentSerializer.RestoreFromBackupDelegate>(AOT_RestoreFromBackup);
                state.PredictDelta = new PortableFunctionPointer<GhostComponentSerializer.PredictDeltaDelegate>(AOT_PredictDelta);
                state.Deserialize = new PortableFunctionPointer<GhostComponentSerializer.DeserializeDelegate>(AOT_Deserialize);
                return true;
            }
            return false;
        }
        /// <summary>
        /// Every AOT_ entry point has direct calls disabled under Burst, so it is reached only
        /// through the function pointer stored in the state. MonoPInvokeCallback lets it be
        /// marshalled as a callback when compiled ahead of time.
        /// </summary>
        [BurstCompile(DisableDirectCall = true)]
        [MonoPInvokeCallback(typeof(GhostComponentSerializer.PostSerializeDelegate))]
        private static void AOT_PostSerialize(System.IntPtr snapshotData, int snapshotOffset, int snapshotStride,
            int maskOffsetInBits, int count, System.IntPtr baselines, ref DataStreamWriter writer, ref StreamCompressionModel compressionModel,
            System.IntPtr entityStartBit)
        {
            // Batch work over count entities is handed to ComponentSerializationHelper, with a
            // default value of this struct as the per-field serializer. The methods here keep all
            // their data in their arguments, so a default value is enough.
            ComponentSerializationHelper<ReplicatedAIPedAnimSynced, Snapshot, Assembly_CSharp_Generated_ReplicatedAIPedAnimSyncedGhostComponentSerializer>.PostSerializeComponents(default(Assembly_CSharp_Generated_ReplicatedAIPedAnimSyncedGhostComponentSerializer),
                snapshotData, snapshotOffset, snapshotStride, maskOffsetInBits, count, baselines, ref writer, ref compressionModel, entityStartBit);
        }
        [BurstCompile(DisableDirectCall = true)]
        [MonoPInvokeCallback(typeof(GhostComponentSerializer.SerializeDelegate))]
        private static void AOT_Serialize(
            [NoAlias]System.IntPtr stateData,
            System.IntPtr snapshotData, int snapshotOffset, int snapshotStride,
            int maskOffsetInBits, System.IntPtr componentData,
            int count, System.IntPtr baselines, ref DataStreamWriter writer, ref StreamCompressionModel compressionModel,
            System.IntPtr entityStartBit)
        {
            // Passes the component data and the snapshot layout (offset, stride, mask offset)
            // through unchanged; the helper walks the count entries using these values.
            ComponentSerializationHelper<ReplicatedAIPedAnimSynced, Snapshot, Assembly_CSharp_Generated_ReplicatedAIPedAnimSyncedGhostComponentSerializer>.SerializeComponents(default(Assembly_CSharp_Generated_ReplicatedAIPedAnimSyncedGhostComponentSerializer),
                stateData, snapshotData, snapshotOffset, snapshotStride, maskOffsetInBits, componentData,
                count, baselines, ref writer, compressionModel, entityStartBit);
        }
        [BurstCompile(DisableDirectCall = true)]
        [MonoPInvokeCallback(typeof(GhostComponentSerializer.CopyToFromSnapshotDelegate))]
        private static void AOT_CopyToSnapshot(System.IntPtr stateData, System.IntPtr snapshotData, int snapshotOffset, int snapshotStride,
            System.IntPtr componentData, int componentStride, int count)
        {
            // componentStride and snapshotStride let the helper step through count components and
            // snapshots that are not packed back to back.
            ComponentSerializationHelper<ReplicatedAIPedAnimSynced, Snapshot, Assembly_CSharp_Generated_ReplicatedAIPedAnimSyncedGhostComponentSerializer>.CopyComponentsToSnapshot(stateData, snapshotData, snapshotOffset, snapshotStride,
                componentData, componentStride, count, default(Assembly_CSharp_Generated_ReplicatedAIPedAnimSyncedGhostComponentSerializer));
        }
        [BurstCompile(DisableDirectCall = true)]
        [MonoPInvokeCallback(typeof(GhostComponentSerializer.CopyToFromSnapshotDelegate))]
        private static void AOT_CopyFromSnapshot(System.IntPtr stateData, System.IntPtr snapshotData, int snapshotOffset, int snapshotStride,
            System.IntPtr componentData, int componentStride, int count)
        {
            // Same layout arguments as AOT_CopyToSnapshot, with the copy running from snapshot to
            // component.
            ComponentSerializationHelper<ReplicatedAIPedAnimSynced, Snapshot, Assembly_CSharp_Generated_ReplicatedAIPedAnimSyncedGhostComponentSerializer>.CopyComponentsFromSnapshot(stateData, snapshotData, snapshotOffset, snapshotStride,
                componentData, componentStride, count, default(Assembly_CSharp_Generated_ReplicatedAIPedAnimSyncedGhostComponentSerializer));
        }
        [BurstCompile(DisableDirectCall = true)]
        [MonoPInvokeCallback(typeof(GhostComponentSerializer.RestoreFromBackupDelegate))]
        private static void AOT_RestoreFromBackup(System.IntPtr componentData, System.IntPtr backupData)
        {
            // Works on one component at a time, unlike the batched entry points above.
            var serializer = default(Assembly_CSharp_Generated_ReplicatedAIPedAnimSyncedGhostComponentSerializer);
            serializer.RestoreFromBackup(componentData, backupData);
        }
        [BurstCompile(DisableDirectCall = true)]
        [MonoPInvokeCallback(typeof(GhostComponentSerializer.PredictDeltaDelegate))]
        private static void AOT_PredictDelta(System.IntPtr snapshotData, System.IntPtr baseline1Data, System.IntPtr baseline2Data, ref GhostDeltaPredictor predictor)
        {
            var serializer = default(Assembly_CSharp_Generated_ReplicatedAIPedAnimSyncedGhostComponentSerializer);
            serializer.PredictDelta(snapshotData, baseline1Data, baseline2Data, ref predictor);
        }
        [BurstCompile(DisableDirectCall = true)]
        [MonoPInvokeCallback(typeof(GhostComponentSerializer.DeserializeDelegate))]
        private static void AOT_Deserialize(System.IntPtr snapshotData, System.IntPtr baselineData, ref DataStreamReader reader, ref StreamCompressionModel compressionModel, System.IntPtr changeMaskData, int startOffset)
        {
            // The IntPtr arguments are cast to void* before the call; note that the changeMaskData
            // and startOffset order differs from this method's own parameter list.
            var serializer = default(Assembly_CSharp_Generated_ReplicatedAIPedAnimSyncedGhostComponentSerializer);
            serializer.Deserialize(ref reader, in compressionModel, (void*)changeMaskData, startOffset, (void*)snapshotData, (void*)baselineData);
        }

        /// <summary>
        /// The explicit IGhostSerializer members only cast each IntPtr argument to void* and pass
        /// it on, so the interface and pointer call paths reach the same serialization code.
        /// </summary>
        void IGhostSerializer.CopyToSnapshot(in GhostSerializerState serializerState, System.IntPtr snapshot, System.IntPtr component)
        {
            CopyToSnapshot(in serializerState, (void*)snapshot, (void*)component);
        }
        void IGhostSerializer.CopyFromSnapshot(in GhostDeserializerState serializerState, System.IntPtr component, float snapshotInterpolationFactor, float snapshotInterpolationFactorRaw, System.IntPtr snapshotBefore, System.IntPtr snapshotAfter)
        {
            CopyFromSnapshot(in serializerState, (void*)component, snapshotInterpolationFactor, snapshotInterpolationFactorRaw, (void*)snapshotBefore, (void*)snapshotAfter);
        }
        void IGhostSerializer.SerializeCombined(System.IntPtr snapshot, System.IntPtr baseline, System.IntPtr changeMaskData, int startOffset, ref DataStreamWriter writer, in StreamCompressionModel compressionModel)
        {
            SerializeCombined((void*)snapshot, (void*)baseline, (void*)changeMaskData, startOffset, ref writer, in compressionModel);
        }
        /// <summary>
        /// Takes three baselines and a predictor, so this path can serialize against a predicted
        /// baseline instead of a single stored one.
        /// </summary>
        void IGhostSerializer.SerializeWithPredictedBaseline(System.IntPtr snapshot, System.IntPtr baseline0, System.IntPtr baseline1, System.IntPtr baseline2, ref GhostDeltaPredictor predictor, System.IntPtr changeMaskData, int startOffset, ref DataStreamWriter writer, in StreamCompressionModel compressionModel)
        {
            SerializeWithPredictedBaseline((void*)snapshot, (void*)baseline0, (void*)baseline1, (void*)baseline2, ref predictor, (void*)changeMaskData, startOffset, ref writer, in compressionModel);
        }
        void IGhostSerializer.Serialize(System.IntPtr snapshot, System.IntPtr baseline, System.IntPtr changeMaskData, int startOffset, ref DataStreamWriter writer, in StreamCompressionModel compressionModel)
        {
            Serialize((void*)snapshot, (void*)baseline, (void*)changeMaskData, startOffset, ref writer, in compressionModel);
        }
        void IGhostSerializer.Deserialize(ref DataStreamReader reader, in StreamCompressionModel compressionModel, System.IntPtr changeMask, int startOffset, System.IntPtr snapshot, System.IntPtr baseline)
        {
            Deserialize(ref reader, in compressionModel, (void*)changeMask, startOffset, (void*)snapshot, (void*)baseline);
        }
    }
}
