/*
 * Turns each received ped creation RPC on the server into a spawned ghost entity. The request's
 * pedType picks the player or AI empty container prefab from the spawner singletons. The instance
 * gets its type, the sender's NetworkId as owner, and the requested position and rotation, and it
 * is appended to the sending connection's LinkedEntityGroup. Requests are destroyed whether or not
 * they spawned anything, and all changes go through a command buffer that is played back after the
 * loop.
 */
using Unity.Burst;
using Unity.Collections;
using Unity.Entities;
using Unity.NetCode;
using Unity.Transforms;
using UnityEngine;

/// <summary>
/// Only on server
/// </summary>
[BurstCompile]
[WorldSystemFilter(WorldSystemFilterFlags.ServerSimulation)]
partial struct PedCreationRequestServerSystem : ISystem
{
    private ComponentLookup<NetworkId> networkIdFromEntity;

    [BurstCompile]
    public void OnCreate(ref SystemState state)
    {
        // The system only updates when both spawner singletons and at least one request exist, so
        // the GetSingleton calls in OnUpdate have something to return.
        state.RequireForUpdate<AISpawner>();
        state.RequireForUpdate<PlayerSpawner>();
        state.RequireForUpdate<PedCreationRequest>();
        // Created once as read-only; it is refreshed with Update in OnUpdate before it is indexed.
        networkIdFromEntity = state.GetComponentLookup<NetworkId>(true);
    }
    
    [BurstCompile]
    public void OnUpdate(ref SystemState state)
    {
        var entityManager = state.EntityManager;
        var ecb = new EntityCommandBuffer(Allocator.Temp);
    
        var playerSpawner = SystemAPI.GetSingleton<PlayerSpawner>();
        var aiSpawner = SystemAPI.GetSingleton<AISpawner>();

        // Refreshes the lookup so it reflects this frame's components before connections are read
        // from it.
        networkIdFromEntity.Update(ref state);
        // Get all requests in the buffer
        foreach (var (request, receiveRpcCommandRequest, entity) in SystemAPI.Query<RefRO<PedCreationRequest>, RefRO<ReceiveRpcCommandRequest>>().WithEntityAccess())
        {
            var networkId = networkIdFromEntity[receiveRpcCommandRequest.ValueRO.SourceConnection];

            var connectionEntity = receiveRpcCommandRequest.ValueRO.SourceConnection;
            // Create the player using the player prefab
            var containerEntity = Entity.Null;
            var pedType = request.ValueRO.pedType;
            switch (pedType)
            {
                case PedType.PLAYER:
                    containerEntity = playerSpawner.playerEmptyContainer;
                    break;
                
                case PedType.AI:
                    containerEntity = aiSpawner.aiEmptyContainer;
                    break;
                
                // Unknown ped types are logged and their request is still destroyed, so it is not
                // picked up again next frame.
                default:
                    Debug.LogError($"[PedCreationRequestServerSystem] Bad pedType request, look your switch / enum");
                    ecb.DestroyEntity(entity);
                    continue;
            }
            
            // Create new Pedestrian
            var containerInstance = ecb.Instantiate(containerEntity);
         
            ecb.SetComponent(containerInstance, new Ped()
            {
                type = pedType
            });
            
             // The sending connection's NetworkId becomes the ghost owner, tying the new ped to
             // that client.
             ecb.SetComponent(containerInstance, new GhostOwner()
            {
                NetworkId = networkId.Value
            });
            ecb.SetComponent(containerInstance, new PredictedGhost());

            ecb.SetComponent(containerInstance, new ClientAuthTransform()
            {
                Transform = LocalTransform.FromPosition(request.ValueRO.position)
            });

            
            
            ecb.SetComponent(containerInstance, new LocalTransform
            {
                Position = request.ValueRO.position,
                Rotation = request.ValueRO.rotation,
                Scale = 1f
            });
    
            // Add the player to the linked entity group to make sure it is destroyed
            // on disconnect.
            ecb.AppendToBuffer(connectionEntity, new LinkedEntityGroup { Value = containerInstance });

            // Finally destroy the request entity
            ecb.DestroyEntity(entity);
        }
        
        ecb.Playback(entityManager);
    }
}
