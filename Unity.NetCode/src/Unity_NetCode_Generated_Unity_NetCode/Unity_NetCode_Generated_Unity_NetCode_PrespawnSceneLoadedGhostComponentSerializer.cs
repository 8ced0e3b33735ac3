/*
 * Serializes the PrespawnSceneLoaded component into ghost snapshots and reads it back, using a
 * four-bit change mask with one bit per field. GetState builds a static
 * GhostComponentSerializer.State that records the component and snapshot sizes, the mask width and
 * function pointers to the static AOT_ entry points. Data moves from the component into a
 * Snapshot, is compared with a baseline to fill the change mask, and only the changed fields are
 * written as packed deltas. Deserialization reads them back in the same order, and the copy-from
 * step moves snapshot values into the component. The bit order SubSceneHash, BaselineHash,
 * FirstGhostId, PrespawnCount is shared by mask calculation, serialization and deserialization,
 * and it must stay identical across all of them.
 */
using System;
using System.Runtime.CompilerServices;
namespace Unity_NetCode_Generated_Unity_NetCode
{
    using Unity.NetCode;
    using Unity.NetCode.LowLevel.Unsafe;
    using Unity.Entities;
    using Unity.Mathematics;
    using Unity.Burst;
    using Unity.Collections;
    using Unity.Collections.LowLevel.Unsafe;

    [BurstCompile]
    public partial struct Unity_NetCode_Generated_Unity_NetCode_PrespawnSceneLoadedGhostComponentSerializer : IGhostSerializer
    {
        /// <summary>
        /// One mask bit per Snapshot field. Adding or removing a field means updating this count,
        /// the State and every bit test below.
        /// </summary>
        private const int ChangeMaskBits = 4;
        public int ChangeMaskSizeInBits => ChangeMaskBits;
        public bool HasGhostFields => true;
        /// <summary>
        /// Snapshot holds two ulongs and two ints, so this is 8 + 8 + 4 + 4 = 24 bytes for each
        /// entity's snapshot slot.
        /// </summary>
        public int SizeInSnapshot => UnsafeUtility.SizeOf<Snapshot>();
        /// <summary>
        /// Wire-side mirror of the component's four fields. The field order here fixes change-mask
        /// bits 0 to 3.
        /// </summary>
        public struct Snapshot
        {
            public ulong SubSceneHash;
            public ulong BaselineHash;
            public int FirstGhostId;
            public int PrespawnCount;
        }
        /// <summary>
        /// Reinterprets both raw pointers at offset 0 as a Snapshot and a PrespawnSceneLoaded, so
        /// the caller must pass buffers that really hold those layouts.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public void CopyToSnapshot(in GhostSerializerState serializerState, [NoAlias] IntPtr snapshot, [NoAlias, ReadOnly] IntPtr component)
        {
            CopyToSnapshotGenerated(serializerState, ref GhostComponentSerializer.TypeCast<Snapshot>(snapshot, 0),
                in GhostComponentSerializer.TypeCast<PrespawnSceneLoaded>(component, 0));
        }
        /// <summary>
        /// Copies every field unchanged, with no quantization, so the snapshot carries exact values
        /// and a round trip restores them bit for bit.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        void CopyToSnapshotGenerated(in GhostSerializerState serializerState,
            ref Snapshot snapshot, in PrespawnSceneLoaded component)
        {
            snapshot.SubSceneHash = component.SubSceneHash;
            snapshot.BaselineHash = component.BaselineHash;
            snapshot.FirstGhostId = component.FirstGhostId;
            snapshot.PrespawnCount = component.PrespawnCount;
        }
        /// <summary>
        /// Only snapshotBefore is read. snapshotAfter and both interpolation factors have no
        /// effect, so the component takes the older snapshot's values with no blending.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        static void CopyFromSnapshotGenerated(in GhostDeserializerState deserializerState, ref PrespawnSceneLoaded component, float snapshotInterpolationFactor, float snapshotInterpolationFactorRaw, in Snapshot snapshotBefore, in Snapshot snapshotAfter)
        {
            component.SubSceneHash = snapshotBefore.SubSceneHash;
            component.BaselineHash = snapshotBefore.BaselineHash;
            component.FirstGhostId = snapshotBefore.FirstGhostId;
            component.PrespawnCount = snapshotBefore.PrespawnCount;
        }
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        static void RestoreFromBackupGenerated(ref PrespawnSceneLoaded component, in PrespawnSceneLoaded backup)
        {
            component.SubSceneHash = backup.SubSceneHash;
            component.BaselineHash = backup.BaselineHash;
            component.FirstGhostId = backup.FirstGhostId;
            component.PrespawnCount = backup.PrespawnCount;
        }
        /// <summary>
        /// Replaces each field with the predictor's result from the field itself and two older
        /// baselines. The hashes pass through long and back to ulong, and these casts keep the bit
        /// pattern: a hash above long.MaxValue is predicted as a negative long, and the result is
        /// reinterpreted as ulong again.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        static void PredictDeltaGenerated(ref Snapshot snapshot, in Snapshot baseline1, in Snapshot baseline2, ref GhostDeltaPredictor predictor)
        {
            snapshot.SubSceneHash = (ulong)predictor.PredictLong((long)snapshot.SubSceneHash, (long)baseline1.SubSceneHash, (long)baseline2.SubSceneHash);
            snapshot.BaselineHash = (ulong)predictor.PredictLong((long)snapshot.BaselineHash, (long)baseline1.BaselineHash, (long)baseline2.BaselineHash);
            snapshot.FirstGhostId = predictor.PredictInt(snapshot.FirstGhostId, baseline1.FirstGhostId, baseline2.FirstGhostId);
            snapshot.PrespawnCount = predictor.PredictInt(snapshot.PrespawnCount, baseline1.PrespawnCount, baseline2.PrespawnCount);
        }
        /// <summary>
        /// Sets bit n when field n differs from the baseline, then stores the four bits at
        /// startOffset in the shared mask buffer. Example: if only FirstGhostId differs, the mask
        /// is 0b0100 = 4.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        static void CalculateChangeMaskGenerated(in Snapshot snapshot, in Snapshot baseline, [NoAlias] IntPtr changeMaskData, int startOffset)
        {
            uint changeMask = (snapshot.SubSceneHash != baseline.SubSceneHash) ? 1u : 0;
            changeMask |= (snapshot.BaselineHash != baseline.BaselineHash) ? (1u<<1) : 0;
            changeMask |= (snapshot.FirstGhostId != baseline.FirstGhostId) ? (1u<<2) : 0;
            changeMask |= (snapshot.PrespawnCount != baseline.PrespawnCount) ? (1u<<3) : 0;
            GhostComponentSerializer.CopyToChangeMask(changeMaskData, changeMask, startOffset, ChangeMaskBits);
        }
        /// <summary>
        /// Reads back the mask stored by CalculateChangeMaskGenerated, so that step must run first
        /// with the same snapshot, baseline and startOffset. Fields whose bit is clear write
        /// nothing; with mask 4, only the FirstGhostId delta goes to the stream.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        static void SerializeGenerated(in Snapshot snapshot, in Snapshot baseline, [NoAlias] IntPtr changeMaskData, int startOffset, ref DataStreamWriter writer, in StreamCompressionModel compressionModel)
        {
            var changeMask = GhostComponentSerializer.CopyFromChangeMask(changeMaskData, startOffset, ChangeMaskBits);
            if ((changeMask & (1 << 0)) != 0)
                writer.WritePackedULongDelta(snapshot.SubSceneHash, baseline.SubSceneHash, compressionModel);
            if ((changeMask & (1 << 1)) != 0)
                writer.WritePackedULongDelta(snapshot.BaselineHash, baseline.BaselineHash, compressionModel);
            if ((changeMask & (1 << 2)) != 0)
                writer.WritePackedIntDelta(snapshot.FirstGhostId, baseline.FirstGhostId, compressionModel);
            if ((changeMask & (1 << 3)) != 0)
                writer.WritePackedIntDelta(snapshot.PrespawnCount, baseline.PrespawnCount, compressionModel);
        }
        /// <summary>
        /// Gives the same stream and mask as CalculateChangeMaskGenerated followed by
        /// SerializeGenerated, but in one pass. Each bit is computed and its delta written at once,
        /// so write order follows bit order, and the full mask is stored at the end for the reader.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        static void SerializeCombinedGenerated(in Snapshot snapshot, in Snapshot baseline, [NoAlias] IntPtr changeMaskData, int startOffset, ref DataStreamWriter writer, in StreamCompressionModel compressionModel)
        {
            // calculate changemask
            uint changeMask = (snapshot.SubSceneHash != baseline.SubSceneHash) ? 1u : 0;
            if ((changeMask & (1 << 0)) != 0)
                writer.WritePackedULongDelta(snapshot.SubSceneHash, baseline.SubSceneHash, compressionModel);
            changeMask |= (snapshot.BaselineHash != baseline.BaselineHash) ? (1u<<1) : 0;
            if ((changeMask & (1 << 1)) != 0)
                writer.WritePackedULongDelta(snapshot.BaselineHash, baseline.BaselineHash, compressionModel);
            changeMask |= (snapshot.FirstGhostId != baseline.FirstGhostId) ? (1u<<2) : 0;
            if ((changeMask & (1 << 2)) != 0)
                writer.WritePackedIntDelta(snapshot.FirstGhostId, baseline.FirstGhostId, compressionModel);
            changeMask |= (snapshot.PrespawnCount != baseline.PrespawnCount) ? (1u<<3) : 0;
            if ((changeMask & (1 << 3)) != 0)
                writer.WritePackedIntDelta(snapshot.PrespawnCount, baseline.PrespawnCount, compressionModel);
            GhostComponentSerializer.CopyToChangeMask(changeMaskData, changeMask, startOffset, ChangeMaskBits);
        }
        /// <summary>
        /// Inverse of SerializeGenerated. The stream has no per-field markers, so fields must be
        /// read in the same bit order they were written. A set bit reads a delta against the
        /// baseline; a clear bit copies the baseline value, so every Snapshot field is assigned
        /// either way.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        static void DeserializeGenerated(ref DataStreamReader reader, in StreamCompressionModel compressionModel, IntPtr changeMaskData, int startOffset, ref Snapshot snapshot, in Snapshot baseline)
        {
            var changeMask = GhostComponentSerializer.CopyFromChangeMask(changeMaskData, startOffset, ChangeMaskBits);
            if ((changeMask & (1 << 0)) != 0)
                snapshot.SubSceneHash = reader.ReadPackedULongDelta(baseline.SubSceneHash, compressionModel);
            else
                snapshot.SubSceneHash = baseline.SubSceneHash;
            if ((changeMask & (1 << 1)) != 0)
                snapshot.BaselineHash = reader.ReadPackedULongDelta(baseline.BaselineHash, compressionModel);
            else
                snapshot.BaselineHash = baseline.BaselineHash;
            if ((changeMask & (1 << 2)) != 0)
                snapshot.FirstGhostId = reader.ReadPackedIntDelta(baseline.FirstGhostId, compressionModel);
            else
                snapshot.FirstGhostId = baseline.FirstGhostId;
            if ((changeMask & (1 << 3)) != 0)
                snapshot.PrespawnCount = reader.ReadPackedIntDelta(baseline.PrespawnCount, compressionModel);
            else
                snapshot.PrespawnCount = baseline.PrespawnCount;
        }

        /// <summary>
        /// Static cache shared by every caller of GetState in the process. It becomes true only
        /// after function pointers were attached.
        /// </summary>
        static private bool s_StateInitialized = false;
        static private GhostComponentSerializer.State s_State;

        /// <summary>
        /// Builds the State on the first successful call and returns the cached value afterwards.
        /// </summary>
        internal static GhostComponentSerializer.State GetState(ref SystemState state)
        {
            if (!s_StateInitialized)
            {
                // Sizes are measured from the actual struct layouts, so SnapshotSize is 24 here
                // and matches SizeInSnapshot.
                s_State = new GhostComponentSerializer.State
                {
                    GhostFieldsHash = 4321598702592082872,
                    ComponentType = ComponentType.ReadWrite<PrespawnSceneLoaded>(),
                    ComponentSize = UnsafeUtility.SizeOf<PrespawnSceneLoaded>(),
                    SnapshotSize = UnsafeUtility.SizeOf<Snapshot>(),
                    ChangeMaskBits = ChangeMaskBits,
                    PrefabType = GhostPrefabType.All,
                    SendMask = GhostSendType.AllClients,
                    SendToOwner = SendToOwnerType.All,
                    VariantHash = 8334338724400524892,
                    SerializationStrategyIndex = -1,
                    SerializesEnabledBit = 0,
                };
                // For a zero-sized component type the size is forced to 0 rather than left at what
                // SizeOf returned.
                if (s_State.ComponentType.IsZeroSized)
                    s_State.ComponentSize = 0;
                // If setup fails, the flag stays false. For such a world the State is rebuilt on
                // every call and returned without function pointers.
                s_StateInitialized = SetupFunctionPointers(ref s_State, ref state);
            }

            return s_State;
        }

        /// <summary>
        /// Returns false and leaves the pointers unassigned unless the world flags contain all bits
        /// of Game, GameServer or GameClient. Otherwise it assigns all seven AOT_ entry points and
        /// returns true.
        /// </summary>
        static bool SetupFunctionPointers(ref GhostComponentSerializer.State state, ref SystemState systemState)
        {
            if ((systemState.WorldUnmanaged.Flags & WorldFlags.Game) != WorldFlags.Game &&
                (systemState.WorldUnmanaged.Flags & WorldFlags.GameServer) != WorldFlags.GameServer &&
                (systemState.WorldUnmanaged.Flags & WorldFlags.GameClient) != WorldFlags.GameClient)
                return false;
            state.PostSerializeBuffer = new PortableFunctionPointer<GhostComponentSerializer.PostSerializeBufferDelegate>(AOT_PostSerializeBuffer);
            state.SerializeBuffer = new PortableFunctionPointer<GhostComponentSerializer.SerializeBufferDelegate>(AOT_SerializeBuffer);
            state.CopyFromSnapshot = new PortableFunctionPointer<GhostComponentSerializer.CopyToFromSnapshotDelegate>(AOT_CopyFromSnapshot);
            state.CopyToSnapshot = new PortableFunctionPointer<GhostComponentSerializer.CopyToFromSnapshotDelegate>(AOT_CopyToSnapshot);
            state.RestoreFromBackup = new PortableFunctionPointer<GhostComponentSerializer.RestoreFromBackupDelegate>(AOT_RestoreFromBackup);
            state.PredictDelta = new PortableFunctionPointer<GhostComponentSerializer.PredictDeltaDelegate>(AOT_PredictDelta);
            state.Deserialize = new PortableFunctionPointer<GhostComponentSerializer.DeserializeDelegate>(AOT_Deserialize);
            return true;
        }

        /// <summary>
        /// The AOT_ methods are the targets stored as PortableFunctionPointers. MonoPInvokeCallback
        /// lets them be called through native function pointers on ahead-of-time platforms. Each
        /// one passes a new default instance of this struct to its helper; the struct has no
        /// instance fields, so any instance behaves the same.
        /// </summary>
        [BurstCompile(DisableDirectCall = true)]
        [AOT.MonoPInvokeCallback(typeof(GhostComponentSerializer.PostSerializeBufferDelegate))]
        static void AOT_PostSerializeBuffer(
            IntPtr snapshotData,
            int snapshotOffset,
            int snapshotStride,
            int maskOffsetInBits,
            int changeMaskBits, 
            int count,
            IntPtr baselines,
            ref DataStreamWriter writer,
            ref StreamCompressionModel compressionModel,
            IntPtr entityStartBit,
            IntPtr snapshotDynamicDataPtr,
            IntPtr dynamicSizePerEntity,
            int dynamicSnapshotMaxOffset)
        {
            // Passes every buffer, stride and offset argument through unchanged to
            // BufferSerializationHelper, typed with this component, Snapshot and serializer.
            BufferSerializationHelper<PrespawnSceneLoaded, Snapshot, Unity_NetCode_Generated_Unity_NetCode_PrespawnSceneLoadedGhostComponentSerializer>.PostSerializeBuffers(snapshotData, snapshotOffset, snapshotStride, maskOffsetInBits, changeMaskBits, count, baselines, ref writer, compressionModel, entityStartBit, snapshotDynamicDataPtr, dynamicSizePerEntity, dynamicSnapshotMaxOffset, new Unity_NetCode_Generated_Unity_NetCode_PrespawnSceneLoadedGhostComponentSerializer());
        }

        [BurstCompile(DisableDirectCall = true)]
        [AOT.MonoPInvokeCallback(typeof(GhostComponentSerializer.SerializeBufferDelegate))]
        static void AOT_SerializeBuffer(
            IntPtr stateData,
            IntPtr snapshotData,
            int snapshotOffset,
            int snapshotStride,
            int maskOffsetInBits,
            int changeMaskBits,
            IntPtr componentData,
            IntPtr componentDataLen,
            int count,
            [NoAlias] IntPtr baselines,
            ref DataStreamWriter writer,
            ref StreamCompressionModel compressionModel,
            IntPtr entityStartBit,
            IntPtr snapshotDynamicDataPtr,
            ref int dynamicSnapshotDataOffset,
            IntPtr dynamicSizePerEntity,
            int dynamicSnapshotMaxOffset)
        {
            // dynamicSnapshotDataOffset is passed by ref, so any advance the helper makes is
            // visible to the caller.
            BufferSerializationHelper<PrespawnSceneLoaded, Snapshot, Unity_NetCode_Generated_Unity_NetCode_PrespawnSceneLoadedGhostComponentSerializer>.SerializeBuffers(stateData, snapshotData, snapshotOffset, snapshotStride, maskOffsetInBits, changeMaskBits, componentData, componentDataLen, count, baselines, ref writer, compressionModel, entityStartBit, snapshotDynamicDataPtr, ref dynamicSnapshotDataOffset,
                dynamicSizePerEntity, dynamicSnapshotMaxOffset, new Unity_NetCode_Generated_Unity_NetCode_PrespawnSceneLoadedGhostComponentSerializer());
        }
        [BurstCompile(DisableDirectCall = true)]
        [AOT.MonoPInvokeCallback(typeof(GhostComponentSerializer.CopyToFromSnapshotDelegate))]
        static void AOT_CopyToSnapshot(IntPtr stateData, IntPtr snapshotData, int snapshotOffset, int snapshotStride, IntPtr componentData, int componentStride,
            int count)
        {
            // Same forwarding for the component-to-snapshot copy over count entities, using the
            // given component and snapshot strides.
            BufferSerializationHelper<PrespawnSceneLoaded, Snapshot, Unity_NetCode_Generated_Unity_NetCode_PrespawnSceneLoadedGhostComponentSerializer>.CopyBuffersToSnapshot(stateData, snapshotData, snapshotOffset, snapshotStride, componentData, componentStride, count, new Unity_NetCode_Generated_Unity_NetCode_PrespawnSceneLoadedGhostComponentSerializer());
        }

        [BurstCompile(DisableDirectCall = true)]
        [AOT.MonoPInvokeCallback(typeof(GhostComponentSerializer.CopyToFromSnapshotDelegate))]
        static void AOT_CopyFromSnapshot(IntPtr stateData, IntPtr snapshotData, int snapshotOffset, int snapshotStride, IntPtr componentData, int componentStride, int count)
        {
            BufferSerializationHelper<PrespawnSceneLoaded, Snapshot, Unity_NetCode_Generated_Unity_NetCode_PrespawnSceneLoadedGhostComponentSerializer>.CopyBuffersFromSnapshot(stateData, snapshotData, snapshotOffset, snapshotStride, componentData, componentStride, count, new Unity_NetCode_Generated_Unity_NetCode_PrespawnSceneLoadedGhostComponentSerializer());
        }

        [BurstCompile(DisableDirectCall = true)]
        [AOT.MonoPInvokeCallback(typeof(GhostComponentSerializer.RestoreFromBackupDelegate))]
        static void AOT_RestoreFromBackup(IntPtr componentData, IntPtr backupData)
        {
            // A default instance is enough because the struct carries no per-instance state.
            var serializer = new Unity_NetCode_Generated_Unity_NetCode_PrespawnSceneLoadedGhostComponentSerializer();
            serializer.RestoreFromBackup(componentData, backupData);
        }

        [BurstCompile(DisableDirectCall = true)]
        [AOT.MonoPInvokeCallback(typeof(GhostComponentSerializer.PredictDeltaDelegate))]
        static void AOT_PredictDelta(IntPtr snapshotData, IntPtr baseline1Data, IntPtr baseline2Data, ref GhostDeltaPredictor predictor)
        {
            // Forwards the raw snapshot and the two baseline pointers to PredictDelta on a
            // stateless instance.
            var serializer = new Unity_NetCode_Generated_Unity_NetCode_PrespawnSceneLoadedGhostComponentSerializer();
            serializer.PredictDelta(snapshotData, baseline1Data, baseline2Data, ref predictor);
        }
        [BurstCompile(DisableDirectCall = true)]
        [AOT.MonoPInvokeCallback(typeof(GhostComponentSerializer.DeserializeDelegate))]
        static void AOT_Deserialize(
            IntPtr snapshotData,
            IntPtr baselineData,
            ref DataStreamReader reader,
            ref StreamCompressionModel compressionModel,
            IntPtr changeMaskData,
            int startOffset)
        {
            // Arguments are passed in a different order from the delegate's parameter list: reader
            // first, then compression model, mask, offset, snapshot and baseline.
            var serializer = new Unity_NetCode_Generated_Unity_NetCode_PrespawnSceneLoadedGhostComponentSerializer();
#pragma warning disable 728
            serializer.Deserialize(ref reader, in compressionModel, changeMaskData, startOffset, snapshotData, baselineData);
#pragma warning restore 728
        }
        /// <summary>
        /// The explicit IGhostSerializer members forward to the members of the same name with the
        /// same arguments, so callers through the interface reach the same code.
        /// </summary>
        void IGhostSerializer.CopyToSnapshot(in GhostSerializerState serializerState, IntPtr snapshot, IntPtr component)
        {
            CopyToSnapshot(in serializerState, snapshot, component);
        }

        void IGhostSerializer.CopyFromSnapshot(in GhostDeserializerState deserializerState, IntPtr component, float snapshotInterpolationFactor, float snapshotInterpolationFactorRaw,
            IntPtr snapshotBefore, IntPtr snapshotAfter)
        {
            CopyFromSnapshot(in deserializerState, component, snapshotInterpolationFactor, snapshotInterpolationFactorRaw, snapshotBefore, snapshotAfter);
        }

        void IGhostSerializer.SerializeCombined(IntPtr snapshot, IntPtr baseline, IntPtr changeMaskData, int startOffset, ref DataStreamWriter writer,
            in StreamCompressionModel compressionModel)
        {
            SerializeCombined(snapshot, baseline, changeMaskData, startOffset, ref writer, compressionModel);
        }

        void IGhostSerializer.SerializeWithPredictedBaseline(IntPtr snapshot, IntPtr baseline0, IntPtr baseline1, IntPtr baseline2, ref GhostDeltaPredictor predictor, IntPtr changeMaskData, int startOffset,
            ref DataStreamWriter writer, in StreamCompressionModel compressionModel)
        {
            SerializeWithPredictedBaseline(snapshot, baseline0, baseline1, baseline2, ref predictor, changeMaskData, startOffset, ref writer, compressionModel);
        }

        void IGhostSerializer.Serialize(IntPtr snapshot, IntPtr baseline, IntPtr changeMaskData, int startOffset, ref DataStreamWriter writer, in StreamCompressionModel compressionModel)
        {
            Serialize(snapshot, baseline, changeMaskData, startOffset, ref writer, compressionModel);
        }

        void IGhostSerializer.Deserialize(ref DataStreamReader reader, in StreamCompressionModel compressionModel, IntPtr changeMask, int startOffset, IntPtr snapshot, IntPtr baseline)
        {
            Deserialize(ref reader, compressionModel, changeMask, startOffset, snapshot, baseline);
        }
    }
}
