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
        if (playerSpawn == null)
        {
            playerSpawn = UnityEngine.Object.FindAnyObjectByType<PlayerSpawn>();
        }
        else
        {
            if (!requestSended)
            {
                var reqComp = commandBuffer.CreateEntity();
                requestSended = true;
                commandBuffer.AddComponent<SpawnPointRequest>(reqComp, new SpawnPointRequest()
                {
                    playerTeam = Game.Instance.playerTeam
                });
                commandBuffer.AddComponent(reqComp, default(SendRpcCommandRequest));

            }

        }

        foreach ((RefRO<ReceiveRpcCommandRequest> spawPointResp, RefRO<SpawnPointResponse> spawPointRequest,
            Entity entRequest) in SystemAPI.Query<RefRO<ReceiveRpcCommandRequest>,

            RefRO<SpawnPointResponse>>().WithEntityAccess())
            {
                playerSpawn.spawnNumber = spawPointRequest.ValueRO.spawnPointId;
                commandBuffer.DestroyEntity(entRequest);
            }
            if (Game.Instance.connectMainServ)
            {

                requestSended = false;            
            }

        commandBuffer.Playback(EntityManager);
        commandBuffer.Dispose();
    }
}
