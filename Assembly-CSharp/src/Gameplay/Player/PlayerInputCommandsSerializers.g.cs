using System.Runtime.CompilerServices;
using Unity.Burst;
using Unity.Burst.Intrinsics;
using Unity.Collections.LowLevel.Unsafe;
using Unity.Entities;
using Unity.NetCode;
using Unity.Mathematics;
using Unity.Transforms;
using Unity.Collections;

namespace Assembly_CSharp_Generated
{
    internal struct Assembly_CSharp_Generated_PlayerSyncedDataEventHelper : IInputEventHelper<PlayerSyncedData>
    {
        public void DecrementEvents(ref PlayerSyncedData input, in PlayerSyncedData prevInput)
        {
        }
        public void IncrementEvents(ref PlayerSyncedData input, in PlayerSyncedData lastInput)
        {
        }
        void IInputEventHelper<PlayerSyncedData>.DecrementEvents(ref PlayerSyncedData inputData, in PlayerSyncedData prevInputData)
        {
            DecrementEvents(ref inputData, in prevInputData);
        }
        void IInputEventHelper<PlayerSyncedData>.IncrementEvents(ref PlayerSyncedData inputData, in PlayerSyncedData lastInputData)
        {
            IncrementEvents(ref inputData, in lastInputData);
        }
    }

    [UpdateInGroup(typeof(CommandSendSystemGroup))]
    [BurstCompile]
    internal struct Assembly_CSharp_Generated_PlayerSyncedDataPlayerSyncedDataInputBufferDataSendCommandSystem : ISystem
    {
        private CommandSendSystem<Assembly_CSharp_Generated_PlayerSyncedDataPlayerSyncedDataInputBufferDataSerializer, InputBufferData<PlayerSyncedData>> m_CommandSend;

        [BurstCompile]
        public void OnCreate(ref SystemState state)
        {
            m_CommandSend.OnCreate(ref state);
        }

        [BurstCompile]
        public void OnUpdate(ref SystemState state)
        {
            if(!m_CommandSend.ShouldRunCommandJob(ref state))
                return;
            var sendJob = new SendJob
            {
                data = m_CommandSend.InitJobData(ref state),
            };
            state.Dependency = sendJob.Schedule(m_CommandSend.Query, state.Dependency);
        }

        [BurstCompile]
        private struct SendJob : IJobChunk
        {
            public CommandSendSystem<Assembly_CSharp_Generated_PlayerSyncedDataPlayerSyncedDataInputBufferDataSerializer, InputBufferData<PlayerSyncedData>>.SendJobData data;
            public void Execute(in ArchetypeChunk chunk, int unfilteredChunkIndex, bool useEnabledMask, in v128 chunkEnabledMask)
            {
                data.Execute(chunk, unfilteredChunkIndex);
            }
            void IJobChunk.Execute(in ArchetypeChunk chunk, int unfilteredChunkIndex, bool useEnabledMask, in v128 chunkEnabledMask)
            {
                Execute(in chunk, unfilteredChunkIndex, useEnabledMask, in chunkEnabledMask);
            }
        }
    }

    internal struct Assembly_CSharp_Generated_PlayerSyncedDataPlayerSyncedDataInputBufferDataSerializer : ICommandDataSerializer<Unity.NetCode.InputBufferData<PlayerSyncedData>>
    {
        public void Serialize(ref DataStreamWriter writer, in RpcSerializerState state, in Unity.NetCode.InputBufferData<PlayerSyncedData> data)
        {
            writer.WriteFloat(data.InternalInput.targetPos.x);
            writer.WriteFloat(data.InternalInput.targetPos.y);
            writer.WriteFloat(data.InternalInput.targetPos.z);
            writer.WriteFloat(data.InternalInput.targetRotation.x);
            writer.WriteFloat(data.InternalInput.targetRotation.y);
            writer.WriteFloat(data.InternalInput.targetRotation.z);
            writer.WriteInt(data.InternalInput.stepSoundState);
            writer.WriteInt(data.InternalInput.hp);
            writer.WriteInt(data.InternalInput.playerSpectateNetworkId);
            writer.WriteUInt(((data.InternalInput.isMoving) ? 1u : 0u));
            writer.WriteInt(data.InternalInput.teamId);
            writer.WriteUInt(((data.InternalInput.isRunning) ? 1u : 0u));
            writer.WriteFloat(data.InternalInput.blend);
            writer.WriteFloat(data.InternalInput.vertical);
            writer.WriteFloat(data.InternalInput.horizontal);
            writer.WriteUInt(((data.InternalInput.isCrouched) ? 1u : 0u));
            writer.WriteUInt(((data.InternalInput.Jump) ? 1u : 0u));
            writer.WriteUInt(((data.InternalInput.isSliding) ? 1u : 0u));
        }
        public void Deserialize(ref DataStreamReader reader, in RpcDeserializerState state, ref Unity.NetCode.InputBufferData<PlayerSyncedData> data)
        {
            data.InternalInput.targetPos.x = reader.ReadFloat();
            data.InternalInput.targetPos.y = reader.ReadFloat();
            data.InternalInput.targetPos.z = reader.ReadFloat();
            data.InternalInput.targetRotation.x = reader.ReadFloat();
            data.InternalInput.targetRotation.y = reader.ReadFloat();
            data.InternalInput.targetRotation.z = reader.ReadFloat();
            data.InternalInput.stepSoundState = reader.ReadInt();
            data.InternalInput.hp = reader.ReadInt();
            data.InternalInput.playerSpectateNetworkId = reader.ReadInt();
            data.InternalInput.isMoving = (reader.ReadUInt() != 0);
            data.InternalInput.teamId = reader.ReadInt();
            data.InternalInput.isRunning = (reader.ReadUInt() != 0);
            data.InternalInput.blend = reader.ReadFloat();
            data.InternalInput.vertical = reader.ReadFloat();
            data.InternalInput.horizontal = reader.ReadFloat();
            data.InternalInput.isCrouched = (reader.ReadUInt() != 0);
            data.InternalInput.Jump = (reader.ReadUInt() != 0);
            data.InternalInput.isSliding = (reader.ReadUInt() != 0);
        }
        public void Serialize(ref DataStreamWriter writer, in RpcSerializerState state, in Unity.NetCode.InputBufferData<PlayerSyncedData> data, in Unity.NetCode.InputBufferData<PlayerSyncedData> baseline, StreamCompressionModel compressionModel)
        {
            writer.WritePackedFloatDelta(data.InternalInput.targetPos.x, baseline.InternalInput.targetPos.x, compressionModel);
            writer.WritePackedFloatDelta(data.InternalInput.targetPos.y, baseline.InternalInput.targetPos.y, compressionModel);
            writer.WritePackedFloatDelta(data.InternalInput.targetPos.z, baseline.InternalInput.targetPos.z, compressionModel);
            writer.WritePackedFloatDelta(data.InternalInput.targetRotation.x, baseline.InternalInput.targetRotation.x, compressionModel);
            writer.WritePackedFloatDelta(data.InternalInput.targetRotation.y, baseline.InternalInput.targetRotation.y, compressionModel);
            writer.WritePackedFloatDelta(data.InternalInput.targetRotation.z, baseline.InternalInput.targetRotation.z, compressionModel);
            writer.WritePackedIntDelta(data.InternalInput.stepSoundState, baseline.InternalInput.stepSoundState, compressionModel);
            writer.WritePackedIntDelta(data.InternalInput.hp, baseline.InternalInput.hp, compressionModel);
            writer.WritePackedIntDelta(data.InternalInput.playerSpectateNetworkId, baseline.InternalInput.playerSpectateNetworkId, compressionModel);
            writer.WritePackedUInt(((data.InternalInput.isMoving) ? 1u : 0u), compressionModel);
            writer.WritePackedIntDelta(data.InternalInput.teamId, baseline.InternalInput.teamId, compressionModel);
            writer.WritePackedUInt(((data.InternalInput.isRunning) ? 1u : 0u), compressionModel);
            writer.WritePackedFloatDelta(data.InternalInput.blend, baseline.InternalInput.blend, compressionModel);
            writer.WritePackedFloatDelta(data.InternalInput.vertical, baseline.InternalInput.vertical, compressionModel);
            writer.WritePackedFloatDelta(data.InternalInput.horizontal, baseline.InternalInput.horizontal, compressionModel);
            writer.WritePackedUInt(((data.InternalInput.isCrouched) ? 1u : 0u), compressionModel);
            writer.WritePackedUInt(((data.InternalInput.Jump) ? 1u : 0u), compressionModel);
            writer.WritePackedUInt(((data.InternalInput.isSliding) ? 1u : 0u), compressionModel);
        }
        public void Deserialize(ref DataStreamReader reader, in RpcDeserializerState state, ref Unity.NetCode.InputBufferData<PlayerSyncedData> data, in Unity.NetCode.InputBufferData<PlayerSyncedData> baseline, StreamCompressionModel compressionModel)
        {
            data.InternalInput.targetPos.x = reader.ReadPackedFloatDelta(baseline.InternalInput.targetPos.x, compressionModel);
            data.InternalInput.targetPos.y = reader.ReadPackedFloatDelta(baseline.InternalInput.targetPos.y, compressionModel);
            data.InternalInput.targetPos.z = reader.ReadPackedFloatDelta(baseline.InternalInput.targetPos.z, compressionModel);
            data.InternalInput.targetRotation.x = reader.ReadPackedFloatDelta(baseline.InternalInput.targetRotation.x, compressionModel);
            data.InternalInput.targetRotation.y = reader.ReadPackedFloatDelta(baseline.InternalInput.targetRotation.y, compressionModel);
            data.InternalInput.targetRotation.z = reader.ReadPackedFloatDelta(baseline.InternalInput.targetRotation.z, compressionModel);
            data.InternalInput.stepSoundState = reader.ReadPackedIntDelta(baseline.InternalInput.stepSoundState, compressionModel);
            data.InternalInput.hp = reader.ReadPackedIntDelta(baseline.InternalInput.hp, compressionModel);
            data.InternalInput.playerSpectateNetworkId = reader.ReadPackedIntDelta(baseline.InternalInput.playerSpectateNetworkId, compressionModel);
            data.InternalInput.isMoving = (reader.ReadPackedUInt(compressionModel) != 0);
            data.InternalInput.teamId = reader.ReadPackedIntDelta(baseline.InternalInput.teamId, compressionModel);
            data.InternalInput.isRunning = (reader.ReadPackedUInt(compressionModel) != 0);
            data.InternalInput.blend = reader.ReadPackedFloatDelta(baseline.InternalInput.blend, compressionModel);
            data.InternalInput.vertical = reader.ReadPackedFloatDelta(baseline.InternalInput.vertical, compressionModel);
            data.InternalInput.horizontal = reader.ReadPackedFloatDelta(baseline.InternalInput.horizontal, compressionModel);
            data.InternalInput.isCrouched = (reader.ReadPackedUInt(compressionModel) != 0);
            data.InternalInput.Jump = (reader.ReadPackedUInt(compressionModel) != 0);
            data.InternalInput.isSliding = (reader.ReadPackedUInt(compressionModel) != 0);
        }
        public uint CalculateChangeMask(in Unity.NetCode.InputBufferData<PlayerSyncedData> snapshot, in Unity.NetCode.InputBufferData<PlayerSyncedData> baseline)
        {
            uint changeMask = (uint)(
                ((snapshot.InternalInput.targetPos.x != baseline.InternalInput.targetPos.x) ? 1 : 0) |
                ((snapshot.InternalInput.targetPos.y != baseline.InternalInput.targetPos.y) ? 1 : 0) |
                ((snapshot.InternalInput.targetPos.z != baseline.InternalInput.targetPos.z) ? 1 : 0) |
                ((snapshot.InternalInput.targetRotation.x != baseline.InternalInput.targetRotation.x) ? 1 : 0) |
                ((snapshot.InternalInput.targetRotation.y != baseline.InternalInput.targetRotation.y) ? 1 : 0) |
                ((snapshot.InternalInput.targetRotation.z != baseline.InternalInput.targetRotation.z) ? 1 : 0) |
                ((snapshot.InternalInput.stepSoundState != baseline.InternalInput.stepSoundState) ? 1 : 0) |
                ((snapshot.InternalInput.hp != baseline.InternalInput.hp) ? 1 : 0) |
                ((snapshot.InternalInput.playerSpectateNetworkId != baseline.InternalInput.playerSpectateNetworkId) ? 1 : 0) |
                ((snapshot.InternalInput.isMoving != baseline.InternalInput.isMoving) ? 1 : 0) |
                ((snapshot.InternalInput.teamId != baseline.InternalInput.teamId) ? 1 : 0) |
                ((snapshot.InternalInput.isRunning != baseline.InternalInput.isRunning) ? 1 : 0) |
                ((snapshot.InternalInput.blend != baseline.InternalInput.blend) ? 1 : 0) |
                ((snapshot.InternalInput.vertical != baseline.InternalInput.vertical) ? 1 : 0) |
                ((snapshot.InternalInput.horizontal != baseline.InternalInput.horizontal) ? 1 : 0) |
                ((snapshot.InternalInput.isCrouched != baseline.InternalInput.isCrouched) ? 1 : 0) |
                ((snapshot.InternalInput.Jump != baseline.InternalInput.Jump) ? 1 : 0) |
                ((snapshot.InternalInput.isSliding != baseline.InternalInput.isSliding) ? 1 : 0)
            );
            return changeMask;
        }
        public FixedString64Bytes ToFixedString()
        {
            return "PlayerSyncedData";
        }
        void ICommandDataSerializer<Unity.NetCode.InputBufferData<PlayerSyncedData>>.Serialize(ref DataStreamWriter writer, in RpcSerializerState state, in Unity.NetCode.InputBufferData<PlayerSyncedData> data)
        {
            Serialize(ref writer, in state, in data);
        }

        void ICommandDataSerializer<Unity.NetCode.InputBufferData<PlayerSyncedData>>.Deserialize(ref DataStreamReader reader, in RpcDeserializerState state, ref Unity.NetCode.InputBufferData<PlayerSyncedData> data)
        {
            Deserialize(ref reader, in state, ref data);
        }

        void ICommandDataSerializer<Unity.NetCode.InputBufferData<PlayerSyncedData>>.Serialize(ref DataStreamWriter writer, in RpcSerializerState state, in Unity.NetCode.InputBufferData<PlayerSyncedData> data, in Unity.NetCode.InputBufferData<PlayerSyncedData> baseline, StreamCompressionModel compressionModel)
        {
            Serialize(ref writer, in state, in data, in baseline, compressionModel);
        }

        void ICommandDataSerializer<Unity.NetCode.InputBufferData<PlayerSyncedData>>.Deserialize(ref DataStreamReader reader, in RpcDeserializerState state, ref Unity.NetCode.InputBufferData<PlayerSyncedData> data, in Unity.NetCode.InputBufferData<PlayerSyncedData> baseline, StreamCompressionModel compressionModel)
        {
            Deserialize(ref reader, in state, ref data, in baseline, compressionModel);
        }

        uint ICommandDataSerializer<Unity.NetCode.InputBufferData<PlayerSyncedData>>.CalculateChangeMask(in Unity.NetCode.InputBufferData<PlayerSyncedData> snapshot, in Unity.NetCode.InputBufferData<PlayerSyncedData> baseline)
        {
            return CalculateChangeMask(in snapshot, in baseline);
        }
    }
}
