/*
 * Declares the data synchronized for players and AI peds: replicated components alongside input
 * components of the same shape, plus an input that wraps a LocalTransform.
 */
using Unity.Entities;
using Unity.Mathematics;
using Unity.NetCode;
using Unity.Transforms;

public struct ReplicatedPlayerSyncedData : IComponentData
{
    public float3 targetPos;
    public float3 targetRotation;
    public int stepSoundState;
    public int hp;
    public int teamId;
    public bool isMoving;
    public bool isRunning;
    public float blend;
    public float vertical;
    public float horizontal;
    public bool isCrouched;
    public bool Jump;
    public bool isSliding;
}

/// <summary>
/// Carries every field of ReplicatedPlayerSyncedData plus playerSpectateNetworkId. NetCode keeps
/// these per tick in an input buffer, which the PlayerSyncedData compare job scans for changes.
/// </summary>
public struct PlayerSyncedData : IInputComponentData
{
    public float3 targetPos;
    public float3 targetRotation;
    public int stepSoundState;
    public int hp;
    public int playerSpectateNetworkId;
    public int teamId;
    public bool isMoving;
    public bool isRunning;
    public float blend;
    public float vertical;
    public float horizontal;
    public bool isCrouched;
    public bool Jump;
    public bool isSliding;
}

public struct ReplicatedAIPedAnimSynced : IComponentData
{
    public bool isMove;
    public bool jumping;
}

public struct AIPedAnimSynced : IInputComponentData
{
    public bool isMove;
    public bool jumping;
}

public struct ClientAuthTransform : IInputComponentData
{
    public LocalTransform Transform;
}
