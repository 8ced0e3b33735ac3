/*
 * Handles two kinds of incoming RPC on the client: shot results against players and hit notices
 * for peds. A player hit takes health off the hit entity's synced data and shows a blood screen
 * when that entity is the locally owned ghost. A ped hit plays a hit or headshot animation. Every
 * RPC entity is queued for destruction in a shared command buffer, which is played back once both
 * loops finish.
 */
using Unity.Collections;
using Unity.Entities;
using Unity.NetCode;
using Unity.Transforms;
using UnityEngine;

[WorldSystemFilter(WorldSystemFilterFlags.ClientSimulation)]
partial struct ShootClientSystem: ISystem
{
    public void OnCreate(ref SystemState state)
    {
        // The system does not update until the connection has entered the game.
        state.RequireForUpdate<NetworkStreamInGame>();
    }
    public void OnUpdate(ref SystemState state)
    {
        // Destroying entities directly would be a structural change during query iteration, so
        // destroys are queued here and applied after both loops.
        EntityCommandBuffer entityCommandBuffer = new EntityCommandBuffer(Allocator.Temp);
        foreach (var (request, entity) in SystemAPI.Query<UnifiedShootRPC>().WithAll<ReceiveRpcCommandRequest>().WithEntityAccess())
        {
            if(request.targetType == UnifiedShootTargetType.Player)
            {
                if(Game.Instance.entityManager.Exists(request.hitEntity))
                {
                    var syncedData= Game.Instance.entityManager.GetComponentData<PlayerSyncedData>(request.hitEntity);
                    // Each hit removes a fixed 10; for example, hp 10 drops to 0, which meets the
                    // <=0 check and sets the spectate network id.
                    syncedData.hp-=10;
                    if(syncedData.hp<=0)
                        syncedData.playerSpectateNetworkId = request.hitNetworkId;
        
                    // The blood screen shows only when the hit entity is owned by this client.
                    if(Game.Instance.entityManager.HasComponent<GhostOwnerIsLocal>(request.hitEntity))
                        BloodScreenEffect.Instance.ShowBloodStain();    
                    // The component data was read as a struct copy, so the changes take effect
                    // only once they are written back here.
                    Game.Instance.entityManager.SetComponentData(request.hitEntity,syncedData);
                }
            }
            // Queued whatever the target type or whether the hit entity still exists, so no
            // request is handled twice.
            entityCommandBuffer.DestroyEntity(entity);
        }
        
        foreach (var (request,entity) in SystemAPI.Query<PedShotedAnim>().WithAll<ReceiveRpcCommandRequest>().WithEntityAccess())
        {
            if(state.EntityManager.Exists(request.pedHited))
            {
                var animator = state.EntityManager.GetComponentData<AnimatorReference>(request.pedHited);
                // Passing true also finds the ped component on inactive parent objects.
                animator.Animator.GetComponentInParent<AIPedMonobehaviour>(true).Triggered();
                animator.Animator.SetTrigger(request.headshot ? "Headshoot" : "Hit");
            }
            entityCommandBuffer.DestroyEntity(entity);
        }

        entityCommandBuffer.Playback(state.EntityManager);
        entityCommandBuffer.Dispose();
    }
}
