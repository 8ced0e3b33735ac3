/*
 * Gives the Entities runtime fixed, precomputed answers about this assembly's types and systems.
 * The TypeRegistry field pairs each managed component or serializer type with a stable hash.
 * ConstructComponentFromBuffer turns a raw memory buffer plus an integer index into a boxed value
 * of the matching type. GetSystemAttributes hands back, for each known system type, the update
 * group, creation order, world filter and Burst attributes it runs with. CreateSystem instantiates
 * the single system here that is built from managed code; every member is static, so no instance
 * state is shared.
 */
using System;
using Unity.Entities;
using UnityEngine.Scripting;

namespace Unity.Entities.CodeGeneratedRegistry
{
    /// <summary>
    /// Preserve keeps Unity's managed code stripping from removing this class, whose members may
    /// otherwise have no direct references.
    /// </summary>
    [Preserve]
    public class AssemblyTypeRegistry
    {
        /// <summary>
        /// Built once during static initialization and never reassigned. Each entry ties a Type to
        /// its StableTypeHash; only the InputBufferData entry sets Flags, marking it as a buffer
        /// component rather than a single-value component.
        /// </summary>
        public readonly static TypeRegistry TypeRegistry = new TypeRegistry 
        {
            RegistryEntry = {
                    ManagedTypes = new [] {
                        new RegistryManagedType {Type = typeof(Unity_Multiplayer_Center_NetcodeForEntitiesExample_Generated_Unity_Multiplayer_Center_NetcodeForEntitiesExample.Unity_Multiplayer_Center_NetcodeForEntitiesExample_Generated_Unity_Multiplayer_Center_NetcodeForEntitiesExample_GoInGameRequestSerializer), StableTypeHash = 8940047539065384670UL}, // Bit-Packed
                        new RegistryManagedType {Type = typeof(Unity_Multiplayer_Center_NetcodeForEntitiesExample_Generated_Unity_Multiplayer_Center_NetcodeForEntitiesExample.Unity_Multiplayer_Center_NetcodeForEntitiesExample_Generated_Unity_Multiplayer_Center_NetcodeForEntitiesExample_GoInGameRequestDeserializer), StableTypeHash = 7465633761532453833UL}, // Bit-Packed
                        new RegistryManagedType {Type = typeof(Unity.Multiplayer.Center.NetcodeForEntitiesExample.ConnectionUI), StableTypeHash = 13522419070388012266UL},
                        new RegistryManagedType {Type = typeof(Unity.Multiplayer.Center.NetcodeForEntitiesExample.Cube), StableTypeHash = 8640152846084333852UL},
                        new RegistryManagedType {Type = typeof(Unity.Multiplayer.Center.NetcodeForEntitiesExample.CubeAuthoring), StableTypeHash = 1763110657124967577UL},
                        new RegistryManagedType {Type = typeof(Unity.Multiplayer.Center.NetcodeForEntitiesExample.CubeInput), StableTypeHash = 16446965817166856843UL},
                        new RegistryManagedType {Type = typeof(Unity.Multiplayer.Center.NetcodeForEntitiesExample.CubeInputAuthoring), StableTypeHash = 3560274576376488258UL},
                        new RegistryManagedType {Type = typeof(Unity.Multiplayer.Center.NetcodeForEntitiesExample.CubeSpawner), StableTypeHash = 9140929014441206007UL},
                        new RegistryManagedType {Type = typeof(Unity.Multiplayer.Center.NetcodeForEntitiesExample.CubeSpawnerAuthoring), StableTypeHash = 16398201959071979094UL},
                        new RegistryManagedType {Type = typeof(Unity.Multiplayer.Center.NetcodeForEntitiesExample.GoInGameRequest), StableTypeHash = 8903291347398210840UL},
                        new RegistryManagedType {Type = typeof(Unity.NetCode.InputBufferData<Unity.Multiplayer.Center.NetcodeForEntitiesExample.CubeInput>), StableTypeHash = 17984932299794809713UL, Flags=Unity.Entities.TypeManager.TypeFlags.BufferComponent},
                    }
                },
        };

        /// <summary>
        /// Reinterprets the memory at buffer as the struct chosen by the index, copies it out and
        /// returns it boxed as object. The caller must pass a pointer to at least that struct's
        /// size laid out as that type; nothing here checks it. Numbering differs from the
        /// ManagedTypes array: the deserializer has no case, so ConnectionUI is case 1 here but the
        /// third array entry.
        /// </summary>
        public static unsafe object ConstructComponentFromBuffer(void* buffer, int typeIndexNoFlags)
        {
            // Only 0 through 9 match; any other value, including one with extra high bits still
            // set, reaches the default branch and throws.
            switch (typeIndexNoFlags)
            {
                case 0: return *(Unity_Multiplayer_Center_NetcodeForEntitiesExample_Generated_Unity_Multiplayer_Center_NetcodeForEntitiesExample.Unity_Multiplayer_Center_NetcodeForEntitiesExample_Generated_Unity_Multiplayer_Center_NetcodeForEntitiesExample_GoInGameRequestSerializer*)buffer;
                case 1: return *(Unity.Multiplayer.Center.NetcodeForEntitiesExample.ConnectionUI*)buffer;
                // Example: index 2 reads sizeof(Cube) bytes from buffer and returns them as a
                // boxed Cube.
                case 2: return *(Unity.Multiplayer.Center.NetcodeForEntitiesExample.Cube*)buffer;
                case 3: return *(Unity.Multiplayer.Center.NetcodeForEntitiesExample.CubeAuthoring*)buffer;
                case 4: return *(Unity.Multiplayer.Center.NetcodeForEntitiesExample.CubeInput*)buffer;
                case 5: return *(Unity.Multiplayer.Center.NetcodeForEntitiesExample.CubeInputAuthoring*)buffer;
                case 6: return *(Unity.Multiplayer.Center.NetcodeForEntitiesExample.CubeSpawner*)buffer;
                case 7: return *(Unity.Multiplayer.Center.NetcodeForEntitiesExample.CubeSpawnerAuthoring*)buffer;
                case 8: return *(Unity.Multiplayer.Center.NetcodeForEntitiesExample.GoInGameRequest*)buffer;
                case 9: return *(Unity.NetCode.InputBufferData<Unity.Multiplayer.Center.NetcodeForEntitiesExample.CubeInput>*)buffer;
                // An unknown index throws NotSupportedException rather than returning null.
                default: throw new System.NotSupportedException("FATAL: Tried to construct a type that is unknown to the StaticTypeRegistry");
            }
        }

        /// <summary>
        /// Matches systemType by exact Type equality against a fixed list and builds a fresh array
        /// on every call. Attribute order inside the arrays is not uniform, for example
        /// BurstCompile comes last for the send system and first for the compare system. A type
        /// with no match throws ArgumentException.
        /// </summary>
        public static System.Attribute[] GetSystemAttributes(Type systemType)
        {
            // The three CubeInput command systems are each placed in one netcode group: sending,
            // receiving and comparing commands.
            if (systemType == typeof(Unity_Multiplayer_Center_NetcodeForEntitiesExample_Generated_Unity_Multiplayer_Center_NetcodeForEntitiesExample.Unity_Multiplayer_Center_NetcodeForEntitiesExample_Generated_Unity_Multiplayer_Center_NetcodeForEntitiesExample_CubeInputCubeInputInputBufferDataSendCommandSystem))
            {
                return new System.Attribute[]{new System.Runtime.CompilerServices.CompilerGeneratedAttribute(), new UpdateInGroupAttribute(typeof(Unity.NetCode.CommandSendSystemGroup)), new Unity.Burst.BurstCompileAttribute()};
            }

            if (systemType == typeof(Unity_Multiplayer_Center_NetcodeForEntitiesExample_Generated_Unity_Multiplayer_Center_NetcodeForEntitiesExample.Unity_Multiplayer_Center_NetcodeForEntitiesExample_Generated_Unity_Multiplayer_Center_NetcodeForEntitiesExample_CubeInputCubeInputInputBufferDataReceiveCommandSystem))
            {
                return new System.Attribute[]{new System.Runtime.CompilerServices.CompilerGeneratedAttribute(), new UpdateInGroupAttribute(typeof(Unity.NetCode.CommandReceiveSystemGroup)), new Unity.Burst.BurstCompileAttribute()};
            }

            if (systemType == typeof(Unity_Multiplayer_Center_NetcodeForEntitiesExample_Generated_Unity_Multiplayer_Center_NetcodeForEntitiesExample.Unity_Multiplayer_Center_NetcodeForEntitiesExample_Generated_Unity_Multiplayer_Center_NetcodeForEntitiesExample_CubeInputCubeInputInputBufferDataCompareCommandSystem))
            {
                return new System.Attribute[]{new Unity.Burst.BurstCompileAttribute(), new UpdateInGroupAttribute(typeof(Unity.NetCode.CompareCommandSystemGroup)), new System.Runtime.CompilerServices.CompilerGeneratedAttribute()};
            }

            // The GoInGameRequest RPC request system must be created after RpcSystem, so it can
            // depend on RpcSystem already existing.
            if (systemType == typeof(Unity_Multiplayer_Center_NetcodeForEntitiesExample_Generated_Unity_Multiplayer_Center_NetcodeForEntitiesExample.Unity_Multiplayer_Center_NetcodeForEntitiesExample_Generated_Unity_Multiplayer_Center_NetcodeForEntitiesExample_GoInGameRequestRpcCommandRequestSystem))
            {
                return new System.Attribute[]{new System.Runtime.CompilerServices.CompilerGeneratedAttribute(), new UpdateInGroupAttribute(typeof(Unity.NetCode.RpcCommandRequestSystemGroup)), new CreateAfterAttribute(typeof(Unity.NetCode.RpcSystem)), new Unity.Burst.BurstCompileAttribute()};
            }
            
            // ConnectionUISystem runs only in client simulation worlds, late in the simulation
            // update, and is excluded from automatic creation. It is also the one type
            // CreateSystem can construct.
            if (systemType == typeof(Unity.Multiplayer.Center.NetcodeForEntitiesExample.ConnectionUISystem))
            {
                return new System.Attribute[]{new WorldSystemFilterAttribute(WorldSystemFilterFlags.ClientSimulation), new UpdateInGroupAttribute(typeof(LateSimulationSystemGroup)), new DisableAutoCreationAttribute(), new System.Runtime.CompilerServices.CompilerGeneratedAttribute()};
            }
            
            // No world filter is returned for SampleCubeInput, only its placement in the ghost
            // input group.
            if (systemType == typeof(Unity.Multiplayer.Center.NetcodeForEntitiesExample.SampleCubeInput))
            {
                return new System.Attribute[]{new UpdateInGroupAttribute(typeof(Unity.NetCode.GhostInputSystemGroup)), new System.Runtime.CompilerServices.CompilerGeneratedAttribute()};
            }
            
            // CubeMovementSystem sits in the predicted simulation group and is the one example
            // gameplay system here marked for Burst compilation.
            if (systemType == typeof(Unity.Multiplayer.Center.NetcodeForEntitiesExample.CubeMovementSystem))
            {
                return new System.Attribute[]{new UpdateInGroupAttribute(typeof(Unity.NetCode.PredictedSimulationSystemGroup)), new Unity.Burst.BurstCompileAttribute(), new System.Runtime.CompilerServices.CompilerGeneratedAttribute()};
            }
            
            // Runs in server, client and thin client worlds during initialization, and is created
            // after RpcSystem.
            if (systemType == typeof(Unity.Multiplayer.Center.NetcodeForEntitiesExample.SetRpcSystemDynamicAssemblyListSystem))
            {
                return new System.Attribute[]{new WorldSystemFilterAttribute(WorldSystemFilterFlags.ServerSimulation | WorldSystemFilterFlags.ClientSimulation | WorldSystemFilterFlags.ThinClientSimulation), new UpdateInGroupAttribute(typeof(InitializationSystemGroup)), new CreateAfterAttribute(typeof(Unity.NetCode.RpcSystem)), new System.Runtime.CompilerServices.CompilerGeneratedAttribute()};
            }
            
            // The go-in-game logic is split by world: this system for client and thin client
            // worlds, the next for server worlds only.
            if (systemType == typeof(Unity.Multiplayer.Center.NetcodeForEntitiesExample.GoInGameClientSystem))
            {
                return new System.Attribute[]{new WorldSystemFilterAttribute(WorldSystemFilterFlags.ClientSimulation | WorldSystemFilterFlags.ThinClientSimulation), new System.Runtime.CompilerServices.CompilerGeneratedAttribute()};
            }
            
            if (systemType == typeof(Unity.Multiplayer.Center.NetcodeForEntitiesExample.GoInGameServerSystem))
            {
                return new System.Attribute[]{new WorldSystemFilterAttribute(WorldSystemFilterFlags.ServerSimulation), new System.Runtime.CompilerServices.CompilerGeneratedAttribute()};
            }
            
            // Registration of ghost component serializers is ordered by creation: after the
            // serializer collection group exists and before the default variant group. It also
            // carries BakingVersionAttribute(true).
            if (systemType == typeof(Unity.Multiplayer.Center.NetcodeForEntitiesExample.Generated.GhostComponentSerializerRegistrationSystem))
            {
                return new Attribute[]{new Unity.Burst.BurstCompileAttribute(), new System.Runtime.CompilerServices.CompilerGeneratedAttribute(), new UpdateInGroupAttribute(typeof(Unity.NetCode.GhostComponentSerializerCollectionSystemGroup)), new CreateAfterAttribute(typeof(Unity.NetCode.GhostComponentSerializerCollectionSystemGroup)), new CreateBeforeAttribute(typeof(Unity.NetCode.DefaultVariantSystemGroup)), new BakingVersionAttribute(true)};
            }

            // OrderFirst makes this the first system in its group, and UpdateBefore places it
            // ahead of the predicted fixed-step simulation.
            if (systemType == typeof(Unity.NetCode.ApplyCurrentInputBufferElementToInputDataSystem<global::Unity.Multiplayer.Center.NetcodeForEntitiesExample.CubeInput, Unity_Multiplayer_Center_NetcodeForEntitiesExample_Generated_Unity_Multiplayer_Center_NetcodeForEntitiesExample.Unity_Multiplayer_Center_NetcodeForEntitiesExample_Generated_Unity_Multiplayer_Center_NetcodeForEntitiesExample_CubeInputEventHelper>))
            {
                return new System.Attribute[]{new Unity.Burst.BurstCompileAttribute(), new UpdateInGroupAttribute(typeof(Unity.NetCode.CopyCommandBufferToInputSystemGroup))
                {
                    OrderFirst = true,
                }, new UpdateBeforeAttribute(typeof(Unity.NetCode.PredictedFixedStepSimulationSystemGroup)), new System.Runtime.CompilerServices.CompilerGeneratedAttribute()};
            }

            // Copying CubeInput into the command buffer happens only in client and thin client
            // worlds, never on the server.
            if (systemType == typeof(Unity.NetCode.CopyInputToCommandBufferSystem<global::Unity.Multiplayer.Center.NetcodeForEntitiesExample.CubeInput, Unity_Multiplayer_Center_NetcodeForEntitiesExample_Generated_Unity_Multiplayer_Center_NetcodeForEntitiesExample.Unity_Multiplayer_Center_NetcodeForEntitiesExample_Generated_Unity_Multiplayer_Center_NetcodeForEntitiesExample_CubeInputEventHelper>))
            {
                return new System.Attribute[]{new Unity.Burst.BurstCompileAttribute(), new UpdateInGroupAttribute(typeof(Unity.NetCode.CopyInputToCommandBufferSystemGroup)), new WorldSystemFilterAttribute(WorldSystemFilterFlags.ClientSimulation | WorldSystemFilterFlags.ThinClientSimulation), new System.Runtime.CompilerServices.CompilerGeneratedAttribute()};
            }

            // Reached for any system type not listed above, so a new system needs its own branch
            // here.
            throw new ArgumentException("FATAL: GetSystemAttributes asked to create an unknown Type.");
        }

        /// <summary>
        /// Creates a new instance on each call. Only ConnectionUISystem is supported, and any other
        /// type throws ArgumentException.
        /// </summary>
        public static object CreateSystem(Type systemType)
        {
            if (systemType == typeof(Unity.Multiplayer.Center.NetcodeForEntitiesExample.ConnectionUISystem))
            {
                return new Unity.Multiplayer.Center.NetcodeForEntitiesExample.ConnectionUISystem();
            }

            throw new System.ArgumentException("FATAL: CreateSystem asked to create an unknown type. Only subclasses of ComponentSystemBase can be constructed.");
        }
    }
}
