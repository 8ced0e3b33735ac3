/*
 * Turns the networked player component ReplicatedPlayerSyncedData into a flat Snapshot record and
 * back for Unity Netcode ghost replication, and registers that work as Burst-compiled function
 * pointers. On the sending side, the component is copied into a Snapshot and each field is
 * compared with a baseline snapshot to build a 13-bit change mask. Packed deltas are then written
 * only for the changed fields. On the receiving side, DeserializeGenerated rebuilds the Snapshot
 * from the baseline plus the stream, and CopyFromSnapshotGenerated writes it into the component.
 * GetState builds one static registration record, and its function pointers lead to the AOT_
 * wrappers. Sender and receiver must agree on the field order, the writer types and the mask
 * layout.
 */
using System;
using Unity.Burst;
using Unity.Collections;
using Unity.Collections.LowLevel.Unsafe;
using Unity.Entities;
using Unity.Mathematics;
using Unity.NetCode;
using Unity.NetCode.LowLevel.Unsafe;
#region Component Serializer
namespace Assembly_CSharp_Generated
{
    [BurstCompile]
    public partial struct Assembly_CSharp_Generated_ReplicatedPlayerSyncedDataGhostComponentSerializer : IGhostSerializer
    {
        #pragma warning disable 219         // disable unused variable warning

        /// <summary>
        /// The mask has 13 bits, not one per field. The three targetPos components share bit 0 and
        /// the three targetRotation components share bit 1. The other eleven fields take bits 2
        /// through 12, so the highest flag is 1 &lt;&lt; 12 = 4096. CopyToChangeMask and
        /// CopyFromChangeMask both use this width, so changing it means changing every mask literal
        /// below as well.
        /// </summary>
        private const int ChangeMaskBits = 13;
        /// <summary>
        /// Set only when SetupFunctionPointers succeeds; while it stays false, each GetState call
        /// rebuilds s_State. Being static, it and s_State are shared by every world in the process.
        /// </summary>
        private static bool s_StateInitialized;
        private static GhostComponentSerializer.State s_State;
        public int ChangeMaskSizeInBits => ChangeMaskBits;
        public bool HasGhostFields => true;
        /// <summary>
        /// Snapshot holds seventeen 4-byte fields, so each snapshot entry takes 68 bytes.
        /// </summary>
        public int SizeInSnapshot => UnsafeUtility.SizeOf<Snapshot>();
        /// <summary>
        /// Flat, blittable record kept per ghost. Vectors are split into separate x, y and z
        /// floats, and bools are kept as uint so they can go through the unsigned packed delta
        /// writers.
        /// </summary>
        public struct Snapshot
        {
            public float targetPos_x;
            public float targetPos_y;
            public float targetPos_z;
            public float targetRotation_x;
            public float targetRotation_y;
            public float targetRotation_z;
            public int stepSoundState;
            public int hp;
            public int teamId;
            /// <summary>
            /// Holds 1 for true and 0 for false as written by CopyToSnapshotGenerated; isRunning,
            /// isCrouched, Jump and isSliding follow the same rule.
            /// </summary>
            public uint isMoving;
            public uint isRunning;
            public float blend;
            public float vertical;
            public float horizontal;
            public uint isCrouched;
            public uint Jump;
            public uint isSliding;
        }

        /// <summary>
        /// Reinterprets the raw pointers in place through TypeCast. The snapshot pointer must
        /// address at least SizeInSnapshot bytes laid out as Snapshot, and the component pointer
        /// must address a ReplicatedPlayerSyncedData.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
        public void CopyToSnapshot(in GhostSerializerState serializerState, [NoAlias] IntPtr snapshot, [NoAlias, ReadOnly] IntPtr component)
        {
            // Because both casts are reinterpretations, the generated copy writes straight into
            // the caller's snapshot buffer.
            CopyToSnapshotGenerated(in serializerState, ref GhostComponentSerializer.TypeCast<Snapshot>(snapshot), in GhostComponentSerializer.TypeCast<ReplicatedPlayerSyncedData>(component));
        }

        /// <summary>
        /// Copies replicated fields from Component to Snapshot
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
        private void CopyToSnapshotGenerated(in GhostSerializerState serializerState, ref Snapshot snapshot, in ReplicatedPlayerSyncedData component)
        {
            // Vector fields are split per component to match the flat Snapshot layout.
            snapshot.targetPos_x = component.targetPos.x;
            snapshot.targetPos_y = component.targetPos.y;
            snapshot.targetPos_z = component.targetPos.z;
            snapshot.targetRotation_x = component.targetRotation.x;
            snapshot.targetRotation_y = component.targetRotation.y;
            snapshot.targetRotation_z = component.targetRotation.z;
            snapshot.stepSoundState = component.stepSoundState;
            snapshot.hp = component.hp;
            snapshot.teamId = component.teamId;
            // A bool becomes 1u or 0u. For example, isMoving true stores 1, which
            // CopyFromSnapshotGenerated turns back into true through != 0.
            snapshot.isMoving = (uint)(component.isMoving? 1 : 0);
            snapshot.isRunning = (uint)(component.isRunning? 1 : 0);
            snapshot.blend = component.blend;
            snapshot.vertical = component.vertical;
            snapshot.horizontal = component.horizontal;
            snapshot.isCrouched = (uint)(component.isCrouched? 1 : 0);
            snapshot.Jump = (uint)(component.Jump? 1 : 0);
            snapshot.isSliding = (uint)(component.isSliding? 1 : 0);
        }

        /// <summary>
        /// Writes received snapshot values back into the component. Every field is taken from
        /// snapshotBefore; snapshotAfter and both interpolation factors are not read. As a result,
        /// values switch from one snapshot to the next rather than blending between them.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
        private static void CopyFromSnapshotGenerated(in GhostDeserializerState deserializerState, ref ReplicatedPlayerSyncedData component, float snapshotInterpolationFactor, float snapshotInterpolationFactorRaw, in Snapshot snapshotBefore, in Snapshot snapshotAfter)
        {
            // Rebuilds float3 values from the three flat floats stored by CopyToSnapshotGenerated.
            component.targetPos = new float3(snapshotBefore.targetPos_x, snapshotBefore.targetPos_y, snapshotBefore.targetPos_z);
            component.targetRotation = new float3(snapshotBefore.targetRotation_x, snapshotBefore.targetRotation_y, snapshotBefore.targetRotation_z);
            component.stepSoundState = snapshotBefore.stepSoundState;
            component.hp = snapshotBefore.hp;
            component.teamId = snapshotBefore.teamId;
            // Any nonzero uint reads as true, so a flag is true whenever its stored value is not
            // 0.
            component.isMoving = snapshotBefore.isMoving != 0;
            component.isRunning = snapshotBefore.isRunning != 0;
            component.blend = snapshotBefore.blend;
            component.vertical = snapshotBefore.vertical;
            component.horizontal = snapshotBefore.horizontal;
            component.isCrouched = snapshotBefore.isCrouched != 0;
            component.Jump = snapshotBefore.Jump != 0;
            component.isSliding = snapshotBefore.isSliding != 0;
        }

        /// <summary>
        /// Copies every replicated field from backup into component, one field at a time. Only the
        /// fields listed here are reset; any other field of the component keeps its current value.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
        private static void RestoreFromBackupGenerated(ref ReplicatedPlayerSyncedData component, in ReplicatedPlayerSyncedData backup)
        {
            component.targetPos.x = backup.targetPos.x;
            component.targetPos.y = backup.targetPos.y;
            component.targetPos.z = backup.targetPos.z;
            component.targetRotation.x = backup.targetRotation.x;
            component.targetRotation.y = backup.targetRotation.y;
            component.targetRotation.z = backup.targetRotation.z;
            component.stepSoundState = backup.stepSoundState;
            component.hp = backup.hp;
            component.teamId = backup.teamId;
            component.isMoving = backup.isMoving;
            component.isRunning = backup.isRunning;
            component.blend = backup.blend;
            component.vertical = backup.vertical;
            component.horizontal = backup.horizontal;
            component.isCrouched = backup.isCrouched;
            component.Jump = backup.Jump;
            component.isSliding = backup.isSliding;
        }

        /// <summary>
        /// Adjusts only the integer-backed fields through the predictor, using two older baselines.
        /// The six position and rotation floats, along with blend, vertical and horizontal, pass
        /// through unchanged. Flag fields are cast to int for PredictInt and back to uint
        /// afterwards.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
        private static void PredictDeltaGenerated(ref Snapshot snapshot, in Snapshot baseline1, in Snapshot baseline2, ref GhostDeltaPredictor predictor)
        {
            snapshot.stepSoundState = predictor.PredictInt(snapshot.stepSoundState, baseline1.stepSoundState, baseline2.stepSoundState);
            snapshot.hp = predictor.PredictInt(snapshot.hp, baseline1.hp, baseline2.hp);
            snapshot.teamId = predictor.PredictInt(snapshot.teamId, baseline1.teamId, baseline2.teamId);
            snapshot.isMoving = (uint) predictor.PredictInt((int) snapshot.isMoving, (int) baseline1.isMoving, (int) baseline2.isMoving);
            snapshot.isRunning = (uint) predictor.PredictInt((int) snapshot.isRunning, (int) baseline1.isRunning, (int) baseline2.isRunning);
            snapshot.isCrouched = (uint) predictor.PredictInt((int) snapshot.isCrouched, (int) baseline1.isCrouched, (int) baseline2.isCrouched);
            snapshot.Jump = (uint) predictor.PredictInt((int) snapshot.Jump, (int) baseline1.Jump, (int) baseline2.Jump);
            snapshot.isSliding = (uint) predictor.PredictInt((int) snapshot.isSliding, (int) baseline1.isSliding, (int) baseline2.isSliding);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
        private static void CalculateChangeMaskGenerated(in Snapshot snapshot, in Snapshot baseline, [NoAlias] IntPtr changeMaskData, int startOffset)
        {
            // Each differing field ORs in its bit, and a shared bit is set if any of its
            // components differ. For example, if only hp and isSliding differ, the mask is 8 |
            // 4096 = 4104; if only targetPos_y differs, it is 1. The comparison is exact, so any
            // float change, however small, sets its bit.
            uint changeMask = (snapshot.targetPos_x != baseline.targetPos_x ? 1u : 0u) |
                (snapshot.targetPos_y != baseline.targetPos_y ? 1u : 0u) |
                (snapshot.targetPos_z != baseline.targetPos_z ? 1u : 0u) |
                (snapshot.targetRotation_x != baseline.targetRotation_x ? 2u : 0u) |
                (snapshot.targetRotation_y != baseline.targetRotation_y ? 2u : 0u) |
                (snapshot.targetRotation_z != baseline.targetRotation_z ? 2u : 0u) |
                (snapshot.stepSoundState != baseline.stepSoundState ? 4u : 0u) |
                (snapshot.hp != baseline.hp ? 8u : 0u) |
                (snapshot.teamId != baseline.teamId ? 16u : 0u) |
                (snapshot.isMoving != baseline.isMoving ? 32u : 0u) |
                (snapshot.isRunning != baseline.isRunning ? 64u : 0u) |
                (snapshot.blend != baseline.blend ? 128u : 0u) |
                (snapshot.vertical != baseline.vertical ? 256u : 0u) |
                (snapshot.horizontal != baseline.horizontal ? 512u : 0u) |
                (snapshot.isCrouched != baseline.isCrouched ? 1024u : 0u) |
                (snapshot.Jump != baseline.Jump ? 2048u : 0u) |
                (snapshot.isSliding != baseline.isSliding ? 4096u : 0u) |
                0;
            // Stores the 13 bits at startOffset in the mask buffer, where SerializeGenerated and
            // the receiver's DeserializeGenerated read them back with the same width.
            GhostComponentSerializer.CopyToChangeMask(changeMaskData, changeMask, startOffset, ChangeMaskBits);
        }

        /// <summary>
        /// Writes packed deltas against the baseline only for fields whose bit is set in the stored
        /// mask, going in field order. This order and each field's writer type (float, int or uint)
        /// must match DeserializeGenerated exactly, or the reader falls out of step with the
        /// stream.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
        private static void SerializeGenerated(in Snapshot snapshot, in Snapshot baseline, [NoAlias] IntPtr changeMaskData, int startOffset, ref DataStreamWriter writer, in StreamCompressionModel compressionModel)
        {
            uint changeMask = GhostComponentSerializer.CopyFromChangeMask(changeMaskData, startOffset, ChangeMaskBits);
            // Bit 0 covers all three position components, so if any one of them changed, all three
            // are written, including the unchanged ones.
            if ((changeMask & (1 << 0)) != 0)
                writer.WritePackedFloatDelta(snapshot.targetPos_x, baseline.targetPos_x, compressionModel);
            if ((changeMask & (1 << 0)) != 0)
                writer.WritePackedFloatDelta(snapshot.targetPos_y, baseline.targetPos_y, compressionModel);
            if ((changeMask & (1 << 0)) != 0)
                writer.WritePackedFloatDelta(snapshot.targetPos_z, baseline.targetPos_z, compressionModel);
            if ((changeMask & (1 << 1)) != 0)
                writer.WritePackedFloatDelta(snapshot.targetRotation_x, baseline.targetRotation_x, compressionModel);
            if ((changeMask & (1 << 1)) != 0)
                writer.WritePackedFloatDelta(snapshot.targetRotation_y, baseline.targetRotation_y, compressionModel);
            if ((changeMask & (1 << 1)) != 0)
                writer.WritePackedFloatDelta(snapshot.targetRotation_z, baseline.targetRotation_z, compressionModel);
            // From bit 2 on, each field has its own bit: stepSoundState is 2, hp is 3, teamId is
            // 4, and so on up to isSliding at 12.
            if ((changeMask & (1 << 2)) != 0)
                writer.WritePackedIntDelta(snapshot.stepSoundState, baseline.stepSoundState, compressionModel);
            if ((changeMask & (1 << 3)) != 0)
                writer.WritePackedIntDelta(snapshot.hp, baseline.hp, compressionModel);
            if ((changeMask & (1 << 4)) != 0)
                writer.WritePackedIntDelta(snapshot.teamId, baseline.teamId, compressionModel);
            // Flags use the unsigned delta writer because they are stored as uint.
            if ((changeMask & (1 << 5)) != 0)
                writer.WritePackedUIntDelta(snapshot.isMoving, baseline.isMoving, compressionModel);
            if ((changeMask & (1 << 6)) != 0)
                writer.WritePackedUIntDelta(snapshot.isRunning, baseline.isRunning, compressionModel);
            if ((changeMask & (1 << 7)) != 0)
                writer.WritePackedFloatDelta(snapshot.blend, baseline.blend, compressionModel);
            if ((changeMask & (1 << 8)) != 0)
                writer.WritePackedFloatDelta(snapshot.vertical, baseline.vertical, compressionModel);
            if ((changeMask & (1 << 9)) != 0)
                writer.WritePackedFloatDelta(snapshot.horizontal, baseline.horizontal, compressionModel);
            if ((changeMask & (1 << 10)) != 0)
                writer.WritePackedUIntDelta(snapshot.isCrouched, baseline.isCrouched, compressionModel);
            if ((changeMask & (1 << 11)) != 0)
                writer.WritePackedUIntDelta(snapshot.Jump, baseline.Jump, compressionModel);
            if ((changeMask & (1 << 12)) != 0)
                writer.WritePackedUIntDelta(snapshot.isSliding, baseline.isSliding, compressionModel);
        }

        /// <summary>
        /// Does in one pass what CalculateChangeMaskGenerated followed by SerializeGenerated would
        /// do. Each group's bit is tested and its deltas are written straight away, and the full
        /// mask is stored at the end. The write order matches SerializeGenerated, so the receiver
        /// reads the stream the same way.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
        private static void SerializeCombinedGenerated(in Snapshot snapshot, in Snapshot baseline, [NoAlias] IntPtr changeMaskData, int startOffset, ref DataStreamWriter writer, in StreamCompressionModel compressionModel)
        {
            // Only bit 0 (value 1) can be set by this group.
            uint changeMask = (snapshot.targetPos_x != baseline.targetPos_x ? 1u : 0u) |
                (snapshot.targetPos_y != baseline.targetPos_y ? 1u : 0u) |
                (snapshot.targetPos_z != baseline.targetPos_z ? 1u : 0u);
            if ((changeMask & (1 << 0)) != 0)
                writer.WritePackedFloatDelta(snapshot.targetPos_x, baseline.targetPos_x, compressionModel);
            if ((changeMask & (1 << 0)) != 0)
                writer.WritePackedFloatDelta(snapshot.targetPos_y, baseline.targetPos_y, compressionModel);
            if ((changeMask & (1 << 0)) != 0)
                writer.WritePackedFloatDelta(snapshot.targetPos_z, baseline.targetPos_z, compressionModel);
            // changeMask is reassigned for each group, so earlier bits are dropped and each test
            // sees only its own group's bit.
            changeMask = (snapshot.targetRotation_x != baseline.targetRotation_x ? 2u : 0u) |
                (snapshot.targetRotation_y != baseline.targetRotation_y ? 2u : 0u) |
                (snapshot.targetRotation_z != baseline.targetRotation_z ? 2u : 0u) |
                0;
            if ((changeMask & (1 << 1)) != 0)
                writer.WritePackedFloatDelta(snapshot.targetRotation_x, baseline.targetRotation_x, compressionModel);
            if ((changeMask & (1 << 1)) != 0)
                writer.WritePackedFloatDelta(snapshot.targetRotation_y, baseline.targetRotation_y, compressionModel);
            if ((changeMask & (1 << 1)) != 0)
                writer.WritePackedFloatDelta(snapshot.targetRotation_z, baseline.targetRotation_z, compressionModel);
            // From here on, each group is a single field, so the mask is either 0 or exactly that
            // field's bit, for example 4u for stepSoundState.
            changeMask = (snapshot.stepSoundState != baseline.stepSoundState ? 4u : 0u) |
                0;
            if ((changeMask & (1 << 2)) != 0)
                writer.WritePackedIntDelta(snapshot.stepSoundState, baseline.stepSoundState, compressionModel);
            changeMask = (snapshot.hp != baseline.hp ? 8u : 0u) |
                0;
            if ((changeMask & (1 << 3)) != 0)
                writer.WritePackedIntDelta(snapshot.hp, baseline.hp, compressionModel);
            changeMask = (snapshot.teamId != baseline.teamId ? 16u : 0u) |
                0;
            if ((changeMask & (1 << 4)) != 0)
                writer.WritePackedIntDelta(snapshot.teamId, baseline.teamId, compressionModel);
            changeMask = (snapshot.isMoving != baseline.isMoving ? 32u : 0u) |
                0;
            if ((changeMask & (1 << 5)) != 0)
                writer.WritePackedUIntDelta(snapshot.isMoving, baseline.isMoving, compressionModel);
            changeMask = (snapshot.isRunning != baseline.isRunning ? 64u : 0u) |
                0;
            if ((changeMask & (1 << 6)) != 0)
                writer.WritePackedUIntDelta(snapshot.isRunning, baseline.isRunning, compressionModel);
            changeMask = (snapshot.blend != baseline.blend ? 128u : 0u) |
                0;
            if ((changeMask & (1 << 7)) != 0)
                writer.WritePackedFloatDelta(snapshot.blend, baseline.blend, compressionModel);
            changeMask = (snapshot.vertical != baseline.vertical ? 256u : 0u) |
                0;
            if ((changeMask & (1 << 8)) != 0)
                writer.WritePackedFloatDelta(snapshot.vertical, baseline.vertical, compressionModel);
            changeMask = (snapshot.horizontal != baseline.horizontal ? 512u : 0u) |
                0;
            if ((changeMask & (1 << 9)) != 0)
                writer.WritePackedFloatDelta(snapshot.horizontal, baseline.horizontal, compressionModel);
            changeMask = (snapshot.isCrouched != baseline.isCrouched ? 1024u : 0u) |
                0;
            if ((changeMask & (1 << 10)) != 0)
                writer.WritePackedUIntDelta(snapshot.isCrouched, baseline.isCrouched, compressionModel);
            changeMask = (snapshot.Jump != baseline.Jump ? 2048u : 0u) |
                0;
            if ((changeMask & (1 << 11)) != 0)
                writer.WritePackedUIntDelta(snapshot.Jump, baseline.Jump, compressionModel);
            changeMask = (snapshot.isSliding != baseline.isSliding ? 4096u : 0u) |
                0;
            if ((changeMask & (1 << 12)) != 0)
                writer.WritePackedUIntDelta(snapshot.isSliding, baseline.isSliding, compressionModel);
            // This is the same expression as in CalculateChangeMaskGenerated, so the stored mask
            // matches, bit for bit, what was written above.
            changeMask = (snapshot.targetPos_x != baseline.targetPos_x ? 1u : 0u) |
                (snapshot.targetPos_y != baseline.targetPos_y ? 1u : 0u) |
                (snapshot.targetPos_z != baseline.targetPos_z ? 1u : 0u) |
                (snapshot.targetRotation_x != baseline.targetRotation_x ? 2u : 0u) |
                (snapshot.targetRotation_y != baseline.targetRotation_y ? 2u : 0u) |
                (snapshot.targetRotation_z != baseline.targetRotation_z ? 2u : 0u) |
                (snapshot.stepSoundState != baseline.stepSoundState ? 4u : 0u) |
                (snapshot.hp != baseline.hp ? 8u : 0u) |
                (snapshot.teamId != baseline.teamId ? 16u : 0u) |
                (snapshot.isMoving != baseline.isMoving ? 32u : 0u) |
                (snapshot.isRunning != baseline.isRunning ? 64u : 0u) |
                (snapshot.blend != baseline.blend ? 128u : 0u) |
                (snapshot.vertical != baseline.vertical ? 256u : 0u) |
                (snapshot.horizontal != baseline.horizontal ? 512u : 0u) |
                (snapshot.isCrouched != baseline.isCrouched ? 1024u : 0u) |
                (snapshot.Jump != baseline.Jump ? 2048u : 0u) |
                (snapshot.isSliding != baseline.isSliding ? 4096u : 0u) |
                0;
            GhostComponentSerializer.CopyToChangeMask(changeMaskData, changeMask, startOffset, ChangeMaskBits);
        }

        /// <summary>
        /// Rebuilds the snapshot from the baseline plus the stream. A set bit reads a delta against
        /// the baseline value, and a clear bit copies the baseline value unchanged. Reads must
        /// follow the same field order and types as the writers.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
        private static void DeserializeGenerated(ref DataStreamReader reader, in StreamCompressionModel compressionModel, IntPtr changeMaskData, int startOffset, ref Snapshot snapshot, in Snapshot baseline)
        {
            // Reads the same 13-bit width at startOffset that the sender stored.
            uint changeMask = GhostComponentSerializer.CopyFromChangeMask(changeMaskData, startOffset, ChangeMaskBits);
            // A set bit 0 means the sender wrote all three position deltas, so all three are read
            // here.
            if ((changeMask & (1 << 0)) != 0)
                snapshot.targetPos_x = reader.ReadPackedFloatDelta(baseline.targetPos_x, compressionModel);
            else
                snapshot.targetPos_x = baseline.targetPos_x;    
            if ((changeMask & (1 << 0)) != 0)
                snapshot.targetPos_y = reader.ReadPackedFloatDelta(baseline.targetPos_y, compressionModel);
            else
                snapshot.targetPos_y = baseline.targetPos_y;    
            if ((changeMask & (1 << 0)) != 0)
                snapshot.targetPos_z = reader.ReadPackedFloatDelta(baseline.targetPos_z, compressionModel);
            else
                snapshot.targetPos_z = baseline.targetPos_z;    
            if ((changeMask & (1 << 1)) != 0)
                snapshot.targetRotation_x = reader.ReadPackedFloatDelta(baseline.targetRotation_x, compressionModel);
            else
                snapshot.targetRotation_x = baseline.targetRotation_x;    
            if ((changeMask & (1 << 1)) != 0)
                snapshot.targetRotation_y = reader.ReadPackedFloatDelta(baseline.targetRotation_y, compressionModel);
            else
                snapshot.targetRotation_y = baseline.targetRotation_y;    
            if ((changeMask & (1 << 1)) != 0)
                snapshot.targetRotation_z = reader.ReadPackedFloatDelta(baseline.targetRotation_z, compressionModel);
            else
                snapshot.targetRotation_z = baseline.targetRotation_z;    
            // Integer fields decode with ReadPackedIntDelta to match WritePackedIntDelta on the
            // sending side.
            if ((changeMask & (1 << 2)) != 0)
                snapshot.stepSoundState = reader.ReadPackedIntDelta(baseline.stepSoundState, compressionModel);
            else
                snapshot.stepSoundState = baseline.stepSoundState;    
            if ((changeMask & (1 << 3)) != 0)
                snapshot.hp = reader.ReadPackedIntDelta(baseline.hp, compressionModel);
            else
                snapshot.hp = baseline.hp;    
            if ((changeMask & (1 << 4)) != 0)
                snapshot.teamId = reader.ReadPackedIntDelta(baseline.teamId, compressionModel);
            else
                snapshot.teamId = baseline.teamId;    
            // Flags come back as the raw uint; CopyFromSnapshotGenerated converts them to bool.
            if ((changeMask & (1 << 5)) != 0)
                snapshot.isMoving = reader.ReadPackedUIntDelta(baseline.isMoving, compressionModel);
            else
                snapshot.isMoving = baseline.isMoving;    
            if ((changeMask & (1 << 6)) != 0)
                snapshot.isRunning = reader.ReadPackedUIntDelta(baseline.isRunning, compressionModel);
            else
                snapshot.isRunning = baseline.isRunning;    
            if ((changeMask & (1 << 7)) != 0)
                snapshot.blend = reader.ReadPackedFloatDelta(baseline.blend, compressionModel);
            else
                snapshot.blend = baseline.blend;    
            if ((changeMask & (1 << 8)) != 0)
                snapshot.vertical = reader.ReadPackedFloatDelta(baseline.vertical, compressionModel);
            else
                snapshot.vertical = baseline.vertical;    
            if ((changeMask & (1 << 9)) != 0)
                snapshot.horizontal = reader.ReadPackedFloatDelta(baseline.horizontal, compressionModel);
            else
                snapshot.horizontal = baseline.horizontal;    
            if ((changeMask & (1 << 10)) != 0)
                snapshot.isCrouched = reader.ReadPackedUIntDelta(baseline.isCrouched, compressionModel);
            else
                snapshot.isCrouched = baseline.isCrouched;    
            if ((changeMask & (1 << 11)) != 0)
                snapshot.Jump = reader.ReadPackedUIntDelta(baseline.Jump, compressionModel);
            else
                snapshot.Jump = baseline.Jump;    
            if ((changeMask & (1 << 12)) != 0)
                snapshot.isSliding = reader.ReadPackedUIntDelta(baseline.isSliding, compressionModel);
            else
                snapshot.isSliding = baseline.isSliding;    
        }

        #region Register
        /// <summary>
        /// Returns the registration record for this component and builds it only until a call
        /// succeeds. If SetupFunctionPointers refuses the world, the record is still returned but
        /// without function pointers, and the next call builds it again.
        /// </summary>
        internal static GhostComponentSerializer.State GetState(ref SystemState state)
        {
            if (!s_StateInitialized)
            {
                // The two hash constants are written into the record as they stand. ChangeMaskBits
                // and SnapshotSize come from this struct, so the runtime reserves room matching
                // the layout above.
                s_State = new GhostComponentSerializer.State
                {

                    GhostFieldsHash = 9322176271568608902,
                    ComponentType = ComponentType.ReadWrite<ReplicatedPlayerSyncedData>(),
                    ComponentSize = UnsafeUtility.SizeOf<ReplicatedPlayerSyncedData>(),
                    SnapshotSize = UnsafeUtility.SizeOf<Snapshot>(),
                    ChangeMaskBits = ChangeMaskBits,
                    PrefabType = GhostPrefabType.All,
                    SendMask = GhostSendType.AllClients,
                    SendToOwner = SendToOwnerType.All,
                    VariantHash = 838833676633316444,
                    SerializationStrategyIndex = -1,
                    SerializesEnabledBit = 0,
                };
                // For a zero-sized component type, the size is reported as 0 instead of the value
                // from UnsafeUtility.SizeOf.
                if (s_State.ComponentType.IsZeroSized)
                    s_State.ComponentSize = 0;
                // Initialization counts as done only once the pointers have been installed.
                s_StateInitialized = SetupFunctionPointers(ref s_State, ref state);
            }
            return s_State;
        }

        /// <summary>
        /// Fills the record's delegates with function pointers to the AOT_ wrappers below and
        /// returns true; otherwise it returns false and leaves them untouched.
        /// </summary>
        static bool SetupFunctionPointers(ref GhostComponentSerializer.State state, ref SystemState systemState)
        {
            // Each test compares against the full flag value, and the method bails out only when
            // the world carries none of Game, GameServer or GameClient.
            if ((systemState.WorldUnmanaged.Flags & WorldFlags.Game) != WorldFlags.Game && (systemState.WorldUnmanaged.Flags & WorldFlags.GameServer) != WorldFlags.GameServer && (systemState.WorldUnmanaged.Flags & WorldFlags.GameClient) != WorldFlags.GameClient)
                return false;
            // Wrapping the methods in PortableFunctionPointer lets the netcode runtime call these
            // static methods through pointers, including from Burst code.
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
        /// Burst-compiled static entry points reached through the pointers set above.
        /// DisableDirectCall keeps them callable only through function pointers, and
        /// MonoPInvokeCallback marks them for ahead-of-time compiled platforms.
        /// </summary>
        [BurstCompile(DisableDirectCall = true)]
        [AOT.MonoPInvokeCallback(typeof(GhostComponentSerializer.PostSerializeDelegate))]
        private static void AOT_PostSerialize(IntPtr snapshotData, int snapshotOffset, int snapshotStride,
            int maskOffsetInBits, int count, IntPtr baselines, ref DataStreamWriter writer, ref StreamCompressionModel compressionModel, IntPtr entityStartBit)
        {
            // Hands the raw snapshot buffer, stride, mask bit offset, entity count and baselines
            // to the generic helper, typed with this component, its Snapshot and this serializer.
            ComponentSerializationHelper<ReplicatedPlayerSyncedData, Snapshot, Assembly_CSharp_Generated_ReplicatedPlayerSyncedDataGhostComponentSerializer>.PostSerializeComponents(default(Assembly_CSharp_Generated_ReplicatedPlayerSyncedDataGhostComponentSerializer), snapshotData, snapshotOffset, snapshotStride, maskOffsetInBits, count, baselines, ref writer, ref compressionModel, entityStartBit);
        }
        [BurstCompile(DisableDirectCall = true)]
        [AOT.MonoPInvokeCallback(typeof(GhostComponentSerializer.SerializeDelegate))]
        private static void AOT_Serialize([NoAlias]IntPtr stateData, IntPtr snapshotData, int snapshotOffset,
            int snapshotStride, int maskOffsetInBits, IntPtr componentData, int count, IntPtr baselines,
            ref DataStreamWriter writer, ref StreamCompressionModel compressionModel, IntPtr entityStartBit)
        {
            // Follows the same pattern as AOT_PostSerialize and also passes the stateData buffer
            // and the per-entity component data.
            ComponentSerializationHelper<ReplicatedPlayerSyncedData, Snapshot, Assembly_CSharp_Generated_ReplicatedPlayerSyncedDataGhostComponentSerializer>.SerializeComponents(default(Assembly_CSharp_Generated_ReplicatedPlayerSyncedDataGhostComponentSerializer), stateData, snapshotData, snapshotOffset, snapshotStride, maskOffsetInBits, componentData, count, baselines, ref writer, compressionModel, entityStartBit);
        }

        [BurstCompile(DisableDirectCall = true)]
        [AOT.MonoPInvokeCallback(typeof(GhostComponentSerializer.CopyToFromSnapshotDelegate))]
        private static void AOT_CopyToSnapshot(IntPtr stateData, IntPtr snapshotData, int snapshotOffset, int snapshotStride, IntPtr componentData, int componentStride, int count)
        {
            // Copies count components into count snapshot entries, stepping through each buffer by
            // its own stride.
            ComponentSerializationHelper<ReplicatedPlayerSyncedData, Snapshot, Assembly_CSharp_Generated_ReplicatedPlayerSyncedDataGhostComponentSerializer>.CopyComponentsToSnapshot(stateData, snapshotData, snapshotOffset, snapshotStride, componentData, componentStride, count, default(Assembly_CSharp_Generated_ReplicatedPlayerSyncedDataGhostComponentSerializer));
        }

        [BurstCompile(DisableDirectCall = true)]
        [AOT.MonoPInvokeCallback(typeof(GhostComponentSerializer.CopyToFromSnapshotDelegate))]
        private static void AOT_CopyFromSnapshot(IntPtr stateData, IntPtr snapshotData, int snapshotOffset, int snapshotStride, IntPtr componentData, int componentStride, int count)
        {
            // Works in the reverse direction, copying count snapshot entries into components with
            // the same stride rules.
            ComponentSerializationHelper<ReplicatedPlayerSyncedData, Snapshot, Assembly_CSharp_Generated_ReplicatedPlayerSyncedDataGhostComponentSerializer>.CopyComponentsFromSnapshot(stateData, snapshotData, snapshotOffset, snapshotStride, componentData, componentStride, count, default(Assembly_CSharp_Generated_ReplicatedPlayerSyncedDataGhostComponentSerializer));
        }

        [BurstCompile(DisableDirectCall = true)]
        [AOT.MonoPInvokeCallback(typeof(GhostComponentSerializer.RestoreFromBackupDelegate))]
        private static void AOT_RestoreFromBackup(IntPtr componentData, IntPtr backupData)
        {
            // The struct is created with default and is used only to dispatch to its
            // RestoreFromBackup member with the two raw pointers.
            var serializer = default(Assembly_CSharp_Generated_ReplicatedPlayerSyncedDataGhostComponentSerializer);
            serializer.RestoreFromBackup(componentData, backupData);
        }

        [BurstCompile(DisableDirectCall = true)]
        [AOT.MonoPInvokeCallback(typeof(GhostComponentSerializer.PredictDeltaDelegate))]
        private static void AOT_PredictDelta(IntPtr snapshotData, IntPtr baseline1Data, IntPtr baseline2Data, ref GhostDeltaPredictor predictor)
        {
            // Same dispatch pattern as above, passing the three snapshot pointers and the shared
            // predictor by reference.
            var serializer = default(Assembly_CSharp_Generated_ReplicatedPlayerSyncedDataGhostComponentSerializer);
            serializer.PredictDelta(snapshotData, baseline1Data, baseline2Data, ref predictor);
        }

        [BurstCompile(DisableDirectCall = true)]
        [AOT.MonoPInvokeCallback(typeof(GhostComponentSerializer.DeserializeDelegate))]
        private static void AOT_Deserialize(IntPtr snapshotData, IntPtr baselineData, ref DataStreamReader reader, ref StreamCompressionModel compressionModel, IntPtr changeMaskData, int startOffset)
        {
            var serializer = default(Assembly_CSharp_Generated_ReplicatedPlayerSyncedDataGhostComponentSerializer);
            // The argument order differs from the delegate: reader, model, mask and offset come
            // first, then snapshot and baseline, matching IGhostSerializer.Deserialize.
            serializer.Deserialize(ref reader, compressionModel, changeMaskData, startOffset, snapshotData, baselineData);
        }
        #endregion
        /// <summary>
        /// IGhostSerializer.CopyToSnapshot
        /// </summary>
        void IGhostSerializer.CopyToSnapshot(in GhostSerializerState serializerState, IntPtr snapshot, IntPtr component)
        {
            // Explicit interface members forward to the struct's own members of the same name, so
            // calls through IGhostSerializer and direct calls run the same code.
            this.CopyToSnapshot(in serializerState, snapshot, component);
        }

        /// <summary>
        /// IGhostSerializer.CopyFromSnapshot
        /// </summary>
        void IGhostSerializer.CopyFromSnapshot(in GhostDeserializerState deserializerState, IntPtr component, float snapshotInterpolationFactor, float snapshotInterpolationFactorRaw, IntPtr snapshotBefore, IntPtr snapshotAfter)
        {
            // Forwards both interpolation factors and both snapshot pointers unchanged.
            this.CopyFromSnapshot(in deserializerState, component, snapshotInterpolationFactor, snapshotInterpolationFactorRaw, snapshotBefore, snapshotAfter);
        }

        void IGhostSerializer.SerializeCombined(IntPtr snapshot, IntPtr baseline, IntPtr changeMaskData, int startOffset, ref DataStreamWriter writer, in StreamCompressionModel compressionModel)
        {
            // Forwards the snapshot, baseline, mask buffer and offset unchanged to the struct's
            // own SerializeCombined.
            this.SerializeCombined(snapshot, baseline, changeMaskData, startOffset, ref writer, in compressionModel);
        }

        void IGhostSerializer.SerializeWithPredictedBaseline(IntPtr snapshot, IntPtr baseline0, IntPtr baseline1, IntPtr baseline2, ref GhostDeltaPredictor predictor, IntPtr changeMaskData, int startOffset, ref DataStreamWriter writer, in StreamCompressionModel compressionModel)
        {
            // Passes all three baselines and the shared predictor through unchanged.
            this.SerializeWithPredictedBaseline(snapshot, baseline0, baseline1, baseline2,ref predictor, changeMaskData, startOffset, ref writer, in compressionModel);
        }

        void IGhostSerializer.Serialize(IntPtr snapshot, IntPtr baseline, IntPtr changeMaskData, int startOffset, ref DataStreamWriter writer, in StreamCompressionModel compressionModel)
        {
            // Forwards the snapshot, baseline, mask buffer and offset unchanged to the struct's
            // own Serialize.
            this.Serialize(snapshot, baseline, changeMaskData, startOffset, ref writer, in compressionModel);
        }

        void IGhostSerializer.Deserialize(ref DataStreamReader reader, in StreamCompressionModel compressionModel, IntPtr changeMask, int startOffset, IntPtr snapshot, IntPtr baseline)
        {
            // Forwards the call unchanged, keeping the reader and mask arguments ahead of the
            // snapshot pointers.
            this.Deserialize(ref reader, in compressionModel, changeMask, startOffset, snapshot, baseline);
        }
    }
    #endregion
}
