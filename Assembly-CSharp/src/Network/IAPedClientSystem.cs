/*
 * On the client, takes each received AIPedHitRPC and subtracts its damage from the hp of every
 * locally owned PlayerSyncedData, showing the blood stain effect for each. The request entity is
 * destroyed through a temporary command buffer that is played back at the end of the update.
 */
using Unity.Burst;
using Unity.Collections;
using Unity.Entities;
using Unity.NetCode;
using Unity.Transforms;
using UnityEngine;
[WorldSystemFilter(WorldSystemFilterFlags.ClientSimulation | WorldSystemFilterFlags.ThinClientSimulation)]
partial struct IAPedClientSystem : ISystem
{
    public void OnCreate(ref SystemState state)
    {
        // Updates are skipped until the connection has entered the game.
        state.RequireForUpdate<NetworkStreamInGame>();
    }

    public void OnUpdate(ref SystemState state)
    {
        EntityCommandBuffer ecb = new EntityCommandBuffer(Allocator.Temp);

        foreach ((RefRO<AIPedHitRPC> hitRpc, Entity reqEntity)
            in SystemAPI.Query<RefRO<AIPedHitRPC>>().WithAll<ReceiveRpcCommandRequest>().WithEntityAccess())
        {

            foreach (var syncedData in
                SystemAPI.Query<RefRW<PlayerSyncedData>>().WithAll<GhostOwnerIsLocal>())
            {
                syncedData.ValueRW.hp -= hitRpc.ValueRO.damage;
                BloodScreenEffect.Instance.ShowBloodStain();

            }
            // The request is destroyed even when no local player matched, so each hit is applied
            // at most once.
            ecb.DestroyEntity(reqEntity);
        }
        ecb.Playback(state.EntityManager);
        ecb.Dispose();
    }
}
