// Stand-in for Unity.NetCode's ghost snapshot layer (package com.unity.netcode): the serializer state
// with its function pointers, the registration collection, change-mask bit operations, the delta
// predictor, and the helpers that loop a generated serializer over entities.
//
// Memory layout the helpers use (this stand-in's, not Unity's): entity i's snapshot starts at
// snapshotData + i * snapshotStride and holds its change-mask words at its start (bit maskOffsetInBits
// on) and the component's snapshot at snapshotOffset; components lie at componentData + i *
// componentStride; baselines is an array of one snapshot pointer per entity. For CopyFromSnapshot,
// snapshotData is an array of SnapshotData.DataAtTick, one per entity. The buffer helpers treat each
// buffer element as such an entry.
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using Unity.Collections;
using Unity.Entities;
using Unity.NetCode.LowLevel.Unsafe;

namespace Unity.NetCode
{
    public enum GhostPrefabType
    {
        None = 0,
        InterpolatedClient = 1,
        PredictedClient = 2,
        Client = 3,
        Server = 4,
        AllPredicted = 6,
        All = 7,
    }

    [Flags]
    public enum GhostSendType
    {
        DontSend = 0,
        OnlyInterpolatedClients = 1,
        OnlyPredictedClients = 2,
        AllClients = 3,
    }

    [Flags]
    public enum SendToOwnerType
    {
        None = 0,
        SendToOwner = 1,
        SendToNonOwner = 2,
        All = 3,
    }

    /// <summary>
    /// Empty here, as is the deserializer state below; in Unity.NetCode both carry the lookups that
    /// generated serializers need to turn entity references into ghost ids and back.
    /// </summary>
    public struct GhostSerializerState
    {
    }

    public struct GhostDeserializerState
    {
    }

    public interface IGhostSerializer
    {
        void CopyToSnapshot(in GhostSerializerState serializerState, IntPtr snapshot, IntPtr component);
        void CopyFromSnapshot(in GhostDeserializerState deserializerState, IntPtr component, float snapshotInterpolationFactor, float snapshotInterpolationFactorRaw, IntPtr snapshotBefore, IntPtr snapshotAfter);
        void SerializeCombined(IntPtr snapshot, IntPtr baseline, IntPtr changeMaskData, int startOffset, ref DataStreamWriter writer, in StreamCompressionModel compressionModel);
        void SerializeWithPredictedBaseline(IntPtr snapshot, IntPtr baseline0, IntPtr baseline1, IntPtr baseline2, ref GhostDeltaPredictor predictor, IntPtr changeMaskData, int startOffset, ref DataStreamWriter writer, in StreamCompressionModel compressionModel);
        void Serialize(IntPtr snapshot, IntPtr baseline, IntPtr changeMaskData, int startOffset, ref DataStreamWriter writer, in StreamCompressionModel compressionModel);
        void Deserialize(ref DataStreamReader reader, in StreamCompressionModel compressionModel, IntPtr changeMask, int startOffset, IntPtr snapshot, IntPtr baseline);
    }

    public interface IGhostComponentSerializerRegistration
    {
    }

    /// <summary>Predicts a value from the two baselines before it: a steady step goes on, anything else
    /// stays at the newest baseline.</summary>
    public struct GhostDeltaPredictor
    {
        /// <summary>
        /// This takes no ticks and continues a step only when both gaps are equal (10, 7, 4 gives
        /// 13; 10, 8, 4 gives 10), whereas Unity.NetCode builds its predictor from the snapshot and
        /// baseline ticks and scales the step by their spacing.
        /// </summary>
        public int PredictInt(int baseline0, int baseline1, int baseline2) =>
            baseline0 - baseline1 == baseline1 - baseline2 ? baseline0 + (baseline0 - baseline1) : baseline0;

        public long PredictLong(long baseline0, long baseline1, long baseline2) =>
            baseline0 - baseline1 == baseline1 - baseline2 ? baseline0 + (baseline0 - baseline1) : baseline0;
    }

    public struct ComponentTypeSerializationStrategy
    {
        public FixedString64Bytes DisplayName;
        public ComponentType Component;
        public ulong Hash;
        public short SelfIndex;
        public short SerializerIndex;
        public GhostPrefabType PrefabType;
        public GhostSendType SendTypeOptimization;
        public byte SendForChildEntities;
        public byte IsDefaultSerializer;
        public byte IsInputComponent;
        public byte IsInputBuffer;
        public byte IsTestVariant;
        public byte HasDontSupportPrefabOverridesAttribute;
    }

    /// <summary>What the registration systems register: one singleton in each netcode world.</summary>
    public struct GhostComponentSerializerCollectionData : IComponentData
    {
        internal List<ComponentTypeSerializationStrategy> SerializationStrategies;
        internal List<GhostComponentSerializer.State> Serializers;
        internal Dictionary<ComponentType, ComponentType> InputComponentBufferMap;

        public void AddSerializationStrategy(ref ComponentTypeSerializationStrategy strategy)
        {
            strategy.SelfIndex = (short)SerializationStrategies.Count;
            SerializationStrategies.Add(strategy);
        }

        public void AddSerializer(GhostComponentSerializer.State state) => Serializers.Add(state);

        public void AddInputComponent(ComponentType input, ComponentType buffer) => InputComponentBufferMap[input] = buffer;
    }

    public static unsafe class ComponentSerializationHelper<TComponent, TSnapshot, TSerializer>
        where TSerializer : struct, IGhostSerializer
    {
        public static void CopyComponentsToSnapshot(IntPtr stateData, IntPtr snapshotData, int snapshotOffset, int snapshotStride, IntPtr componentData, int componentStride, int count, TSerializer serializer)
        {
            var state = stateData == IntPtr.Zero ? default : GhostComponentSerializer.TypeCast<GhostSerializerState>(stateData);
            for (int i = 0; i < count; i++)
                serializer.CopyToSnapshot(state, snapshotData + i * snapshotStride + snapshotOffset, componentData + i * componentStride);
        }

        public static void CopyComponentsFromSnapshot(IntPtr stateData, IntPtr snapshotData, int snapshotOffset, int snapshotStride, IntPtr componentData, int componentStride, int count, TSerializer serializer)
        {
            var state = stateData == IntPtr.Zero ? default : GhostComponentSerializer.TypeCast<GhostDeserializerState>(stateData);
            var ticks = (SnapshotData.DataAtTick*)snapshotData;
            for (int i = 0; i < count; i++)
                serializer.CopyFromSnapshot(state, componentData + i * componentStride, ticks[i].InterpolationFactor, ticks[i].InterpolationFactor,
                    ticks[i].SnapshotBefore + snapshotOffset, ticks[i].SnapshotAfter + snapshotOffset);
        }

        /// <summary>
        /// entityStartBit is never written here; Unity.NetCode records in it, for each entity, the
        /// bit position where that entity's data begins in the stream and how many bits it took.
        /// </summary>
        public static void PostSerializeComponents(TSerializer serializer, IntPtr snapshotData, int snapshotOffset, int snapshotStride, int maskOffsetInBits, int count, IntPtr baselines,
            ref DataStreamWriter writer, ref StreamCompressionModel compressionModel, IntPtr entityStartBit)
        {
            for (int i = 0; i < count; i++)
            {
                var snapshot = snapshotData + i * snapshotStride;
                serializer.Serialize(snapshot + snapshotOffset, ((IntPtr*)baselines)[i] + snapshotOffset, snapshot, maskOffsetInBits, ref writer, compressionModel);
            }
        }

        public static void SerializeComponents(TSerializer serializer, IntPtr stateData, IntPtr snapshotData, int snapshotOffset, int snapshotStride, int maskOffsetInBits, IntPtr componentData, int count, IntPtr baselines,
            ref DataStreamWriter writer, in StreamCompressionModel compressionModel, IntPtr entityStartBit)
        {
            CopyComponentsToSnapshot(stateData, snapshotData, snapshotOffset, snapshotStride, componentData, Unsafe.SizeOf<TComponent>(), count, serializer);
            var model = compressionModel;
            PostSerializeComponents(serializer, snapshotData, snapshotOffset, snapshotStride, maskOffsetInBits, count, baselines, ref writer, ref model, entityStartBit);
        }
    }

    public static class BufferSerializationHelper<TComponent, TSnapshot, TSerializer>
        where TSerializer : struct, IGhostSerializer
    {
        public static void CopyBuffersToSnapshot(IntPtr stateData, IntPtr snapshotData, int snapshotOffset, int snapshotStride, IntPtr componentData, int componentStride, int count, TSerializer serializer) =>
            ComponentSerializationHelper<TComponent, TSnapshot, TSerializer>.CopyComponentsToSnapshot(stateData, snapshotData, snapshotOffset, snapshotStride, componentData, componentStride, count, serializer);

        public static void CopyBuffersFromSnapshot(IntPtr stateData, IntPtr snapshotData, int snapshotOffset, int snapshotStride, IntPtr componentData, int componentStride, int count, TSerializer serializer) =>
            ComponentSerializationHelper<TComponent, TSnapshot, TSerializer>.CopyComponentsFromSnapshot(stateData, snapshotData, snapshotOffset, snapshotStride, componentData, componentStride, count, serializer);

        /// <summary>
        /// changeMaskBits and all dynamic-data arguments are ignored, so only the fixed snapshot
        /// part is written and no buffer elements go out; Unity.NetCode writes each entity's buffer
        /// length and elements from the dynamic snapshot data.
        /// </summary>
        public static void PostSerializeBuffers(IntPtr snapshotData, int snapshotOffset, int snapshotStride, int maskOffsetInBits, int changeMaskBits, int count, IntPtr baselines,
            ref DataStreamWriter writer, in StreamCompressionModel compressionModel, IntPtr entityStartBit, IntPtr snapshotDynamicDataPtr, IntPtr dynamicSizePerEntity, int dynamicSnapshotMaxOffset, TSerializer serializer)
        {
            var model = compressionModel;
            ComponentSerializationHelper<TComponent, TSnapshot, TSerializer>.PostSerializeComponents(serializer, snapshotData, snapshotOffset, snapshotStride, maskOffsetInBits, count, baselines, ref writer, ref model, entityStartBit);
        }

        /// <summary>
        /// componentDataLen, dynamicSnapshotDataOffset and the other dynamic-data arguments are
        /// ignored, so the offset is never advanced; Unity.NetCode copies each buffer's elements
        /// into dynamic snapshot storage and moves that offset past them.
        /// </summary>
        public static void SerializeBuffers(IntPtr stateData, IntPtr snapshotData, int snapshotOffset, int snapshotStride, int maskOffsetInBits, int changeMaskBits, IntPtr componentData, IntPtr componentDataLen, int count, IntPtr baselines,
            ref DataStreamWriter writer, in StreamCompressionModel compressionModel, IntPtr entityStartBit, IntPtr snapshotDynamicDataPtr, ref int dynamicSnapshotDataOffset, IntPtr dynamicSizePerEntity, int dynamicSnapshotMaxOffset, TSerializer serializer) =>
            ComponentSerializationHelper<TComponent, TSnapshot, TSerializer>.SerializeComponents(serializer, stateData, snapshotData, snapshotOffset, snapshotStride, maskOffsetInBits, componentData, count, baselines, ref writer, compressionModel, entityStartBit);
    }
}

namespace Unity.NetCode.LowLevel.Unsafe
{
    public static unsafe class GhostComponentSerializer
    {
        public delegate void PostSerializeDelegate(IntPtr snapshotData, int snapshotOffset, int snapshotStride, int maskOffsetInBits, int count, IntPtr baselines,
            ref DataStreamWriter writer, ref StreamCompressionModel compressionModel, IntPtr entityStartBit);

        public delegate void PostSerializeBufferDelegate(IntPtr snapshotData, int snapshotOffset, int snapshotStride, int maskOffsetInBits, int changeMaskBits, int count, IntPtr baselines,
            ref DataStreamWriter writer, ref StreamCompressionModel compressionModel, IntPtr entityStartBit, IntPtr snapshotDynamicDataPtr, IntPtr dynamicSizePerEntity, int dynamicSnapshotMaxOffset);

        public delegate void SerializeDelegate(IntPtr stateData, IntPtr snapshotData, int snapshotOffset, int snapshotStride, int maskOffsetInBits, IntPtr componentData, int count, IntPtr baselines,
            ref DataStreamWriter writer, ref StreamCompressionModel compressionModel, IntPtr entityStartBit);

        public delegate void SerializeBufferDelegate(IntPtr stateData, IntPtr snapshotData, int snapshotOffset, int snapshotStride, int maskOffsetInBits, int changeMaskBits, IntPtr componentData, IntPtr componentDataLen, int count, IntPtr baselines,
            ref DataStreamWriter writer, ref StreamCompressionModel compressionModel, IntPtr entityStartBit, IntPtr snapshotDynamicDataPtr, ref int dynamicSnapshotDataOffset, IntPtr dynamicSizePerEntity, int dynamicSnapshotMaxOffset);

        public delegate void CopyToFromSnapshotDelegate(IntPtr stateData, IntPtr snapshotData, int snapshotOffset, int snapshotStride, IntPtr componentData, int componentStride, int count);

        public delegate void RestoreFromBackupDelegate(IntPtr componentData, IntPtr backupData);

        public delegate void PredictDeltaDelegate(IntPtr snapshotData, IntPtr baseline1Data, IntPtr baseline2Data, ref GhostDeltaPredictor predictor);

        public delegate void DeserializeDelegate(IntPtr snapshotData, IntPtr baselineData, ref DataStreamReader reader, ref StreamCompressionModel compressionModel, IntPtr changeMaskData, int startOffset);

        public struct State
        {
            public ulong GhostFieldsHash;
            public ComponentType ComponentType;
            public int ComponentSize;
            public int SnapshotSize;
            public int ChangeMaskBits;
            public GhostPrefabType PrefabType;
            public GhostSendType SendMask;
            public SendToOwnerType SendToOwner;
            public ulong VariantHash;
            public int SerializationStrategyIndex;
            public byte SerializesEnabledBit;
            public PortableFunctionPointer<PostSerializeDelegate> PostSerialize;
            public PortableFunctionPointer<PostSerializeBufferDelegate> PostSerializeBuffer;
            public PortableFunctionPointer<SerializeDelegate> Serialize;
            public PortableFunctionPointer<SerializeBufferDelegate> SerializeBuffer;
            public PortableFunctionPointer<CopyToFromSnapshotDelegate> CopyToSnapshot;
            public PortableFunctionPointer<CopyToFromSnapshotDelegate> CopyFromSnapshot;
            public PortableFunctionPointer<RestoreFromBackupDelegate> RestoreFromBackup;
            public PortableFunctionPointer<PredictDeltaDelegate> PredictDelta;
            public PortableFunctionPointer<DeserializeDelegate> Deserialize;
        }

        public static ref T TypeCast<T>(IntPtr value, int offset = 0) where T : struct => ref System.Runtime.CompilerServices.Unsafe.AsRef<T>((void*)(value + offset));

        public static ref T TypeCast<T>(void* value, int offset = 0) where T : struct => ref TypeCast<T>((IntPtr)value, offset);

        public static void CopyToChangeMask(void* bitData, uint value, int offset, int numBits) => CopyToChangeMask((IntPtr)bitData, value, offset, numBits);

        public static uint CopyFromChangeMask(void* bitData, int offset, int numBits) => CopyFromChangeMask((IntPtr)bitData, offset, numBits);

        /// <summary>Writes the low <paramref name="numBits"/> bits of <paramref name="value"/> from bit
        /// <paramref name="offset"/> of the uint words at <paramref name="bitData"/>.</summary>
        public static void CopyToChangeMask(IntPtr bitData, uint value, int offset, int numBits)
        {
            var words = (uint*)bitData;
            for (int i = 0; i < numBits; i++)
            {
                var bit = offset + i;
                var mask = 1u << (bit & 31);
                if (((value >> i) & 1) != 0)
                    words[bit >> 5] |= mask;
                else
                    words[bit >> 5] &= ~mask;
            }
        }

        public static uint CopyFromChangeMask(IntPtr bitData, int offset, int numBits)
        {
            var words = (uint*)bitData;
            uint value = 0;
            for (int i = 0; i < numBits; i++)
            {
                var bit = offset + i;
                value |= ((words[bit >> 5] >> (bit & 31)) & 1) << i;
            }
            return value;
        }
    }
}
