/*
 * Turns the position of a Unity.Transforms.LocalTransform into three fixed-point integers for
 * network snapshots and back, leaving rotation and scale out. On the sending side, CopyToSnapshot
 * quantizes the position, CalculateChangeMask or SerializeCombined sets one shared change bit
 * against a baseline, and Serialize writes packed integer deltas. On the receiving side,
 * Deserialize rebuilds the snapshot from the baseline, and CopyFromSnapshot blends two snapshots
 * into the component. GetState builds a static State once per process, whose function pointers
 * route the framework's batched calls through ComponentSerializationHelper back into this struct's
 * generated methods.
 */
namespace Unity_NetCode_Generated_Unity_Transforms
{
    [global::Unity.Burst.BurstCompile]
    public unsafe partial struct Unity_NetCode_Generated_Unity_Transforms_PositionOnlyVariantGhostComponentSerializer : global::Unity.NetCode.IGhostSerializer
    {
        /// <summary>
        /// Holds one position in thousandths of a unit. It is three ints, so SizeInSnapshot is 12
        /// bytes.
        /// </summary>
        public struct Snapshot
        {
            public int Position_x;
            public int Position_y;
            public int Position_z;
        }
        /// <summary>
        /// A single bit covers the whole position: a change on any axis marks all three as changed.
        /// </summary>
        private const int ChangeMaskBits = 1;
        public int ChangeMaskSizeInBits => ChangeMaskBits;
        public int SizeInSnapshot => global::Unity.Collections.LowLevel.Unsafe.UnsafeUtility.SizeOf<Snapshot>();
        public bool HasGhostFields => true;

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
        public void CopyToSnapshot(in global::Unity.NetCode.GhostSerializerState serializerState, [global::Unity.Burst.NoAlias] nint snapshot, [global::Unity.Burst.NoAlias][global::Unity.Collections.ReadOnly] nint component)
        {
            // Reinterprets the raw snapshot and component addresses at offset 0 as typed
            // references, then delegates to the typed version.
            CopyToSnapshotGenerated(in serializerState, ref global::Unity.NetCode.LowLevel.Unsafe.GhostComponentSerializer.TypeCast<Snapshot>(snapshot, 0), in global::Unity.NetCode.LowLevel.Unsafe.GhostComponentSerializer.TypeCast<global::Unity.Transforms.LocalTransform>(component, 0));
        }
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
        private void CopyToSnapshotGenerated(in global::Unity.NetCode.GhostSerializerState serializerState, ref Snapshot snapshot, in global::Unity.Transforms.LocalTransform component)
        {
            // Scales each axis by 1000 and rounds to the nearest int. For example, x = 1.2346
            // becomes 1234.6, which rounds to 1235 and reads back as 1.235, so precision is 0.001
            // units. Axis values above about 2,147,483 units in magnitude do not fit an int after
            // scaling.
            snapshot.Position_x = (int)global::Unity.Mathematics.math.round(component.Position.x * 1000f);
            snapshot.Position_y = (int)global::Unity.Mathematics.math.round(component.Position.y * 1000f);
            snapshot.Position_z = (int)global::Unity.Mathematics.math.round(component.Position.z * 1000f);
        }
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
        private static void CopyFromSnapshotGenerated(in global::Unity.NetCode.GhostDeserializerState deserializerState, ref global::Unity.Transforms.LocalTransform component,
            float snapshotInterpolationFactor, float snapshotInterpolationFactorRaw, in Snapshot snapshotBefore, in Snapshot snapshotAfter)
        {
            // The raw interpolation factor replaces the adjusted one, so the blend below uses
            // snapshotInterpolationFactorRaw.
            snapshotInterpolationFactor = snapshotInterpolationFactorRaw;
            // Undoes the ×1000 quantization by multiplying by 0.001, which gives back floats on
            // the 0.001 grid rather than the exact sent values.
            var _Position_before = new global::Unity.Mathematics.float3(snapshotBefore.Position_x * 0.001f, snapshotBefore.Position_y * 0.001f, snapshotBefore.Position_z * 0.001f);
            var _Position_after = new global::Unity.Mathematics.float3(snapshotAfter.Position_x * 0.001f, snapshotAfter.Position_y * 0.001f, snapshotAfter.Position_z * 0.001f);
            // Linear blend: with before x = 1000 (1.0), after x = 2000 (2.0) and factor 0.25, the
            // result is x = 1.25. Rotation and scale in the component are not written here.
            component.Position = global::Unity.Mathematics.math.lerp(_Position_before, _Position_after, snapshotInterpolationFactor);
        }
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
        private static void RestoreFromBackupGenerated(ref global::Unity.Transforms.LocalTransform component, in global::Unity.Transforms.LocalTransform backup)
        {
            // Copies back only the three position axes; rotation and scale in the component keep
            // their current values.
            component.Position.x = backup.Position.x;
            component.Position.y = backup.Position.y;
            component.Position.z = backup.Position.z;
        }
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
        private static void PredictDeltaGenerated(ref Snapshot snapshot, in Snapshot baseline1, in Snapshot baseline2, ref global::Unity.NetCode.GhostDeltaPredictor predictor)
        {
            // Each axis is replaced by the predictor's output for that value, given the two older
            // baselines.
            snapshot.Position_x = predictor.PredictInt(snapshot.Position_x, baseline1.Position_x, baseline2.Position_x);
            snapshot.Position_y = predictor.PredictInt(snapshot.Position_y, baseline1.Position_y, baseline2.Position_y);
            snapshot.Position_z = predictor.PredictInt(snapshot.Position_z, baseline1.Position_z, baseline2.Position_z);
        }
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
        private static void CalculateChangeMaskGenerated(in Snapshot snapshot, in Snapshot baseline, [global::Unity.Burst.NoAlias] nint changeMaskData, int startOffset)
        {
            // ORs the three per-axis comparisons into bit 0. For example, if only y differs from
            // the baseline, changeMask is 1, and all three axes are then sent.
            var changeMask = (uint)((snapshot.Position_x != baseline.Position_x) ? 1 : 0) | (uint)((snapshot.Position_y != baseline.Position_y) ? 1 : 0) | (uint)((snapshot.Position_z != baseline.Position_z) ? 1 : 0);
            // Stores the one bit at startOffset in the shared change-mask buffer, where
            // SerializeGenerated later reads it.
            global::Unity.NetCode.LowLevel.Unsafe.GhostComponentSerializer.CopyToChangeMask(changeMaskData, changeMask, startOffset, ChangeMaskBits);
        }
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
        private static void SerializeGenerated(in Snapshot snapshot, in Snapshot baseline, [global::Unity.Burst.NoAlias] nint changeMaskData, int startOffset,
            ref global::Unity.Collections.DataStreamWriter writer, in global::Unity.Collections.StreamCompressionModel compressionModel)
        {
            // Reads back the bit stored by CalculateChangeMaskGenerated at the same startOffset,
            // so the mask must have been computed first.
            var changeMask = global::Unity.NetCode.LowLevel.Unsafe.GhostComponentSerializer.CopyFromChangeMask(changeMaskData, startOffset, ChangeMaskBits);
            // All three checks test the same bit 0, so the axes are written as a group or not at
            // all. Each is written as a packed delta from the baseline axis.
            if(((changeMask & (1 << 0)) != 0))
                writer.WritePackedIntDelta(snapshot.Position_x, baseline.Position_x, compressionModel);
            if(((changeMask & (1 << 0)) != 0))
                writer.WritePackedIntDelta(snapshot.Position_y, baseline.Position_y, compressionModel);
            // Writes stay in x, y, z order because DeserializeGenerated reads them in that same
            // order.
            if(((changeMask & (1 << 0)) != 0))
                writer.WritePackedIntDelta(snapshot.Position_z, baseline.Position_z, compressionModel);
        }
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
        private static void SerializeCombinedGenerated(in Snapshot snapshot, in Snapshot baseline, [global::Unity.Burst.NoAlias] nint changeMaskData, int startOffset,
            ref global::Unity.Collections.DataStreamWriter writer, in global::Unity.Collections.StreamCompressionModel compressionModel)
        {
            // Computes the mask inline, so no earlier CalculateChangeMaskGenerated call is needed
            // on this path.
            var changeMask = (uint)((snapshot.Position_x != baseline.Position_x) ? 1 : 0) | (uint)((snapshot.Position_y != baseline.Position_y) ? 1 : 0) | (uint)((snapshot.Position_z != baseline.Position_z) ? 1 : 0);
            if(((changeMask & (1 << 0)) != 0))
                writer.WritePackedIntDelta(snapshot.Position_x, baseline.Position_x, compressionModel);
            if(((changeMask & (1 << 0)) != 0))
                writer.WritePackedIntDelta(snapshot.Position_y, baseline.Position_y, compressionModel);
            if(((changeMask & (1 << 0)) != 0))
                writer.WritePackedIntDelta(snapshot.Position_z, baseline.Position_z, compressionModel);
            // Stores the mask after the data has been written, so the buffer holds the bit that
            // was actually used.
            global::Unity.NetCode.LowLevel.Unsafe.GhostComponentSerializer.CopyToChangeMask(changeMaskData, changeMask, startOffset, ChangeMaskBits);
        }
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
        private static void DeserializeGenerated(ref global::Unity.Collections.DataStreamReader reader, in global::Unity.Collections.StreamCompressionModel compressionModel, nint changeMaskData, int startOffset, ref Snapshot snapshot, in Snapshot baseline)
        {
            // This mask must match the bit the sender used, or the reader would consume the wrong
            // number of packed values.
            var changeMask = global::Unity.NetCode.LowLevel.Unsafe.GhostComponentSerializer.CopyFromChangeMask(changeMaskData, startOffset, ChangeMaskBits);
            // When the bit is set, each axis is rebuilt from a packed delta against the baseline.
            // When it is clear, the baseline value is copied unchanged, so the snapshot is always
            // fully written.
            if (((changeMask & (1 << 0)) != 0))
                snapshot.Position_x = reader.ReadPackedIntDelta(baseline.Position_x, compressionModel);
            else
                snapshot.Position_x = baseline.Position_x;
            if (((changeMask & (1 << 0)) != 0))
                snapshot.Position_y = reader.ReadPackedIntDelta(baseline.Position_y, compressionModel);
            else
                snapshot.Position_y = baseline.Position_y;
            if (((changeMask & (1 << 0)) != 0))
                snapshot.Position_z = reader.ReadPackedIntDelta(baseline.Position_z, compressionModel);
            else
                snapshot.Position_z = baseline.Position_z;
        }

        /// <summary>
        /// Becomes true only after SetupFunctionPointers succeeds. Until then, each GetState call
        /// rebuilds s_State.
        /// </summary>
        private static bool s_StateInitialized;
        /// <summary>
        /// Shared by every caller of GetState for the lifetime of the process.
        /// </summary>
        static global::Unity.NetCode.LowLevel.Unsafe.GhostComponentSerializer.State s_State;

        internal static global::Unity.NetCode.LowLevel.Unsafe.GhostComponentSerializer.State GetState(ref global::Unity.Entities.SystemState state)
        {
            // The State is cached, so later calls skip construction and return the stored copy.
            if(!s_StateInitialized)
            {
                s_State = new global::Unity.NetCode.LowLevel.Unsafe.GhostComponentSerializer.State
                {
                    // Identifies the serialized field layout and the variant through fixed hash
                    // constants. SerializationStrategyIndex is left at -1 here.
                    GhostFieldsHash = 11596870872975020268uL,
                    ComponentType = global::Unity.Entities.ComponentType.ReadWrite<global::Unity.Transforms.LocalTransform>(),
                    ComponentSize = global::Unity.Collections.LowLevel.Unsafe.UnsafeUtility.SizeOf<global::Unity.Transforms.LocalTransform>(),
                    SnapshotSize = global::Unity.Collections.LowLevel.Unsafe.UnsafeUtility.SizeOf<Snapshot>(),
                    ChangeMaskBits = ChangeMaskBits,
                    PrefabType = global::Unity.NetCode.GhostPrefabType.All,
                    SendMask = global::Unity.NetCode.GhostSendType.AllClients,
                    SendToOwner = global::Unity.NetCode.SendToOwnerType.All,
                    VariantHash = 18225908329647095764uL,
                    SerializationStrategyIndex = -1,
                    SerializesEnabledBit = 0,
                };
                // Zero-sized component types report a ComponentSize of 0 instead of the SizeOf
                // result.
                if(s_State.ComponentType.IsZeroSized)
                    s_State.ComponentSize = 0;
                // If the world is not a server, client or thin client, setup returns false.
                // s_State is still returned, but without function pointers, and it is rebuilt on
                // the next call.
                s_StateInitialized = SetupFunctionPointers(ref s_State, ref state);
            }
            return s_State;
        }
        static bool SetupFunctionPointers(ref global::Unity.NetCode.LowLevel.Unsafe.GhostComponentSerializer.State state, ref global::Unity.Entities.SystemState systemState)
        {
            // Each test compares the masked flags with the whole flag value, so every bit of that
            // flag must be set. Matching any one of the three roles is enough.
            if ((systemState.WorldUnmanaged.Flags & global::Unity.Entities.WorldFlags.GameServer) == global::Unity.Entities.WorldFlags.GameServer ||
                (systemState.WorldUnmanaged.Flags & global::Unity.Entities.WorldFlags.GameClient) == global::Unity.Entities.WorldFlags.GameClient ||
                (systemState.WorldUnmanaged.Flags & global::Unity.Entities.WorldFlags.GameThinClient) == global::Unity.Entities.WorldFlags.GameThinClient)
            {
                // Each delegate pointer refers to a Burst-compiled static below. The framework
                // invokes these through the State rather than calling the struct directly.
                state.PostSerialize = new global::Unity.NetCode.PortableFunctionPointer<global::Unity.NetCode.LowLevel.Unsafe.GhostComponentSerializer.PostSerializeDelegate>(AOT_PostSerialize);
                state.Serialize = new global::Unity.NetCode.PortableFunctionPointer<global::Unity.NetCode.LowLevel.Unsafe.GhostComponentSerializer.SerializeDelegate>(AOT_Serialize);
                state.CopyFromSnapshot = new global::Unity.NetCode.PortableFunctionPointer<global::Unity.NetCode.LowLevel.Unsafe.GhostComponentSerializer.CopyToFromSnapshotDelegate>(AOT_CopyFromSnapshot);
                state.CopyToSnapshot = new global::Unity.NetCode.PortableFunctionPointer<global::Unity.NetCode.LowLevel.Unsafe.GhostComponentSerializer.CopyToFromSnapshotDelegate>(AOT_CopyToSnapshot);
                state.RestoreFromBackup = new global::Unity.NetCode.PortableFunctionPointer<global::Unity.NetCode.LowLevel.Unsafe.GhostComponentSerializer.RestoreFromBackupDelegate>(AOT_RestoreFromBackup);
                state.PredictDelta = new global::Unity.NetCode.PortableFunctionPointer<global::Unity.NetCode.LowLevel.Unsafe.GhostComponentSerializer.PredictDeltaDelegate>(AOT_PredictDelta);
                state.Deserialize = new global::Unity.NetCode.PortableFunctionPointer<global::Unity.NetCode.LowLevel.Unsafe.GhostComponentSerializer.DeserializeDelegate>(AOT_Deserialize);
                // Only this path leaves every function pointer assigned and lets GetState mark the
                // cache as initialized.
                return true;
            }
            return false;
        }
        [global::Unity.Burst.BurstCompile(DisableDirectCall = true)]
        [global::AOT.MonoPInvokeCallback(typeof(global::Unity.NetCode.LowLevel.Unsafe.GhostComponentSerializer.PostSerializeDelegate))]
        static void AOT_PostSerialize(nint snapshotData, int snapshotOffset, int snapshotStride, int maskOffsetInBits, int count, nint baselines, ref global::Unity.Collections.DataStreamWriter writer,
            ref global::Unity.Collections.StreamCompressionModel compressionModel, nint entityStartBit)
        {
            // The helper handles the batch of count entities laid out by stride and offset. It
            // receives a default instance because the struct has no instance fields.
            global::Unity.NetCode.ComponentSerializationHelper<global::Unity.Transforms.LocalTransform, Snapshot, Unity_NetCode_Generated_Unity_Transforms_PositionOnlyVariantGhostComponentSerializer>.PostSerializeComponents(default, snapshotData, snapshotOffset, snapshotStride, maskOffsetInBits, count, baselines, ref writer, ref compressionModel, entityStartBit);
        }
        [global::Unity.Burst.BurstCompile(DisableDirectCall = true)]
        [global::AOT.MonoPInvokeCallback(typeof(global::Unity.NetCode.LowLevel.Unsafe.GhostComponentSerializer.SerializeDelegate))]
        static void AOT_Serialize([global::Unity.Burst.NoAlias] nint stateData, nint snapshotData, int snapshotOffset, int snapshotStride, int maskOffsetInBits, nint componentData, int count, nint baselines, ref global::Unity.Collections.DataStreamWriter writer, ref global::Unity.Collections.StreamCompressionModel compressionModel, nint entityStartBit)
        {
            // Serializes count components from componentData into the stream against the given
            // baselines. The work goes through the same helper, which calls back into this struct.
            global::Unity.NetCode.ComponentSerializationHelper<global::Unity.Transforms.LocalTransform, Snapshot, Unity_NetCode_Generated_Unity_Transforms_PositionOnlyVariantGhostComponentSerializer>.SerializeComponents(default, stateData, snapshotData, snapshotOffset, snapshotStride, maskOffsetInBits, componentData, count, baselines, ref writer, compressionModel, entityStartBit);
        }
        [global::Unity.Burst.BurstCompile(DisableDirectCall = true)]
        [global::AOT.MonoPInvokeCallback(typeof(global::Unity.NetCode.LowLevel.Unsafe.GhostComponentSerializer.CopyToFromSnapshotDelegate))]
        static void AOT_CopyToSnapshot(nint stateData, nint snapshotData, int snapshotOffset, int snapshotStride, nint componentData, int componentStride, int count)
        {
            // Quantizes count components, spaced componentStride apart, into snapshot slots spaced
            // snapshotStride apart.
            global::Unity.NetCode.ComponentSerializationHelper<global::Unity.Transforms.LocalTransform, Snapshot, Unity_NetCode_Generated_Unity_Transforms_PositionOnlyVariantGhostComponentSerializer>.CopyComponentsToSnapshot(stateData, snapshotData, snapshotOffset, snapshotStride, componentData, componentStride, count, default);
        }
        [global::Unity.Burst.BurstCompile(DisableDirectCall = true)]
        [global::AOT.MonoPInvokeCallback(typeof(global::Unity.NetCode.LowLevel.Unsafe.GhostComponentSerializer.CopyToFromSnapshotDelegate))]
        static void AOT_CopyFromSnapshot(nint stateData, nint snapshotData, int snapshotOffset, int snapshotStride, nint componentData, int componentStride, int count)
        {
            // Applies count snapshots back into components, using the same stride layout as the
            // copy in the other direction.
            global::Unity.NetCode.ComponentSerializationHelper<global::Unity.Transforms.LocalTransform, Snapshot, Unity_NetCode_Generated_Unity_Transforms_PositionOnlyVariantGhostComponentSerializer>.CopyComponentsFromSnapshot(stateData, snapshotData, snapshotOffset, snapshotStride, componentData, componentStride, count, default);
        }
        [global::Unity.Burst.BurstCompile(DisableDirectCall = true)]
        [global::AOT.MonoPInvokeCallback(typeof(global::Unity.NetCode.LowLevel.Unsafe.GhostComponentSerializer.RestoreFromBackupDelegate))]
        static void AOT_RestoreFromBackup(nint componentData, nint backupData)
        {
            // A default instance carries all the state these methods need, since the struct keeps
            // its data in statics.
            var serializer = default(Unity_NetCode_Generated_Unity_Transforms_PositionOnlyVariantGhostComponentSerializer);
            serializer.RestoreFromBackup(componentData, backupData);
        }
        [global::Unity.Burst.BurstCompile(DisableDirectCall = true)]
        [global::AOT.MonoPInvokeCallback(typeof(global::Unity.NetCode.LowLevel.Unsafe.GhostComponentSerializer.PredictDeltaDelegate))]
        static void AOT_PredictDelta(nint snapshotData, nint baseline1Data, nint baseline2Data, ref global::Unity.NetCode.GhostDeltaPredictor predictor)
        {
            // Forwards the raw snapshot and baseline addresses to the instance PredictDelta.
            var serializer = default(Unity_NetCode_Generated_Unity_Transforms_PositionOnlyVariantGhostComponentSerializer);
            serializer.PredictDelta(snapshotData, baseline1Data, baseline2Data, ref predictor);
        }

        [global::Unity.Burst.BurstCompile(DisableDirectCall = true)]
        [global::AOT.MonoPInvokeCallback(typeof(global::Unity.NetCode.LowLevel.Unsafe.GhostComponentSerializer.DeserializeDelegate))]
        static void AOT_Deserialize(nint snapshotData, nint baselineData, ref global::Unity.Collections.DataStreamReader reader, ref global::Unity.Collections.StreamCompressionModel compressionModel, nint changeMaskData, int startOffset)
        {
            // Forwards the stream and change-mask position so that Deserialize reads this
            // component's bits at startOffset.
            var serializer = default(Unity_NetCode_Generated_Unity_Transforms_PositionOnlyVariantGhostComponentSerializer);
            serializer.Deserialize(ref reader, compressionModel, changeMaskData, startOffset, snapshotData, baselineData);
        }

        /// <summary>
        /// The explicit interface members below forward unchanged to the struct's own methods of
        /// the same names. This lets the struct be used through IGhostSerializer as well as
        /// directly.
        /// </summary>
        void global::Unity.NetCode.IGhostSerializer.CopyToSnapshot(in global::Unity.NetCode.GhostSerializerState serializerState, nint snapshot, nint component) => CopyToSnapshot(in serializerState, snapshot, component);

        void global::Unity.NetCode.IGhostSerializer.CopyFromSnapshot(in global::Unity.NetCode.GhostDeserializerState serializerState, nint component, float snapshotInterpolationFactor, float snapshotInterpolationFactorRaw, nint snapshotBefore, nint snapshotAfter)
        {
            CopyFromSnapshot(in serializerState, component, snapshotInterpolationFactor, snapshotInterpolationFactorRaw, snapshotBefore, snapshotAfter);
        }

        void global::Unity.NetCode.IGhostSerializer.SerializeCombined(nint snapshot, nint baseline, nint changeMaskData, int startOffset, ref global::Unity.Collections.DataStreamWriter writer, in global::Unity.Collections.StreamCompressionModel compressionModel) => SerializeCombined(snapshot, baseline, changeMaskData, startOffset, ref writer, compressionModel);

        /// <summary>
        /// Passes all three baselines and the predictor through, so the prediction from two
        /// baselines can be applied before writing.
        /// </summary>
        void global::Unity.NetCode.IGhostSerializer.SerializeWithPredictedBaseline(nint snapshot, nint baseline0, nint baseline1, nint baseline2, ref global::Unity.NetCode.GhostDeltaPredictor predictor, nint changeMaskData, int startOffset, ref global::Unity.Collections.DataStreamWriter writer, in global::Unity.Collections.StreamCompressionModel compressionModel) => SerializeWithPredictedBaseline(snapshot, baseline0, baseline1, baseline2, ref predictor, changeMaskData, startOffset, ref writer, compressionModel);

        void global::Unity.NetCode.IGhostSerializer.Serialize(nint snapshot, nint baseline, nint changeMaskData, int startOffset, ref global::Unity.Collections.DataStreamWriter writer, in global::Unity.Collections.StreamCompressionModel compressionModel) => Serialize(snapshot, baseline, changeMaskData, startOffset, ref writer, compressionModel);

        void global::Unity.NetCode.IGhostSerializer.Deserialize(ref global::Unity.Collections.DataStreamReader reader, in global::Unity.Collections.StreamCompressionModel compressionModel, nint changeMask, int startOffset, nint snapshot, nint baseline) => Deserialize(ref reader, compressionModel, changeMask, startOffset, snapshot, baseline);

    }
}
