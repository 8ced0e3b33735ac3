/*
 * Serializes the StartStreamingSceneGhosts RPC as a single 8-byte SceneHash, written and read in
 * the same order. Execution is handed to RpcExecutor.ExecuteCreateRequestComponent, typed with
 * this serializer and the command. The function pointer for that call is created once and returned
 * by CompileExecute.
 */
namespace Unity_NetCode_Generated_Unity_NetCode
{
    using Unity.NetCode;
    using Unity.Entities;
    using Unity.Mathematics;
    using Unity.Burst;
    using Unity.Collections;
    using Unity.Collections.LowLevel.Unsafe;

    [BurstCompile]
    internal struct Unity_NetCode_Generated_Unity_NetCode_StartStreamingSceneGhostsSerializer : IComponentData, IQueryTypeParameter, IRpcCommandSerializer<StartStreamingSceneGhosts>
    {
        /// <summary>
        /// The payload is exactly one ulong, so Deserialize must read exactly one ulong to stay
        /// aligned with the stream.
        /// </summary>
        public void Serialize(ref DataStreamWriter writer, in RpcSerializerState state, in StartStreamingSceneGhosts data)
        {
            writer.WriteULong(data.SceneHash);
        }

        public void Deserialize(ref DataStreamReader reader, in RpcDeserializerState state, ref StartStreamingSceneGhosts data)
        {
            data.SceneHash = reader.ReadULong();
        }

        [BurstCompile(DisableDirectCall = true)]
        [AOT.MonoPInvokeCallback(typeof(RpcExecutor.ExecuteDelegate))]
        private static void InvokeExecute(ref RpcExecutor.Parameters parameters)
        {
            // Hands the RPC parameters to RpcExecutor, typed with this serializer and the command
            // type.
            RpcExecutor.ExecuteCreateRequestComponent<Unity_NetCode_Generated_Unity_NetCode_StartStreamingSceneGhostsSerializer, StartStreamingSceneGhosts>(ref parameters);
        }

        /// <summary>
        /// Created once in a static readonly field, so every CompileExecute call returns the same
        /// pointer.
        /// </summary>
        static readonly PortableFunctionPointer<RpcExecutor.ExecuteDelegate> InvokeExecuteFunctionPointer =
            new PortableFunctionPointer<RpcExecutor.ExecuteDelegate>(InvokeExecute);
        public PortableFunctionPointer<RpcExecutor.ExecuteDelegate> CompileExecute()
        {
            return InvokeExecuteFunctionPointer;
        }

        /// <summary>
        /// Explicit interface members forward to the public methods above with the same arguments.
        /// </summary>
        void IRpcCommandSerializer<StartStreamingSceneGhosts>.Serialize(ref DataStreamWriter writer, in RpcSerializerState state, in StartStreamingSceneGhosts data)
        {
            Serialize(ref writer, in state, in data);
        }

        void IRpcCommandSerializer<StartStreamingSceneGhosts>.Deserialize(ref DataStreamReader reader, in RpcDeserializerState state, ref StartStreamingSceneGhosts data)
        {
            Deserialize(ref reader, in state, ref data);
        }
    }
}
