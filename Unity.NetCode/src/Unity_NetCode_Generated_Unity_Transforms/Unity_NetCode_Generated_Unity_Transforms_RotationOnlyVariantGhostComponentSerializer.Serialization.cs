/*
 * Turns pointer-based serializer calls for a LocalTransform ghost component into calls on the
 * typed Generated methods of this partial struct. Every method casts its nint arguments with
 * TypeCast and forwards them without further logic. The two send paths compute a change mask
 * before writing fields, the predicted one against a local baseline copy. Receiving and applying
 * write through the snapshot or component ref they are given.
 */
namespace Unity_NetCode_Generated_Unity_Transforms
{
    public partial struct Unity_NetCode_Generated_Unity_Transforms_RotationOnlyVariantGhostComponentSerializer
    {
        /// <summary>
        /// The nint arguments must point at a LocalTransform and at two Snapshot values of this
        /// serializer's layout.
        /// </summary>
        public void CopyFromSnapshot(in Unity.NetCode.GhostDeserializerState deserializerState, nint component, float snapshotInterpolationFactor, float snapshotInterpolationFactorRaw, nint snapshotBefore, nint snapshotAfter)
        {
            // The interpolated value is written into the component ref; the factors and snapshots
            // are inputs only to this call.
            CopyFromSnapshotGenerated(deserializerState, ref Unity.NetCode.LowLevel.Unsafe.GhostComponentSerializer.TypeCast<Unity.Transforms.LocalTransform>(component), snapshotInterpolationFactor, snapshotInterpolationFactorRaw,
                Unity.NetCode.LowLevel.Unsafe.GhostComponentSerializer.TypeCast<Snapshot>(snapshotBefore), Unity.NetCode.LowLevel.Unsafe.GhostComponentSerializer.TypeCast<Snapshot>(snapshotAfter));
        }

        public void RestoreFromBackup(nint component, nint backup)
        {
            // The component, passed by ref, takes the restored value from the backup.
            RestoreFromBackupGenerated(ref Unity.NetCode.LowLevel.Unsafe.GhostComponentSerializer.TypeCast<Unity.Transforms.LocalTransform>(component), Unity.NetCode.LowLevel.Unsafe.GhostComponentSerializer.TypeCast<Unity.Transforms.LocalTransform>(backup));
        }

        public void PredictDelta(nint snapshot, nint baseline1, nint baseline2, ref Unity.NetCode.GhostDeltaPredictor predictor)
        {
            // The first snapshot pointer is overwritten in place with the predicted delta.
            PredictDeltaGenerated(ref Unity.NetCode.LowLevel.Unsafe.GhostComponentSerializer.TypeCast<Snapshot>(snapshot), Unity.NetCode.LowLevel.Unsafe.GhostComponentSerializer.TypeCast<Snapshot>(baseline1), Unity.NetCode.LowLevel.Unsafe.GhostComponentSerializer.TypeCast<Snapshot>(baseline2), ref predictor);
        }

        /// <summary>Writes the change mask against the baseline, then the fields that changed.</summary>
        public void Serialize(nint snapshot, nint baseline, nint changeMaskData, int startOffset, ref Unity.Collections.DataStreamWriter writer, in Unity.Collections.StreamCompressionModel compressionModel)
        {
            // Populates the mask buffer at startOffset first, because SerializeGenerated reads the
            // same buffer and offset to decide which fields to write.
            CalculateChangeMaskGenerated(Unity.NetCode.LowLevel.Unsafe.GhostComponentSerializer.TypeCast<Snapshot>(snapshot), Unity.NetCode.LowLevel.Unsafe.GhostComponentSerializer.TypeCast<Snapshot>(baseline), changeMaskData, startOffset);
            // Field data goes to the writer encoded with the given compression model.
            SerializeGenerated(Unity.NetCode.LowLevel.Unsafe.GhostComponentSerializer.TypeCast<Snapshot>(snapshot), Unity.NetCode.LowLevel.Unsafe.GhostComponentSerializer.TypeCast<Snapshot>(baseline), changeMaskData, startOffset, ref writer, compressionModel);
        }

        public void SerializeCombined(nint snapshot, nint baseline, nint changeMaskData, int startOffset, ref Unity.Collections.DataStreamWriter writer, in Unity.Collections.StreamCompressionModel compressionModel)
        {
            // No change mask is computed in this wrapper; buffer and offset go straight through.
            SerializeCombinedGenerated(Unity.NetCode.LowLevel.Unsafe.GhostComponentSerializer.TypeCast<Snapshot>(snapshot), Unity.NetCode.LowLevel.Unsafe.GhostComponentSerializer.TypeCast<Snapshot>(baseline), changeMaskData, startOffset, ref writer, compressionModel);
        }

        /// <summary>Serializes against baseline0 as predicted from baseline1 and baseline2.</summary>
        public void SerializeWithPredictedBaseline(nint snapshot, nint baseline0, nint baseline1, nint baseline2, ref Unity.NetCode.GhostDeltaPredictor predictor, nint changeMaskData, int startOffset, ref Unity.Collections.DataStreamWriter writer, in Unity.Collections.StreamCompressionModel compressionModel)
        {
            // Copies baseline0's Snapshot into a local, so the prediction below does not modify
            // the caller's baseline memory.
            var predictedBaseline = Unity.NetCode.LowLevel.Unsafe.GhostComponentSerializer.TypeCast<Snapshot>(baseline0);
            // Adjusts the local copy in place using the two older baselines.
            PredictDeltaGenerated(ref predictedBaseline, Unity.NetCode.LowLevel.Unsafe.GhostComponentSerializer.TypeCast<Snapshot>(baseline1), Unity.NetCode.LowLevel.Unsafe.GhostComponentSerializer.TypeCast<Snapshot>(baseline2), ref predictor);
            // Comparing against the predicted copy rather than raw baseline0 keeps the mask
            // consistent with the fields written next.
            CalculateChangeMaskGenerated(Unity.NetCode.LowLevel.Unsafe.GhostComponentSerializer.TypeCast<Snapshot>(snapshot), predictedBaseline, changeMaskData, startOffset);
            // Uses the same predicted copy, mask buffer and offset as the mask step.
            SerializeGenerated(Unity.NetCode.LowLevel.Unsafe.GhostComponentSerializer.TypeCast<Snapshot>(snapshot), predictedBaseline, changeMaskData, startOffset, ref writer, compressionModel);
        }

        public void Deserialize(ref Unity.Collections.DataStreamReader reader, in Unity.Collections.StreamCompressionModel compressionModel, nint changeMask, int startOffset, nint snapshot, nint baseline)
        {
            // The decoded values land in the snapshot ref, relative to the baseline and the change
            // mask at startOffset.
            DeserializeGenerated(ref reader, compressionModel, changeMask, startOffset, ref Unity.NetCode.LowLevel.Unsafe.GhostComponentSerializer.TypeCast<Snapshot>(snapshot), Unity.NetCode.LowLevel.Unsafe.GhostComponentSerializer.TypeCast<Snapshot>(baseline));
        }
    }
}
