/*
 * Checks the ghost component serializers that the registration systems put into a booted server
 * world. The first test counts and orders what registration produced and shows the systems switch
 * off after one tick. It then reruns them in a plain world, whose states come without function
 * pointers. Each other test takes one serializer through the Ghost harness. A send against a
 * baseline that differs in chosen fields checks the change-mask bits and that the snapshot reads
 * back as the component. The other checks are a send against a predicted baseline and a restore
 * from a backup.
 */
using System;
using System.Linq;
using System.Reflection;
using Assembly_CSharp_Generated;
using Unity.Collections;
using Unity.Entities;
using Unity.Mathematics;
using Unity.NetCode;
using Unity.NetCode.LowLevel.Unsafe;
using Unity.Transforms;
using Unity_NetCode_Generated_Unity_NetCode;
using Unity_NetCode_Generated_Unity_Transforms;
using Xunit;

public class GhostSerializerTests
{
    /// <summary>
    /// These are the two generated registration systems, one from the game's assembly and one for
    /// the NetCode package's own components.
    /// </summary>
    private static readonly Type[] RegistrationSystems =
    {
        typeof(Assembly_CSharp.Generated.GhostComponentSerializerRegistrationSystem),
        typeof(Unity.NetCode.Generated.GhostComponentSerializerRegistrationSystem),
    };

    [Fact]
    public void RegistrationFillsTheCollectionWithPointersOnlyInGameWorlds()
    {
        using (var host = new Host())
        {
            var collection = Host.All<GhostComponentSerializerCollectionData>(host.Server).Single();
            // The 3 game serializers come first. The other 8 are AutoCommandTarget,
            // PrespawnSceneLoaded and the 6 LocalTransform variants, each selected by one test
            // below.
            Assert.Equal(9 + 8, collection.SerializationStrategies.Count);
            Assert.Equal(new[] { typeof(ReplicatedPlayerSyncedData), typeof(ReplicatedAIPedAnimSynced), typeof(Ped) },
                collection.Serializers.Take(3).Select(s => s.ComponentType.GetManagedType()));
            Assert.Equal(8, collection.Serializers.Skip(3).Count());
            Assert.All(collection.Serializers, s => Assert.NotNull(s.CopyToSnapshot.Ptr));
            // Each input component maps to its InputBufferData buffer, with three such entries in
            // all.
            Assert.Equal(ComponentType.ReadWrite<InputBufferData<PlayerSyncedData>>(), collection.InputComponentBufferMap[ComponentType.ReadWrite<PlayerSyncedData>()]);
            Assert.Equal(3, collection.InputComponentBufferMap.Count);
            host.Tick();
            // Registration runs once: after one tick both systems are disabled.
            Assert.All(RegistrationSystems, system => Assert.False(SystemState(host.Server, system).Enabled));
        }

        // A world that is no game world (an editor or baking world) gets states without pointers.
        var initialized = RegistrationSystems.SelectMany(system => system.Assembly.GetTypes())
            .Select(type => type.GetField("s_StateInitialized", BindingFlags.Static | BindingFlags.NonPublic)).Where(field => field != null).ToList();
        // There is one static flag per serializer state, 11 across both assemblies; clearing them
        // makes the registration systems build their states again in the new world.
        Assert.Equal(11, initialized.Count);
        initialized.ForEach(field => field.SetValue(null, false));
        try
        {
            var world = new World("EditorWorld");
            world.EntityManager.AddComponentData(world.EntityManager.CreateEntity(), new GhostComponentSerializerCollectionData
            {
                SerializationStrategies = new(), Serializers = new(), InputComponentBufferMap = new(),
            });
            world.CreateSystems(RegistrationSystems);
            var states = Host.All<GhostComponentSerializerCollectionData>(world).Single().Serializers;
            // Even without pointers, the plain world still gets all 11 states.
            Assert.Equal(11, states.Count);
            Assert.All(states, s => Assert.Null(s.CopyToSnapshot.Ptr));
        }
        finally
        {
            // The flags are cleared again whether or not the asserts passed, so this world's run
            // does not carry into later tests.
            initialized.ForEach(field => field.SetValue(null, false));
        }
    }

    /// <summary>
    /// GetExistingSystemState is generic in the system type, which is only known at run time here,
    /// so it is called through reflection on world.Unmanaged.
    /// </summary>
    private static SystemState SystemState(World world, Type system) =>
        (SystemState)typeof(WorldUnmanaged).GetMethod(nameof(WorldUnmanaged.GetExistingSystemState)).MakeGenericMethod(system).Invoke(world.Unmanaged, null);

    [Fact]
    public void ReplicatedPlayerSyncedData()
    {
        var ghost = new Ghost<ReplicatedPlayerSyncedData>(838833676633316444);
        var data = new ReplicatedPlayerSyncedData
        {
            targetPos = new float3(1.5f, 2, 3), targetRotation = new float3(0, 90, 0), stepSoundState = 2, hp = 80, teamId = 1,
            isMoving = true, blend = 0.5f, vertical = 1, horizontal = -1, isCrouched = true, isSliding = true,
        };
        var baseline = data;
        baseline.hp = 100;
        // Only hp differs from the baseline, so change-mask bit 3 is the only bit set.
        var (received, changeMask) = ghost.Send(data, ghost.Snapshot(baseline));
        Assert.Equal(1u << 3, changeMask);
        Assert.Equal(data, ghost.Read(received));
        // The baselines step hp 90, 95, 100, a steady step of 5 for the predictor to use, and the
        // received snapshot must still read back as hp 80 exactly.
        Assert.Equal(data, ghost.Read(ghost.SendPredicted<Assembly_CSharp_Generated_ReplicatedPlayerSyncedDataGhostComponentSerializer>(
            ghost.Snapshot(data), ghost.Snapshot(baseline with { hp = 90 }), ghost.Snapshot(baseline with { hp = 95 }), ghost.Snapshot(baseline))));
        // Restore writes the backup's values over the component.
        Assert.Equal(baseline, ghost.Restore(data, baseline));
    }

    [Fact]
    public void ReplicatedAIPedAnimSynced()
    {
        var ghost = new Ghost<ReplicatedAIPedAnimSynced>(5359663063176717038);
        var data = new ReplicatedAIPedAnimSynced { isMove = true, jumping = true };
        // Only jumping differs, and it sets bit 1.
        var (received, changeMask) = ghost.Send(data, ghost.Snapshot(data with { jumping = false }));
        Assert.Equal(1u << 1, changeMask);
        Assert.Equal(data, ghost.Read(received));
        Assert.Equal(data, ghost.Read(ghost.SendPredicted<Assembly_CSharp_Generated_ReplicatedAIPedAnimSyncedGhostComponentSerializer>(
            ghost.Snapshot(data), ghost.Snapshot(default), ghost.Snapshot(default), ghost.Snapshot(default))));
        Assert.Equal(default, ghost.Restore(data, default));
    }

    [Fact]
    public void Ped()
    {
        var ghost = new Ghost<Ped>(6448340407254904798);
        var data = new Ped { type = PedType.AI };
        // Type, the only field that differs from the PLAYER baseline, sets bit 0.
        var (received, changeMask) = ghost.Send(data, ghost.Snapshot(new Ped { type = PedType.PLAYER }));
        Assert.Equal(1u, changeMask);
        Assert.Equal(data, ghost.Read(received));
        Assert.Equal(data, ghost.Read(ghost.SendPredicted<Assembly_CSharp_Generated_PedGhostComponentSerializer>(
            ghost.Snapshot(data), ghost.Snapshot(data), ghost.Snapshot(default), ghost.Snapshot(default))));
        Assert.Equal(new Ped { type = PedType.PLAYER }, ghost.Restore(data, new Ped { type = PedType.PLAYER }));
    }

    [Fact]
    public void AutoCommandTarget()
    {
        var ghost = new Ghost<AutoCommandTarget>(243651038875383252);
        var data = new AutoCommandTarget { Enabled = true };
        // Enabled alone, against a default baseline, sets bit 0.
        var (received, changeMask) = ghost.Send(data, ghost.Snapshot(default));
        Assert.Equal(1u, changeMask);
        Assert.Equal(data, ghost.Read(received));
        Assert.Equal(data, ghost.Read(ghost.SendPredicted<Unity_NetCode_Generated_Unity_NetCode_AutoCommandTargetGhostComponentSerializer>(
            ghost.Snapshot(data), ghost.Snapshot(default), ghost.Snapshot(default), ghost.Snapshot(default))));
        Assert.Equal(default, ghost.Restore(data, default));
    }

    [Fact]
    public void PrespawnSceneLoadedThroughTheBufferHelpers()
    {
        var ghost = new Ghost<PrespawnSceneLoaded>(8334338724400524892);
        // There is no plain Serialize pointer, so Ghost.Send goes through SerializeBuffer for this
        // component.
        Assert.Null(ghost.State.Serialize.Ptr);
        // A SubSceneHash using all 64 bits checks that every byte of it survives.
        var data = new PrespawnSceneLoaded { SubSceneHash = 0xFEEDBEEF12345678, BaselineHash = 77, FirstGhostId = 10, PrespawnCount = 4 };
        var (received, changeMask) = ghost.Send(data, ghost.Snapshot(data with { SubSceneHash = 1 }));
        Assert.Equal(1u, changeMask);
        Assert.Equal(data, ghost.Read(received));
        // Here the predicting baselines differ only in PrespawnCount, 2 and then 1.
        Assert.Equal(data, ghost.Read(ghost.SendPredicted<Unity_NetCode_Generated_Unity_NetCode_PrespawnSceneLoadedGhostComponentSerializer>(
            ghost.Snapshot(data), ghost.Snapshot(data with { PrespawnCount = 2 }), ghost.Snapshot(data with { PrespawnCount = 1 }), ghost.Snapshot(default))));
        Assert.Equal(default, ghost.Restore(data, default));
    }

    [Fact]
    public void TransformDefaultVariant() =>
        TransformVariant<Unity_NetCode_Generated_Unity_Transforms_TransformDefaultVariantGhostComponentSerializer>(6907887384974514810, positionBit: 0, rotationBit: 2, scaleBit: 1);

    [Fact]
    public void PositionOnlyVariant() =>
        TransformVariant<Unity_NetCode_Generated_Unity_Transforms_PositionOnlyVariantGhostComponentSerializer>(18225908329647095764, positionBit: 0);

    [Fact]
    public void PositionRotationVariant() =>
        TransformVariant<Unity_NetCode_Generated_Unity_Transforms_PositionRotationVariantGhostComponentSerializer>(17312028693704544116, positionBit: 0, rotationBit: 1);

    [Fact]
    public void PositionScaleVariant() =>
        TransformVariant<Unity_NetCode_Generated_Unity_Transforms_PositionScaleVariantGhostComponentSerializer>(0x9c6b5006f5dadc18, positionBit: 0, scaleBit: 1);

    [Fact]
    public void RotationOnlyVariant() =>
        TransformVariant<Unity_NetCode_Generated_Unity_Transforms_RotationOnlyVariantGhostComponentSerializer>(7796477309335575595, rotationBit: 0);

    [Fact]
    public void RotationScaleVariant() =>
        TransformVariant<Unity_NetCode_Generated_Unity_Transforms_RotationScaleVariantGhostComponentSerializer>(9047104784138368255, rotationBit: 0, scaleBit: 1);

    /// <summary>A LocalTransform variant carries its own fields (a bit each; -1: not carried) within the
    /// 1/1000 quantisation, interpolates them halfway between two snapshots, restores them from a backup,
    /// and leaves the other fields of the receiving component as they were.</summary>
    private static void TransformVariant<TSerializer>(ulong variantHash, int positionBit = -1, int rotationBit = -1, int scaleBit = -1) where TSerializer : struct, IGhostSerializer
    {
        var ghost = new Ghost<LocalTransform>(variantHash);
        var before = new LocalTransform { Position = new float3(1, 2, 3), Rotation = quaternion.identity, Scale = 2 };
        var after = new LocalTransform { Position = new float3(3, -4, 5.5f), Rotation = new quaternion(0, 0.6f, 0, 0.8f), Scale = 4 };
        var untouched = new LocalTransform { Position = new float3(9, 9, 9), Rotation = new quaternion(1, 0, 0, 0), Scale = 9 };
        void AssertCarried(LocalTransform expected, LocalTransform actual)
        {
            AssertNear(positionBit >= 0 ? expected.Position : untouched.Position, actual.Position);
            AssertNear(rotationBit >= 0 ? expected.Rotation.value : untouched.Rotation.value, actual.Rotation.value);
            Assert.Equal(scaleBit >= 0 ? expected.Scale : untouched.Scale, actual.Scale, 3);
        }

        var (received, changeMask) = ghost.Send(after, ghost.Snapshot(before));
        // The expected mask is the OR of the carried fields' bits; for example, rotation only at
        // bit 0 gives 1.
        Assert.Equal((positionBit >= 0 ? 1u << positionBit : 0) | (rotationBit >= 0 ? 1u << rotationBit : 0) | (scaleBit >= 0 ? 1u << scaleBit : 0), changeMask);
        // The snapshot is read into untouched, so any field the variant does not carry must keep
        // its 9s.
        AssertCarried(after, ghost.Read(received, untouched));
        // Each carried field that differs alone sets its own bit and no other.
        if (positionBit >= 0)
            Assert.Equal(1u << positionBit, ghost.Send(after, ghost.Snapshot(after with { Position = before.Position })).ChangeMask);
        if (rotationBit >= 0)
            Assert.Equal(1u << rotationBit, ghost.Send(after, ghost.Snapshot(after with { Rotation = before.Rotation })).ChangeMask);
        if (scaleBit >= 0)
            Assert.Equal(1u << scaleBit, ghost.Send(after, ghost.Snapshot(after with { Scale = before.Scale })).ChangeMask);

        // Halfway values: position ((1+3)/2, (2-4)/2, (3+5.5)/2) = (2, -1, 4.25) and scale (2+4)/2
        // = 3. For rotation, identity plus (0, 0.6, 0, 0.8) is (0, 0.6, 0, 1.8); dividing by its
        // length 1.8974 gives 0.31623 and 0.94868.
        var halfway = new LocalTransform { Position = new float3(2, -1, 4.25f), Rotation = new quaternion(0, 0.31623f, 0, 0.94868f), Scale = 3 };
        AssertCarried(halfway, ghost.Read(ghost.Snapshot(before), ghost.Snapshot(after), 0.5f, untouched));
        AssertCarried(after, ghost.Restore(untouched, after));
        // The baseline is predicted from untouched and before, yet each carried field must still
        // arrive as after.
        AssertCarried(after, ghost.Read(ghost.SendPredicted<TSerializer>(ghost.Snapshot(after), ghost.Snapshot(before), ghost.Snapshot(untouched), ghost.Snapshot(before)), untouched));
    }

    /// <summary>
    /// Compares each component to three decimal places.
    /// </summary>
    private static void AssertNear(float3 expected, float3 actual)
    {
        Assert.Equal(expected.x, actual.x, 3);
        Assert.Equal(expected.y, actual.y, 3);
        Assert.Equal(expected.z, actual.z, 3);
    }

    /// <summary>
    /// A quaternion's four components are compared the same way, so q and -q do not match.
    /// </summary>
    private static void AssertNear(float4 expected, float4 actual)
    {
        AssertNear(new float3(expected.x, expected.y, expected.z), new float3(actual.x, actual.y, actual.z));
        Assert.Equal(expected.w, actual.w, 3);
    }
}
