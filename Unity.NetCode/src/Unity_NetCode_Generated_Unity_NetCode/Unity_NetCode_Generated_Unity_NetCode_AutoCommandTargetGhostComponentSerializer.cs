/*
 * Replicates the single bool Enabled of AutoCommandTarget over the network as a 32-bit snapshot
 * value. On send, CopyToSnapshot turns the component into a Snapshot. A one-bit change mask
 * records whether that Snapshot differs from the baseline, and only a changed value is written as
 * a packed delta. Receiving reverses this through Deserialize and then CopyFromSnapshot. GetState
 * builds one GhostComponentSerializer.State holding sizes, send rules and function pointers to the
 * static AOT_ entry points, and caches it in static fields shared by every world in the process.
 */
using System;
using System.Runtime.CompilerServices;
using Unity.Collections;
using Unity.Collections.LowLevel.Unsafe;
using Unity.Entities;
using Unity.Mathematics;
using Unity.NetCode;
using Unity.NetCode.LowLevel.Unsafe;
using Unity.Burst;
namespace Unity_NetCode_Generated_Unity_NetCode
{
    [BurstCompile]
    public partial struct Unity_NetCode_Generated_Unity_NetCode_AutoCommandTargetGhostComponentSerializer : IGhostSerializer
    {
        /// <summary>
        /// One bit per replicated field. Enabled is the only field, so bit 0 of this component's
        /// slice of the change mask is the whole mask, and every mask read and write below passes
        /// this width.
        /// </summary>
        private const int ChangeMaskBits = 1;

        /// <summary>
        /// Set only when SetupFunctionPointers succeeds. In a world that is not a server, client or
        /// thin client, GetState therefore rebuilds the state on each call and never caches it.
        /// </summary>
        private static bool s_StateInitialized;
        /// <summary>
        /// Cached state that GetState returns by value. It is shared by all worlds, so the first
        /// successful setup decides what later callers receive.
        /// </summary>
        private static GhostComponentSerializer.State s_State;

        public int ChangeMaskSizeInBits
        {
            get { return ChangeMaskBits; }
        }

        public bool HasGhostFields
        {
            get { return true;}
        }

        /// <summary>
        /// Bytes each entity uses for this component inside a snapshot, which here is the size of
        /// one uint.
        /// </summary>
        public int SizeInSnapshot => UnsafeUtility.SizeOf<Snapshot>();
        public struct Snapshot
        {
            /// <summary>
            /// Holds the bool as 1 or 0 so it can go through the unsigned delta packing and the
            /// integer predictor; CopyToSnapshotGenerated writes no other value.
            /// </summary>
            public uint Enabled;
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public void CopyToSnapshot(in GhostSerializerState serializerState, [NoAlias]IntPtr snapshot, [NoAlias][ReadOnly]IntPtr component)
        {
            // Reinterprets the raw pointers as the typed snapshot and component, so the caller
            // must pass memory laid out as Snapshot and AutoCommandTarget.
            CopyToSnapshotGenerated(serializerState, ref GhostComponentSerializer.TypeCast<Snapshot>(snapshot), GhostComponentSerializer.TypeCast<AutoCommandTarget>(component));
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        private void CopyToSnapshotGenerated(in GhostSerializerState serializerState, ref Snapshot snapshot, in AutoCommandTarget component)
        {
            snapshot.Enabled = component.Enabled ? 1u : 0;
        }

        [BurstCompile(DisableDirectCall = true)]
        [AOT.MonoPInvokeCallback(typeof(GhostComponentSerializer.CopyToFromSnapshotDelegate))]
        private static void AOT_CopyToSnapshot(IntPtr stateData, IntPtr snapshotData, int snapshotOffset, int snapshotStride, IntPtr componentData, int componentStride, int count)
        {
            // Hands the raw buffers, offsets, strides and entity count to the shared helper along
            // with a new serializer value. The struct has no instance fields, so a new value
            // carries no state.
            ComponentSerializationHelper<AutoCommandTarget, Snapshot, Unity_NetCode_Generated_Unity_NetCode_AutoCommandTargetGhostComponentSerializer>.CopyComponentsToSnapshot(stateData, snapshotData, snapshotOffset, snapshotStride, componentData, componentStride, count, new Unity_NetCode_Generated_Unity_NetCode_AutoCommandTargetGhostComponentSerializer());
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        private static void CopyFromSnapshotGenerated(in GhostDeserializerState deserializerState,
            ref AutoCommandTarget component,
            float snapshotInterpolationFactor,
            float snapshotInterpolationFactorRaw,
            in Snapshot snapshotBefore,
            in Snapshot snapshotAfter)
        {
           // Any nonzero value reads back as true. Only snapshotBefore is read: snapshotAfter and
           // both interpolation factors do not affect the result, so the flag is never blended
           // between snapshots.
           component.Enabled = snapshotBefore.Enabled != 0;
        }

        [BurstCompile(DisableDirectCall = true)]
        [AOT.MonoPInvokeCallback(typeof(GhostComponentSerializer.CopyToFromSnapshotDelegate))]
        private static void AOT_CopyFromSnapshot(IntPtr stateData, IntPtr snapshotData, int snapshotOffset, int snapshotStride, IntPtr componentData, int componentStride, int count)
        {
            ComponentSerializationHelper<AutoCommandTarget, Snapshot, Unity_NetCode_Generated_Unity_NetCode_AutoCommandTargetGhostComponentSerializer>.CopyComponentsFromSnapshot(stateData, snapshotData, snapshotOffset, snapshotStride, componentData, componentStride, count, new Unity_NetCode_Generated_Unity_NetCode_AutoCommandTargetGhostComponentSerializer());
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        private static void RestoreFromBackupGenerated(ref AutoCommandTarget component, in AutoCommandTarget backup)
        {
            // Restoring from a backup copies the flag straight from the saved component, with no
            // snapshot conversion.
            component.Enabled = backup.Enabled;
        }

        [BurstCompile(DisableDirectCall = true)]
        [AOT.MonoPInvokeCallback(typeof(GhostComponentSerializer.RestoreFromBackupDelegate))]
        private static void AOT_RestoreFromBackup(IntPtr componentData, IntPtr backupData)
        {
            // A fresh value is enough because the struct holds no per-instance data; the raw
            // pointers go to the instance RestoreFromBackup.
            var serializer = new Unity_NetCode_Generated_Unity_NetCode_AutoCommandTargetGhostComponentSerializer();
            serializer.RestoreFromBackup(componentData, backupData);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        private static void PredictDeltaGenerated(ref Snapshot snapshot, in Snapshot baseline1, in Snapshot baseline2, ref GhostDeltaPredictor predictor)
        {
            // Casts to int for PredictInt and back again; with values of only 0 or 1, the casts
            // lose nothing. The predicted value replaces snapshot.Enabled in place.
            snapshot.Enabled = (uint)predictor.PredictInt((int)snapshot.Enabled, (int)baseline1.Enabled, (int)baseline2.Enabled);
        }

        [BurstCompile(DisableDirectCall = true)]
        [AOT.MonoPInvokeCallback(typeof(GhostComponentSerializer.PredictDeltaDelegate))]
        private static void AOT_PredictDelta(IntPtr snapshotData, IntPtr baseline1Data, IntPtr baseline2Data, ref GhostDeltaPredictor predictor)
        {
            var serializer = new Unity_NetCode_Generated_Unity_NetCode_AutoCommandTargetGhostComponentSerializer();
            serializer.PredictDelta(snapshotData, baseline1Data, baseline2Data, ref predictor);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        private static void CalculateChangeMaskGenerated(in Snapshot snapshot, in Snapshot baseline, [NoAlias]IntPtr changeMaskData, int startOffset)
        {
            // Example: Enabled 1 in the snapshot and 0 in the baseline gives mask 1. Equal values
            // give 0, and then nothing is written for the field later.
            uint changeMask = (snapshot.Enabled != baseline.Enabled ? 1u : 0);

            // Stores the bit at startOffset in the shared mask buffer. SerializeGenerated reads it
            // back from there, so this step must run first for the same offset.
            GhostComponentSerializer.CopyToChangeMask(changeMaskData, changeMask, startOffset, ChangeMaskBits);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        private static void SerializeGenerated(in Snapshot snapshot, in Snapshot baseline, [NoAlias]IntPtr changeMaskData, int startOffset, ref DataStreamWriter writer, in StreamCompressionModel compressionModel)
        {
            // Relies on CalculateChangeMaskGenerated having stored the bit at this same offset
            // earlier.
            uint changeMask = GhostComponentSerializer.CopyFromChangeMask(changeMaskData, startOffset, ChangeMaskBits);
            // A set bit writes the value encoded against baseline.Enabled with the compression
            // model. A clear bit writes nothing to the stream for this field.
            if ((changeMask & 1) != 0)
                writer.WritePackedUIntDelta(snapshot.Enabled, baseline.Enabled, compressionModel);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        private static void SerializeCombinedGenerated(in Snapshot snapshot, in Snapshot baseline,
            [NoAlias]IntPtr changeMaskData, int startOffset, ref DataStreamWriter writer, in StreamCompressionModel compressionModel)
        {
            // Computes the mask and writes the value in one pass. The output matches running the
            // change-mask step followed by SerializeGenerated.
            uint changeMask = (snapshot.Enabled != baseline.Enabled ? 1u : 0);
            if((changeMask & 1) != 0)
                writer.WritePackedUIntDelta(snapshot.Enabled, baseline.Enabled, compressionModel);
            // The mask is still stored, so anything reading the buffer afterwards sees the same
            // bit as with the two-step path.
            GhostComponentSerializer.CopyToChangeMask(changeMaskData, changeMask, startOffset, ChangeMaskBits);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        private static void DeserializeGenerated(ref DataStreamReader reader, in StreamCompressionModel compressionModel,
            [NoAlias]IntPtr changeMaskData, int startOffset, ref Snapshot snapshot, in Snapshot baseline)
        {
            // The mask bit must already be in changeMaskData at startOffset. The reader must use
            // the same baseline and compression model as the writer, or the packed delta decodes
            // to a wrong value and later reads from the stream shift.
            uint changeMask = GhostComponentSerializer.CopyFromChangeMask(changeMaskData, startOffset, ChangeMaskBits);
            // When the field is unchanged, nothing was written for it, so the else branch copies
            // the baseline value and consumes no bits from the reader.
            if((changeMask & 1) != 0)
                snapshot.Enabled = reader.ReadPackedUIntDelta(baseline.Enabled, compressionModel);
            else
                snapshot.Enabled = baseline.Enabled;
        }

        [BurstCompile(DisableDirectCall = true)]
        [AOT.MonoPInvokeCallback(typeof(GhostComponentSerializer.PostSerializeDelegate))]
        private static void AOT_PostSerialize(IntPtr snapshotData, int snapshotOffset, int snapshotStride, int maskOffsetInBits, int count, IntPtr baselines, ref DataStreamWriter writer, ref StreamCompressionModel compressionModel, IntPtr entityStartBit)
        {
            // Works from snapshots that are already filled and takes no component data pointer;
            // baselines and entityStartBit pass through to the helper unchanged.
            ComponentSerializationHelper<AutoCommandTarget, Snapshot, Unity_NetCode_Generated_Unity_NetCode_AutoCommandTargetGhostComponentSerializer>.PostSerializeComponents(new Unity_NetCode_Generated_Unity_NetCode_AutoCommandTargetGhostComponentSerializer(), snapshotData, snapshotOffset, snapshotStride, maskOffsetInBits, count, baselines, ref writer, ref compressionModel, entityStartBit);
        }

        [BurstCompile(DisableDirectCall = true)]
        [AOT.MonoPInvokeCallback(typeof(GhostComponentSerializer.SerializeDelegate))]
        private static void AOT_Serialize([NoAlias]IntPtr stateData, IntPtr snapshotData, int snapshotOffset, int snapshotStride, int maskOffsetInBits, IntPtr componentData, int count, IntPtr baselines, ref DataStreamWriter writer, ref StreamCompressionModel compressionModel, IntPtr entityStartBit)
        {
            // Unlike AOT_PostSerialize, this also receives stateData and component data and passes
            // both to the helper with the snapshot buffers.
            ComponentSerializationHelper<AutoCommandTarget, Snapshot, Unity_NetCode_Generated_Unity_NetCode_AutoCommandTargetGhostComponentSerializer>.SerializeComponents(new Unity_NetCode_Generated_Unity_NetCode_AutoCommandTargetGhostComponentSerializer(), stateData, snapshotData, snapshotOffset, snapshotStride, maskOffsetInBits, componentData, count, baselines, ref writer, compressionModel, entityStartBit);
        }

        [BurstCompile(DisableDirectCall = true)]
        [AOT.MonoPInvokeCallback(typeof(GhostComponentSerializer.DeserializeDelegate))]
        private static void AOT_Deserialize(IntPtr snapshotData, IntPtr baselineData, ref DataStreamReader reader, ref StreamCompressionModel compressionModel, IntPtr changeMaskData, int startOffset)
        {
            var serializer = new Unity_NetCode_Generated_Unity_NetCode_AutoCommandTargetGhostComponentSerializer();
            // The argument order differs from the delegate: reader, model and mask come first,
            // then the snapshot and baseline pointers.
            serializer.Deserialize(ref reader, compressionModel, changeMaskData, startOffset, snapshotData, baselineData);
        }
        internal static GhostComponentSerializer.State GetState(ref SystemState state)
        {
            // Tests the flag rather than the stored state, so a failed setup is retried on the
            // next call.
            if (!s_StateInitialized)
            {
                // SnapshotSize and ChangeMaskBits follow this type's snapshot layout. PrefabType,
                // SendMask and SendToOwner make the component replicate for every prefab type, to
                // every client and to both owners and non-owners.
                s_State = new GhostComponentSerializer.State
                {
                    GhostFieldsHash = 16573961985553786854,
                    ComponentType = ComponentType.ReadWrite<AutoCommandTarget>(),
                    ComponentSize = UnsafeUtility.SizeOf<AutoCommandTarget>(),
                    SnapshotSize = UnsafeUtility.SizeOf<Snapshot>(),
                    ChangeMaskBits = ChangeMaskBits,
                    PrefabType = GhostPrefabType.All,
                    SendMask = GhostSendType.AllClients,
                    SendToOwner = SendToOwnerType.All,
                    VariantHash = 243651038875383252,
                    SerializationStrategyIndex = -1,
                    SerializesEnabledBit = 0,
                };
                // A zero-sized component is recorded with size 0, so no per-entity component bytes
                // are counted for it.
                if (s_State.ComponentType.IsZeroSized)
                    s_State.ComponentSize = 0;
                // The state stays in s_State even when setup fails, but only a true result marks
                // it as cached.
                s_StateInitialized = SetupFunctionPointers(ref s_State, ref state);
            }
            return s_State;
        }

        private static bool SetupFunctionPointers(ref GhostComponentSerializer.State state, ref SystemState systemState)
        {
            // Returns false and leaves every function pointer unset unless the world flags contain
            // GameServer, GameClient or GameThinClient. Each test requires all bits of that flag
            // to be present.
            if((systemState.WorldUnmanaged.Flags & global::Unity.Entities.WorldFlags.GameServer) != global::Unity.Entities.WorldFlags.GameServer
                &&(systemState.WorldUnmanaged.Flags & global::Unity.Entities.WorldFlags.GameClient) != global::Unity.Entities.WorldFlags.GameClient
                &&(systemState.WorldUnmanaged.Flags & global::Unity.Entities.WorldFlags.GameThinClient) != global::Unity.Entities.WorldFlags.GameThinClient)
            {
                return false;
            }
            // Each pointer wraps a static AOT_ method whose MonoPInvokeCallback attribute names
            // the matching delegate type, so the method can be invoked through the pointer.
            state.PostSerialize = new PortableFunctionPointer<GhostComponentSerializer.PostSerializeDelegate>(AOT_PostSerialize);
            state.Serialize = new PortableFunctionPointer<GhostComponentSerializer.SerializeDelegate>(AOT_Serialize);
            state.CopyFromSnapshot = new PortableFunctionPointer<GhostComponentSerializer.CopyToFromSnapshotDelegate>(AOT_CopyFromSnapshot);
            state.CopyToSnapshot = new PortableFunctionPointer<GhostComponentSerializer.CopyToFromSnapshotDelegate>(AOT_CopyToSnapshot);
            state.RestoreFromBackup = new PortableFunctionPointer<GhostComponentSerializer.RestoreFromBackupDelegate>(AOT_RestoreFromBackup);
            state.PredictDelta = new PortableFunctionPointer<GhostComponentSerializer.PredictDeltaDelegate>(AOT_PredictDelta);
            state.Deserialize = new PortableFunctionPointer<GhostComponentSerializer.DeserializeDelegate>(AOT_Deserialize);
            return true;
        }

        /// <summary>
        /// The explicit interface members forward to the instance methods. This lets the struct
        /// satisfy IGhostSerializer, the type passed as the third type argument to
        /// ComponentSerializationHelper above.
        /// </summary>
        void IGhostSerializer.CopyToSnapshot(in GhostSerializerState serializerState, IntPtr snapshot, IntPtr component)
        {
            CopyToSnapshot(in serializerState, snapshot, component);
        }

        void IGhostSerializer.CopyFromSnapshot(in GhostDeserializerState serializerState, IntPtr component, float snapshotInterpolationFactor, float snapshotInterpolationFactorRaw, IntPtr snapshotBefore, IntPtr snapshotAfter)
        {
            CopyFromSnapshot(in serializerState, component, snapshotInterpolationFactor, snapshotInterpolationFactorRaw, snapshotBefore, snapshotAfter);
        }

        void IGhostSerializer.SerializeCombined(IntPtr snapshot, IntPtr baseline, [NoAlias]IntPtr changeMaskData, int startOffset, ref DataStreamWriter writer, in StreamCompressionModel compressionModel)
        {
            SerializeCombined(snapshot, baseline, changeMaskData, startOffset, ref writer, compressionModel);
        }

        void IGhostSerializer.SerializeWithPredictedBaseline(IntPtr snapshot, IntPtr baseline0, IntPtr baseline1, IntPtr baseline2,
            ref GhostDeltaPredictor predictor, IntPtr changeMaskData, int startOffset, ref DataStreamWriter writer, in StreamCompressionModel compressionModel)
        {
            // Passes all three baselines and the predictor through unchanged.
            SerializeWithPredictedBaseline(snapshot, baseline0, baseline1, baseline2, ref predictor, changeMaskData, startOffset, ref writer, compressionModel);
        }

        void IGhostSerializer.Serialize(IntPtr snapshot, IntPtr baseline, [NoAlias]IntPtr changeMaskData, int startOffset, ref DataStreamWriter writer, in StreamCompressionModel compressionModel)
        {
            Serialize(snapshot, baseline, changeMaskData, startOffset, ref writer, compressionModel);
        }

        /// <summary>
        /// The parameter is named changeMask here, but it is the same buffer as changeMaskData in
        /// DeserializeGenerated.
        /// </summary>
        void IGhostSerializer.Deserialize(ref DataStreamReader reader, in StreamCompressionModel compressionModel,
            IntPtr changeMask, int startOffset, IntPtr snapshot, IntPtr baseline)
        {
            Deserialize(ref reader, compressionModel, changeMask, startOffset, snapshot, baseline);
        }
    }
}
