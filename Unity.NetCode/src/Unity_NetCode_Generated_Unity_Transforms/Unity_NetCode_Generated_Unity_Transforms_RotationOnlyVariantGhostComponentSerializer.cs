/*
 * Replicates only the rotation of a LocalTransform for networked ghosts. CopyToSnapshotGenerated
 * quantizes the four quaternion components into an integer Snapshot. The serialize routines
 * delta-compress that Snapshot against a baseline behind a single change-mask bit, and
 * DeserializeGenerated reads it back. CopyFromSnapshotGenerated rebuilds the rotation by
 * interpolating between two snapshots. GetState builds and caches a State record of sizes, hashes
 * and send rules, and SetupFunctionPointers fills it with Burst-compiled AOT_ entry points that
 * pass the work to ComponentSerializationHelper, with this struct as its type argument. Every
 * writer and reader visits the fields in the same X, Y, Z, W order, so the stream stays aligned.
 */
namespace Unity_NetCode_Generated_Unity_Transforms
{
    [Unity.Burst.BurstCompile]
    public partial struct Unity_NetCode_Generated_Unity_Transforms_RotationOnlyVariantGhostComponentSerializer : Unity.NetCode.IGhostSerializer
    {
        /// <summary>
        /// Wire and history form of the rotation: each quaternion component is stored as a rounded
        /// integer scaled by 1000. For a unit quaternion, each value lies between -1000 and 1000.
        /// </summary>
        public struct Snapshot
        {
            public int RotationX;
            public int RotationY;
            public int RotationZ;
            public int RotationW;
        }

        /// <summary>
        /// A single bit stands for the whole rotation, so a change in any one component marks all
        /// four as changed and sends all four.
        /// </summary>
        private const int ChangeMaskBits = 1;
        
        /// <summary>
        /// Becomes true only after SetupFunctionPointers succeeds. Until then, GetState rebuilds
        /// s_State on every call.
        /// </summary>
        private static bool s_StateInitialized;
        
        /// <summary>
        /// Cached result shared by every call to GetState; it is filled in once the world flags
        /// allow function pointers to be set.
        /// </summary>
        private static Unity.NetCode.LowLevel.Unsafe.GhostComponentSerializer.State s_State;

        public int ChangeMaskSizeInBits => ChangeMaskBits;
        
        public bool HasGhostFields => true;
        
        /// <summary>
        /// Four ints, so 16 bytes per entity in the snapshot buffer; this matches the SnapshotSize
        /// recorded in GetState.
        /// </summary>
        public int SizeInSnapshot => Unity.Collections.LowLevel.Unsafe.UnsafeUtility.SizeOf<Snapshot>();

        /// <summary>
        /// The explicit interface members pass each call unchanged to the public member of the same
        /// name, so calls through IGhostSerializer and direct calls behave the same.
        /// </summary>
        void Unity.NetCode.IGhostSerializer.CopyToSnapshot(in Unity.NetCode.GhostSerializerState serializerState, nint snapshot, nint component)
        {
            CopyToSnapshot(in serializerState, snapshot, component);
        }

        void Unity.NetCode.IGhostSerializer.CopyFromSnapshot(in Unity.NetCode.GhostDeserializerState serializerState, nint component, float snapshotInterpolationFactor, float snapshotInterpolationFactorRaw, nint snapshotBefore, nint snapshotAfter)
        {
            CopyFromSnapshot(in serializerState, component, snapshotInterpolationFactor, snapshotInterpolationFactorRaw, snapshotBefore, snapshotAfter);
        }

        void Unity.NetCode.IGhostSerializer.SerializeCombined(nint snapshot, nint baseline, nint changeMaskData, int startOffset, ref Unity.Collections.DataStreamWriter writer, in Unity.Collections.StreamCompressionModel compressionModel)
        {
            SerializeCombined(snapshot, baseline, changeMaskData, startOffset, ref writer, in compressionModel);
        }

        void Unity.NetCode.IGhostSerializer.SerializeWithPredictedBaseline(nint snapshot, nint baseline0, nint baseline1, nint baseline2, ref Unity.NetCode.GhostDeltaPredictor predictor, nint changeMaskData, int startOffset, ref Unity.Collections.DataStreamWriter writer, in Unity.Collections.StreamCompressionModel compressionModel)
        {
            SerializeWithPredictedBaseline(snapshot, baseline0, baseline1, baseline2, ref predictor, changeMaskData, startOffset, ref writer, in compressionModel);
        }

        void Unity.NetCode.IGhostSerializer.Serialize(nint snapshot, nint baseline, nint changeMaskData, int startOffset, ref Unity.Collections.DataStreamWriter writer, in Unity.Collections.StreamCompressionModel compressionModel)
        {
            Serialize(snapshot, baseline, changeMaskData, startOffset, ref writer, in compressionModel);
        }

        void Unity.NetCode.IGhostSerializer.Deserialize(ref Unity.Collections.DataStreamReader reader, in Unity.Collections.StreamCompressionModel compressionModel, nint changeMask, int startOffset, nint snapshot, nint baseline)
        {
            Deserialize(ref reader, in compressionModel, changeMask, startOffset, snapshot, baseline);
        }

        /// <summary>
        /// TypeCast reinterprets the raw pointers as a Snapshot and a LocalTransform. The caller
        /// must therefore pass buffers laid out as these two types.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
        public void CopyToSnapshot(in Unity.NetCode.GhostSerializerState serializerState, [Unity.Burst.NoAlias] nint snapshot, [Unity.Collections.ReadOnly][Unity.Burst.NoAlias] nint component)
        {
            CopyToSnapshotGenerated(in serializerState, ref Unity.NetCode.LowLevel.Unsafe.GhostComponentSerializer.TypeCast<Snapshot>(snapshot), in Unity.NetCode.LowLevel.Unsafe.GhostComponentSerializer.TypeCast<Unity.Transforms.LocalTransform>(component));
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
        void CopyToSnapshotGenerated(in Unity.NetCode.GhostSerializerState serializerState, ref Snapshot snapshot, in Unity.Transforms.LocalTransform component)
        {
            // Quantizes with a precision of 0.001: for example, 0.70712 * 1000 = 707.12, which
            // rounds to 707 and later decodes as 0.707.
            snapshot.RotationX = (int)Unity.Mathematics.math.round(component.Rotation.value.x * 1000);
            snapshot.RotationY = (int)Unity.Mathematics.math.round(component.Rotation.value.y * 1000);
            snapshot.RotationZ = (int)Unity.Mathematics.math.round(component.Rotation.value.z * 1000);
            snapshot.RotationW = (int)Unity.Mathematics.math.round(component.Rotation.value.w * 1000);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
        static void CopyFromSnapshotGenerated(in Unity.NetCode.GhostDeserializerState deserializerState, ref Unity.Transforms.LocalTransform component, float snapshotInterpolationFactor, float snapshotInterpolationFactorRaw, in Snapshot snapshotBefore, in Snapshot snapshotAfter)
        {
            // The incoming factor is overwritten, so slerp below always uses the raw interpolation
            // factor.
            snapshotInterpolationFactor = snapshotInterpolationFactorRaw;
            // Scaling back by 0.001 leaves a quaternion that is only close to unit length after
            // rounding (0.707, 0, 0, 0.707 has length of about 0.99985). Normalizing first gives
            // slerp proper rotations to blend.
            var rotationBefore = Unity.Mathematics.math.normalize(new Unity.Mathematics.quaternion(snapshotBefore.RotationX * 0.001f, snapshotBefore.RotationY * 0.001f, snapshotBefore.RotationZ * 0.001f, snapshotBefore.RotationW * 0.001f));
            var rotationAfter = Unity.Mathematics.math.normalize(new Unity.Mathematics.quaternion(snapshotAfter.RotationX * 0.001f, snapshotAfter.RotationY * 0.001f, snapshotAfter.RotationZ * 0.001f, snapshotAfter.RotationW * 0.001f));
            // A factor of 0 yields rotationBefore, and 1 yields rotationAfter. Only Rotation is
            // written, so position and scale keep whatever the component already held.
            component.Rotation = Unity.Mathematics.math.slerp(rotationBefore, rotationAfter, snapshotInterpolationFactor);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
        static void RestoreFromBackupGenerated(ref Unity.Transforms.LocalTransform component, in Unity.Transforms.LocalTransform backup)
        {
            // Restores just the rotation from the backup; the other LocalTransform fields are left
            // as they are.
            component.Rotation = backup.Rotation;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
        static void PredictDeltaGenerated(ref Snapshot snapshot, in Snapshot baseline1, in Snapshot baseline2, ref Unity.NetCode.GhostDeltaPredictor predictor)
        {
            // Each field is replaced in place by predictor.PredictInt, computed from its current
            // value and the two older baselines. The serializer can then encode the snapshot
            // relative to that prediction.
            snapshot.RotationX = predictor.PredictInt(snapshot.RotationX, baseline1.RotationX, baseline2.RotationX);
            snapshot.RotationY = predictor.PredictInt(snapshot.RotationY, baseline1.RotationY, baseline2.RotationY);
            snapshot.RotationZ = predictor.PredictInt(snapshot.RotationZ, baseline1.RotationZ, baseline2.RotationZ);
            snapshot.RotationW = predictor.PredictInt(snapshot.RotationW, baseline1.RotationW, baseline2.RotationW);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
        static void CalculateChangeMaskGenerated(in Snapshot snapshot, in Snapshot baseline, [Unity.Burst.NoAlias]nint changeMaskData, int startOffset)
        {
            // Compares the quantized integers, not the floats. A rotation that moves by less than
            // half of 0.001 per component rounds to the same values and sets no change bit.
            uint changeMask = snapshot.RotationX != baseline.RotationX || snapshot.RotationY != baseline.RotationY || snapshot.RotationZ != baseline.RotationZ || snapshot.RotationW != baseline.RotationW ? 1u : 0;
            // Stores the one-bit result at startOffset in the shared mask buffer. Other
            // components' bits live at other offsets in the same buffer.
            Unity.NetCode.LowLevel.Unsafe.GhostComponentSerializer.CopyToChangeMask(changeMaskData, changeMask, startOffset, ChangeMaskBits);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
        static void SerializeGenerated(in Snapshot snapshot, in Snapshot baseline, [Unity.Burst.NoAlias]nint changeMaskData, int startOffset, ref Unity.Collections.DataStreamWriter writer, in Unity.Collections.StreamCompressionModel compressionModel)
        {
            // Reads back the bit produced by CalculateChangeMaskGenerated. When it is clear,
            // nothing is written, and the reader takes the baseline instead.
            if ((Unity.NetCode.LowLevel.Unsafe.GhostComponentSerializer.CopyFromChangeMask(changeMaskData, startOffset, ChangeMaskBits) & 1u) != 0)
            {
                // Writes each component as a packed difference from the baseline. For example, 707
                // against a baseline of 700 encodes the value 7.
                writer.WritePackedIntDelta(snapshot.RotationX, baseline.RotationX, compressionModel);
                writer.WritePackedIntDelta(snapshot.RotationY, baseline.RotationY, compressionModel);
                writer.WritePackedIntDelta(snapshot.RotationZ, baseline.RotationZ, compressionModel);
                writer.WritePackedIntDelta(snapshot.RotationW, baseline.RotationW, compressionModel);
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
        static void SerializeCombinedGenerated(in Snapshot snapshot, in Snapshot baseline, [Unity.Burst.NoAlias]nint changeMaskData, int startOffset, ref Unity.Collections.DataStreamWriter writer, in Unity.Collections.StreamCompressionModel compressionModel)
        {
            // Works out the same bit as CalculateChangeMaskGenerated, but here in one pass with
            // the writing, so no separate mask step is needed first.
            uint changeMask = snapshot.RotationX != baseline.RotationX || snapshot.RotationY != baseline.RotationY || snapshot.RotationZ != baseline.RotationZ || snapshot.RotationW != baseline.RotationW ? 1u : 0;
            if ((changeMask & 1u) != 0)
            {
                writer.WritePackedIntDelta(snapshot.RotationX, baseline.RotationX, compressionModel);
                writer.WritePackedIntDelta(snapshot.RotationY, baseline.RotationY, compressionModel);
                writer.WritePackedIntDelta(snapshot.RotationZ, baseline.RotationZ, compressionModel);
                writer.WritePackedIntDelta(snapshot.RotationW, baseline.RotationW, compressionModel);
            }

            // The mask is stored after the data is written. Its bit records whether the four
            // deltas above are present in the stream.
            Unity.NetCode.LowLevel.Unsafe.GhostComponentSerializer.CopyToChangeMask(changeMaskData, changeMask, startOffset, ChangeMaskBits);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
        static void DeserializeGenerated(ref Unity.Collections.DataStreamReader reader, in Unity.Collections.StreamCompressionModel compressionModel, nint changeMaskData, int startOffset, ref Snapshot snapshot, in Snapshot baseline)
        {
            // The bit must match the one used when writing; otherwise the reader would consume or
            // skip deltas that were not sent.
            if ((Unity.NetCode.LowLevel.Unsafe.GhostComponentSerializer.CopyFromChangeMask(changeMaskData, startOffset, ChangeMaskBits) & 1u) != 0)
            {
                // Reads in the same X, Y, Z, W order used by the writers, adding each decoded
                // difference back onto the baseline value.
                snapshot.RotationX = reader.ReadPackedIntDelta(baseline.RotationX, compressionModel);
                snapshot.RotationY = reader.ReadPackedIntDelta(baseline.RotationY, compressionModel);
                snapshot.RotationZ = reader.ReadPackedIntDelta(baseline.RotationZ, compressionModel);
                snapshot.RotationW = reader.ReadPackedIntDelta(baseline.RotationW, compressionModel);
            }
            else
            {
                // An unchanged rotation is reconstructed by copying the baseline, so the snapshot
                // is always fully populated whichever branch runs.
                snapshot.RotationX = baseline.RotationX;
                snapshot.RotationY = baseline.RotationY;
                snapshot.RotationZ = baseline.RotationZ;
                snapshot.RotationW = baseline.RotationW;
            }
        }

        /// <summary>
        /// Builds the State on first use and returns a copy of the cached value afterwards. If
        /// function pointers could not be set up, the record is returned without them, and the next
        /// call tries again.
        /// </summary>
        internal static Unity.NetCode.LowLevel.Unsafe.GhostComponentSerializer.State GetState(ref Unity.Entities.SystemState state)
        {
            if (!s_StateInitialized)
            {
                // The ChangeMaskBits and SnapshotSize values here must agree with the constants
                // and Snapshot layout used by the serialize routines above.
                s_State = new Unity.NetCode.LowLevel.Unsafe.GhostComponentSerializer.State
                {
                    GhostFieldsHash = 12784640867884184180,
                    ComponentType = Unity.Entities.ComponentType.ReadWrite<Unity.Transforms.LocalTransform>(),
                    ComponentSize = Unity.Collections.LowLevel.Unsafe.UnsafeUtility.SizeOf<Unity.Transforms.LocalTransform>(),
                    SnapshotSize = Unity.Collections.LowLevel.Unsafe.UnsafeUtility.SizeOf<Snapshot>(),
                    ChangeMaskBits = ChangeMaskBits,
                    PrefabType = Unity.NetCode.GhostPrefabType.All,
                    SendMask = Unity.NetCode.GhostSendType.AllClients,
                    SendToOwner = Unity.NetCode.SendToOwnerType.All,
                    VariantHash = 7796477309335575595,
                    SerializationStrategyIndex = -1,
                    SerializesEnabledBit = 0,
                };
                // Zero-sized component types keep a ComponentSize of 0, so no component data is
                // copied for them.
                if (s_State.ComponentType.IsZeroSized)
                {
                    // avoid setting pointer for zero sized components
                    s_State.ComponentSize = 0;
                }
                // The cache is marked ready only on success, which lets a later call from a
                // suitable world complete the setup.
                s_StateInitialized = SetupFunctionPointers(ref s_State, ref state);
            }
            return s_State;
        }

        static bool SetupFunctionPointers(ref Unity.NetCode.LowLevel.Unsafe.GhostComponentSerializer.State state, ref Unity.Entities.SystemState systemState)
        {
            // Setup proceeds only when the world is Live and also has at least one of the
            // GameServer, GameClient or GameThinClient flags. In any other world the State is left
            // without function pointers.
            if ((systemState.WorldUnmanaged.Flags & (Unity.Entities.WorldFlags.Live | Unity.Entities.WorldFlags.GameServer)) != (Unity.Entities.WorldFlags.Live | Unity.Entities.WorldFlags.GameServer)
                && (systemState.WorldUnmanaged.Flags & (Unity.Entities.WorldFlags.Live | Unity.Entities.WorldFlags.GameClient)) != (Unity.Entities.WorldFlags.Live | Unity.Entities.WorldFlags.GameClient)
                && (systemState.WorldUnmanaged.Flags & (Unity.Entities.WorldFlags.Live | Unity.Entities.WorldFlags.GameThinClient)) != (Unity.Entities.WorldFlags.Live | Unity.Entities.WorldFlags.GameThinClient))
            {
                return false;
            }

            // Each delegate slot is wired to a Burst-compiled static below, so native code can
            // call into this serializer through the State record.
            state.PostSerialize = new Unity.NetCode.PortableFunctionPointer<Unity.NetCode.LowLevel.Unsafe.GhostComponentSerializer.PostSerializeDelegate>(AOT_PostSerialize);
            state.Serialize = new Unity.NetCode.PortableFunctionPointer<Unity.NetCode.LowLevel.Unsafe.GhostComponentSerializer.SerializeDelegate>(AOT_Serialize);
            state.CopyFromSnapshot = new Unity.NetCode.PortableFunctionPointer<Unity.NetCode.LowLevel.Unsafe.GhostComponentSerializer.CopyToFromSnapshotDelegate>(AOT_CopyFromSnapshot);
            state.CopyToSnapshot = new Unity.NetCode.PortableFunctionPointer<Unity.NetCode.LowLevel.Unsafe.GhostComponentSerializer.CopyToFromSnapshotDelegate>(AOT_CopyToSnapshot);
            state.RestoreFromBackup = new Unity.NetCode.PortableFunctionPointer<Unity.NetCode.LowLevel.Unsafe.GhostComponentSerializer.RestoreFromBackupDelegate>(AOT_RestoreFromBackup);
            state.PredictDelta = new Unity.NetCode.PortableFunctionPointer<Unity.NetCode.LowLevel.Unsafe.GhostComponentSerializer.PredictDeltaDelegate>(AOT_PredictDelta);
            state.Deserialize = new Unity.NetCode.PortableFunctionPointer<Unity.NetCode.LowLevel.Unsafe.GhostComponentSerializer.DeserializeDelegate>(AOT_Deserialize);
            return true;
        }

        /// <summary>
        /// DisableDirectCall together with MonoPInvokeCallback makes this method usable only as a
        /// function pointer through PortableFunctionPointer.
        /// </summary>
        [Unity.Burst.BurstCompile(DisableDirectCall = true)]
        [AOT.MonoPInvokeCallback(typeof(Unity.NetCode.LowLevel.Unsafe.GhostComponentSerializer.PostSerializeDelegate))]
        private static void AOT_PostSerialize(nint snapshotData, int snapshotOffset, int snapshotStride, int maskOffsetInBits, int count, nint baselines, ref Unity.Collections.DataStreamWriter writer, ref Unity.Collections.StreamCompressionModel compressionModel, nint entityStartBit)
        {
            // Passes a default instance and this struct as the generic argument, so the helper's
            // batch work calls back into this type's members.
            Unity.NetCode.ComponentSerializationHelper<Unity.Transforms.LocalTransform, Snapshot, Unity_NetCode_Generated_Unity_Transforms_RotationOnlyVariantGhostComponentSerializer>.PostSerializeComponents(default, snapshotData, snapshotOffset, snapshotStride, maskOffsetInBits, count, baselines, ref writer, ref compressionModel, entityStartBit);
        }

        [Unity.Burst.BurstCompile(DisableDirectCall = true)]
        [AOT.MonoPInvokeCallback(typeof(Unity.NetCode.LowLevel.Unsafe.GhostComponentSerializer.SerializeDelegate))]
        private static void AOT_Serialize([Unity.Burst.NoAlias] nint stateData, nint snapshotData, int snapshotOffset, int snapshotStride, int maskOffsetInBits, nint componentData, int count, nint baselines, ref Unity.Collections.DataStreamWriter writer, ref Unity.Collections.StreamCompressionModel compressionModel, nint entityStartBit)
        {
            // Forwards the batch parameters unchanged; the helper receives the compression model
            // by value here, while PostSerialize passes it by reference.
            Unity.NetCode.ComponentSerializationHelper<Unity.Transforms.LocalTransform, Snapshot, Unity_NetCode_Generated_Unity_Transforms_RotationOnlyVariantGhostComponentSerializer>.SerializeComponents(default, stateData, snapshotData, snapshotOffset, snapshotStride, maskOffsetInBits, componentData, count, baselines, ref writer, compressionModel, entityStartBit);
        }

        [Unity.Burst.BurstCompile(DisableDirectCall = true)]
        [AOT.MonoPInvokeCallback(typeof(Unity.NetCode.LowLevel.Unsafe.GhostComponentSerializer.CopyToFromSnapshotDelegate))]
        private static void AOT_CopyToSnapshot(nint stateData, nint snapshotData, int snapshotOffset, int snapshotStride, nint componentData, int componentStride, int count)
        {
            // Forwards the component and snapshot buffers with their strides and count; the helper
            // then converts entries from component to snapshot form.
            Unity.NetCode.ComponentSerializationHelper<Unity.Transforms.LocalTransform, Snapshot, Unity_NetCode_Generated_Unity_Transforms_RotationOnlyVariantGhostComponentSerializer>.CopyComponentsToSnapshot(stateData, snapshotData, snapshotOffset, snapshotStride, componentData, componentStride, count, default);
        }

        [Unity.Burst.BurstCompile(DisableDirectCall = true)]
        [AOT.MonoPInvokeCallback(typeof(Unity.NetCode.LowLevel.Unsafe.GhostComponentSerializer.CopyToFromSnapshotDelegate))]
        private static void AOT_CopyFromSnapshot(nint stateData, nint snapshotData, int snapshotOffset, int snapshotStride, nint componentData, int componentStride, int count)
        {
            // Forwards the same buffers as AOT_CopyToSnapshot, but for the reverse direction, from
            // snapshot back to component.
            Unity.NetCode.ComponentSerializationHelper<Unity.Transforms.LocalTransform, Snapshot, Unity_NetCode_Generated_Unity_Transforms_RotationOnlyVariantGhostComponentSerializer>.CopyComponentsFromSnapshot(stateData, snapshotData, snapshotOffset, snapshotStride, componentData, componentStride, count, default);
        }

        [Unity.Burst.BurstCompile(DisableDirectCall = true)]
        [AOT.MonoPInvokeCallback(typeof(Unity.NetCode.LowLevel.Unsafe.GhostComponentSerializer.RestoreFromBackupDelegate))]
        private static void AOT_RestoreFromBackup(nint componentData, nint backupData)
        {
            // A default instance is enough here because the state it uses comes from the pointers
            // passed in.
            default(Unity_NetCode_Generated_Unity_Transforms_RotationOnlyVariantGhostComponentSerializer).RestoreFromBackup(componentData, backupData);
        }

        [Unity.Burst.BurstCompile(DisableDirectCall = true)]
        [AOT.MonoPInvokeCallback(typeof(Unity.NetCode.LowLevel.Unsafe.GhostComponentSerializer.PredictDeltaDelegate))]
        private static void AOT_PredictDelta(nint snapshotData, nint baseline1Data, nint baseline2Data, ref Unity.NetCode.GhostDeltaPredictor predictor)
        {
            // Delegates to the instance method, which works on the three snapshot pointers and
            // modifies the snapshot in place.
            default(Unity_NetCode_Generated_Unity_Transforms_RotationOnlyVariantGhostComponentSerializer).PredictDelta(snapshotData, baseline1Data, baseline2Data, ref predictor);
        }

        [Unity.Burst.BurstCompile(DisableDirectCall = true)]
        [AOT.MonoPInvokeCallback(typeof(Unity.NetCode.LowLevel.Unsafe.GhostComponentSerializer.DeserializeDelegate))]
        private static void AOT_Deserialize(nint snapshotData, nint baselineData, ref Unity.Collections.DataStreamReader reader, ref Unity.Collections.StreamCompressionModel compressionModel, nint changeMaskData, int startOffset)
        {
            // The delegate supplies the snapshot and baseline pointers first, but the instance
            // method takes the reader first. The arguments are therefore reordered here.
            default(Unity_NetCode_Generated_Unity_Transforms_RotationOnlyVariantGhostComponentSerializer).Deserialize(ref reader, in compressionModel, changeMaskData, startOffset, snapshotData, baselineData);
        }
    }
}
