/*
 * On the server, passes each received AIPedHitRPC on to the client whose connection NetworkId
 * equals the RPC's playerNetworkId. It does this by creating a new entity with the same hit data
 * and a SendRpcCommandRequest aimed at that connection. The received request is destroyed
 * afterwards.
 */
using Unity.Burst;
using Unity.Collections;
using Unity.Entities;
using Unity.NetCode;
using Unity.Transforms;
using UnityEngine;

[WorldSystemFilter(WorldSystemFilterFlags.ServerSimulation)]
partial struct IAPedSystem : ISystem
{
    public void OnUpdate(ref SystemState state)
    {
        EntityCommandBuffer ecb = new EntityCommandBuffer(Allocator.Temp);

        foreach ((RefRO<AIPedHitRPC> hitRpc, Entity reqEntity)
            in SystemAPI.Query<RefRO<AIPedHitRPC>>().WithAll<ReceiveRpcCommandRequest>().WithEntityAccess())
        {
            var rpcEntity = ecb.CreateEntity();
            var targetEntity = Entity.Null;

            // Scans the connection entities in order, and the first match ends the search. If no
            // id matches, targetEntity stays Entity.Null and nothing is sent.
            foreach ((RefRO<NetworkId> networkId, Entity playerEntity) in SystemAPI.Query<RefRO<NetworkId>>().WithEntityAccess())
            { 
                if (networkId.ValueRO.Value == hitRpc.ValueRO.playerNetworkId)
                {
                    targetEntity = playerEntity;
                    break;
                }
            }

            if(targetEntity != Entity.Null)
            {
                ecb.AddComponent(rpcEntity, hitRpc.ValueRO);
                // TargetConnection limits delivery to that one client instead of broadcasting.
                ecb.AddComponent(rpcEntity, new SendRpcCommandRequest { TargetConnection = targetEntity });
                Debug.Log("Send rpc attack from serv");
            }

            ecb.DestroyEntity(reqEntity);
        }

        ecb.Playback(state.EntityManager);
        ecb.Dispose();
    }
}
