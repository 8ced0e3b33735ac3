/*
 * Moves ClientAuthTransform input over the network as command data. The serializer struct turns
 * the eight floats of InputBufferData<ClientAuthTransform> into stream values: position x, y and
 * z, scale, and rotation x, y, z and w. It writes them either raw or delta-packed against a
 * baseline, and reports whether any of them changed. The send system runs in
 * CommandSendSystemGroup and the receive system in CommandReceiveSystemGroup. Each wraps a generic
 * NetCode command system parameterised on that serializer and schedules a chunk job over its
 * query. The event helper has empty bodies, so no input event values are adjusted for this type.
 */
using Unity.Burst;
using Unity.Burst.Intrinsics;
using Unity.Collections;
using Unity.Entities;
using Unity.NetCode;
using Unity.Mathematics;
namespace Assembly_CSharp_Generated
{
    internal struct Assembly_CSharp_Generated_ClientAuthTransformEventHelper : IInputEventHelper<ClientAuthTransform>
    {
        public void DecrementEvents(ref ClientAuthTransform input, in ClientAuthTransform prevInput)
        {
        }

        public void IncrementEvents(ref ClientAuthTransform input, in ClientAuthTransform lastInput)
        {
        }

        /// <summary>
        /// The explicit interface methods only forward to the public pair above, so any logic later
        /// put into the public methods also reaches callers going through the interface.
        /// </summary>
        void IInputEventHelper<ClientAuthTransform>.DecrementEvents(ref ClientAuthTransform inputData, in ClientAuthTransform prevInputData)
        {
            DecrementEvents(ref inputData, in prevInputData);
        }

        void IInputEventHelper<ClientAuthTransform>.IncrementEvents(ref ClientAuthTransform inputData, in ClientAuthTransform lastInputData)
        {
            IncrementEvents(ref inputData, in lastInputData);
        }}

    /// <summary>
    /// Field order is the wire format: Serialize and Deserialize, and their delta versions, must
    /// visit the eight fields in the same sequence, or each value is read into the wrong field.
    /// </summary>
    internal struct Assembly_CSharp_Generated_ClientAuthTransformClientAuthTransformInputBufferDataSerializer : ICommandDataSerializer<global::Unity.NetCode.InputBufferData<global::ClientAuthTransform>>
    {
        /// <summary>
        /// Writes the eight floats uncompressed at 4 bytes each, so one command costs 32 bytes
        /// whatever the values are.
        /// </summary>
        public void Serialize(ref DataStreamWriter writer, in RpcSerializerState state, in global::Unity.NetCode.InputBufferData<global::ClientAuthTransform> data)
        {
            writer.WriteFloat(data.InternalInput.Transform.Position.x);
            writer.WriteFloat(data.InternalInput.Transform.Position.y);
            writer.WriteFloat(data.InternalInput.Transform.Position.z);
            writer.WriteFloat(data.InternalInput.Transform.Scale);
            writer.WriteFloat(data.InternalInput.Transform.Rotation.value.x);
            writer.WriteFloat(data.InternalInput.Transform.Rotation.value.y);
            writer.WriteFloat(data.InternalInput.Transform.Rotation.value.z);
            writer.WriteFloat(data.InternalInput.Transform.Rotation.value.w);
        }

        /// <summary>
        /// Reads back in the same order as the write above. Only the transform fields of
        /// InternalInput are assigned; every other field of data keeps whatever it held before.
        /// </summary>
        public void Deserialize(ref DataStreamReader reader, in RpcDeserializerState state, ref global::Unity.NetCode.InputBufferData<global::ClientAuthTransform> data)
        {
            data.InternalInput.Transform.Position.x = reader.ReadFloat();
            data.InternalInput.Transform.Position.y = reader.ReadFloat();
            data.InternalInput.Transform.Position.z = reader.ReadFloat();
            data.InternalInput.Transform.Scale = reader.ReadFloat();
            data.InternalInput.Transform.Rotation.value.x = reader.ReadFloat();
            data.InternalInput.Transform.Rotation.value.y = reader.ReadFloat();
            data.InternalInput.Transform.Rotation.value.z = reader.ReadFloat();
            data.InternalInput.Transform.Rotation.value.w = reader.ReadFloat();
        }

        /// <summary>
        /// Each float is written as a packed delta against the matching baseline field using
        /// compressionModel. The reader has to use the same baseline and compression model, or the
        /// decoded values will not match the sent ones.
        /// </summary>
        public void Serialize(ref DataStreamWriter writer, in RpcSerializerState state, in global::Unity.NetCode.InputBufferData<global::ClientAuthTransform> data, in global::Unity.NetCode.InputBufferData<global::ClientAuthTransform> baseline, StreamCompressionModel compressionModel)
        {
            writer.WritePackedFloatDelta(data.InternalInput.Transform.Position.x, baseline.InternalInput.Transform.Position.x, compressionModel);
            writer.WritePackedFloatDelta(data.InternalInput.Transform.Position.y, baseline.InternalInput.Transform.Position.y, compressionModel);
            writer.WritePackedFloatDelta(data.InternalInput.Transform.Position.z, baseline.InternalInput.Transform.Position.z, compressionModel);
            writer.WritePackedFloatDelta(data.InternalInput.Transform.Scale, baseline.InternalInput.Transform.Scale, compressionModel);
            writer.WritePackedFloatDelta(data.InternalInput.Transform.Rotation.value.x, baseline.InternalInput.Transform.Rotation.value.x, compressionModel);
            writer.WritePackedFloatDelta(data.InternalInput.Transform.Rotation.value.y, baseline.InternalInput.Transform.Rotation.value.y, compressionModel);
            writer.WritePackedFloatDelta(data.InternalInput.Transform.Rotation.value.z, baseline.InternalInput.Transform.Rotation.value.z, compressionModel);
            writer.WritePackedFloatDelta(data.InternalInput.Transform.Rotation.value.w, baseline.InternalInput.Transform.Rotation.value.w, compressionModel);
        }

        /// <summary>
        /// Mirror of the delta write: each field is rebuilt from the stream plus the baseline's
        /// value for that field, in the same eight-field order.
        /// </summary>
        public void Deserialize(ref DataStreamReader reader, in RpcDeserializerState state, ref global::Unity.NetCode.InputBufferData<global::ClientAuthTransform> data, in global::Unity.NetCode.InputBufferData<global::ClientAuthTransform> baseline, StreamCompressionModel compressionModel)
        {
            data.InternalInput.Transform.Position.x = reader.ReadPackedFloatDelta(baseline.InternalInput.Transform.Position.x, compressionModel);
            data.InternalInput.Transform.Position.y = reader.ReadPackedFloatDelta(baseline.InternalInput.Transform.Position.y, compressionModel);
            data.InternalInput.Transform.Position.z = reader.ReadPackedFloatDelta(baseline.InternalInput.Transform.Position.z, compressionModel);
            data.InternalInput.Transform.Scale = reader.ReadPackedFloatDelta(baseline.InternalInput.Transform.Scale, compressionModel);
            data.InternalInput.Transform.Rotation.value.x = reader.ReadPackedFloatDelta(baseline.InternalInput.Transform.Rotation.value.x, compressionModel);
            data.InternalInput.Transform.Rotation.value.y = reader.ReadPackedFloatDelta(baseline.InternalInput.Transform.Rotation.value.y, compressionModel);
            data.InternalInput.Transform.Rotation.value.z = reader.ReadPackedFloatDelta(baseline.InternalInput.Transform.Rotation.value.z, compressionModel);
            data.InternalInput.Transform.Rotation.value.w = reader.ReadPackedFloatDelta(baseline.InternalInput.Transform.Rotation.value.w, compressionModel);
        }

        /// <summary>
        /// Every comparison is ORed into bit 0, so there is no per-field bit: the result is 0 when
        /// all eight floats equal the baseline and 1 when any differs. If only Position.y moves
        /// from 1.0 to 1.5 the mask is 1; if nothing moves it is 0.
        /// </summary>
        public uint CalculateChangeMask(in global::Unity.NetCode.InputBufferData<global::ClientAuthTransform> snapshot, in global::Unity.NetCode.InputBufferData<global::ClientAuthTransform> baseline)
        {
            int changeMask = (snapshot.InternalInput.Transform.Position.x != baseline.InternalInput.Transform.Position.x) ? 1 : 0;
            changeMask |= (snapshot.InternalInput.Transform.Position.y != baseline.InternalInput.Transform.Position.y) ? 1 : 0;
            changeMask |= (snapshot.InternalInput.Transform.Position.z != baseline.InternalInput.Transform.Position.z) ? 1 : 0;
            changeMask |= (snapshot.InternalInput.Transform.Scale != baseline.InternalInput.Transform.Scale) ? 1 : 0;
            // The four rotation components share one expression, so a change in any of them sets
            // the same bit. Because the test is float !=, a NaN field always counts as changed,
            // while 0.0 and -0.0 count as equal.
            changeMask |= (snapshot.InternalInput.Transform.Rotation.value.x != baseline.InternalInput.Transform.Rotation.value.x || snapshot.InternalInput.Transform.Rotation.value.y != baseline.InternalInput.Transform.Rotation.value.y || snapshot.InternalInput.Transform.Rotation.value.z != baseline.InternalInput.Transform.Rotation.value.z || snapshot.InternalInput.Transform.Rotation.value.w != baseline.InternalInput.Transform.Rotation.value.w) ? 1 : 0;
            return (uint)changeMask;
        }

        /// <summary>
        /// Returns a fixed name, converted implicitly from the string literal to
        /// FixedString64Bytes.
        /// </summary>
        public FixedString64Bytes ToFixedString()
        {
            return "ClientAuthTransform";
        }

        /// <summary>
        /// These explicit interface members only forward to the public overloads above, so the
        /// serialization behaviour lives in one place.
        /// </summary>
        void ICommandDataSerializer<global::Unity.NetCode.InputBufferData<global::ClientAuthTransform>>.Serialize(ref DataStreamWriter writer, in RpcSerializerState state, in global::Unity.NetCode.InputBufferData<global::ClientAuthTransform> data)
        {
            Serialize(ref writer, in state, in data);
        }

        void ICommandDataSerializer<global::Unity.NetCode.InputBufferData<global::ClientAuthTransform>>.Deserialize(ref DataStreamReader reader, in RpcDeserializerState state, ref global::Unity.NetCode.InputBufferData<global::ClientAuthTransform> data)
        {
            Deserialize(ref reader, in state, ref data);
        }

        void ICommandDataSerializer<global::Unity.NetCode.InputBufferData<global::ClientAuthTransform>>.Serialize(ref DataStreamWriter writer, in RpcSerializerState state, in global::Unity.NetCode.InputBufferData<global::ClientAuthTransform> data, in global::Unity.NetCode.InputBufferData<global::ClientAuthTransform> baseline, StreamCompressionModel compressionModel)
        {
            Serialize(ref writer, in state, in data, in baseline, compressionModel);
        }

        void ICommandDataSerializer<global::Unity.NetCode.InputBufferData<global::ClientAuthTransform>>.Deserialize(ref DataStreamReader reader, in RpcDeserializerState state, ref global::Unity.NetCode.InputBufferData<global::ClientAuthTransform> data, in global::Unity.NetCode.InputBufferData<global::ClientAuthTransform> baseline, StreamCompressionModel compressionModel)
        {
            Deserialize(ref reader, in state, ref data, in baseline, compressionModel);
        }

        uint ICommandDataSerializer<global::Unity.NetCode.InputBufferData<global::ClientAuthTransform>>.CalculateChangeMask(in global::Unity.NetCode.InputBufferData<global::ClientAuthTransform> snapshot, in global::Unity.NetCode.InputBufferData<global::ClientAuthTransform> baseline)
        {
            return CalculateChangeMask(in snapshot, in baseline);
        }
    }

    [UpdateInGroup(typeof(CommandSendSystemGroup))]
    [BurstCompile]
    internal partial struct Assembly_CSharp_Generated_ClientAuthTransformClientAuthTransformInputBufferDataSendCommandSystem : ISystem
    {
        /// <summary>
        /// Holds the generic send logic and its query. It must be initialised in OnCreate before
        /// OnUpdate uses Query or InitJobData.
        /// </summary>
        private CommandSendSystem<Assembly_CSharp_Generated_ClientAuthTransformClientAuthTransformInputBufferDataSerializer, global::Unity.NetCode.InputBufferData<global::ClientAuthTransform>> m_CommandSend;

        [BurstCompile]
        public void OnCreate(ref SystemState state)
        {
            m_CommandSend.OnCreate(ref state);
        }

        [BurstCompile]
        public void OnUpdate(ref SystemState state)
        {
            // When ShouldRunCommandJob reports false, the update returns before any job data is
            // built or scheduled.
            if (!m_CommandSend.ShouldRunCommandJob(ref state)) return;
            var sendJob = new SendJob{ data = m_CommandSend.InitJobData(ref state) };
            // The job is chained on state.Dependency and the handle is stored back, so later
            // systems that touch the same data wait for the send to finish.
            state.Dependency = sendJob.Schedule(m_CommandSend.Query, state.Dependency);
        }

        [BurstCompile]
        struct SendJob : IJobChunk
        {
            public CommandSendSystem<Assembly_CSharp_Generated_ClientAuthTransformClientAuthTransformInputBufferDataSerializer, global::Unity.NetCode.InputBufferData<global::ClientAuthTransform>>.SendJobData data;
            /// <summary>
            /// useEnabledMask and chunkEnabledMask are ignored; each chunk is handed whole, with
            /// its index, to the shared job data.
            /// </summary>
            public void Execute(in ArchetypeChunk chunk, int unfilteredChunkIndex, bool useEnabledMask, in v128 chunkEnabledMask)
            {
                data.Execute(chunk, unfilteredChunkIndex);
            }
        }
    }

    [UpdateInGroup(typeof(CommandReceiveSystemGroup))]
    [BurstCompile]
    internal partial struct Assembly_CSharp_Generated_ClientAuthTransformClientAuthTransformInputBufferDataReceiveCommandSystem : ISystem
    {
        /// <summary>
        /// Holds the generic receive logic and its query. It is initialised in OnCreate before
        /// OnUpdate calls InitJobData or reads Query.
        /// </summary>
        private CommandReceiveSystem<Assembly_CSharp_Generated_ClientAuthTransformClientAuthTransformInputBufferDataSerializer, global::Unity.NetCode.InputBufferData<global::ClientAuthTransform>> m_CommandRecv;

        [BurstCompile]
        public void OnCreate(ref SystemState state)
        {
            m_CommandRecv.OnCreate(ref state);
        }

        [BurstCompile]
        public void OnUpdate(ref SystemState state)
        {
            // Unlike the send side there is no ShouldRun check, so a receive job is built and
            // scheduled on every update of this system.
            var recvJob = new ReceiveJob { data = m_CommandRecv.InitJobData(ref state) };
            // The handle is stored back in state.Dependency so that later systems wait for the
            // received commands to be written.
            state.Dependency = recvJob.Schedule(m_CommandRecv.Query, state.Dependency);
        }

        [BurstCompile]
        struct ReceiveJob : IJobChunk
        {
            public CommandReceiveSystem<Assembly_CSharp_Generated_ClientAuthTransformClientAuthTransformInputBufferDataSerializer, global::Unity.NetCode.InputBufferData<global::ClientAuthTransform>>.ReceiveJobData data;
            /// <summary>
            /// The enabled-mask arguments are ignored here as well; the whole chunk goes to the
            /// shared receive logic.
            /// </summary>
            public void Execute(in ArchetypeChunk chunk, int unfilteredChunkIndex, bool useEnabledMask, in v128 chunkEnabledMask)
            {
                data.Execute(chunk, unfilteredChunkIndex);
            }
        }
    }
}
