/*
 * Runs on the server: it creates a SpawnPoint singleton holding one spawn counter per team, then
 * answers each SpawnPointRequest RPC with that team's current counter, sent back to the requesting
 * connection. Handled request entities are tagged with TempDeleteRPC and destroyed on the next
 * update.
 */
using Unity.Entities;
using Unity.NetCode;
using Unity.Transforms;
using Unity.Mathematics;
using Unity.Collections;
using Unity.VisualScripting;


[WorldSystemFilter(WorldSystemFilterFlags.ServerSimulation)]
public partial struct ResponseSpawPoint : ISystem
{

	public void OnCreate(ref SystemState state)
	{
		EntityCommandBuffer entityCommandBuffer = new EntityCommandBuffer(Allocator.Temp);

		Entity entity = entityCommandBuffer.CreateEntity();
		SpawnPoint spawnPoint = new SpawnPoint();
		// With two teams, countSpawn starts as [0, 0], so only team 0 and team 1 are valid.
		spawnPoint.nbTeams = 2;

		for (int i = 0; i < spawnPoint.nbTeams; i++)
		{
			spawnPoint.countSpawn.Add(0);
		}

		entityCommandBuffer.AddComponent(entity, spawnPoint);

		state.RequireForUpdate<SpawnPoint>();
		state.RequireForUpdate<SpawnPointRequest>();
		state.RequireForUpdate<NetworkStreamInGame>();

		entityCommandBuffer.Playback(state.EntityManager);
		entityCommandBuffer.Dispose();
	}

	public void OnUpdate(ref SystemState state)
	{
		EntityCommandBuffer entityCommandBuffer = new EntityCommandBuffer(Allocator.Temp);

		// These entities were tagged in the previous update.
		foreach ((var tempDeleteRpc, var entity) in SystemAPI
					.Query<RefRO<TempDeleteRPC>>().WithEntityAccess())
		{
			entityCommandBuffer.DestroyEntity(entity);
		}

		foreach ((var receiveRpcRequest, var spawnPointRequest, var entity) in SystemAPI
					.Query<RefRO<ReceiveRpcCommandRequest>, RefRO<SpawnPointRequest>>()
					.WithAll<SpawnPointRequest>().WithNone<TempDeleteRPC>().WithEntityAccess())
		{

			SpawnPoint spawnPoint = SystemAPI.GetSingleton<SpawnPoint>();

			// A request with an out-of-range team gets no response, but it is still tagged for
			// deletion.
			if (spawnPointRequest.ValueRO.playerTeam < 0 ||
				spawnPointRequest.ValueRO.playerTeam >= spawnPoint.countSpawn.Length)
			{
				entityCommandBuffer.AddComponent(entity, new TempDeleteRPC());
				continue;
			}

			Entity responseEntity = entityCommandBuffer.CreateEntity();
			Entity sourceConnection = receiveRpcRequest.ValueRO.SourceConnection;

			entityCommandBuffer.AddComponent(responseEntity, new SpawnPointResponse
			{
				spawnPointId = spawnPoint.countSpawn[spawnPointRequest.ValueRO.playerTeam],
				responseId = sourceConnection
			});

			spawnPoint.countSpawn[spawnPointRequest.ValueRO.playerTeam]++;

			// The singleton is written back at once, so the next request in this loop reads the
			// new count.
			SystemAPI.SetSingleton(spawnPoint);

			entityCommandBuffer.AddComponent(responseEntity, new SendRpcCommandRequest
			{
				TargetConnection = sourceConnection
			});

			entityCommandBuffer.AddComponent(entity, new TempDeleteRPC());


		}

		entityCommandBuffer.Playback(state.EntityManager);
		entityCommandBuffer.Dispose();
	}
}
