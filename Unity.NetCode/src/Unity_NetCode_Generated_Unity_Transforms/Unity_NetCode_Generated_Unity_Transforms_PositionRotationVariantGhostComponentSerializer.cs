/*
 * Defines how a ghost's LocalTransform is sent over the network, carrying only its position and
 * rotation. CopyToSnapshotGenerated turns each float into an int scaled by 1000, and
 * CopyFromSnapshotGenerated turns two such snapshots back into floats and blends them. Two
 * change-mask bits, one for position and one for rotation, decide which groups are delta-packed
 * against a baseline when writing and when reading. GetState builds a shared static State once,
 * holding sizes, hashes and Burst function pointers. The AOT_ entry points in that State hand work
 * either to ComponentSerializationHelper or to this struct's own methods.
 */
using System.Runtime.CompilerServices;
using AOT;
using Unity.Burst;
using Unity.Burst.Intrinsics;
using Unity.Collections;
using Unity.Collections.LowLevel.Unsafe;
using Unity.Mathematics;
using Unity.NetCode;
using Unity.NetCode.LowLevel.Unsafe;
using Unity.Entities;
using UnityEngine.Scripting;


namespace Unity_NetCode_Generated_Unity_Transforms
{
    [BurstCompile]
    public partial struct Unity_NetCode_Generated_Unity_Transforms_PositionRotationVariantGhostComponentSerializer : IGhostSerializer
    {
        
        /// <summary>
        /// Wire and history form of the component. It holds seven ints, giving a SizeInSnapshot of
        /// 28 bytes. No scale field exists, so only position and rotation are stored.
        /// </summary>
        public struct Snapshot
        {
            /// <summary>
            /// Each position axis is stored in thousandths of a unit. For example, 1.2344 becomes
            /// round(1234.4) = 1234 and decodes to 1.234. The scaled value must fit in an int, so
            /// magnitudes must stay below about 2.1 million units.
            /// </summary>
            public int Position_x;
            public int Position_y;
            public int Position_z;
            /// <summary>
            /// Quaternion components lie in [-1, 1], so these ints stay within [-1000, 1000].
            /// </summary>
            public int RotationX;
            public int RotationY;
            public int RotationZ;
            public int RotationW;
        }
        
        /// <summary>
        /// Bit 0 flags any position axis change and bit 1 flags any rotation component change. The
        /// value goes into State.ChangeMaskBits and into every CopyToChangeMask and
        /// CopyFromChangeMask call, so all readers and writers agree on the mask width.
        /// </summary>
        const int ChangeMaskBits = 2;

        public int ChangeMaskSizeInBits
        {
            get { return ChangeMaskBits; }
        }
        public bool HasGhostFields
        {
            get { return true; }
        }
        public int SizeInSnapshot => UnsafeUtility.SizeOf<Snapshot>();

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public void CopyToSnapshot(in GhostSerializerState serializerState, [NoAlias] nint snapshot,
            [NoAlias][ReadOnly] nint component)
        {
            // Reinterprets the raw pointers as a Snapshot and a LocalTransform with no copying or
            // checks. The callers must pass memory laid out as those types.
            CopyToSnapshotGenerated(in serializerState, ref GhostComponentSerializer.TypeCast<Snapshot>(snapshot),
                in GhostComponentSerializer.TypeCast<global::Unity.Transforms.LocalTransform>(component));
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        void CopyToSnapshotGenerated(in GhostSerializerState serializerState, ref Snapshot snapshot,
            in global::Unity.Transforms.LocalTransform component)
        {
            // Quantizes to a 0.001 grid. Sub-millimetre motion below half a step, such as 0.0004,
            // rounds to the same int and counts as unchanged.
            snapshot.Position_x = (int)math.round(component.Position.x * 1000f);
            snapshot.Position_y = (int)math.round(component.Position.y * 1000f);
            snapshot.Position_z = (int)math.round(component.Position.z * 1000f);
            snapshot.RotationX = (int)math.round(component.Rotation.value.x * 1000f);
            snapshot.RotationY = (int)math.round(component.Rotation.value.y * 1000f);
            snapshot.RotationZ = (int)math.round(component.Rotation.value.z * 1000f);
            snapshot.RotationW = (int)math.round(component.Rotation.value.w * 1000f);
        }

        /// <summary>
        /// Rebuilds LocalTransform from the snapshots before and after by linear blending of
        /// position and spherical blending of rotation. Only Position and Rotation are written, so
        /// Scale keeps whatever value the component already had.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        static void CopyFromSnapshotGenerated(in GhostDeserializerState deserializerState,  ref global::Unity.Transforms.LocalTransform component,float snapshotInterpolationFactor, float snapshotInterpolationFactorRaw, in Snapshot snapshotBefore,
            in Snapshot snapshotAfter)
        {
            // The eased factor passed in is replaced by the raw one, so both position and rotation
            // are blended with snapshotInterpolationFactorRaw.
            snapshotInterpolationFactor = snapshotInterpolationFactorRaw;
            // Undoes the 1000x scaling. For example, Position_x values of 1000 before and 2000
            // after, with a factor of 0.25, give 1.0 + 0.25 * 1.0 = 1.25.
            var positionBefore = new float3(snapshotBefore.Position_x * 0.001f, snapshotBefore.Position_y * 0.001f, snapshotBefore.Position_z * 0.001f);
            var positionAfter = new float3(snapshotAfter.Position_x * 0.001f, snapshotAfter.Position_y * 0.001f, snapshotAfter.Position_z * 0.001f);
            component.Position = math.lerp(positionBefore, positionAfter, snapshotInterpolationFactor);
            snapshotInterpolationFactor = snapshotInterpolationFactorRaw;
            var rotationBefore = new quaternion(snapshotBefore.RotationX * 0.001f, snapshotBefore.RotationY * 0.001f, snapshotBefore.RotationZ * 0.001f, snapshotBefore.RotationW * 0.001f);
            var rotationAfter = new quaternion(snapshotAfter.RotationX * 0.001f, snapshotAfter.RotationY * 0.001f, snapshotAfter.RotationZ * 0.001f, snapshotAfter.RotationW * 0.001f);
            // Rounding to thousandths breaks unit length. For example, (0.7071, 0, 0, 0.7071) is
            // stored as 707, 0, 0, 707 and decodes with length of about 0.99985. Normalizing both
            // ends first gives slerp proper unit quaternions.
            rotationBefore = math.normalize(rotationBefore);
            rotationAfter = math.normalize(rotationAfter);
            component.Rotation = math.slerp(rotationBefore, rotationAfter, snapshotInterpolationFactor);
        }

        /// <summary>
        /// Puts the backed-up position and rotation back on the component. Scale is not touched,
        /// which matches the fields the snapshot carries.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        static void RestoreFromBackupGenerated(ref global::Unity.Transforms.LocalTransform component,
            in global::Unity.Transforms.LocalTransform backup)
        {
            component.Position.x = backup.Position.x;
            component.Position.y = backup.Position.y;
            component.Position.z = backup.Position.z;
            component.Rotation = backup.Rotation;
        }

        /// <summary>
        /// Replaces each field in place with the predictor's PredictInt result, computed from the
        /// current value and two older baselines. The field order here must match the order used on
        /// the reading side so both ends derive the same values.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        static void PredictDeltaGenerated(ref Snapshot snapshot,in Snapshot baseline1,in Snapshot baseline2, ref GhostDeltaPredictor predictor)
        {
            snapshot.Position_x = predictor.PredictInt(snapshot.Position_x,baseline1.Position_x,baseline2.Position_x);
            snapshot.Position_y = predictor.PredictInt(snapshot.Position_y,baseline1.Position_y,baseline2.Position_y);
            snapshot.Position_z = predictor.PredictInt(snapshot.Position_z,baseline1.Position_z,baseline2.Position_z);
            snapshot.RotationX = predictor.PredictInt(snapshot.RotationX,baseline1.RotationX,baseline2.RotationX);
            snapshot.RotationY = predictor.PredictInt(snapshot.RotationY,baseline1.RotationY,baseline2.RotationY);
            snapshot.RotationZ = predictor.PredictInt(snapshot.RotationZ,baseline1.RotationZ,baseline2.RotationZ);
            snapshot.RotationW = predictor.PredictInt(snapshot.RotationW,baseline1.RotationW,baseline2.RotationW);
        }

        /// <summary>
        /// Compares the snapshot with its baseline per group and stores the 2-bit result at
        /// startOffset in the shared mask buffer. SerializeGenerated and DeserializeGenerated read
        /// this mask back later, so it must be written before either of them runs.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        static void CalculateChangeMaskGenerated(in Snapshot snapshot,in Snapshot baseline, [NoAlias] nint changeMaskData, int startOffset)
        {
            // A change in any one of x, y or z sets bit 0, which then makes all three axes be
            // written.
            uint changeMask = (snapshot.Position_x != baseline.Position_x) || (snapshot.Position_y != baseline.Position_y) || (snapshot.Position_z != baseline.Position_z) ? 1u : 0;
            changeMask |= (snapshot.RotationX != baseline.RotationX) || (snapshot.RotationY != baseline.RotationY) || (snapshot.RotationZ != baseline.RotationZ) || (snapshot.RotationW != baseline.RotationW) ? (1u<<1) : 0;
            GhostComponentSerializer.CopyToChangeMask(changeMaskData,changeMask,startOffset, ChangeMaskBits);
        }

        /// <summary>
        /// Writes only the groups whose mask bit is set, each as a packed delta from the baseline.
        /// The mask comes from changeMaskData, so CalculateChangeMaskGenerated must already have
        /// filled it. For example, if only Position_y moved, the mask is 1 and three position
        /// deltas are written, two of them zero, while rotation is skipped.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        static void SerializeGenerated(in Snapshot snapshot,in Snapshot baseline, [NoAlias] nint changeMaskData, int startOffset, ref DataStreamWriter writer, in StreamCompressionModel compressionModel)
        {
            // Reads back exactly ChangeMaskBits bits from startOffset, so bits for other
            // components that share the buffer are ignored.
            var changeMask = GhostComponentSerializer.CopyFromChangeMask(changeMaskData, startOffset, ChangeMaskBits);
            if ((changeMask & (1 << 0)) != 0)
                writer.WritePackedIntDelta(snapshot.Position_x, baseline.Position_x, compressionModel);
            if ((changeMask & (1 << 0)) != 0)
                writer.WritePackedIntDelta(snapshot.Position_y, baseline.Position_y, compressionModel);
            if ((changeMask & (1 << 0)) != 0)
                writer.WritePackedIntDelta(snapshot.Position_z, baseline.Position_z, compressionModel);
            // Rotation is written as four deltas in X, Y, Z, W order. DeserializeGenerated reads
            // them in the same order, and any reordering would mix up the components.
            if ((changeMask & (1 << 1)) != 0)
            {
                writer.WritePackedIntDelta(snapshot.RotationX, baseline.RotationX, compressionModel);
                writer.WritePackedIntDelta(snapshot.RotationY, baseline.RotationY, compressionModel);
                writer.WritePackedIntDelta(snapshot.RotationZ, baseline.RotationZ, compressionModel);
                writer.WritePackedIntDelta(snapshot.RotationW, baseline.RotationW, compressionModel);
            }
        }

        /// <summary>
        /// Does CalculateChangeMaskGenerated and SerializeGenerated in one pass. The mask is
        /// computed from the two snapshots instead of being read, the matching groups are written,
        /// and the mask is stored only at the end. The stream therefore holds the same bytes as the
        /// two-step path.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        static void SerializeCombinedGenerated(in Snapshot snapshot,in Snapshot baseline, [NoAlias] nint changeMaskData,
            int startOffset, ref DataStreamWriter writer, in StreamCompressionModel compressionModel)
        {
            uint changeMask = (snapshot.Position_x != baseline.Position_x) || (snapshot.Position_y != baseline.Position_y) || (snapshot.Position_z != baseline.Position_z) ? 1u : 0;
            if ((changeMask & (1 << 0)) != 0)
                writer.WritePackedIntDelta(snapshot.Position_x, baseline.Position_x, compressionModel);
            if ((changeMask & (1 << 0)) != 0)
                writer.WritePackedIntDelta(snapshot.Position_y, baseline.Position_y, compressionModel);
            if ((changeMask & (1 << 0)) != 0)
                writer.WritePackedIntDelta(snapshot.Position_z, baseline.Position_z, compressionModel);
            // The rotation bit is added after the position data has been written. Because the
            // position checks only test bit 0, this order does not change what is written.
            changeMask |= (snapshot.RotationX != baseline.RotationX) || (snapshot.RotationY != baseline.RotationY) || (snapshot.RotationZ != baseline.RotationZ) || (snapshot.RotationW != baseline.RotationW) ? (1u<<1) : 0;
            if ((changeMask & (1 << 1)) != 0)
            {
                writer.WritePackedIntDelta(snapshot.RotationX, baseline.RotationX, compressionModel);
                writer.WritePackedIntDelta(snapshot.RotationY, baseline.RotationY, compressionModel);
                writer.WritePackedIntDelta(snapshot.RotationZ, baseline.RotationZ, compressionModel);
                writer.WritePackedIntDelta(snapshot.RotationW, baseline.RotationW, compressionModel);
            }
            // The mask is stored only after both groups are written, and the reader needs it to
            // know which deltas are present in the stream.
            GhostComponentSerializer.CopyToChangeMask(changeMaskData, changeMask, startOffset, ChangeMaskBits);
        }

        /// <summary>
        /// Mirrors SerializeGenerated. For each set mask bit it reads a packed delta relative to
        /// the baseline. For each clear bit it copies the baseline value, so every snapshot field
        /// is assigned whatever the mask holds.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        static void DeserializeGenerated(ref DataStreamReader reader, in StreamCompressionModel compressionModel, nint changeMaskData, int startOffset, ref Snapshot snapshot, in Snapshot baseline)
        {
            var changeMask = GhostComponentSerializer.CopyFromChangeMask(changeMaskData, startOffset, ChangeMaskBits);
            // The position checks run in x, y, z order to match the writer, and the rotation block
            // follows. Any change to the write order in SerializeGenerated or
            // SerializeCombinedGenerated must be repeated here.
            if ((changeMask & (1 << 0)) != 0)
                snapshot.Position_x = reader.ReadPackedIntDelta(baseline.Position_x, compressionModel);
            else
                snapshot.Position_x = baseline.Position_x;
            if ((changeMask & (1 << 0)) != 0)
                snapshot.Position_y = reader.ReadPackedIntDelta(baseline.Position_y, compressionModel);
            else
                snapshot.Position_y = baseline.Position_y;
            if ((changeMask & (1 << 0)) != 0)
                snapshot.Position_z = reader.ReadPackedIntDelta(baseline.Position_z, compressionModel);
            else
                snapshot.Position_z = baseline.Position_z;
            if ((changeMask & (1 << 1)) != 0)
            {
                snapshot.RotationX = reader.ReadPackedIntDelta(baseline.RotationX, compressionModel);
                snapshot.RotationY = reader.ReadPackedIntDelta(baseline.RotationY, compressionModel);
                snapshot.RotationZ = reader.ReadPackedIntDelta(baseline.RotationZ, compressionModel);
                snapshot.RotationW = reader.ReadPackedIntDelta(baseline.RotationW, compressionModel);
            }
            else
            {
                snapshot.RotationX = baseline.RotationX;
                snapshot.RotationY = baseline.RotationY;
                snapshot.RotationZ = baseline.RotationZ;
                snapshot.RotationW = baseline.RotationW;
            }
        }

        /// <summary>
        /// Process-wide cache shared by every caller of GetState. s_StateInitialized becomes true
        /// only once SetupFunctionPointers succeeds.
        /// </summary>
        static bool s_StateInitialized = false;
        static GhostComponentSerializer.State s_State;

        /// <summary>
        /// Returns the cached State and builds it the first time it is needed. If
        /// SetupFunctionPointers returns false, the flag stays false and s_State is rebuilt on the
        /// next call. It can then succeed once a client, server or thin-client world asks for it.
        /// </summary>
        internal static GhostComponentSerializer.State GetState(ref SystemState state)
        {
            if (!s_StateInitialized)
            {
                // The State holds the sizes of LocalTransform and Snapshot, the 2-bit mask width
                // and fixed hashes. It is set to apply to all prefab types, to send to all clients
                // and to every owner type, with no serialization strategy index and no enabled-bit
                // serialization.
                s_State = new GhostComponentSerializer.State
                {
                    GhostFieldsHash = 8749874945322396400,
                    ComponentType = ComponentType.ReadWrite<global::Unity.Transforms.LocalTransform>(),
                    ComponentSize = UnsafeUtility.SizeOf<global::Unity.Transforms.LocalTransform>(),
                    SnapshotSize = UnsafeUtility.SizeOf<Snapshot>(),
                    ChangeMaskBits = ChangeMaskBits,
                    PrefabType = GhostPrefabType.All,
                    SendMask = GhostSendType.AllClients,
                    SendToOwner = SendToOwnerType.All,
                    VariantHash = 17312028693704544116,
                    SerializationStrategyIndex = -1,
                    SerializesEnabledBit = 0,
                };
                // Zero-sized component types get a ComponentSize of 0, whatever
                // UnsafeUtility.SizeOf reported.
                if (s_State.ComponentType.IsZeroSized)
                    s_State.ComponentSize = 0;
                
                s_StateInitialized = SetupFunctionPointers(ref s_State, ref state);
            }
            return s_State;
        }

        /// <summary>
        /// Fills State with function pointers to the AOT_ entry points, but only for worlds flagged
        /// as GameClient, GameServer or GameThinClient. For any other world it returns false and
        /// leaves the pointers unset.
        /// </summary>
        static bool SetupFunctionPointers(ref GhostComponentSerializer.State state, ref SystemState systemState)
        {
            // Each flag is compared with its full value, so a world passes if any one of the three
            // roles is fully present in its Flags.
            if ((systemState.WorldUnmanaged.Flags & WorldFlags.GameClient) != WorldFlags.GameClient && (systemState.WorldUnmanaged.Flags & WorldFlags.GameServer) != WorldFlags.GameServer && (systemState.WorldUnmanaged.Flags & WorldFlags.GameThinClient) != WorldFlags.GameThinClient)
                return false;
                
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
        /// Burst-compiled callback that is reached only through its function pointer, since
        /// DisableDirectCall is set. MonoPInvokeCallback lets it be called back on ahead-of-time
        /// compiled platforms. It passes a default serializer instance and all arguments to the
        /// helper's PostSerializeComponents.
        /// </summary>
        [BurstCompile(DisableDirectCall = true)]
        [MonoPInvokeCallback(typeof(GhostComponentSerializer.PostSerializeDelegate))]
        static void AOT_PostSerialize(
            nint snapshotData,
            int snapshotOffset,
            int snapshotStride,
            int maskOffsetInBits,
            int count,
            nint baselines,
            ref DataStreamWriter writer,
            ref StreamCompressionModel compressionModel,
            nint entityStartBit)
        {
            ComponentSerializationHelper<global::Unity.Transforms.LocalTransform, Snapshot,
                Unity_NetCode_Generated_Unity_Transforms_PositionRotationVariantGhostComponentSerializer>.PostSerializeComponents(new Unity_NetCode_Generated_Unity_Transforms_PositionRotationVariantGhostComponentSerializer(), snapshotData, snapshotOffset, snapshotStride, maskOffsetInBits,
                count, baselines, ref writer, ref compressionModel, entityStartBit);
        }

        /// <summary>
        /// Entry point for batch serialization. It forwards count components, the snapshot stride
        /// and offsets, the baselines and the writer to the helper, together with a default
        /// instance of this serializer.
        /// </summary>
        [BurstCompile(DisableDirectCall = true)]
        [MonoPInvokeCallback(typeof(GhostComponentSerializer.SerializeDelegate))]
        static void AOT_Serialize(
            [NoAlias] nint stateData,
            nint snapshotData,
            int snapshotOffset,
            int snapshotStride,
            int maskOffsetInBits,
            nint componentData,
            int count,
            nint baselines,
            ref DataStreamWriter writer,
            ref StreamCompressionModel compressionModel,
            nint entityStartBit)
        {
            ComponentSerializationHelper<global::Unity.Transforms.LocalTransform, Snapshot,
                Unity_NetCode_Generated_Unity_Transforms_PositionRotationVariantGhostComponentSerializer>.SerializeComponents(new Unity_NetCode_Generated_Unity_Transforms_PositionRotationVariantGhostComponentSerializer(), stateData, snapshotData, snapshotOffset, snapshotStride,
                maskOffsetInBits, componentData, count, baselines, ref writer, compressionModel, entityStartBit);
        }

        /// <summary>
        /// Batch copy from component memory into snapshots. The helper walks count items by
        /// componentStride and snapshotStride, and the per-item work ends in CopyToSnapshot and
        /// then CopyToSnapshotGenerated.
        /// </summary>
        [BurstCompile(DisableDirectCall = true)]
        [MonoPInvokeCallback(typeof(GhostComponentSerializer.CopyToFromSnapshotDelegate))]
        static void AOT_CopyToSnapshot(
            nint stateData,
            nint snapshotData,
            int snapshotOffset,
            int snapshotStride,
            nint componentData,
            int componentStride,
            int count)
        {
            ComponentSerializationHelper<global::Unity.Transforms.LocalTransform, Snapshot,
                Unity_NetCode_Generated_Unity_Transforms_PositionRotationVariantGhostComponentSerializer>.CopyComponentsToSnapshot(stateData, snapshotData, snapshotOffset, snapshotStride, componentData,
                componentStride, count, new Unity_NetCode_Generated_Unity_Transforms_PositionRotationVariantGhostComponentSerializer());
        }

        /// <summary>
        /// Batch version of the opposite direction, from snapshots back into components. It shares
        /// the CopyToFromSnapshotDelegate signature with AOT_CopyToSnapshot, so the two differ only
        /// in which helper method they call.
        /// </summary>
        [BurstCompile(DisableDirectCall = true)]
        [MonoPInvokeCallback(typeof(GhostComponentSerializer.CopyToFromSnapshotDelegate))]
        static void AOT_CopyFromSnapshot(
            nint stateData,
            nint snapshotData,
            int snapshotOffset,
            int snapshotStride,
            nint componentData,
            int componentStride,
            int count)
        {
            ComponentSerializationHelper<global::Unity.Transforms.LocalTransform, Snapshot,
                Unity_NetCode_Generated_Unity_Transforms_PositionRotationVariantGhostComponentSerializer>.CopyComponentsFromSnapshot(stateData, snapshotData, snapshotOffset, snapshotStride, componentData,
                componentStride, count, new Unity_NetCode_Generated_Unity_Transforms_PositionRotationVariantGhostComponentSerializer());
        }

        /// <summary>
        /// Single-component entry point that forwards the raw component and backup pointers to this
        /// struct's RestoreFromBackup.
        /// </summary>
        [BurstCompile(DisableDirectCall = true)]
        [MonoPInvokeCallback(typeof(GhostComponentSerializer.RestoreFromBackupDelegate))]
        static void AOT_RestoreFromBackup(
            nint componentData,
            nint backupData)
        {
            new Unity_NetCode_Generated_Unity_Transforms_PositionRotationVariantGhostComponentSerializer().RestoreFromBackup(componentData, backupData);
        }
        
        /// <summary>
        /// Forwards one snapshot and two baseline pointers to this struct's PredictDelta. The
        /// predictor is passed by ref, so any state it keeps carries over from one call to the
        /// next.
        /// </summary>
        [BurstCompile(DisableDirectCall = true)]
        [MonoPInvokeCallback(typeof(GhostComponentSerializer.PredictDeltaDelegate))]
        static void AOT_PredictDelta(
            nint snapshotData,
            nint baseline1Data,
            nint baseline2Data,
            ref GhostDeltaPredictor predictor)
        {
            new Unity_NetCode_Generated_Unity_Transforms_PositionRotationVariantGhostComponentSerializer().PredictDelta(snapshotData, baseline1Data, baseline2Data, ref predictor);
        }

        /// <summary>
        /// Forwards one snapshot, its baseline, the reader and the change-mask location to this
        /// struct's Deserialize. Note that the argument order differs from this delegate's own
        /// parameter order.
        /// </summary>
        [BurstCompile(DisableDirectCall = true)]
        [MonoPInvokeCallback(typeof(GhostComponentSerializer.DeserializeDelegate))]
        static void AOT_Deserialize(
            nint snapshotData,
            nint baselineData,
            ref DataStreamReader reader,
            ref StreamCompressionModel compressionModel,
            nint changeMaskData,
            int startOffset)
        {
            new Unity_NetCode_Generated_Unity_Transforms_PositionRotationVariantGhostComponentSerializer().Deserialize(ref reader, in compressionModel, changeMaskData, startOffset,
                snapshotData, baselineData);
        }

        // Interface implementation
        void IGhostSerializer.CopyToSnapshot(in GhostSerializerState serializerState, nint snapshot, nint component)
        {
            // Explicit IGhostSerializer members, which from here on forward unchanged to the
            // struct's methods of the same name.
            CopyToSnapshot(in serializerState, snapshot, component);
        }

        void IGhostSerializer.CopyFromSnapshot(in GhostDeserializerState serializerState, nint component,      float snapshotInterpolationFactor, float snapshotInterpolationFactorRaw,nint snapshotBefore, nint snapshotAfter)
        {
            CopyFromSnapshot(in serializerState, component, snapshotInterpolationFactor, snapshotInterpolationFactorRaw, snapshotBefore, snapshotAfter);
        }
        void IGhostSerializer.SerializeCombined(nint snapshot, nint baseline, nint changeMaskData, int startOffset,
            ref DataStreamWriter writer, in StreamCompressionModel compressionModel)
        {
            SerializeCombined(snapshot, baseline, changeMaskData, startOffset, ref writer, in compressionModel);
        }

        void IGhostSerializer.SerializeWithPredictedBaseline(nint snapshot, nint baseline0, nint baseline1, nint baseline2,
            ref GhostDeltaPredictor predictor, nint changeMaskData, int startOffset, ref DataStreamWriter writer,
            in StreamCompressionModel compressionModel)
        {
            SerializeWithPredictedBaseline(snapshot, baseline0, baseline1, baseline2, ref predictor, changeMaskData, startOffset, ref writer, in compressionModel);
        }

        void IGhostSerializer.Serialize(nint snapshot,nint baseline,nint changeMaskData,int startOffset,ref DataStreamWriter writer, in StreamCompressionModel compressionModel)
        {
            Serialize(snapshot, baseline, changeMaskData, startOffset, ref writer, in compressionModel);
        }

        void IGhostSerializer.Deserialize(ref DataStreamReader reader, in StreamCompressionModel compressionModel,nint changeMask, int startOffset, nint snapshot,nint baseline)
        {
            Deserialize(ref reader, in compressionModel, changeMask, startOffset, snapshot, baseline);
        }
    }
}
