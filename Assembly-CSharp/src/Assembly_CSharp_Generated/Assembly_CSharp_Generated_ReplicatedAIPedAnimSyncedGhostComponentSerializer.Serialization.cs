/*
 * Adapts the raw snapshot and component pointers that NetCode passes in to typed references and
 * forwards each call to the matching generated routine for ReplicatedAIPedAnimSynced.
 * GhostComponentSerializer.TypeCast reinterprets a pointer as a reference to Snapshot or to the
 * component, so callers must pass memory laid out as that type. Writing computes a change mask and
 * then serializes fields, optionally against a predicted baseline. Deserialize, CopyFromSnapshot
 * and RestoreFromBackup move data back into snapshots and components.
 */
using Unity.Collections;
using Unity.NetCode;
using Unity.NetCode.LowLevel.Unsafe;

namespace Assembly_CSharp_Generated
{
    public unsafe partial struct Assembly_CSharp_Generated_ReplicatedAIPedAnimSyncedGhostComponentSerializer
    {
        /// <summary>
        /// Fills the component from the snapshots before and after, passing both interpolation
        /// factors through unchanged.
        /// </summary>
        public void CopyFromSnapshot(in GhostDeserializerState deserializerState, void* component, float snapshotInterpolationFactor, float snapshotInterpolationFactorRaw, void* snapshotBefore, void* snapshotAfter)
        {
            CopyFromSnapshotGenerated(deserializerState, ref GhostComponentSerializer.TypeCast<ReplicatedAIPedAnimSynced>(component), snapshotInterpolationFactor, snapshotInterpolationFactorRaw,
                GhostComponentSerializer.TypeCast<Snapshot>(snapshotBefore), GhostComponentSerializer.TypeCast<Snapshot>(snapshotAfter));
        }

        /// <summary>
        /// Overwrites the component with the backup copy, both read as ReplicatedAIPedAnimSynced.
        /// </summary>
        public void RestoreFromBackup(System.IntPtr component, System.IntPtr backup)
        {
            RestoreFromBackupGenerated(ref GhostComponentSerializer.TypeCast<ReplicatedAIPedAnimSynced>(component), GhostComponentSerializer.TypeCast<ReplicatedAIPedAnimSynced>(backup));
        }

        /// <summary>
        /// Only the snapshot is passed by ref, so the prediction may change it in place.
        /// </summary>
        public void PredictDelta(System.IntPtr snapshot, System.IntPtr baseline1, System.IntPtr baseline2, ref GhostDeltaPredictor predictor)
        {
            PredictDeltaGenerated(ref GhostComponentSerializer.TypeCast<Snapshot>(snapshot), GhostComponentSerializer.TypeCast<Snapshot>(baseline1), GhostComponentSerializer.TypeCast<Snapshot>(baseline2), ref predictor);
        }

        /// <summary>Writes the change mask against the baseline, then the fields that changed.</summary>
        public void Serialize(void* snapshot, void* baseline, void* changeMaskData, int startOffset, ref DataStreamWriter writer, in StreamCompressionModel compressionModel)
        {
            // The mask is computed first so that SerializeGenerated, which receives the same
            // changeMaskData and startOffset, finds it already filled.
            CalculateChangeMaskGenerated(GhostComponentSerializer.TypeCast<Snapshot>(snapshot), GhostComponentSerializer.TypeCast<Snapshot>(baseline), changeMaskData, startOffset);
            SerializeGenerated(GhostComponentSerializer.TypeCast<Snapshot>(snapshot), GhostComponentSerializer.TypeCast<Snapshot>(baseline), changeMaskData, startOffset, ref writer, compressionModel);
        }

        /// <summary>
        /// Unlike Serialize, makes no separate change-mask call before the generated one.
        /// </summary>
        public void SerializeCombined(void* snapshot, void* baseline, void* changeMaskData, int startOffset, ref DataStreamWriter writer, in StreamCompressionModel compressionModel)
        {
            SerializeCombinedGenerated(GhostComponentSerializer.TypeCast<Snapshot>(snapshot), GhostComponentSerializer.TypeCast<Snapshot>(baseline), changeMaskData, startOffset, ref writer, compressionModel);
        }

        /// <summary>Serializes against baseline0 as predicted from baseline1 and baseline2.</summary>
        public void SerializeWithPredictedBaseline(void* snapshot, void* baseline0, void* baseline1, void* baseline2, ref GhostDeltaPredictor predictor, void* changeMaskData, int startOffset, ref DataStreamWriter writer, in StreamCompressionModel compressionModel)
        {
            // Assigning the ref result to a local copies baseline0, so the prediction below
            // changes only this copy and leaves the caller's baseline memory untouched.
            var predictedBaseline = GhostComponentSerializer.TypeCast<Snapshot>(baseline0);
            PredictDeltaGenerated(ref predictedBaseline, GhostComponentSerializer.TypeCast<Snapshot>(baseline1), GhostComponentSerializer.TypeCast<Snapshot>(baseline2), ref predictor);
            // Mask and fields are both taken against the predicted copy, not against baseline0 as
            // given.
            CalculateChangeMaskGenerated(GhostComponentSerializer.TypeCast<Snapshot>(snapshot), predictedBaseline, changeMaskData, startOffset);
            SerializeGenerated(GhostComponentSerializer.TypeCast<Snapshot>(snapshot), predictedBaseline, changeMaskData, startOffset, ref writer, compressionModel);
        }

        /// <summary>
        /// Reads from the stream into the snapshot, using the change mask at startOffset and the
        /// baseline.
        /// </summary>
        public void Deserialize(ref DataStreamReader reader, in StreamCompressionModel compressionModel, void* changeMask, int startOffset, void* snapshot, void* baseline)
        {
            DeserializeGenerated(ref reader, compressionModel, changeMask, startOffset, ref GhostComponentSerializer.TypeCast<Snapshot>(snapshot), GhostComponentSerializer.TypeCast<Snapshot>(baseline));
        }
    }
}
