// Stand-in for the Multiplayer Center's Netcode for Entities sample (package
// com.unity.multiplayer.center, its NetcodeForEntitiesExample sample), whose types only the 003 type
// registry names: empty declarations, a struct where the registry reads one from a buffer, a class where
// it constructs one.
namespace Unity.Multiplayer.Center.NetcodeForEntitiesExample
{
    public struct ConnectionUI { }
    public class ConnectionUISystem { }
    public struct Cube { }
    public struct CubeAuthoring { }
    public struct CubeInput { }
    public struct CubeInputAuthoring { }
    public struct CubeMovementSystem { }
    public struct CubeSpawner { }
    public struct CubeSpawnerAuthoring { }
    public struct GoInGameClientSystem { }
    public struct GoInGameRequest { }
    public struct GoInGameServerSystem { }
    public struct SampleCubeInput { }
    public struct SetRpcSystemDynamicAssemblyListSystem { }
}

namespace Unity.Multiplayer.Center.NetcodeForEntitiesExample.Generated
{
    /// <summary>
    /// Empty here; the Netcode source generator emits a system of this name whose OnCreate
    /// registers the sample's ghost component serializers, so no serializer is registered through
    /// this type.
    /// </summary>
    public struct GhostComponentSerializerRegistrationSystem { }
}

namespace Unity_Multiplayer_Center_NetcodeForEntitiesExample_Generated_Unity_Multiplayer_Center_NetcodeForEntitiesExample
{
    public struct Unity_Multiplayer_Center_NetcodeForEntitiesExample_Generated_Unity_Multiplayer_Center_NetcodeForEntitiesExample_CubeInputCubeInputInputBufferDataCompareCommandSystem { }
    public struct Unity_Multiplayer_Center_NetcodeForEntitiesExample_Generated_Unity_Multiplayer_Center_NetcodeForEntitiesExample_CubeInputCubeInputInputBufferDataReceiveCommandSystem { }
    public struct Unity_Multiplayer_Center_NetcodeForEntitiesExample_Generated_Unity_Multiplayer_Center_NetcodeForEntitiesExample_CubeInputCubeInputInputBufferDataSendCommandSystem { }
    public struct Unity_Multiplayer_Center_NetcodeForEntitiesExample_Generated_Unity_Multiplayer_Center_NetcodeForEntitiesExample_CubeInputEventHelper { }
    public struct Unity_Multiplayer_Center_NetcodeForEntitiesExample_Generated_Unity_Multiplayer_Center_NetcodeForEntitiesExample_GoInGameRequestDeserializer { }
    public struct Unity_Multiplayer_Center_NetcodeForEntitiesExample_Generated_Unity_Multiplayer_Center_NetcodeForEntitiesExample_GoInGameRequestRpcCommandRequestSystem { }
    public struct Unity_Multiplayer_Center_NetcodeForEntitiesExample_Generated_Unity_Multiplayer_Center_NetcodeForEntitiesExample_GoInGameRequestSerializer { }
}
