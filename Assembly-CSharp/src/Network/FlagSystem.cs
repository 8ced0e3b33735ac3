/*
 * Runs on the server only. It keeps a single flag entity and settles take and drop requests that
 * clients send as FlagRPC. A take gives the flag to the player entity whose GhostOwner matches the
 * sender's NetworkId and sends a FlagOwnerRPC. A drop from the current holder sends a
 * FlagPositionRPC with the flag's last pose and clears the owner. While held, the flag's stored
 * pose follows the holder's LocalTransform. Entity creation and destruction go through a temporary
 * command buffer that is played back at the end of each update.
 */
using Unity.Collections;
using Unity.Entities;
using Unity.NetCode;
using Unity.Transforms;
using UnityEngine;

[WorldSystemFilter(WorldSystemFilterFlags.ServerSimulation)]
internal partial struct FlagSystem : ISystem
{
    float timeDrop;
    float timerDrop;

    public void OnCreate(ref SystemState state)
    {
        // Creates the one flag entity, starting unowned and not taken, so the singleton lookups in
        // OnUpdate can find it.
        var entityCommandBuffer = new EntityCommandBuffer(Allocator.Temp);
        var flag = entityCommandBuffer.CreateEntity();
        entityCommandBuffer.AddComponent(flag, new FlagComponent
        {
            owner = Entity.Null,
            isTake = false
        });
        entityCommandBuffer.Playback(state.EntityManager);
        entityCommandBuffer.Dispose();

        // Keeps OnUpdate from running until the flag entity exists after playback.
        state.RequireForUpdate<FlagComponent>();
    }

    public void OnUpdate(ref SystemState state)
    {
        if (SystemAPI.TryGetSingleton(out FlagComponent flaginfo))
        {
            var entityCommandBuffer = new EntityCommandBuffer(Allocator.Temp);
            var flagentity = SystemAPI.GetSingletonEntity<FlagComponent>();
            // Works on a local copy of the flag; changes only take effect through SetSingleton.
            var flag = state.EntityManager.GetComponentData<FlagComponent>(flagentity);
            foreach ((RefRO<FlagRPC> rpc, RefRO<ReceiveRpcCommandRequest> request, Entity entity) in SystemAPI.Query<RefRO<FlagRPC>,RefRO<ReceiveRpcCommandRequest>>().WithEntityAccess())
            {
                // Requests that match the current taken state change nothing, but their RPC entity
                // is still destroyed below.
                if (flag.isTake != rpc.ValueRO.isTaken)
                {
                    flag.isTake = rpc.ValueRO.isTaken;
                    if (flag.isTake)
                    {
                        var taken = entityCommandBuffer.CreateEntity();
                        foreach ((RefRO<GhostOwner> owner, Entity ownerEntity) in SystemAPI.Query<RefRO<GhostOwner>>().WithAll<PlayerSyncedData>().WithEntityAccess())
                        {
                            // The sender's id comes from the connection entity that the request
                            // arrived on.
                            var netId = state.EntityManager.GetComponentData<NetworkId>(request.ValueRO.SourceConnection).Value;
                            if (owner.ValueRO.NetworkId == netId)
                            {
                                flag.owner = ownerEntity;
                                entityCommandBuffer.AddComponent(taken,new FlagOwnerRPC{
                                    flagOwner = ownerEntity
                                });
                            }
                        }
                        entityCommandBuffer.AddComponent(taken, new SendRpcCommandRequest());
                    }
                    else
                    {
                        var requestId = state.EntityManager.GetComponentData<NetworkId>(request.ValueRO.SourceConnection);
                        // A drop is accepted only when the sender's NetworkId equals the
                        // GhostOwner id of the holder.
                        var ownerId = state.EntityManager.GetComponentData<GhostOwner>(flag.owner);
                        if (requestId.Value == ownerId.NetworkId)
                        {
                            var drop = entityCommandBuffer.CreateEntity();
                            entityCommandBuffer.AddComponent(drop, new FlagPositionRPC
                            {
                                position = flag.position,
                                rotation = flag.rotation
                            });
                            entityCommandBuffer.AddComponent(drop, new SendRpcCommandRequest());
                            flag.owner = Entity.Null;
                        }
                        else
                        {
                            // Rejects the drop and sets the state back to taken, so the holder
                            // keeps the flag.
                            flag.isTake = !rpc.ValueRO.isTaken;
                        }
                    }
                }
                SystemAPI.SetSingleton(flag);
                // Destroying the request entity consumes the RPC so it is not handled again on the
                // next update.
                entityCommandBuffer.DestroyEntity(entity);
            }
            // While the flag is held, its pose copies the holder's position and rotation every
            // update.
            if (flag.owner != Entity.Null && flag.isTake)
            {
                var ownerTransform = state.EntityManager.GetComponentData<LocalTransform>(flag.owner);
                flag.position = ownerTransform.Position;
                flag.rotation = ownerTransform.Rotation;
                SystemAPI.SetSingleton(flag);
            }
            // Playback happens after the queries end, so the new RPC entities are created only
            // then.
            entityCommandBuffer.Playback(state.EntityManager);
            entityCommandBuffer.Dispose();
        }        
    }
}
