/*
 * Checks that command inputs and generated RPCs cross between a server and two clients. A shared
 * helper puts three ticks of one input type into a client's ped buffer. After one update on each
 * side, it compares what the server's ped holds and which ticks the client marked as changed. The
 * last test sends a broadcast RPC and two scene-streaming RPCs, then checks their payloads and
 * source connections.
 */
using System.Linq;
using Unity.Entities;
using Unity.Mathematics;
using Unity.NetCode;
using Unity.Transforms;
using Xunit;

public class CommandAndRpcTests
{
    /// <summary>Client 2's ghost of its own ped (a player, or its zombie for AIPedAnimSynced) holds inputs at
    /// ticks 10, 11 (as 10) and 12 (changed); one client update and one server update carry them to the
    /// server's ped, and the client's compare system (where there is one) marks tick 12 and not tick 11 as
    /// changed.</summary>
    private static void InputsReachTheServer<T>(T input, T changed, bool compared) where T : unmanaged
    {
        using var host = new Host(clients: 2);
        host.GoInGame();
        host.SpawnPeds();
        var client = host.Clients[1];
        // Only AIPedAnimSynced is read from the zombie; the other input types are read from the
        // player ped.
        var type = typeof(T) == typeof(AIPedAnimSynced) ? PedType.AI : PedType.PLAYER;
        var inputs = new[]
        {
            new InputBufferData<T> { Tick = new NetworkTick(10), InternalInput = input },
            new InputBufferData<T> { Tick = new NetworkTick(11), InternalInput = input },
            new InputBufferData<T> { Tick = new NetworkTick(12), InternalInput = changed },
        };
        // The buffer of client 1's ped with network id 2 is filled directly, not through the
        // client's input systems.
        var local = client.EntityManager.GetBuffer<InputBufferData<T>>(Host.Ped(client, 2, type));
        foreach (var element in inputs)
            local.Add(element);

        client.Update();
        host.Server.Update();

        // All three elements arrive with ticks and values intact, including the repeated input at
        // tick 11.
        Assert.Equal(inputs, host.Server.EntityManager.GetBuffer<InputBufferData<T>>(Host.Ped(host.Server, 2, type)).ToArray());
        var changedTicks = Host.All<UniqueInputTickMap>(client).Single().Value.map;
        // With compared false, as for AIPedAnimSynced, no tick is marked even though tick 12
        // differs.
        Assert.Equal(compared ? new[] { new NetworkTick(12) } : new NetworkTick[0], changedTicks.Keys);
    }

    [Fact]
    public void PlayerSyncedDataInputsReachTheServer() => InputsReachTheServer(
        new PlayerSyncedData { targetPos = new float3(1, 2, 3), hp = 100, teamId = 1, isRunning = true, blend = 0.25f, playerSpectateNetworkId = 2 },
        new PlayerSyncedData { targetPos = new float3(1, 2, 3), hp = 90, teamId = 1, isRunning = true, blend = 0.25f, playerSpectateNetworkId = 2 },
        compared: true);

    [Fact]
    public void ClientAuthTransformInputsReachTheServer() => InputsReachTheServer(
        new ClientAuthTransform { Transform = LocalTransform.FromPosition(new float3(4, 5, 6)) },
        new ClientAuthTransform { Transform = LocalTransform.FromPosition(new float3(4, 5, 7.5f)) },
        compared: true);

    [Fact]
    public void AIPedAnimSyncedInputsReachTheServer() => InputsReachTheServer(
        new AIPedAnimSynced { isMove = true },
        new AIPedAnimSynced { isMove = true, jumping = true },
        compared: false);

    [Fact]
    public void GeneratedRpcSerializersCarryWinInfoAndSceneStreaming()
    {
        using var host = new Host(clients: 2);
        // Sent with no connection, it reaches both clients, and each receive request names that
        // client's own connection as the source.
        Host.Send(host.Server, new WinInfo { teamWinId = 1 });
        // A hash using all 64 bits checks that no byte of the ulong field is lost.
        Host.Send(host.Clients[1], new StartStreamingSceneGhosts { SceneHash = 0xABCDEF0123456789 }, Host.Connection(host.Clients[1]));
        Host.Send(host.Clients[1], new StopStreamingSceneGhosts { SceneHash = 42 }, Host.Connection(host.Clients[1]));

        host.Tick();

        foreach (var client in host.Clients)
        {
            Assert.Equal(1, Assert.Single(Host.All<WinInfo>(client)).teamWinId);
            Assert.Equal(Host.Connection(client), Assert.Single(Host.All<ReceiveRpcCommandRequest>(client)).SourceConnection);
        }
        Assert.Equal(0xABCDEF0123456789, Assert.Single(Host.All<StartStreamingSceneGhosts>(host.Server)).SceneHash);
        Assert.Equal(42ul, Assert.Single(Host.All<StopStreamingSceneGhosts>(host.Server)).SceneHash);
        // Both scene RPCs come from the server's connection with network id 2, which is client
        // 1's, and the tick leaves no send request on the server.
        Assert.All(Host.All<ReceiveRpcCommandRequest>(host.Server), request => Assert.Equal(Host.Connection(host.Server, 2), request.SourceConnection));
        Assert.Empty(Host.All<SendRpcCommandRequest>(host.Server));
    }
}
