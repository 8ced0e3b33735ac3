/*
 * Drives server gameplay end to end on the Host harness. Ped creation requests become owned ghosts
 * linked to the requester's connection, and a posted sound is relayed through the server. Flag
 * RPCs change the flag only when its owner asks, and destroying a match object frees the cursor
 * and leaves the lobby outside the tutorial. Each test builds its own worlds, and the using
 * declaration disposes them.
 */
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
    [Fact]
    public void PedCreationMakesTheRequestedGhostForTheRequesterOnEveryClient()
    {
        using var host = new Host(clients: 2);
        host.GoInGame();
        host.SpawnPeds();
        var manager = host.Server.EntityManager;

        // The server adds each ped it makes to the requesting connection's LinkedEntityGroup, so
        // client 1, which asked once, has exactly one entry.
        var player = Assert.Single(manager.GetBuffer<LinkedEntityGroup>(Host.Connection(host.Server, 1))).Value;
        Assert.Equal(PedType.PLAYER, manager.GetComponentData<Ped>(player).type);
        Assert.Equal(1, manager.GetComponentData<GhostOwner>(player).NetworkId);
        Assert.Equal(new float3(1, 2, 3), manager.GetComponentData<LocalTransform>(player).Position);
        // LocalTransform and ClientAuthTransform both take the requested position, and hp 100
        // comes from the spawner's container.
        Assert.Equal(new float3(1, 2, 3), manager.GetComponentData<ClientAuthTransform>(player).Transform.Position);
        Assert.Equal(100, manager.GetComponentData<PlayerSyncedData>(player).hp);
        var peds = manager.GetBuffer<LinkedEntityGroup>(Host.Connection(host.Server, 2)).Select(linked => linked.Value).ToArray();
        // The entries follow the order of client 2's requests: the PLAYER first, then the AI.
        Assert.Equal(new[] { PedType.PLAYER, PedType.AI }, peds.Select(ped => manager.GetComponentData<Ped>(ped).type));
        Assert.Equal(2, manager.GetComponentData<GhostOwner>(peds[1]).NetworkId);
        Assert.Equal(new float3(7, 8, 9), manager.GetComponentData<LocalTransform>(peds[1]).Position);
        Assert.Equal(100, manager.GetComponentData<AIPedSynced>(peds[1]).hp);
        Assert.Empty(Host.All<PedCreationRequest>(host.Server));

        foreach (var (client, networkId) in new[] { (host.Clients[0], 1), (host.Clients[1], 2) })
        {
            Assert.Equal(new[] { 1, 2, 2 }, Host.All<GhostOwner>(client).Select(owner => owner.NetworkId));
            var local = client.EntityManager.CreateEntityQuery(ComponentType.ReadOnly<GhostOwnerIsLocal>()).ToEntityArray(Unity.Collections.Allocator.Temp);
            // GhostOwnerIsLocal is on a client's own ghosts only: one for client 1, two for client
            // 2.
            Assert.Equal(networkId == 1 ? 1 : 2, local.Length);
            Assert.All(local, ghost => Assert.Equal(networkId, client.EntityManager.GetComponentData<GhostOwner>(ghost).NetworkId));
            Assert.Equal(new float3(7, 8, 9), client.EntityManager.GetComponentData<LocalTransform>(Host.Ped(client, 2, PedType.AI)).Position);
        }

        // The request with a type cast from 2 makes nothing, while the AI request adds an AI to
        // client 1's links. Both requests are consumed.
        Host.Send(host.Clients[0], new PedCreationRequest { pedType = (PedType)2 }, Host.Connection(host.Clients[0]));
        Host.Send(host.Clients[0], new PedCreationRequest { pedType = PedType.AI, position = new float3(3, 2, 1) }, Host.Connection(host.Clients[0]));
        host.Tick();
        Assert.Equal(new[] { PedType.PLAYER, PedType.AI }, manager.GetBuffer<LinkedEntityGroup>(Host.Connection(host.Server, 1)).Select(linked => manager.GetComponentData<Ped>(linked.Value).type));
        Assert.Empty(Host.All<PedCreationRequest>(host.Server));
    }

    [Fact]
    public void ASoundPostedByOneClientIsPostedByTheOthers()
    {
        using var host = new Host(clients: 2);
        host.GoInGame();
        var emitter = new GameObject("Emitter");

        // The local post happens at once, before any world update, as the single entry checked
        // below shows.
        StaticCallSounds.SyncSoundPlayer(emitter, 42);
        Host.Send(host.Clients[1], new SoundRPC { eventSoundId = 7 });
        Assert.Equal((42u, emitter), Assert.Single(AkUnitySoundEngine.Posted));
        host.Tick();
        // After one update, client 2 holds relayed SoundRPCs stamped with both origins, its own
        // included.
        Assert.Equal(new[] { 1, 2 }, Host.All<SoundRPC>(host.Clients[1]).Select(rpc => rpc.originNetworkId).Order());

        host.Tick();
        // The second update posts 7 once and 42 once more beside the first local post, and it
        // leaves no SoundRPC entity on either client.
        Assert.Equal(new uint[] { 7, 42, 42 }, AkUnitySoundEngine.Posted.Select(p => p.EventId).Order());
        Assert.All(host.Clients, client => Assert.Empty(Host.All<SoundRPC>(client)));
    }

    [Fact]
    public void TheFlagIsTakenCarriedAndDroppedOnlyByItsOwner()
    {
        using var host = new Host(clients: 2);
        host.GoInGame();
        host.SpawnPeds();
        var manager = host.Server.EntityManager;
        var player1 = Host.Ped(host.Server, 1, PedType.PLAYER);
        FlagComponent Flag() => Assert.Single(Host.All<FlagComponent>(host.Server));

        Host.Send(host.Clients[0], new FlagRPC { isTaken = true }, Host.Connection(host.Clients[0]));
        host.Tick();
        Assert.Equal(player1, Flag().owner);
        // Each client gets one FlagOwnerRPC naming its own ghost of player 1, not the server
        // entity.
        Assert.All(host.Clients, client => Assert.Equal(Host.Ped(client, 1, PedType.PLAYER), Assert.Single(Host.All<FlagOwnerRPC>(client)).flagOwner));

        manager.SetComponentData(player1, LocalTransform.FromPosition(new float3(7, 8, 9)));
        host.Tick();
        Assert.Equal(new float3(7, 8, 9), Flag().position);

        Host.Send(host.Clients[1], new FlagRPC { isTaken = false }, Host.Connection(host.Clients[1]));
        host.Tick();
        // A drop from client 2, which does not hold the flag, changes nothing.
        Assert.True(Flag().isTake);
        Assert.Equal(player1, Flag().owner);

        Host.Send(host.Clients[0], new FlagRPC { isTaken = false }, Host.Connection(host.Clients[0]));
        host.Tick(2);
        Assert.Equal(Entity.Null, Flag().owner);
        Assert.False(Flag().isTake);
        // Once the owner drops the flag, each client is told the last carried position.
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
        // The isTuto field is private, so reflection sets it before the component is destroyed.
        typeof(ParentInstantiate).GetField("isTuto", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(parent, isTuto);

        // The assertions follow with no update, so leaving runs during the destroy itself.
        UnityEngine.Object.Destroy(match);

        Assert.Equal(CursorLockMode.None, Cursor.lockState);
        Assert.True(Cursor.visible);
        // The player leaves the lobby only outside the tutorial, and the other member stays.
        Assert.Equal(isTuto, LobbyService.Instance.Lobbies["lobby"].Contains(playerId));
        Assert.Contains("other player", LobbyService.Instance.Lobbies["lobby"]);
    }
}
