/*
 * Forwards the untyped-pointer serializer entry points for a LocalTransform ghost component to
 * their typed Generated counterparts in the same partial struct. The usings let TypeCast,
 * GhostDeserializerState and the stream types appear unqualified. Every call reinterprets its nint
 * pointers as LocalTransform or Snapshot refs. The send paths build a change mask before writing
 * fields, and the predicted path first derives a baseline copy from baseline0, baseline1 and
 * baseline2.
 */
using Unity.Collections;
using Unity.NetCode;
using Unity.NetCode.LowLevel.Unsafe;

namespace Unity_NetCode_Generated_Unity_Transforms
{
    public partial struct Unity_NetCode_Generated_Unity_Transforms_PositionRotationVariantGhostComponentSerializer
    {
        public void CopyFromSnapshot(in GhostDeserializerState deserializerState, nint component, float snapshotInterpolationFactor, float snapshotInterpolationFactorRaw, nint snapshotBefore, nint snapshotAfter)
        {
            // The component is written through a ref, and the snapshots and factors are passed in
            // as inputs.
            CopyFromSnapshotGenerated(deserializerState, ref GhostComponentSerializer.TypeCast<global::Unity.Transforms.LocalTransform>(component), snapshotInterpolationFactor, snapshotInterpolationFactorRaw,
                GhostComponentSerializer.TypeCast<Snapshot>(snapshotBefore), GhostComponentSerializer.TypeCast<Snapshot>(snapshotAfter));
        }

        public void RestoreFromBackup(nint component, nint backup)
        {
            // Writes through the component ref from the backup; both addresses are viewed as
            // LocalTransform.
            RestoreFromBackupGenerated(ref GhostComponentSerializer.TypeCast<global::Unity.Transforms.LocalTransform>(component), GhostComponentSerializer.TypeCast<global::Unity.Transforms.LocalTransform>(backup));
        }

        public void PredictDelta(nint snapshot, nint baseline1, nint baseline2, ref GhostDeltaPredictor predictor)
        {
            // snapshot is both input and output here, and it is rewritten in place.
            PredictDeltaGenerated(ref GhostComponentSerializer.TypeCast<Snapshot>(snapshot), GhostComponentSerializer.TypeCast<Snapshot>(baseline1), GhostComponentSerializer.TypeCast<Snapshot>(baseline2), ref predictor);
        }

        /// <summary>Writes the change mask against the baseline, then the fields that changed.</summary>
        public void Serialize(nint snapshot, nint baseline, nint changeMaskData, int startOffset, ref DataStreamWriter writer, in StreamCompressionModel compressionModel)
        {
            // Must come before SerializeGenerated, which uses the mask this fills at startOffset.
            CalculateChangeMaskGenerated(GhostComponentSerializer.TypeCast<Snapshot>(snapshot), GhostComponentSerializer.TypeCast<Snapshot>(baseline), changeMaskData, startOffset);
            SerializeGenerated(GhostComponentSerializer.TypeCast<Snapshot>(snapshot), GhostComponentSerializer.TypeCast<Snapshot>(baseline), changeMaskData, startOffset, ref writer, compressionModel);
        }

        public void SerializeCombined(nint snapshot, nint baseline, nint changeMaskData, int startOffset, ref DataStreamWriter writer, in StreamCompressionModel compressionModel)
        {
            // No separate mask step runs here; the mask buffer goes straight to the combined
            // writer.
            SerializeCombinedGenerated(GhostComponentSerializer.TypeCast<Snapshot>(snapshot), GhostComponentSerializer.TypeCast<Snapshot>(baseline), changeMaskData, startOffset, ref writer, compressionModel);
        }

        /// <summary>Serializes against baseline0 as predicted from baseline1 and baseline2.</summary>
        public void SerializeWithPredictedBaseline(nint snapshot, nint baseline0, nint baseline1, nint baseline2, ref GhostDeltaPredictor predictor, nint changeMaskData, int startOffset, ref DataStreamWriter writer, in StreamCompressionModel compressionModel)
        {
            // This is a local copy, not a ref, so the prediction never alters baseline0's buffer.
            var predictedBaseline = GhostComponentSerializer.TypeCast<Snapshot>(baseline0);
            PredictDeltaGenerated(ref predictedBaseline, GhostComponentSerializer.TypeCast<Snapshot>(baseline1), GhostComponentSerializer.TypeCast<Snapshot>(baseline2), ref predictor);
            // Mask and field writes both use predictedBaseline, so they agree on the same
            // reference values.
            CalculateChangeMaskGenerated(GhostComponentSerializer.TypeCast<Snapshot>(snapshot), predictedBaseline, changeMaskData, startOffset);
            SerializeGenerated(GhostComponentSerializer.TypeCast<Snapshot>(snapshot), predictedBaseline, changeMaskData, startOffset, ref writer, compressionModel);
        }

        public void Deserialize(ref DataStreamReader reader, in StreamCompressionModel compressionModel, nint changeMask, int startOffset, nint snapshot, nint baseline)
        {
            // The snapshot ref receives the decoded values, and the baseline is passed without
            // ref.
            DeserializeGenerated(ref reader, compressionModel, changeMask, startOffset, ref GhostComponentSerializer.TypeCast<Snapshot>(snapshot), GhostComponentSerializer.TypeCast<Snapshot>(baseline));
        }
    }
}
