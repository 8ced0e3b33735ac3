/*
 * Declares ECS components for spawning, ped type, AI health and flag state; AnimatorReference
 * alone is a class, so it can hold a managed Animator.
 */
using Unity.Collections;
using Unity.Entities;
using Unity.Mathematics;
using UnityEngine;

public struct SpawnPoint : IComponentData
{
    public int nbTeams;
    /// <summary>
    /// Stores its ints inline in 32 bytes, leaving room for at most seven.
    /// </summary>
    public FixedList32Bytes<int> countSpawn;
}

public struct TempDeleteRPC : IComponentData
{
}

public enum PedType
{
    PLAYER,
    AI
}

public struct Ped : IComponentData
{
    public PedType type;
}

public struct PlayerSpawner : IComponentData
{
    public Entity playerEmptyContainer;
}

public struct AISpawner : IComponentData
{
    public Entity aiEmptyContainer;
}

public struct AIPedSynced : IComponentData
{
    public int hp;
}

public struct FlagComponent : IComponentData
{
    public Entity owner;
    public bool isTake;
    public float3 position;
    public quaternion rotation;
}

public class AnimatorReference : IComponentData
{
    public Animator Animator;
}
