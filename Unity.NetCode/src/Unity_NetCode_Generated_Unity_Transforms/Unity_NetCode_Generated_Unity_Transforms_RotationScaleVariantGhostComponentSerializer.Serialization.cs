/*
 * Provides the pointer-based serializer surface for a LocalTransform ghost component by casting
 * raw nint addresses into LocalTransform or Snapshot refs and delegating to the matching Generated
 * methods of this partial struct. On the send side, a change mask is computed before fields are
 * written, either against the given baseline or against a local copy predicted from older
 * baselines. On the receive side, stream data is decoded into a snapshot. Applying snapshot or
 * backup data writes only through the component ref.
 */
namespace Unity_NetCode_Generated_Unity_Transforms
{
    public partial struct Unity_NetCode_Generated_Unity_Transforms_RotationScaleVariantGhostComponentSerializer
    {
        /// <summary>
        /// Pointers are reinterpreted, not checked, so each must address data of the type named in
        /// its TypeCast.
        /// </summary>
        public void CopyFromSnapshot(in global::Unity.NetCode.GhostDeserializerState deserializerState, nint component, float snapshotInterpolationFactor, float snapshotInterpolationFactorRaw, nint snapshotBefore, nint snapshotAfter)
        {
            // Forwards both interpolation factors and both snapshots; the component ref receives
            // the result.
            CopyFromSnapshotGenerated(deserializerState, ref global::Unity.NetCode.LowLevel.Unsafe.GhostComponentSerializer.TypeCast<global::Unity.Transforms.LocalTransform>(component), snapshotInterpolationFactor, snapshotInterpolationFactorRaw,
                global::Unity.NetCode.LowLevel.Unsafe.GhostComponentSerializer.TypeCast<Snapshot>(snapshotBefore), global::Unity.NetCode.LowLevel.Unsafe.GhostComponentSerializer.TypeCast<Snapshot>(snapshotAfter));
        }

        public void RestoreFromBackup(nint component, nint backup)
        {
            // The component ref is the destination and the backup is the source.
            RestoreFromBackupGenerated(ref global::Unity.NetCode.LowLevel.Unsafe.GhostComponentSerializer.TypeCast<global::Unity.Transforms.LocalTransform>(component), global::Unity.NetCode.LowLevel.Unsafe.GhostComponentSerializer.TypeCast<global::Unity.Transforms.LocalTransform>(backup));
        }

        public void PredictDelta(nint snapshot, nint baseline1, nint baseline2, ref global::Unity.NetCode.GhostDeltaPredictor predictor)
        {
            // Only the snapshot is passed by ref, so it is the one value updated by the
            // prediction.
            PredictDeltaGenerated(ref global::Unity.NetCode.LowLevel.Unsafe.GhostComponentSerializer.TypeCast<Snapshot>(snapshot), global::Unity.NetCode.LowLevel.Unsafe.GhostComponentSerializer.TypeCast<Snapshot>(baseline1), global::Unity.NetCode.LowLevel.Unsafe.GhostComponentSerializer.TypeCast<Snapshot>(baseline2), ref predictor);
        }

        /// <summary>Writes the change mask against the baseline, then the fields that changed.</summary>
        public void Serialize(nint snapshot, nint baseline, nint changeMaskData, int startOffset, ref global::Unity.Collections.DataStreamWriter writer, in global::Unity.Collections.StreamCompressionModel compressionModel)
        {
            // Produces the mask at startOffset in changeMaskData; SerializeGenerated uses that
            // buffer next, so the mask must exist before it runs.
            CalculateChangeMaskGenerated(global::Unity.NetCode.LowLevel.Unsafe.GhostComponentSerializer.TypeCast<Snapshot>(snapshot), global::Unity.NetCode.LowLevel.Unsafe.GhostComponentSerializer.TypeCast<Snapshot>(baseline), changeMaskData, startOffset);
            // Emits the changed fields to the writer using the compression model.
            SerializeGenerated(global::Unity.NetCode.LowLevel.Unsafe.GhostComponentSerializer.TypeCast<Snapshot>(snapshot), global::Unity.NetCode.LowLevel.Unsafe.GhostComponentSerializer.TypeCast<Snapshot>(baseline), changeMaskData, startOffset, ref writer, compressionModel);
        }

        public void SerializeCombined(nint snapshot, nint baseline, nint changeMaskData, int startOffset, ref global::Unity.Collections.DataStreamWriter writer, in global::Unity.Collections.StreamCompressionModel compressionModel)
        {
            // Unlike Serialize, this wrapper has no mask step and delegates in one call.
            SerializeCombinedGenerated(global::Unity.NetCode.LowLevel.Unsafe.GhostComponentSerializer.TypeCast<Snapshot>(snapshot), global::Unity.NetCode.LowLevel.Unsafe.GhostComponentSerializer.TypeCast<Snapshot>(baseline), changeMaskData, startOffset, ref writer, compressionModel);
        }

        /// <summary>Serializes against baseline0 as predicted from baseline1 and baseline2.</summary>
        public void SerializeWithPredictedBaseline(nint snapshot, nint baseline0, nint baseline1, nint baseline2, ref global::Unity.NetCode.GhostDeltaPredictor predictor, nint changeMaskData, int startOffset, ref global::Unity.Collections.DataStreamWriter writer, in global::Unity.Collections.StreamCompressionModel compressionModel)
        {
            // A value copy of baseline0, since var does not bind by ref, so the buffer at
            // baseline0 stays as it was.
            var predictedBaseline = global::Unity.NetCode.LowLevel.Unsafe.GhostComponentSerializer.TypeCast<Snapshot>(baseline0);
            // The copy is overwritten with a prediction built from baseline1 and baseline2.
            PredictDeltaGenerated(ref predictedBaseline, global::Unity.NetCode.LowLevel.Unsafe.GhostComponentSerializer.TypeCast<Snapshot>(baseline1), global::Unity.NetCode.LowLevel.Unsafe.GhostComponentSerializer.TypeCast<Snapshot>(baseline2), ref predictor);
            // The mask is taken against the predicted copy so that mask and written fields share
            // one reference.
            CalculateChangeMaskGenerated(global::Unity.NetCode.LowLevel.Unsafe.GhostComponentSerializer.TypeCast<Snapshot>(snapshot), predictedBaseline, changeMaskData, startOffset);
            // Writes fields relative to predictedBaseline, using the mask just filled.
            SerializeGenerated(global::Unity.NetCode.LowLevel.Unsafe.GhostComponentSerializer.TypeCast<Snapshot>(snapshot), predictedBaseline, changeMaskData, startOffset, ref writer, compressionModel);
        }

        public void Deserialize(ref global::Unity.Collections.DataStreamReader reader, in global::Unity.Collections.StreamCompressionModel compressionModel, nint changeMask, int startOffset, nint snapshot, nint baseline)
        {
            // Fills the snapshot ref from the reader, using the baseline and the mask at
            // startOffset to decode.
            DeserializeGenerated(ref reader, compressionModel, changeMask, startOffset, ref global::Unity.NetCode.LowLevel.Unsafe.GhostComponentSerializer.TypeCast<Snapshot>(snapshot), global::Unity.NetCode.LowLevel.Unsafe.GhostComponentSerializer.TypeCast<Snapshot>(baseline));
        }
    }
}
