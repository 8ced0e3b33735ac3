/*
 * Supplies the input-event hooks for AIPedAnimSynced. DecrementEvents and IncrementEvents both
 * have empty bodies, so the input is left exactly as it was passed in.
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
    internal struct Assembly_CSharp_Generated_AIPedAnimSyncedEventHelper : IInputEventHelper<AIPedAnimSynced>
    {
        public void DecrementEvents(ref AIPedAnimSynced input, in AIPedAnimSynced prevInput)
        {
            
        }
        
        public void IncrementEvents(ref AIPedAnimSynced input, in AIPedAnimSynced lastInput)
        {
            
        }
    }
}
