/*
 * Declares the payload structs for the game's RPC messages: in-game and spawn-point requests, ped
 * creation, hits and shots, effects, sounds, flag updates and the winning team. Each implements
 * IRpcCommand and holds only data, with Entity fields naming entities rather than carrying their
 * data.
 */
using Unity.Entities;
using Unity.Mathematics;
using Unity.NetCode;

/// <summary>
/// Carries no fields; sending it is itself the request.
/// </summary>
public struct InGameStateRequest : IRpcCommand
{
}

public struct SpawnPointRequest : IRpcCommand
{
    public int playerTeam;
}

public struct SpawnPointResponse : IRpcCommand
{
    public int spawnPointId;
    public Entity responseId;
}

public struct PedCreationRequest : IRpcCommand
{
    /// <summary>
    /// Uses the PedType enum from the gameplay components, so a request chooses between a player
    /// and an AI ped.
    /// </summary>
    public PedType pedType;
    public float3 position;
    public quaternion rotation;
}

public struct AIPedHitRPC : IRpcCommand
{
    public int playerNetworkId;
    public int damage;
}

public enum UnifiedShootTargetType
{
    Player,
    Zombie,
    World
}

/// <summary>
/// Groups shooter, ray, hit point and target kind for one shot in a single message.
/// </summary>
public struct UnifiedShootRPC : IRpcCommand
{
    public int shooterNetworkId;
    public Entity shooterEntity;
    public float3 origin;
    public float3 direction;
    public float3 hitPosition;
    public UnifiedShootTargetType targetType;
    public int hitNetworkId;
    public Entity hitEntity;
    public bool headshot;
}

public struct SpawnOtherPlayerBullet : IRpcCommand
{
    public float3 origin;
    public float3 direction;
    public Entity playerShooter;
}

public struct SpawnBloodFx : IRpcCommand
{
    public float3 position;
    public float3 shootOriginPosition;
}

public struct SpawnBulletHole : IRpcCommand
{
    public float3 position;
    public float3 shootOriginPosition;
}

public struct SpawnBulletImpact : IRpcCommand
{
    public float3 position;
    public float3 shootOriginPosition;
}

public struct PedShotedAnim : IRpcCommand
{
    public bool headshot;
    public Entity pedHited;
}

public struct SoundRPC : IRpcCommand
{
    public int originNetworkId;
    public uint eventSoundId;
}

public struct FlagRPC : IRpcCommand
{
    public bool isTaken;
}

public struct FlagOwnerRPC : IRpcCommand
{
    public Entity flagOwner;
}

public struct FlagPositionRPC : IRpcCommand
{
    public float3 position;
    public quaternion rotation;
}

public struct WinInfo : IRpcCommand
{
    public int teamWinId;
}
