using Unity.Entities;
using Unity.Burst;
using UnityEngine;
using Unity.NetCode;
using Unity.Collections;
using Unity.Transforms;

///HandleUnifiedShootRPCSystem
/// - Recibe en el servidor el RPC unificado de disparo y lo reparte a los clientes:
///     1. SpawnOtherPlayerBullet para todos los clientes menos el shooter
///     2. Efectos de impacto para todos los clientes:
///          SpawnBloodFx si el objetivo es un jugador o un zombie,
///          SpawnBulletHole + SpawnBulletImpact si el objetivo es el mundo
///     3. Jugador alcanzado: recibe una copia del RPC
///        Zombie alcanzado: pierde vida (50 con headshot, 25 sin él), se destruye al llegar a 0
///        y se envía PedShotedAnim a todos los clientes
[WorldSystemFilter(WorldSystemFilterFlags.ServerSimulation)]
internal partial struct HandleUnifiedShootRPCSystem : ISystem
{
    /// <summary>
    /// Every structural change is queued in the buffer and played back after the loop, because
    /// entities cannot be created or destroyed while SystemAPI.Query is iterating.
    /// </summary>
    public void OnUpdate(ref SystemState state)
    {
        var ecb = new EntityCommandBuffer(Allocator.Temp);

        foreach (var (rpc, reqSrc, entity) in
            SystemAPI.Query<RefRO<UnifiedShootRPC>, RefRO<ReceiveRpcCommandRequest>>().WithEntityAccess())
        {
            UnifiedShootRPC data = rpc.ValueRO;

            // ===== 1. BROADCAST (todos los clientes conectados menos el shooter) =====
            // — DISPARO DE OTROS JUGADORES (SpawnOtherPlayerBullet) —
            foreach (var (otherNetId, otherEntity) in
                SystemAPI.Query<RefRO<NetworkId>>().WithEntityAccess())
            {
                // The shooter is identified by the NetworkId in the payload, not by the connection
                // the RPC arrived on.
                if (otherNetId.ValueRO.Value == data.shooterNetworkId)
                    continue;

                Entity bcast = ecb.CreateEntity();

                ecb.AddComponent(bcast, new SpawnOtherPlayerBullet
                {
                    origin = data.origin,
                    direction = data.direction,
                    playerShooter = data.shooterEntity
                });

                // An explicit TargetConnection sends this copy to that one connection only.
                ecb.AddComponent(bcast, new SendRpcCommandRequest
                {
                    TargetConnection = otherEntity
                });
            }

            #region ==== UI EFFECTS ================
            // ===== 2. UI EFFECTS (targeted) =====
            // Efectos de impacto (sangre o agujero de bala) para cada cliente conectado.
            if (data.targetType == UnifiedShootTargetType.Player || data.targetType == UnifiedShootTargetType.Zombie)
            {
                // Every connection, including the shooter's, gets its own effect RPC.
                foreach (var (_, connectionEntity) in SystemAPI.Query<RefRO<NetworkId>>().WithEntityAccess())
                {
                    Entity bloodFxRpc = ecb.CreateEntity();
                    ecb.AddComponent(bloodFxRpc, new SpawnBloodFx
                    {
                        position = data.hitPosition,
                        shootOriginPosition = data.origin
                    });
                    ecb.AddComponent(bloodFxRpc, new SendRpcCommandRequest
                    {
                        TargetConnection = connectionEntity
                    });                    
                }
            }
            else // World
            {
                foreach (var (_, connectionEntity) in SystemAPI.Query<RefRO<NetworkId>>().WithEntityAccess())
                {
                    Entity impactRpc = ecb.CreateEntity();

                    ecb.AddComponent(impactRpc, new SpawnBulletHole
                    {
                        position = data.hitPosition,
                        shootOriginPosition = data.origin
                    });

                    ecb.AddComponent(impactRpc, new SpawnBulletImpact
                    {
                        position = data.hitPosition,
                        shootOriginPosition = data.origin
                    });

                    ecb.AddComponent(impactRpc, new SendRpcCommandRequest
                    {
                        TargetConnection = connectionEntity
                    });
                }
            }
            #endregion

            #region ====== HIT TARGET =============
            // ===== 3. HIT TARGET =====
            // Jugador alcanzado: recibe su propia copia del RPC.
            // Zombie alcanzado: se le aplica el daño y se avisa a todos los clientes.
            if (data.targetType == UnifiedShootTargetType.Player)
            {
                // Stays Entity.Null when no connection has hitNetworkId. In that case no copy is
                // sent.
                Entity hitConnection = Entity.Null;
                foreach (var (hitNetId, connectionEntity) in
                    SystemAPI.Query<RefRO<NetworkId>>().WithEntityAccess())
                {
                    if (hitNetId.ValueRO.Value == data.hitNetworkId)
                    {
                        hitConnection = connectionEntity;
                        break;
                    }         
                }   
                if (hitConnection != Entity.Null)
                {
                    // Crear copia del RPC directamente hacia el jugador alcanzado
                    Entity copy = ecb.CreateEntity();
                    // The copy keeps every field, including targetType Player, which the client
                    // side checks before applying damage.
                    ecb.AddComponent(copy, data);
                    ecb.AddComponent(copy, new SendRpcCommandRequest
                    {
                        TargetConnection = hitConnection
                    });
                }
            }
            else if (data.targetType == UnifiedShootTargetType.Zombie)
            {
                // hp is written immediately, but destruction is deferred to playback. A second
                // shot on the same zombie in the same frame therefore sees hp <= 0 and is skipped,
                // so the entity is not destroyed twice.
                if (state.EntityManager.Exists(data.hitEntity) && state.EntityManager.GetComponentData<AIPedSynced>(data.hitEntity).hp > 0)
                {
                    var animRpc = ecb.CreateEntity();

                    var aiPedSynced = state.EntityManager.GetComponentData<AIPedSynced>(data.hitEntity);
                    // For example, a zombie at 60 hp drops to 10 after a headshot and to 35 after
                    // a body shot.
                    aiPedSynced.hp -= rpc.ValueRO.headshot ? 50 : 25;
                    state.EntityManager.SetComponentData(data.hitEntity, aiPedSynced);
                    if (aiPedSynced.hp <= 0) 
                        ecb.DestroyEntity(data.hitEntity);

                    ecb.AddComponent(animRpc, new PedShotedAnim() { 
                        headshot = data.headshot,
                        pedHited = data.hitEntity});
                    // No TargetConnection is set, so every client gets the hit animation.
                    ecb.AddComponent(animRpc, new SendRpcCommandRequest());
                }
            }

            #endregion

            // The incoming RPC entity is destroyed whatever the target type, so each shot is
            // handled only once.
            ecb.DestroyEntity(entity);
        }

        ecb.Playback(state.EntityManager);
        ecb.Dispose();
    }
}
