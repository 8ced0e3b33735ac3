/*
 * On client and thin-client worlds that are in game, finds the scene's PlayerSpawn, sends a spawn
 * point request RPC carrying the player's team, and writes the id from each response RPC into
 * PlayerSpawn. All entity changes go through a temporary command buffer that is played back at the
 * end of each update.
 */
using Unity.Collections;
using Unity.Entities;
using Unity.NetCode;

[WorldSystemFilter(WorldSystemFilterFlags.ClientSimulation | WorldSystemFilterFlags.ThinClientSimulation, WorldSystemFilterFlags.Default)]
public partial class RequestSpawPoint : SystemBase
{
    private PlayerSpawn playerSpawn;
    private bool requestSended = false;

    protected override void OnCreate()
    {
        RequireForUpdate<NetworkStreamInGame>();
    }

    protected override void OnUpdate()
    {
        var commandBuffer = new EntityCommandBuffer(Allocator.Temp);
        // The request is sent on a later update than the one that finds PlayerSpawn.
        if (playerSpawn == null)
        {
            playerSpawn = UnityEngine.Object.FindAnyObjectByType<PlayerSpawn>();
        }
        else
        {
            if (!requestSended)
            {
                var requestEntity = commandBuffer.CreateEntity();
                // Keeps one request per send cycle until the flag is cleared below.
                requestSended = true;
                commandBuffer.AddComponent<SpawnPointRequest>(requestEntity, new SpawnPointRequest()
                {
                    playerTeam = Game.Instance.playerTeam
                });
                commandBuffer.AddComponent(requestEntity, default(SendRpcCommandRequest));

            }

        }

        // Each response entity is destroyed once read, so the id is applied only once.
        foreach ((RefRO<ReceiveRpcCommandRequest> receiveRpc, RefRO<SpawnPointResponse> spawnPointResponse,
            Entity responseEntity) in SystemAPI.Query<RefRO<ReceiveRpcCommandRequest>,

            RefRO<SpawnPointResponse>>().WithEntityAccess())
            {
                playerSpawn.spawnNumber = spawnPointResponse.ValueRO.spawnPointId;
                commandBuffer.DestroyEntity(responseEntity);
            }
            // Clearing the flag makes the next update send a fresh request.
            if (Game.Instance.connectMainServ)
            {

                requestSended = false;            
            }

        commandBuffer.Playback(EntityManager);
        commandBuffer.Dispose();
    }
}
