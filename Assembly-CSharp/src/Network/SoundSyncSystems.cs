/*
 * Relays sound events between clients over NetCode RPCs. The server consumes each incoming
 * SoundRPC and re-broadcasts it stamped with the network id of the connection that sent it.
 * Clients consume each received SoundRPC and post its Wwise event on the Game object, unless the
 * stamp equals their own network id, because the sender already played it locally.
 */
#region

using Unity.Collections;
using Unity.Entities;
using Unity.NetCode;

#endregion

[WorldSystemFilter(WorldSystemFilterFlags.ServerSimulation)]
internal partial struct SoundSyncSystem : ISystem
{
    public void OnCreate(ref SystemState state)
    {
        state.RequireForUpdate<SoundRPC>();
        state.RequireForUpdate<NetworkStreamInGame>();
    }

    public void OnUpdate(ref SystemState state)
    {
        // Entity creation and destruction are queued and played back after the loop, because
        // structural changes are not allowed while the query is being iterated.
        var commandBuffer = new EntityCommandBuffer(Allocator.Temp);
        int? originId = null;
        uint? originSound = null;
        foreach (var (command, request, entity) in SystemAPI.Query<RefRO<SoundRPC>, RefRO<ReceiveRpcCommandRequest>>().WithEntityAccess())
        {
            originSound = command.ValueRO.eventSoundId;
            // Read from the source connection entity so that clients can skip their own echoes.
            originId = state.EntityManager.GetComponentData<NetworkId>(request.ValueRO.SourceConnection).Value;
            commandBuffer.DestroyEntity(entity);

            if (originId != null && originSound != null)
            {
                var rpc = commandBuffer.CreateEntity();
                commandBuffer.AddComponent(rpc, new SoundRPC
                    { originNetworkId = (int)originId, eventSoundId = (uint)originSound });
                // With no TargetConnection set, the request goes to every connected client, the
                // sender included.
                commandBuffer.AddComponent<SendRpcCommandRequest>(rpc);
            }
        }


        commandBuffer.Playback(state.EntityManager);
        commandBuffer.Dispose();
    }
}



[WorldSystemFilter(WorldSystemFilterFlags.ClientSimulation)]
internal partial struct SoundReplicateClientSystem : ISystem
{
    public void OnCreate(ref SystemState state)
    {
        state.RequireForUpdate<SoundRPC>();
        state.RequireForUpdate<NetworkStreamInGame>();
    }

    public void OnUpdate(ref SystemState state)
    {
        var commandBuffer = new EntityCommandBuffer(Allocator.Temp);
        var localId = SystemAPI.GetSingleton<NetworkId>().Value;
        foreach (var (command, entity) in SystemAPI.Query<RefRO<SoundRPC>>().WithAll<ReceiveRpcCommandRequest>().WithEntityAccess())
        {
            if (command.ValueRO.originNetworkId != localId)
                AkUnitySoundEngine.PostEvent(command.ValueRO.eventSoundId, Game.Instance.gameObject);
            commandBuffer.DestroyEntity(entity);
        }

        commandBuffer.Playback(state.EntityManager);
        commandBuffer.Dispose();
    }
}
