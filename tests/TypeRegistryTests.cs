/*
 * Calls the code-generated AssemblyTypeRegistry of two assemblies. Extern aliases reach them
 * because both declare the same full type name. Each registry is checked for building a component
 * from a raw pointer by type index, returning a system type's attributes and creating a system. It
 * is also checked for throwing on an index or type it does not hold.
 */
extern alias Center;
extern alias Hybrid;
using System;
using System.Linq;
using Unity.Entities;
using Unity.NetCode;
using Xunit;
using CenterRegistry = Center::Unity.Entities.CodeGeneratedRegistry.AssemblyTypeRegistry;
using HybridRegistry = Hybrid::Unity.Entities.CodeGeneratedRegistry.AssemblyTypeRegistry;

public class TypeRegistryTests
{
    [Fact]
    public unsafe void HybridRegistryConstructsComponentsGivesAttributesAndCreatesSystems()
    {
        var networkId = new NetworkId { Value = 7 };
        // In this registry, index 14 is NetworkId, so the value read through the pointer comes
        // back equal.
        Assert.Equal(networkId, HybridRegistry.ConstructComponentFromBuffer(&networkId, 14));

        var attributes = HybridRegistry.GetSystemAttributes(typeof(CommandSendSystemGroup));
        Assert.Equal(WorldSystemFilterFlags.ClientSimulation | WorldSystemFilterFlags.ThinClientSimulation,
            attributes.OfType<WorldSystemFilterAttribute>().Single().FilterFlags);
        Assert.Equal(typeof(GhostSimulationSystemGroup), attributes.OfType<UpdateInGroupAttribute>().Single().GroupType);
        Assert.IsType<DefaultVariantSystemGroup>(HybridRegistry.CreateSystem(typeof(DefaultVariantSystemGroup)));

        var buffer = (IntPtr)(&networkId);
        // An index this registry does not construct throws NotSupportedException, while a type
        // that is not one of its systems throws ArgumentException.
        Assert.Throws<NotSupportedException>(() => HybridRegistry.ConstructComponentFromBuffer((void*)buffer, 100000));
        Assert.Throws<ArgumentException>(() => HybridRegistry.GetSystemAttributes(typeof(TypeRegistryTests)));
        Assert.Throws<ArgumentException>(() => HybridRegistry.CreateSystem(typeof(TypeRegistryTests)));
    }

    [Fact]
    public unsafe void CenterRegistryListsItsManagedTypesConstructsComponentsAndCreatesItsSystem()
    {
        var managedTypes = CenterRegistry.TypeRegistry.RegistryEntry.ManagedTypes;
        // This assembly registers eleven managed types, and only one of them is a buffer: the
        // CubeInput input buffer.
        Assert.Equal(11, managedTypes.Length);
        Assert.Equal(8903291347398210840UL, managedTypes.Single(t => t.Type == typeof(Unity.Multiplayer.Center.NetcodeForEntitiesExample.GoInGameRequest)).StableTypeHash);
        var bufferType = Assert.Single(managedTypes, t => t.Flags == TypeManager.TypeFlags.BufferComponent);
        Assert.Equal(typeof(InputBufferData<Unity.Multiplayer.Center.NetcodeForEntitiesExample.CubeInput>), bufferType.Type);

        var cube = new Unity.Multiplayer.Center.NetcodeForEntitiesExample.Cube();
        Assert.IsType<Unity.Multiplayer.Center.NetcodeForEntitiesExample.Cube>(CenterRegistry.ConstructComponentFromBuffer(&cube, 2));
        var attributes = CenterRegistry.GetSystemAttributes(typeof(Unity.Multiplayer.Center.NetcodeForEntitiesExample.ConnectionUISystem));
        Assert.Equal(WorldSystemFilterFlags.ClientSimulation, attributes.OfType<WorldSystemFilterAttribute>().Single().FilterFlags);
        // ConnectionUISystem is marked DisableAutoCreation, yet CreateSystem still builds it on
        // request.
        Assert.Single(attributes.OfType<DisableAutoCreationAttribute>());
        Assert.IsType<Unity.Multiplayer.Center.NetcodeForEntitiesExample.ConnectionUISystem>(
            CenterRegistry.CreateSystem(typeof(Unity.Multiplayer.Center.NetcodeForEntitiesExample.ConnectionUISystem)));

        var buffer = (IntPtr)(&cube);
        // Index 10 is not one this registry constructs, so it throws.
        Assert.Throws<NotSupportedException>(() => CenterRegistry.ConstructComponentFromBuffer((void*)buffer, 10));
        Assert.Throws<ArgumentException>(() => CenterRegistry.GetSystemAttributes(typeof(TypeRegistryTests)));
        Assert.Throws<ArgumentException>(() => CenterRegistry.CreateSystem(typeof(TypeRegistryTests)));
    }
}
