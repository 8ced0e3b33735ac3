/*
 * Wraps the generated serialization code for PrespawnSceneLoaded behind methods that take untyped
 * pointers, casting each with GhostComponentSerializer.TypeCast before delegating. Serialize and
 * SerializeWithPredictedBaseline both fill the change mask before writing fields.
 * SerializeWithPredictedBaseline first predicts a baseline from baseline1 and baseline2 into a
 * copy of baseline0. Deserialize fills a snapshot from the stream, CopyFromSnapshot moves snapshot
 * values into the component, and RestoreFromBackup puts a saved value back.
 */
using System;
namespace Unity_NetCode_Generated_Unity_NetCode
{
    using Unity.NetCode;
    using Unity.NetCode.LowLevel.Unsafe;
    using Unity.Collections;

    public partial struct Unity_NetCode_Generated_Unity_NetCode_PrespawnSceneLoadedGhostComponentSerializer
    {
        /// <summary>
        /// Both interpolation factors and both snapshots go unchanged to the generated routine that
        /// writes the component.
        /// </summary>
        public void CopyFromSnapshot(in GhostDeserializerState deserializerState, IntPtr component, float snapshotInterpolationFactor, float snapshotInterpolationFactorRaw, IntPtr snapshotBefore, IntPtr snapshotAfter)
        {
            CopyFromSnapshotGenerated(deserializerState, ref GhostComponentSerializer.TypeCast<PrespawnSceneLoaded>(component), snapshotInterpolationFactor, snapshotInterpolationFactorRaw,
                GhostComponentSerializer.TypeCast<Snapshot>(snapshotBefore), GhostComponentSerializer.TypeCast<Snapshot>(snapshotAfter));
        }

        /// <summary>
        /// Overwrites the component with the backup, each viewed as PrespawnSceneLoaded.
        /// </summary>
        public void RestoreFromBackup(IntPtr component, IntPtr backup)
        {
            RestoreFromBackupGenerated(ref GhostComponentSerializer.TypeCast<PrespawnSceneLoaded>(component), GhostComponentSerializer.TypeCast<PrespawnSceneLoaded>(backup));
        }

        /// <summary>
        /// Writes the prediction into the snapshot itself, which is passed by ref.
        /// </summary>
        public void PredictDelta(IntPtr snapshot, IntPtr baseline1, IntPtr baseline2, ref GhostDeltaPredictor predictor)
        {
            PredictDeltaGenerated(ref GhostComponentSerializer.TypeCast<Snapshot>(snapshot), GhostComponentSerializer.TypeCast<Snapshot>(baseline1), GhostComponentSerializer.TypeCast<Snapshot>(baseline2), ref predictor);
        }

        /// <summary>Writes the change mask against the baseline, then the fields that changed.</summary>
        public void Serialize(IntPtr snapshot, IntPtr baseline, IntPtr changeMaskData, int startOffset, ref DataStreamWriter writer, in StreamCompressionModel compressionModel)
        {
            // Fills the mask first, because SerializeGenerated is handed the same changeMaskData
            // and startOffset right after.
            CalculateChangeMaskGenerated(GhostComponentSerializer.TypeCast<Snapshot>(snapshot), GhostComponentSerializer.TypeCast<Snapshot>(baseline), changeMaskData, startOffset);
            SerializeGenerated(GhostComponentSerializer.TypeCast<Snapshot>(snapshot), GhostComponentSerializer.TypeCast<Snapshot>(baseline), changeMaskData, startOffset, ref writer, compressionModel);
        }

        /// <summary>
        /// One generated call does the work; this method fills no mask beforehand.
        /// </summary>
        public void SerializeCombined(IntPtr snapshot, IntPtr baseline, IntPtr changeMaskData, int startOffset, ref DataStreamWriter writer, in StreamCompressionModel compressionModel)
        {
            SerializeCombinedGenerated(GhostComponentSerializer.TypeCast<Snapshot>(snapshot), GhostComponentSerializer.TypeCast<Snapshot>(baseline), changeMaskData, startOffset, ref writer, compressionModel);
        }

        /// <summary>Serializes against baseline0 as predicted from baseline1 and baseline2.</summary>
        public void SerializeWithPredictedBaseline(IntPtr snapshot, IntPtr baseline0, IntPtr baseline1, IntPtr baseline2, ref GhostDeltaPredictor predictor, IntPtr changeMaskData, int startOffset, ref DataStreamWriter writer, in StreamCompressionModel compressionModel)
        {
            // A local copy, so predicting into it cannot alter the caller's baseline0.
            var predictedBaseline = GhostComponentSerializer.TypeCast<Snapshot>(baseline0);
            PredictDeltaGenerated(ref predictedBaseline, GhostComponentSerializer.TypeCast<Snapshot>(baseline1), GhostComponentSerializer.TypeCast<Snapshot>(baseline2), ref predictor);
            // Mask and fields are measured against the predicted copy rather than baseline0
            // itself.
            CalculateChangeMaskGenerated(GhostComponentSerializer.TypeCast<Snapshot>(snapshot), predictedBaseline, changeMaskData, startOffset);
            SerializeGenerated(GhostComponentSerializer.TypeCast<Snapshot>(snapshot), predictedBaseline, changeMaskData, startOffset, ref writer, compressionModel);
        }

        /// <summary>
        /// Decodes the stream into the snapshot using the mask at startOffset and the baseline.
        /// </summary>
        public void Deserialize(ref DataStreamReader reader, in StreamCompressionModel compressionModel, IntPtr changeMask, int startOffset, IntPtr snapshot, IntPtr baseline)
        {
            DeserializeGenerated(ref reader, compressionModel, changeMask, startOffset, ref GhostComponentSerializer.TypeCast<Snapshot>(snapshot), GhostComponentSerializer.TypeCast<Snapshot>(baseline));
        }
    }
}
