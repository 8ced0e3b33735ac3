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
        var ra = commandBuffer.CreateEntity();

        commandBuffer.AddComponent(ra, new SoundRPC { eventSoundId = soundId });
        commandBuffer.AddComponent<SendRpcCommandRequest>(ra);

        commandBuffer.Playback(Game.Instance.entityManager);
        commandBuffer.Dispose();
        AkUnitySoundEngine.PostEvent(soundId, gameObject);
    }
}
