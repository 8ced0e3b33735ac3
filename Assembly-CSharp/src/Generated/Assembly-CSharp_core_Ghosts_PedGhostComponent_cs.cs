// DISABLE_SOURCEGEN_REQUIRED
using System;
using System.Runtime.CompilerServices;
using Unity.Assertions;
using Unity.Burst;
using Unity.Collections;
using Unity.Collections.LowLevel.Unsafe;
using Unity.Entities;
using Unity.Mathematics;
using Unity.NetCode;
using Unity.NetCode.LowLevel.Unsafe;
using UnityEngine;

namespace Assembly_CSharp_Generated
{
    [BurstCompile]
    public partial struct Assembly_CSharp_Generated_PedGhostComponentSerializer : IGhostSerializer
    {
        /// <summary>
        /// The snapshot keeps one int per Ped, the type enum stored as its integer value; that int
        /// is what gets compared, delta-encoded and sent.
        /// </summary>
        public struct Snapshot
        {
            public int type;
        }
        
        /// <summary>
        /// A single change-mask bit covers the type field, bit 0, set when type differs from the
        /// baseline.
        /// </summary>
        private const int ChangeMaskBits = 1;
        public int ChangeMaskSizeInBits => ChangeMaskBits;
        public bool HasGhostFields => true;
        /// <summary>
        /// The state is cached statically and shared by every world in the process; the flag only
        /// turns true once SetupFunctionPointers succeeds.
        /// </summary>
        private static bool s_StateInitialized = false;
        private static GhostComponentSerializer.State s_State;

        public int SizeInSnapshot => UnsafeUtility.SizeOf<Snapshot>();
        
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public void CopyToSnapshot(in GhostSerializerState serializerState, [NoAlias] IntPtr snapshot, [ReadOnly][NoAlias] IntPtr component)
        {
            // TypeCast reinterprets the raw pointers as a Snapshot and a Ped, so the caller must
            // pass memory laid out as those types.
            CopyToSnapshotGenerated(serializerState, ref GhostComponentSerializer.TypeCast<Snapshot>(snapshot),
                 GhostComponentSerializer.TypeCast<global::Ped>(component));
        }
        
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        void CopyToSnapshotGenerated(in GhostSerializerState serializerState, ref Snapshot snapshot, in global::Ped component)
        {
            snapshot.type = (int)component.type;
        }
        
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        private static void CopyFromSnapshotGenerated(in GhostDeserializerState deserializerState, ref global::Ped component, float snapshotInterpolationFactor, float snapshotInterpolationFactorRaw, in Snapshot snapshotBefore, in Snapshot snapshotAfter)
        {
            // Only snapshotBefore is read and both interpolation factors are ignored, so type
            // jumps from one value to the next instead of blending.
            component.type = (global::PedType)snapshotBefore.type;
        }
        
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        private static void RestoreFromBackupGenerated(ref global::Ped component, in global::Ped backup)
        {
            // Copies type back from the saved backup, replacing whatever value the component held
            // before this call.
            component.type = backup.type;
        }
        
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        private static void PredictDeltaGenerated(ref Snapshot snapshot, in Snapshot baseline1, in Snapshot baseline2, ref GhostDeltaPredictor predictor)
        {
            // The predictor guesses the value from the two older baselines; its result replaces
            // snapshot.type, which is then sent relative to that guess.
            snapshot.type = predictor.PredictInt(snapshot.type, baseline1.type, baseline2.type);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        private static void CalculateChangeMaskGenerated(in Snapshot snapshot, in Snapshot baseline, [NoAlias]IntPtr changeMaskData, int startOffset)
        {
            // Example: baseline type 2 and snapshot type 3 give mask 1, so type is written; equal
            // values give 0 and nothing is sent for this field.
            uint changeMask = (snapshot.type != baseline.type) ? 1u : 0;
            GhostComponentSerializer.CopyToChangeMask(changeMaskData, changeMask, startOffset, ChangeMaskBits);
        }
        
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        private static void SerializeGenerated(in Snapshot snapshot, in Snapshot baseline, [NoAlias]IntPtr changeMaskData, int startOffset, ref DataStreamWriter writer, in StreamCompressionModel compressionModel)
        {
            // This relies on the mask already stored by CalculateChangeMaskGenerated at the same
            // startOffset; a stale mask would skip a change or send an extra value.
            if ((GhostComponentSerializer.CopyFromChangeMask(changeMaskData, startOffset, ChangeMaskBits) & 1) != 0)
            {
                // The value is written as a packed difference from baseline.type using the shared
                // compression model, so the reader must use the same baseline and model.
                writer.WritePackedIntDelta(snapshot.type, baseline.type, compressionModel);
            }
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        private static void SerializeCombinedGenerated(in Snapshot snapshot, in Snapshot baseline, [NoAlias]IntPtr changeMaskData, int startOffset, ref DataStreamWriter writer, in StreamCompressionModel compressionModel)
        {
            // This variant computes the mask and writes the field in one pass, then stores the
            // mask afterwards, so no earlier mask pass is needed.
            uint changeMask = (snapshot.type != baseline.type) ? 1u : 0;
            if ((changeMask & 1) != 0)
            {
                writer.WritePackedIntDelta(snapshot.type, baseline.type, compressionModel);
            }
            GhostComponentSerializer.CopyToChangeMask(changeMaskData, changeMask, startOffset, ChangeMaskBits);
        }
        
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        private static void DeserializeGenerated(ref DataStreamReader reader, in StreamCompressionModel compressionModel, IntPtr changeMaskData, int startOffset, ref Snapshot snapshot, in Snapshot baseline)
        {
            // Mirrors the writer: if bit 0 is set, the delta is read against the same baseline;
            // otherwise the baseline value is copied, since nothing was sent.
            if ((GhostComponentSerializer.CopyFromChangeMask(changeMaskData, startOffset, ChangeMaskBits) & 1) != 0)
                snapshot.type = reader.ReadPackedIntDelta(baseline.type, compressionModel);
            else
                snapshot.type = baseline.type;
        }

        internal static GhostComponentSerializer.State GetState(ref SystemState state)
        {
            if (!s_StateInitialized)
            {
                // The state describes Ped to the ghost system: component and snapshot sizes, one
                // mask bit, sending to both interpolated and predicted clients, all prefab types
                // and all owners.
                s_State = new GhostComponentSerializer.State
                {
                    GhostFieldsHash = 16573961985553786854,
                    ComponentType = ComponentType.ReadWrite<global::Ped>(),
                    ComponentSize = UnsafeUtility.SizeOf<global::Ped>(),
                    SnapshotSize = UnsafeUtility.SizeOf<Snapshot>(),
                    ChangeMaskBits = ChangeMaskBits,
                    SendMask = GhostSendType.AllClients | GhostSendType.OnlyPredictedClients,
                    PrefabType = GhostPrefabType.All,
                    SendToOwner = SendToOwnerType.All,
                    SerializesEnabledBit = 0,
                    VariantHash = 6448340407254904798ul,
                    SerializationStrategyIndex = -1,
                };
                // A component type with no stored data gets size 0, so no bytes are copied for it.
                if (s_State.ComponentType.IsZeroSized)
                {
                    s_State.ComponentSize = 0;
                }
                // If setup fails, the flag stays false, so a later call from a server or client
                // world builds the state again and fills in the pointers.
                s_StateInitialized = SetupFunctionPointers(ref s_State, ref state);
            }
            return s_State;
        }

        static bool SetupFunctionPointers(ref GhostComponentSerializer.State state, ref SystemState systemState)
        {
            // Only server, client and thin-client worlds get function pointers; any other world
            // returns false and leaves the state without them.
            if ((systemState.WorldUnmanaged.Flags & WorldFlags.GameServer) != WorldFlags.GameServer &&
                (systemState.WorldUnmanaged.Flags & WorldFlags.GameClient) != WorldFlags.GameClient &&
                (systemState.WorldUnmanaged.Flags & WorldFlags.GameThinClient) != WorldFlags.GameThinClient)
            {
                return false;
            }

            // Each pointer wraps one of the Burst-compiled static entry points below, so the ghost
            // system can call this serializer through stored pointers instead of through the type.
            state.PostSerialize = new PortableFunctionPointer<GhostComponentSerializer.PostSerializeDelegate>(AOT_PostSerialize);
            state.Serialize = new PortableFunctionPointer<GhostComponentSerializer.SerializeDelegate>(AOT_Serialize);
            state.CopyFromSnapshot = new PortableFunctionPointer<GhostComponentSerializer.CopyToFromSnapshotDelegate>(AOT_CopyFromSnapshot);
            state.CopyToSnapshot = new PortableFunctionPointer<GhostComponentSerializer.CopyToFromSnapshotDelegate>(AOT_CopyToSnapshot);
            state.RestoreFromBackup = new PortableFunctionPointer<GhostComponentSerializer.RestoreFromBackupDelegate>(AOT_RestoreFromBackup);
            state.PredictDelta = new PortableFunctionPointer<GhostComponentSerializer.PredictDeltaDelegate>(AOT_PredictDelta);
            state.Deserialize = new PortableFunctionPointer<GhostComponentSerializer.DeserializeDelegate>(AOT_Deserialize);
            return true;
        }

        [BurstCompile(DisableDirectCall = true)]
        [AOT.MonoPInvokeCallback(typeof(GhostComponentSerializer.PostSerializeDelegate))]
        private static unsafe void AOT_PostSerialize(System.IntPtr snapshotData, int snapshotOffset, int snapshotStride, int maskOffsetInBits, int count, System.IntPtr baselines, ref DataStreamWriter writer, ref StreamCompressionModel compressionModel, System.IntPtr entityStartBit)
        {
            // The shared helper does the per-entity loop over count entities, calling back into
            // this serializer type's methods on a default instance.
            Unity.NetCode.ComponentSerializationHelper<global::Ped, Snapshot, Assembly_CSharp_Generated_PedGhostComponentSerializer>.PostSerializeComponents(default, snapshotData, snapshotOffset, snapshotStride, maskOffsetInBits, count, baselines, ref writer, ref compressionModel, entityStartBit);
        }

        [BurstCompile(DisableDirectCall = true)]
        [AOT.MonoPInvokeCallback(typeof(GhostComponentSerializer.SerializeDelegate))]
        private static unsafe void AOT_Serialize([NoAlias]System.IntPtr stateData, System.IntPtr snapshotData, int snapshotOffset, int snapshotStride, int maskOffsetInBits, System.IntPtr componentData, int count, System.IntPtr baselines, ref DataStreamWriter writer, ref StreamCompressionModel compressionModel, System.IntPtr entityStartBit)
        {
            // The same helper serializes count components, reading the snapshots at snapshotOffset
            // plus snapshotStride per entity and writing change masks at maskOffsetInBits.
            Unity.NetCode.ComponentSerializationHelper<global::Ped, Snapshot, Assembly_CSharp_Generated_PedGhostComponentSerializer>.SerializeComponents(default, stateData, snapshotData, snapshotOffset, snapshotStride, maskOffsetInBits, componentData, count, baselines, ref writer, compressionModel, entityStartBit);
        }

        [BurstCompile(DisableDirectCall = true)]
        [AOT.MonoPInvokeCallback(typeof(GhostComponentSerializer.CopyToFromSnapshotDelegate))]
        private static unsafe void AOT_CopyToSnapshot(System.IntPtr stateData, System.IntPtr snapshotData, int snapshotOffset, int snapshotStride, System.IntPtr componentData, int componentStride, int count)
        {
            // Copies count components into their snapshots, stepping through componentData by
            // componentStride and through snapshotData by snapshotStride.
            Unity.NetCode.ComponentSerializationHelper<global::Ped, Snapshot, Assembly_CSharp_Generated_PedGhostComponentSerializer>.CopyComponentsToSnapshot(stateData, snapshotData, snapshotOffset, snapshotStride, componentData, componentStride, count, default);
        }

        [BurstCompile(DisableDirectCall = true)]
        [AOT.MonoPInvokeCallback(typeof(GhostComponentSerializer.CopyToFromSnapshotDelegate))]
        private static unsafe void AOT_CopyFromSnapshot(System.IntPtr stateData, System.IntPtr snapshotData, int snapshotOffset, int snapshotStride, System.IntPtr componentData, int componentStride, int count)
        {
            // The reverse direction writes snapshot values back into count components, using the
            // same offset and stride layout as the copy into snapshots.
            Unity.NetCode.ComponentSerializationHelper<global::Ped, Snapshot, Assembly_CSharp_Generated_PedGhostComponentSerializer>.CopyComponentsFromSnapshot(stateData, snapshotData, snapshotOffset, snapshotStride, componentData, componentStride, count, default);
        }

        [BurstCompile(DisableDirectCall = true)]
        [AOT.MonoPInvokeCallback(typeof(GhostComponentSerializer.RestoreFromBackupDelegate))]
        private static void AOT_RestoreFromBackup(System.IntPtr componentData, System.IntPtr backupData)
        {
            // The struct has no instance fields, so a fresh default instance behaves the same as
            // any other one.
            var serializer = new Assembly_CSharp_Generated_PedGhostComponentSerializer();
            serializer.RestoreFromBackup(componentData, backupData);
        }

        [BurstCompile(DisableDirectCall = true)]
        [AOT.MonoPInvokeCallback(typeof(GhostComponentSerializer.PredictDeltaDelegate))]
        private static unsafe void AOT_PredictDelta(System.IntPtr snapshotData, System.IntPtr baseline1Data, System.IntPtr baseline2Data, ref Unity.NetCode.GhostDeltaPredictor predictor)
        {
            var serializer = new Assembly_CSharp_Generated_PedGhostComponentSerializer();
            // Like the other static entry points, this only forwards to the instance method with
            // the raw pointers unchanged.
            serializer.PredictDelta(snapshotData, baseline1Data, baseline2Data, ref predictor);
        }

        [BurstCompile(DisableDirectCall = true)]
        [AOT.MonoPInvokeCallback(typeof(GhostComponentSerializer.DeserializeDelegate))]
        private static unsafe void AOT_Deserialize([NoAlias]System.IntPtr snapshotData, [NoAlias]System.IntPtr baselineData, ref DataStreamReader reader, ref StreamCompressionModel compressionModel, System.IntPtr changeMaskData, int startOffset)
        {
            var serializer = new Assembly_CSharp_Generated_PedGhostComponentSerializer();
            // The arguments are reordered here to match the instance Deserialize, with the reader
            // and model first and the snapshot and baseline pointers last.
            serializer.Deserialize(ref reader, compressionModel, changeMaskData, startOffset, snapshotData, baselineData);
        }
        void IGhostSerializer.CopyToSnapshot(in GhostSerializerState serializerState, IntPtr snapshot, IntPtr component)
        {
            // Explicit interface members cannot be called by simple name, so this call resolves to
            // the struct's own CopyToSnapshot rather than back into this method.
            CopyToSnapshot(in serializerState, snapshot, component);
        }
        void IGhostSerializer.CopyFromSnapshot(in GhostDeserializerState serializerState, IntPtr component, float snapshotInterpolationFactor, float snapshotInterpolationFactorRaw, IntPtr snapshotBefore, IntPtr snapshotAfter)
        {
            // The interpolation factors are passed through unchanged, even though
            // CopyFromSnapshotGenerated does not use them for type.
            CopyFromSnapshot(in serializerState, component, snapshotInterpolationFactor, snapshotInterpolationFactorRaw, snapshotBefore, snapshotAfter);
        }
        void IGhostSerializer.SerializeCombined(IntPtr snapshot, IntPtr baseline, IntPtr changeMaskData, int startOffset, ref DataStreamWriter writer, in StreamCompressionModel compressionModel)
        {
            SerializeCombined(snapshot, baseline, changeMaskData, startOffset, ref writer, compressionModel);
        }

        void IGhostSerializer.SerializeWithPredictedBaseline(IntPtr snapshot, IntPtr baseline0, IntPtr baseline1, IntPtr baseline2, ref GhostDeltaPredictor predictor, IntPtr changeMaskData, int startOffset, ref DataStreamWriter writer, in StreamCompressionModel compressionModel)
        {
            // The three baselines and the predictor go to the struct's own method, which is where
            // the predicted value is combined with the change mask.
            SerializeWithPredictedBaseline(snapshot, baseline0, baseline1, baseline2, ref predictor, changeMaskData, startOffset, ref writer, compressionModel);
        }

        void IGhostSerializer.Serialize(IntPtr snapshot, IntPtr baseline, IntPtr changeMaskData, int startOffset, ref DataStreamWriter writer, in StreamCompressionModel compressionModel)
        {
            Serialize(snapshot, baseline, changeMaskData, startOffset, ref writer, compressionModel);
        }
        
        void IGhostSerializer.Deserialize(ref DataStreamReader reader, in StreamCompressionModel compressionModel, IntPtr changeMask, int startOffset, IntPtr snapshot, IntPtr baseline)
        {
            // Forwards to the struct's own Deserialize with the same argument order, so the
            // interface and the static entry point share one path.
            Deserialize(ref reader, compressionModel, changeMask, startOffset, snapshot, baseline);
        }
    }
}
