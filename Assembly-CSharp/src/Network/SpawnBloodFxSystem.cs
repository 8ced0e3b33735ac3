/*
 * Spawns blood particles and a blood decal on the client for each received blood RPC. Both are
 * oriented along the shot direction from the shot origin to the hit point, and the RPC entities
 * are destroyed through a command buffer played back after the loop.
 */
using Unity.Collections;
using Unity.Entities;
using Unity.Mathematics;
using Unity.NetCode;
using Unity.Transforms;
using UnityEngine;

[WorldSystemFilter(WorldSystemFilterFlags.ClientSimulation)]
internal partial struct SpawnBloodFxSystem : ISystem
{
    public void OnCreate(ref SystemState state)
    {
        state.RequireForUpdate<NetworkStreamInGame>();
    }

    public void OnUpdate(ref SystemState state)
    {
        EntityCommandBuffer entityCommandBuffer = new EntityCommandBuffer(Allocator.Temp);

        foreach (var (spawnBloodFx, entity) in SystemAPI.Query<SpawnBloodFx>().WithAll<ReceiveRpcCommandRequest>().WithEntityAccess())
        {
            // Unit vector from shooter to hit point; for example, origin (0,0,0) and position
            // (0,0,2) give (0,0,1).
            var shootDir = math.normalize(spawnBloodFx.position - spawnBloodFx.shootOriginPosition);
            var rotation = Quaternion.LookRotation(shootDir);
            // Extra fixed rotation that only the decal uses.
            var quatFix = Quaternion.Euler(50, 0, -90);
            if (Game.Instance != null && Game.Instance.bloodPrefab != null) Object.Instantiate(Game.Instance.bloodPrefab, spawnBloodFx.position, rotation);
            // The decal is placed one unit past the hit point along the shot.
            if (Game.Instance != null && Game.Instance.bloodDecalePrefab != null) Object.Instantiate(Game.Instance.bloodDecalePrefab, spawnBloodFx.position + shootDir, rotation * quatFix);
            // Queued even when the prefabs or Game.Instance are missing, so each RPC is consumed
            // once.
            entityCommandBuffer.DestroyEntity(entity);
        }
        entityCommandBuffer.Playback(state.EntityManager);
        entityCommandBuffer.Dispose();
    }
}
