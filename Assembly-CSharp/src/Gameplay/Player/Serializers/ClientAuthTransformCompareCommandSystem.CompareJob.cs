/*
 * Pairs each buffered input of every entity in the chunk with the entry one tick index lower and
 * stores the later tick in the map when the two differ.
 */
using Unity.Burst.Intrinsics;
using Unity.Entities;

namespace Assembly_CSharp_Generated
{
    internal partial struct Assembly_CSharp_Generated_ClientAuthTransformClientAuthTransformInputBufferDataCompareCommandSystem
    {
        private partial struct CompareJob
        {
            /// <summary>Adds every tick whose input differs from the input of the tick before.</summary>
            public void Execute(in ArchetypeChunk chunk, int unfilteredChunkIndex, bool useEnabledMask, in v128 chunkEnabledMask)
            {
                // Only the serializer's change-mask calculation is used, so a default instance
                // suffices.
                var serializer = default(Assembly_CSharp_Generated_ClientAuthTransformClientAuthTransformInputBufferDataSerializer);
                var inputBuffers = chunk.GetBufferAccessor(ref inputTypeHandle);
                for (int i = 0; i < inputBuffers.Length; ++i)
                {
                    var inputBuffer = inputBuffers[i];
                    foreach (var input in inputBuffer)
                    {
                        foreach (var previous in inputBuffer)
                        {
                            // For buffered ticks 9 and 10, tick 10 is stored when its mask against
                            // 9 is nonzero; 9 would need a tick 8 to be compared.
                            if (previous.Tick.TickIndexForValidTick + 1 == input.Tick.TickIndexForValidTick && serializer.CalculateChangeMask(input, previous) != 0)
                                map.TryAdd(input.Tick, input.Tick);
                        }
                    }
                }
            }
        }
    }
}
