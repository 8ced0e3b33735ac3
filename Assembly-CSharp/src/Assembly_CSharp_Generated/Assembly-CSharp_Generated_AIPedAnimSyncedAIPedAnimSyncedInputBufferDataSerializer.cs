/*
 * Converts the two AIPedAnimSynced input flags to and from the network stream. The plain pair of
 * methods writes each flag as a full uint; the compressed pair writes a packed uint through the
 * given compression model. Writer and reader must use the same pair and the same order, isMove
 * then jumping, or each value lands in the wrong field.
 */
using Unity.Burst;
using Unity.Burst.Intrinsics;
using Unity.Entities;
using Unity.NetCode;
using Unity.Collections;
using Unity.Collections.LowLevel.Unsafe;
using Unity.Jobs;
using Unity.Mathematics;
using Unity.NetCode.LowLevel.Unsafe;

namespace Assembly_CSharp_Generated
{
    internal struct Assembly_CSharp_Generated_AIPedAnimSyncedAIPedAnimSyncedInputBufferDataSerializer : ICommandDataSerializer<InputBufferData<AIPedAnimSynced>>
    {
        public void Serialize(ref DataStreamWriter writer, in RpcSerializerState state, in InputBufferData<AIPedAnimSynced> data)
        {
            // true becomes 1 and false becomes 0, one uint per flag.
            writer.WriteUInt((uint)(data.InternalInput.isMove?1:0));
            writer.WriteUInt((uint)(data.InternalInput.jumping?1:0));
        }

        public void Deserialize(ref DataStreamReader reader, in RpcDeserializerState state, ref InputBufferData<AIPedAnimSynced> data)
        {
            // Any nonzero value reads as true.
            data.InternalInput.isMove = (reader.ReadUInt()==0)?false:true;
            data.InternalInput.jumping = (reader.ReadUInt()==0)?false:true;
        }

        /// <summary>
        /// The baseline is not read here; each flag is written as a packed 0 or 1.
        /// </summary>
        public void Serialize(ref DataStreamWriter writer, in RpcSerializerState state, in InputBufferData<AIPedAnimSynced> data, in InputBufferData<AIPedAnimSynced> baseline, StreamCompressionModel compressionModel)
        {
            writer.WritePackedUInt((uint)(data.InternalInput.isMove?1:0), compressionModel);
            writer.WritePackedUInt((uint)(data.InternalInput.jumping?1:0), compressionModel);
        }

        public void Deserialize(ref DataStreamReader reader, in RpcDeserializerState state, ref InputBufferData<AIPedAnimSynced> data, in InputBufferData<AIPedAnimSynced> baseline, StreamCompressionModel compressionModel)
        {
            data.InternalInput.isMove = (reader.ReadPackedUInt(compressionModel)==0)?false:true;
            data.InternalInput.jumping = (reader.ReadPackedUInt(compressionModel)==0)?false:true;
        }

        public uint CalculateChangeMask(in InputBufferData<AIPedAnimSynced> snapshot, in InputBufferData<AIPedAnimSynced> baseline)
        {
            // Both comparisons set the same bit. If isMove is equal and jumping has changed, the
            // result is 0|1 = 1. It is 0 only when both flags match the baseline.
            int changeMask = (snapshot.InternalInput.isMove != baseline.InternalInput.isMove)?1:0;
            changeMask |= (snapshot.InternalInput.jumping != baseline.InternalInput.jumping)?1:0;
            return (uint) changeMask;
        }

        public FixedString64Bytes ToFixedString()
        {
            return "AIPedAnimSynced";
        }
    }
}
