/*
 * Plays a sound locally and sends a SoundRPC for the server to relay to other clients, leaving
 * originNetworkId for the server to fill in.
 */
using AK.Wwise;
using Unity.Collections;
using Unity.Collections.LowLevel.Unsafe;
using Unity.Entities;
using Unity.Mathematics;
using Unity.NetCode;
using UnityEngine;


public static class StaticCallSounds
{
    public static void SyncSoundPlayer(GameObject gameObject, uint soundId)
    {
        var commandBuffer = new EntityCommandBuffer(Allocator.Temp);
        var rpc = commandBuffer.CreateEntity();

        commandBuffer.AddComponent(rpc, new SoundRPC { eventSoundId = soundId });
        commandBuffer.AddComponent<SendRpcCommandRequest>(rpc);

        // Played back at once, so the RPC entity exists before this returns.
        commandBuffer.Playback(Game.Instance.entityManager);
        commandBuffer.Dispose();
        AkUnitySoundEngine.PostEvent(soundId, gameObject);
    }
}
