/*
 * Checks two server answers to client RPCs on the Host harness: an InGameStateRequest puts only
 * the sender's server connection in game and is consumed, and a SpawnPointRequest gets a number
 * counted per team, while an out-of-range team gets no answer.
 */
using Unity.NetCode;
using UnityEngine;
using Xunit;

public class InGameAndSpawnPointTests
{
    [Fact]
    public void InGameStateRequestPutsOnlyThatClientsServerConnectionInGame()
    {
        using var host = new Host(clients: 2);
        var client = host.Clients[0];
        Host.Send(client, new InGameStateRequest(), Host.Connection(client));

        host.Tick();

        Assert.True(host.Server.EntityManager.HasComponent<NetworkStreamInGame>(Host.Connection(host.Server, 1)));
        Assert.False(host.Server.EntityManager.HasComponent<NetworkStreamInGame>(Host.Connection(host.Server, 2)));
        Assert.Empty(Host.All<InGameStateRequest>(host.Server));
    }

    [Fact]
    public void SpawnPointsCountPerTeamAndATeamOutOfRangeGetsNoAnswer()
    {
        using var host = new Host();
        host.Game.playerTeam = 1;
        var playerSpawn = host.PlayerSpawn;
        host.GoInGame();

        host.Tick(3);
        // Host starts spawnNumber at -1, so 0 shows that the first team-1 answer arrived.
        Assert.Equal(0, playerSpawn.spawnNumber);

        // Later requests, as RequestSpawPoint sends them: team 1 again, then team 0.
        var connection = Host.Connection(host.Client);
        Host.Send(host.Client, new SpawnPointRequest { playerTeam = 1 }, connection);
        host.Tick(2);
        Assert.Equal(1, playerSpawn.spawnNumber);
        Host.Send(host.Client, new SpawnPointRequest { playerTeam = 0 }, connection);
        host.Tick(2);
        Assert.Equal(0, playerSpawn.spawnNumber);

        // Reset to -1 so that a missing answer stays visible.
        playerSpawn.spawnNumber = -1;
        Host.Send(host.Client, new SpawnPointRequest { playerTeam = 5 }, connection);
        host.Client.Update();
        host.Server.Update();
        // Stepping by hand shows that the out-of-range request reaches the server and is destroyed
        // on the next server update without a reply.
        Assert.Single(Host.All<SpawnPointRequest>(host.Server));
        host.Server.Update();
        Assert.Empty(Host.All<SpawnPointRequest>(host.Server));
        host.Tick(2);
        Assert.Equal(-1, playerSpawn.spawnNumber);
    }
}
