/*
 * Marks a client connection as in game on the server when it sends an in-game state request. Each
 * received request RPC adds NetworkStreamInGame to its source connection and is then destroyed.
 * All changes are recorded in a command buffer and applied after the loop.
 */
using Unity.Burst;
using Unity.Collections;
using Unity.Entities;
using Unity.NetCode;
using UnityEngine;

/// <summary>
/// Only on server
/// </summary>
[BurstCompile]
[WorldSystemFilter(WorldSystemFilterFlags.ServerSimulation)]
public partial struct InGameStateServerSystem : ISystem
{
    [BurstCompile]
    public void OnCreate(ref SystemState state)
    {
        state.RequireForUpdate<InGameStateRequest>();
    }
    
    [BurstCompile]
    public void OnUpdate(ref SystemState state)
    {
        // Structural changes cannot be made while the query is being iterated, so they are
        // recorded here and applied in one pass at the end.
        var ecb = new EntityCommandBuffer(Allocator.Temp);

        
        // Get all requests in the buffer
        foreach (var (request, inGameStateRequest, requestEntity) in SystemAPI.Query<RefRO<ReceiveRpcCommandRequest>, RefRO<InGameStateRequest>>().WithEntityAccess())
        {
            var networkId = SystemAPI.GetComponent<NetworkId>(request.ValueRO.SourceConnection);
            var connectionEntity = request.ValueRO.SourceConnection;
        
            // Add the netcode component "NetworkInGame" to go IN game
            ecb.AddComponent(connectionEntity, new NetworkStreamInGame());
            Debug.Log($"[InGameStateServerSystem::OnUpdate] - New player has joined IG state");   
            
            ecb.DestroyEntity(requestEntity);
        }
        
        ecb.Playback(state.EntityManager);
        ecb.Dispose();
    }
}
