[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
[System.CodeDom.Compiler.GeneratedCodeAttribute("Unity.MonoScriptGenerator.MonoScriptInfoGenerator", null)]
internal partial class UnitySourceGeneratedAssemblyMonoScriptTypes_v1
{
    private struct MonoScriptData
    {
        public byte[] FilePathsData;

        public byte[] TypesData;

        public int TotalTypes;

        public int TotalFiles;

        public bool IsEditorOnly;
    }
}
namespace Unity_NetCode_Generated_Unity_Transforms
{
    [Unity.Burst.BurstCompileAttribute]
    public partial struct Unity_NetCode_Generated_Unity_Transforms_TransformDefaultVariantGhostComponentSerializer : Unity.NetCode.IGhostSerializer
    {
        public struct Snapshot
        {
            public int Position_x;

            public int Position_y;

            public int Position_z;

            public int Scale;

            public int RotationX;

            public int RotationY;

            public int RotationZ;

            public int RotationW;
        }

        private const int ChangeMaskBits = 3;

        private static bool s_StateInitialized;

        private static Unity.NetCode.LowLevel.Unsafe.GhostComponentSerializer.State s_State;

        public int ChangeMaskSizeInBits => ChangeMaskBits;

        public bool HasGhostFields => true;

        public int SizeInSnapshot => Unity.Collections.LowLevel.Unsafe.UnsafeUtility.SizeOf<Snapshot>();

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
        public void CopyToSnapshot(in Unity.NetCode.GhostSerializerState serializerState, [Unity.Burst.NoAliasAttribute] nint snapshot, [Unity.Burst.NoAliasAttribute] [Unity.Collections.ReadOnlyAttribute] nint component)
        {
            CopyToSnapshotGenerated(in serializerState, ref Unity.NetCode.LowLevel.Unsafe.GhostComponentSerializer.TypeCast<Snapshot>(snapshot, 0), Unity.NetCode.LowLevel.Unsafe.GhostComponentSerializer.TypeCast<Unity.Transforms.LocalTransform>(component, 0));
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
        private void CopyToSnapshotGenerated(in Unity.NetCode.GhostSerializerState serializerState, ref Snapshot snapshot, in Unity.Transforms.LocalTransform component)
        {
            snapshot.Position_x = (int)Unity.Mathematics.math.round(component.Position.x * 1000f);
            snapshot.Position_y = (int)Unity.Mathematics.math.round(component.Position.y * 1000f);
            snapshot.Position_z = (int)Unity.Mathematics.math.round(component.Position.z * 1000f);
            snapshot.Scale = (int)Unity.Mathematics.math.round(component.Scale * 1000f);
            snapshot.RotationX = (int)Unity.Mathematics.math.round(component.Rotation.value.x * 1000f);
            snapshot.RotationY = (int)Unity.Mathematics.math.round(component.Rotation.value.y * 1000f);
            snapshot.RotationZ = (int)Unity.Mathematics.math.round(component.Rotation.value.z * 1000f);
            snapshot.RotationW = (int)Unity.Mathematics.math.round(component.Rotation.value.w * 1000f);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
        private static void CopyFromSnapshotGenerated(in Unity.NetCode.GhostDeserializerState deserializerState, ref Unity.Transforms.LocalTransform component, float snapshotInterpolationFactor, float snapshotInterpolationFactorRaw, in Snapshot snapshotBefore, in Snapshot snapshotAfter)
        {
            snapshotInterpolationFactor = snapshotInterpolationFactorRaw;
            Unity.Mathematics.float3 positionBefore = new Unity.Mathematics.float3(snapshotBefore.Position_x * 0.001f, snapshotBefore.Position_y * 0.001f, snapshotBefore.Position_z * 0.001f);
            Unity.Mathematics.float3 positionAfter = new Unity.Mathematics.float3(snapshotAfter.Position_x * 0.001f, snapshotAfter.Position_y * 0.001f, snapshotAfter.Position_z * 0.001f);
            component.Position = Unity.Mathematics.math.lerp(positionBefore, positionAfter, snapshotInterpolationFactor);
            snapshotInterpolationFactor = snapshotInterpolationFactorRaw;
            float scaleBefore = snapshotBefore.Scale * 0.001f;
            float scaleAfter = snapshotAfter.Scale * 0.001f;
            component.Scale = Unity.Mathematics.math.lerp(scaleBefore, scaleAfter, snapshotInterpolationFactor);
            snapshotInterpolationFactor = snapshotInterpolationFactorRaw;
            Unity.Mathematics.quaternion rotationBefore = Unity.Mathematics.math.normalize(new Unity.Mathematics.quaternion(snapshotBefore.RotationX * 0.001f, snapshotBefore.RotationY * 0.001f, snapshotBefore.RotationZ * 0.001f, snapshotBefore.RotationW * 0.001f));
            Unity.Mathematics.quaternion rotationAfter = Unity.Mathematics.math.normalize(new Unity.Mathematics.quaternion(snapshotAfter.RotationX * 0.001f, snapshotAfter.RotationY * 0.001f, snapshotAfter.RotationZ * 0.001f, snapshotAfter.RotationW * 0.001f));
            component.Rotation = Unity.Mathematics.math.slerp(rotationBefore, rotationAfter, snapshotInterpolationFactor);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
        private static void RestoreFromBackupGenerated(ref Unity.Transforms.LocalTransform component, in Unity.Transforms.LocalTransform backup)
        {
            component.Position.x = backup.Position.x;
            component.Position.y = backup.Position.y;
            component.Position.z = backup.Position.z;
            component.Scale = backup.Scale;
            component.Rotation = backup.Rotation;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
        private static void PredictDeltaGenerated(ref Snapshot snapshot, in Snapshot baseline1, in Snapshot baseline2, ref Unity.NetCode.GhostDeltaPredictor predictor)
        {
            snapshot.Position_x = predictor.PredictInt(snapshot.Position_x, baseline1.Position_x, baseline2.Position_x);
            snapshot.Position_y = predictor.PredictInt(snapshot.Position_y, baseline1.Position_y, baseline2.Position_y);
            snapshot.Position_z = predictor.PredictInt(snapshot.Position_z, baseline1.Position_z, baseline2.Position_z);
            snapshot.Scale = predictor.PredictInt(snapshot.Scale, baseline1.Scale, baseline2.Scale);
            snapshot.RotationX = predictor.PredictInt(snapshot.RotationX, baseline1.RotationX, baseline2.RotationX);
            snapshot.RotationY = predictor.PredictInt(snapshot.RotationY, baseline1.RotationY, baseline2.RotationY);
            snapshot.RotationZ = predictor.PredictInt(snapshot.RotationZ, baseline1.RotationZ, baseline2.RotationZ);
            snapshot.RotationW = predictor.PredictInt(snapshot.RotationW, baseline1.RotationW, baseline2.RotationW);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
        private static void CalculateChangeMaskGenerated(in Snapshot snapshot, in Snapshot baseline, [Unity.Burst.NoAliasAttribute] nint changeMaskData, int startOffset)
        {
            uint changeMask = ((snapshot.Position_x != baseline.Position_x) ? 1u : 0u);
            changeMask |= ((snapshot.Position_y != baseline.Position_y) ? 1u : 0u);
            changeMask |= ((snapshot.Position_z != baseline.Position_z) ? 1u : 0u);
            changeMask |= ((snapshot.Scale != baseline.Scale) ? 2u : 0u);
            changeMask |= ((snapshot.RotationX != baseline.RotationX || snapshot.RotationY != baseline.RotationY || snapshot.RotationZ != baseline.RotationZ || snapshot.RotationW != baseline.RotationW) ? 4u : 0u);
            Unity.NetCode.LowLevel.Unsafe.GhostComponentSerializer.CopyToChangeMask(changeMaskData, changeMask, startOffset, ChangeMaskBits);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
        private static void SerializeGenerated(in Snapshot snapshot, in Snapshot baseline, [Unity.Burst.NoAliasAttribute] nint changeMaskData, int startOffset, ref Unity.Collections.DataStreamWriter writer, in Unity.Collections.StreamCompressionModel compressionModel)
        {
            uint changeMask = Unity.NetCode.LowLevel.Unsafe.GhostComponentSerializer.CopyFromChangeMask(changeMaskData, startOffset, ChangeMaskBits);
            if ((changeMask & 1u) != 0)
            {
                writer.WritePackedIntDelta(snapshot.Position_x, baseline.Position_x, compressionModel);
            }
            if ((changeMask & 1u) != 0)
            {
                writer.WritePackedIntDelta(snapshot.Position_y, baseline.Position_y, compressionModel);
            }
            if ((changeMask & 1u) != 0)
            {
                writer.WritePackedIntDelta(snapshot.Position_z, baseline.Position_z, compressionModel);
            }
            if ((changeMask & 2u) != 0)
            {
                writer.WritePackedIntDelta(snapshot.Scale, baseline.Scale, compressionModel);
            }
            if ((changeMask & 4u) != 0)
            {
                writer.WritePackedIntDelta(snapshot.RotationX, baseline.RotationX, compressionModel);
                writer.WritePackedIntDelta(snapshot.RotationY, baseline.RotationY, compressionModel);
                writer.WritePackedIntDelta(snapshot.RotationZ, baseline.RotationZ, compressionModel);
                writer.WritePackedIntDelta(snapshot.RotationW, baseline.RotationW, compressionModel);
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
        private static void SerializeCombinedGenerated(in Snapshot snapshot, in Snapshot baseline, [Unity.Burst.NoAliasAttribute] nint changeMaskData, int startOffset, ref Unity.Collections.DataStreamWriter writer, in Unity.Collections.StreamCompressionModel compressionModel)
        {
            uint changeMask = ((snapshot.Position_x != baseline.Position_x) ? 1u : 0u);
            changeMask |= ((snapshot.Position_y != baseline.Position_y) ? 1u : 0u);
            changeMask |= ((snapshot.Position_z != baseline.Position_z) ? 1u : 0u);
            if ((changeMask & 1u) != 0)
            {
                writer.WritePackedIntDelta(snapshot.Position_x, baseline.Position_x, compressionModel);
            }
            if ((changeMask & 1u) != 0)
            {
                writer.WritePackedIntDelta(snapshot.Position_y, baseline.Position_y, compressionModel);
            }
            if ((changeMask & 1u) != 0)
            {
                writer.WritePackedIntDelta(snapshot.Position_z, baseline.Position_z, compressionModel);
            }
            changeMask |= ((snapshot.Scale != baseline.Scale) ? 2u : 0u);
            if ((changeMask & 2u) != 0)
            {
                writer.WritePackedIntDelta(snapshot.Scale, baseline.Scale, compressionModel);
            }
            changeMask |= ((snapshot.RotationX != baseline.RotationX || snapshot.RotationY != baseline.RotationY || snapshot.RotationZ != baseline.RotationZ || snapshot.RotationW != baseline.RotationW) ? 4u : 0u);
            if ((changeMask & 4u) != 0)
            {
                writer.WritePackedIntDelta(snapshot.RotationX, baseline.RotationX, compressionModel);
                writer.WritePackedIntDelta(snapshot.RotationY, baseline.RotationY, compressionModel);
                writer.WritePackedIntDelta(snapshot.RotationZ, baseline.RotationZ, compressionModel);
                writer.WritePackedIntDelta(snapshot.RotationW, baseline.RotationW, compressionModel);
            }
            Unity.NetCode.LowLevel.Unsafe.GhostComponentSerializer.CopyToChangeMask(changeMaskData, changeMask, startOffset, ChangeMaskBits);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
        private static void DeserializeGenerated(ref Unity.Collections.DataStreamReader reader, in Unity.Collections.StreamCompressionModel compressionModel, nint changeMaskData, int startOffset, ref Snapshot snapshot, in Snapshot baseline)
        {
            uint changeMask = Unity.NetCode.LowLevel.Unsafe.GhostComponentSerializer.CopyFromChangeMask(changeMaskData, startOffset, ChangeMaskBits);
            if ((changeMask & 1u) != 0)
            {
                snapshot.Position_x = reader.ReadPackedIntDelta(baseline.Position_x, compressionModel);
            }
            else
            {
                snapshot.Position_x = baseline.Position_x;
            }
            if ((changeMask & 1u) != 0)
            {
                snapshot.Position_y = reader.ReadPackedIntDelta(baseline.Position_y, compressionModel);
            }
            else
            {
                snapshot.Position_y = baseline.Position_y;
            }
            if ((changeMask & 1u) != 0)
            {
                snapshot.Position_z = reader.ReadPackedIntDelta(baseline.Position_z, compressionModel);
            }
            else
            {
                snapshot.Position_z = baseline.Position_z;
            }
            if ((changeMask & 2u) != 0)
            {
                snapshot.Scale = reader.ReadPackedIntDelta(baseline.Scale, compressionModel);
            }
            else
            {
                snapshot.Scale = baseline.Scale;
            }
            if ((changeMask & 4u) != 0)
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

        internal static Unity.NetCode.LowLevel.Unsafe.GhostComponentSerializer.State GetState(ref Unity.Entities.SystemState state)
        {
            if (!s_StateInitialized)
            {
                s_State = new Unity.NetCode.LowLevel.Unsafe.GhostComponentSerializer.State
                {
                    GhostFieldsHash = 9126458347679928868uL,
                    ComponentType = Unity.Entities.ComponentType.ReadWrite<Unity.Transforms.LocalTransform>(),
                    ComponentSize = Unity.Collections.LowLevel.Unsafe.UnsafeUtility.SizeOf<Unity.Transforms.LocalTransform>(),
                    SnapshotSize = Unity.Collections.LowLevel.Unsafe.UnsafeUtility.SizeOf<Snapshot>(),
                    ChangeMaskBits = ChangeMaskBits,
                    PrefabType = Unity.NetCode.GhostPrefabType.All,
                    SendMask = Unity.NetCode.GhostSendType.AllClients,
                    SendToOwner = Unity.NetCode.SendToOwnerType.All,
                    VariantHash = 6907887384974514810uL,
                    SerializationStrategyIndex = -1,
                    SerializesEnabledBit = 0
                };
                if (s_State.ComponentType.IsZeroSized)
                {
                    s_State.ComponentSize = 0;
                }
                s_StateInitialized = SetupFunctionPointers(ref s_State, ref state);
            }
            return s_State;
        }

        private static bool SetupFunctionPointers(ref Unity.NetCode.LowLevel.Unsafe.GhostComponentSerializer.State state, ref Unity.Entities.SystemState systemState)
        {
            if ((systemState.WorldUnmanaged.Flags & Unity.Entities.WorldFlags.GameServer) != Unity.Entities.WorldFlags.GameServer && (systemState.WorldUnmanaged.Flags & Unity.Entities.WorldFlags.GameClient) != Unity.Entities.WorldFlags.GameClient && (systemState.WorldUnmanaged.Flags & Unity.Entities.WorldFlags.GameThinClient) != Unity.Entities.WorldFlags.GameThinClient)
            {
                return false;
            }
            state.PostSerialize = new Unity.NetCode.PortableFunctionPointer<Unity.NetCode.LowLevel.Unsafe.GhostComponentSerializer.PostSerializeDelegate>(AOT_PostSerialize);
            state.Serialize = new Unity.NetCode.PortableFunctionPointer<Unity.NetCode.LowLevel.Unsafe.GhostComponentSerializer.SerializeDelegate>(AOT_Serialize);
            state.CopyFromSnapshot = new Unity.NetCode.PortableFunctionPointer<Unity.NetCode.LowLevel.Unsafe.GhostComponentSerializer.CopyToFromSnapshotDelegate>(AOT_CopyFromSnapshot);
            state.CopyToSnapshot = new Unity.NetCode.PortableFunctionPointer<Unity.NetCode.LowLevel.Unsafe.GhostComponentSerializer.CopyToFromSnapshotDelegate>(AOT_CopyToSnapshot);
            state.RestoreFromBackup = new Unity.NetCode.PortableFunctionPointer<Unity.NetCode.LowLevel.Unsafe.GhostComponentSerializer.RestoreFromBackupDelegate>(AOT_RestoreFromBackup);
            state.PredictDelta = new Unity.NetCode.PortableFunctionPointer<Unity.NetCode.LowLevel.Unsafe.GhostComponentSerializer.PredictDeltaDelegate>(AOT_PredictDelta);
            state.Deserialize = new Unity.NetCode.PortableFunctionPointer<Unity.NetCode.LowLevel.Unsafe.GhostComponentSerializer.DeserializeDelegate>(AOT_Deserialize);
            return true;
        }

        [Unity.Burst.BurstCompileAttribute(DisableDirectCall = true)]
        [AOT.MonoPInvokeCallbackAttribute(typeof(Unity.NetCode.LowLevel.Unsafe.GhostComponentSerializer.PostSerializeDelegate))]
        private static void AOT_PostSerialize(nint snapshotData, int snapshotOffset, int snapshotStride, int maskOffsetInBits, int count, nint baselines, ref Unity.Collections.DataStreamWriter writer, ref Unity.Collections.StreamCompressionModel compressionModel, nint entityStartBit)
        {
            Unity.NetCode.ComponentSerializationHelper<Unity.Transforms.LocalTransform, Snapshot, Unity_NetCode_Generated_Unity_Transforms_TransformDefaultVariantGhostComponentSerializer>.PostSerializeComponents(default(Unity_NetCode_Generated_Unity_Transforms_TransformDefaultVariantGhostComponentSerializer), snapshotData, snapshotOffset, snapshotStride, maskOffsetInBits, count, baselines, ref writer, ref compressionModel, entityStartBit);
        }

        [Unity.Burst.BurstCompileAttribute(DisableDirectCall = true)]
        [AOT.MonoPInvokeCallbackAttribute(typeof(Unity.NetCode.LowLevel.Unsafe.GhostComponentSerializer.SerializeDelegate))]
        private static void AOT_Serialize([Unity.Burst.NoAliasAttribute] nint stateData, nint snapshotData, int snapshotOffset, int snapshotStride, int maskOffsetInBits, nint componentData, int count, nint baselines, ref Unity.Collections.DataStreamWriter writer, ref Unity.Collections.StreamCompressionModel compressionModel, nint entityStartBit)
        {
            Unity.NetCode.ComponentSerializationHelper<Unity.Transforms.LocalTransform, Snapshot, Unity_NetCode_Generated_Unity_Transforms_TransformDefaultVariantGhostComponentSerializer>.SerializeComponents(default(Unity_NetCode_Generated_Unity_Transforms_TransformDefaultVariantGhostComponentSerializer), stateData, snapshotData, snapshotOffset, snapshotStride, maskOffsetInBits, componentData, count, baselines, ref writer, compressionModel, entityStartBit);
        }

        [Unity.Burst.BurstCompileAttribute(DisableDirectCall = true)]
        [AOT.MonoPInvokeCallbackAttribute(typeof(Unity.NetCode.LowLevel.Unsafe.GhostComponentSerializer.CopyToFromSnapshotDelegate))]
        private static void AOT_CopyToSnapshot(nint stateData, nint snapshotData, int snapshotOffset, int snapshotStride, nint componentData, int componentStride, int count)
        {
            Unity.NetCode.ComponentSerializationHelper<Unity.Transforms.LocalTransform, Snapshot, Unity_NetCode_Generated_Unity_Transforms_TransformDefaultVariantGhostComponentSerializer>.CopyComponentsToSnapshot(stateData, snapshotData, snapshotOffset, snapshotStride, componentData, componentStride, count, default(Unity_NetCode_Generated_Unity_Transforms_TransformDefaultVariantGhostComponentSerializer));
        }

        [Unity.Burst.BurstCompileAttribute(DisableDirectCall = true)]
        [AOT.MonoPInvokeCallbackAttribute(typeof(Unity.NetCode.LowLevel.Unsafe.GhostComponentSerializer.CopyToFromSnapshotDelegate))]
        private static void AOT_CopyFromSnapshot(nint stateData, nint snapshotData, int snapshotOffset, int snapshotStride, nint componentData, int componentStride, int count)
        {
            Unity.NetCode.ComponentSerializationHelper<Unity.Transforms.LocalTransform, Snapshot, Unity_NetCode_Generated_Unity_Transforms_TransformDefaultVariantGhostComponentSerializer>.CopyComponentsFromSnapshot(stateData, snapshotData, snapshotOffset, snapshotStride, componentData, componentStride, count, default(Unity_NetCode_Generated_Unity_Transforms_TransformDefaultVariantGhostComponentSerializer));
        }

        [Unity.Burst.BurstCompileAttribute(DisableDirectCall = true)]
        [AOT.MonoPInvokeCallbackAttribute(typeof(Unity.NetCode.LowLevel.Unsafe.GhostComponentSerializer.RestoreFromBackupDelegate))]
        private static void AOT_RestoreFromBackup(nint componentData, nint backupData)
        {
            default(Unity_NetCode_Generated_Unity_Transforms_TransformDefaultVariantGhostComponentSerializer).RestoreFromBackup(componentData, backupData);
        }

        [Unity.Burst.BurstCompileAttribute(DisableDirectCall = true)]
        [AOT.MonoPInvokeCallbackAttribute(typeof(Unity.NetCode.LowLevel.Unsafe.GhostComponentSerializer.PredictDeltaDelegate))]
        private static void AOT_PredictDelta(nint snapshotData, nint baseline1Data, nint baseline2Data, ref Unity.NetCode.GhostDeltaPredictor predictor)
        {
            default(Unity_NetCode_Generated_Unity_Transforms_TransformDefaultVariantGhostComponentSerializer).PredictDelta(snapshotData, baseline1Data, baseline2Data, ref predictor);
        }

        [Unity.Burst.BurstCompileAttribute(DisableDirectCall = true)]
        [AOT.MonoPInvokeCallbackAttribute(typeof(Unity.NetCode.LowLevel.Unsafe.GhostComponentSerializer.DeserializeDelegate))]
        private static void AOT_Deserialize(nint snapshotData, nint baselineData, ref Unity.Collections.DataStreamReader reader, ref Unity.Collections.StreamCompressionModel compressionModel, nint changeMaskData, int startOffset)
        {
            default(Unity_NetCode_Generated_Unity_Transforms_TransformDefaultVariantGhostComponentSerializer).Deserialize(ref reader, in compressionModel, changeMaskData, startOffset, snapshotData, baselineData);
        }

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
    }
}
