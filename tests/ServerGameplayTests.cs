using System.Linq;
using System.Reflection;
using Unity.Entities;
using Unity.Mathematics;
using Unity.NetCode;
using Unity.Services.Authentication;
using Unity.Services.Lobbies;
using Unity.Transforms;
using UnityEngine;
using Xunit;

public class ServerGameplayTests
{
    private static Entity Container(EntityManager manager, IComponentData marker)
    {
        var container = manager.CreateEntity();
        manager.AddComponentData(container, new Ped());
        manager.AddComponentData(container, new GhostOwner());
        manager.AddComponentData(container, new PredictedGhost());
        manager.AddComponentData(container, new ClientAuthTransform());
        manager.AddComponentData(container, LocalTransform.FromPosition(default));
        if (marker is AIPedSynced ai)
            manager.AddComponentData(container, ai);
        else
            manager.AddComponentData(container, (PlayerSyncedData)marker);
        return container;
    }

    [Fact]
    public void PedCreationInstantiatesTheRequestedContainerForTheRequester()
    {
        using var host = new Host();
        var manager = host.Server.EntityManager;
        manager.AddComponentData(manager.CreateEntity(), new PlayerSpawner { playerEmptyContainer = Container(manager, new PlayerSyncedData { hp = 100 }) });
        manager.AddComponentData(manager.CreateEntity(), new AISpawner { aiEmptyContainer = Container(manager, new AIPedSynced { hp = 60 }) });
        var connection = Host.Connection(host.Client);

        Host.Send(host.Client, new PedCreationRequest { pedType = PedType.PLAYER, position = new float3(1, 2, 3), rotation = quaternion.identity }, connection);
        host.Tick();

        var linked = manager.GetBuffer<LinkedEntityGroup>(Host.Connection(host.Server, 1));
        var player = Assert.Single(linked).Value;
        Assert.Equal(PedType.PLAYER, manager.GetComponentData<Ped>(player).type);
        Assert.Equal(1, manager.GetComponentData<GhostOwner>(player).NetworkId);
        Assert.Equal(new float3(1, 2, 3), manager.GetComponentData<LocalTransform>(player).Position);
        Assert.Equal(new float3(1, 2, 3), manager.GetComponentData<ClientAuthTransform>(player).Transform.Position);
        Assert.Equal(100, manager.GetComponentData<PlayerSyncedData>(player).hp);
        Assert.Empty(Host.All<PedCreationRequest>(host.Server));

        Host.Send(host.Client, new PedCreationRequest { pedType = PedType.AI, position = new float3(4, 5, 6), rotation = quaternion.identity }, connection);
        host.Tick();

        var ai = manager.GetBuffer<LinkedEntityGroup>(Host.Connection(host.Server, 1))[1].Value;
        Assert.Equal(PedType.AI, manager.GetComponentData<Ped>(ai).type);
        Assert.Equal(60, manager.GetComponentData<AIPedSynced>(ai).hp);
        Assert.Equal(new float3(4, 5, 6), manager.GetComponentData<LocalTransform>(ai).Position);
    }

    [Fact]
    public void ASoundPostedByOneClientIsPostedByTheOthers()
    {
        using var host = new Host(clients: 2);
        host.GoInGame();
        var emitter = new GameObject("Emitter");

        StaticCallSounds.SyncSoundPlayer(emitter, 42);
        Assert.Equal((42u, emitter), Assert.Single(AkUnitySoundEngine.Posted));
        host.Tick();
        Assert.Equal(1, Assert.Single(Host.All<SoundRPC>(host.Clients[1])).originNetworkId);

        host.Tick();
        Assert.Equal(new uint[] { 42, 42 }, AkUnitySoundEngine.Posted.Select(p => p.EventId));
        Assert.All(host.Clients, client => Assert.Empty(Host.All<SoundRPC>(client)));
    }

    [Fact]
    public void TheFlagIsTakenCarriedAndDroppedOnlyByItsOwner()
    {
        using var host = new Host(clients: 2);
        host.GoInGame();
        var manager = host.Server.EntityManager;
        Entity Player(int networkId)
        {
            var player = manager.CreateEntity();
            manager.AddComponentData(player, new GhostOwner { NetworkId = networkId });
            manager.AddComponentData(player, new PlayerSyncedData());
            manager.AddComponentData(player, LocalTransform.FromPosition(new float3(networkId, 0, 0)));
            return player;
        }
        var player1 = Player(1);
        Player(2);
        FlagComponent Flag() => Assert.Single(Host.All<FlagComponent>(host.Server));

        Host.Send(host.Clients[0], new FlagRPC { isTaken = true }, Host.Connection(host.Clients[0]));
        host.Tick();
        Assert.Equal(player1, Flag().owner);
        Assert.All(host.Clients, client => Assert.Equal(player1, Assert.Single(Host.All<FlagOwnerRPC>(client)).flagOwner));

        manager.SetComponentData(player1, LocalTransform.FromPosition(new float3(7, 8, 9)));
        host.Tick();
        Assert.Equal(new float3(7, 8, 9), Flag().position);

        Host.Send(host.Clients[1], new FlagRPC { isTaken = false }, Host.Connection(host.Clients[1]));
        host.Tick();
        Assert.True(Flag().isTake);
        Assert.Equal(player1, Flag().owner);

        Host.Send(host.Clients[0], new FlagRPC { isTaken = false }, Host.Connection(host.Clients[0]));
        host.Tick(2);
        Assert.Equal(Entity.Null, Flag().owner);
        Assert.False(Flag().isTake);
        Assert.All(host.Clients, client => Assert.Equal(new float3(7, 8, 9), Assert.Single(Host.All<FlagPositionRPC>(client)).position));
    }

    [Theory]
    [InlineData(false)]
    [InlineData(true)]
    public void LeavingAMatchFreesTheCursorAndLeavesTheLobbyUnlessInTheTutorial(bool isTuto)
    {
        using var host = new Host();
        host.Game.lobbyId = "lobby";
        var playerId = AuthenticationService.Instance.PlayerId;
        LobbyService.Instance.Lobbies["lobby"] = new System.Collections.Generic.List<string> { playerId, "other player" };
        Cursor.lockState = CursorLockMode.Locked;
        Cursor.visible = false;
        var match = new GameObject("Match");
        var parent = match.AddComponent<ParentInstantiate>();
        typeof(ParentInstantiate).GetField("isTuto", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(parent, isTuto);

        UnityEngine.Object.Destroy(match);

        Assert.Equal(CursorLockMode.None, Cursor.lockState);
        Assert.True(Cursor.visible);
        Assert.Equal(isTuto, LobbyService.Instance.Lobbies["lobby"].Contains(playerId));
        Assert.Contains("other player", LobbyService.Instance.Lobbies["lobby"]);
    }
}
