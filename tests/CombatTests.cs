/*
 * Drives a server and two clients through the combat messages. An AI hit that one client reports
 * is forwarded by the server to the client it names. Shots are fanned out by the server as bullet,
 * blood, impact and animation messages, and zombies lose hit points. On the client side, received
 * shots become damage, animator triggers and blood effects. Each test sends RPCs with Host.Send,
 * advances worlds with Tick or Update, and reads what each world holds with Host.All or Host.Take.
 */
using System;
using System.Linq;
using Unity.Entities;
using Unity.Mathematics;
using Unity.NetCode;
using UnityEngine;
using Xunit;

public class CombatTests
{
    /// <summary>
    /// Builds an inactive stain and hangs it on a new BloodScreenEffect; the tests read
    /// stain.activeSelf to see whether a hurt local player was shown.
    /// </summary>
    private static GameObject Stain()
    {
        var stain = new GameObject("Stain");
        stain.SetActive(false);
        new GameObject("BloodScreen").AddComponent<BloodScreenEffect>().bloodStain = stain;
        return stain;
    }

    [Fact]
    public void AnAIHitGoesToTheHitPlayerOnlyAndHurtsItsLocalPlayer()
    {
        using var host = new Host(clients: 2);
        host.GoInGame();
        host.SpawnPeds();
        var stain = Stain();
        var player = Host.Ped(host.Clients[1], 2, PedType.PLAYER);
        var otherPlayer = Host.Ped(host.Clients[1], 1, PedType.PLAYER);

        // Client 0 reports that an AI hit network id 2 for 15; after one tick only client 1, whose
        // world holds player 2 as its hurt player, has the RPC.
        Host.Send(host.Clients[0], new AIPedHitRPC { playerNetworkId = 2, damage = 15 }, Host.Connection(host.Clients[0]));
        host.Tick();
        Assert.Empty(Host.All<AIPedHitRPC>(host.Clients[0]));
        Assert.Equal(15, Assert.Single(Host.All<AIPedHitRPC>(host.Clients[1])).damage);

        // The second tick applies the hit: 100 - 15 = 85 for player 2 and none for player 1, the
        // stain shows, and the RPC entity is consumed.
        host.Tick();
        Assert.Equal(85, host.Clients[1].EntityManager.GetComponentData<PlayerSyncedData>(player).hp);
        Assert.Equal(100, host.Clients[1].EntityManager.GetComponentData<PlayerSyncedData>(otherPlayer).hp);
        Assert.True(stain.activeSelf);
        Assert.Empty(Host.All<AIPedHitRPC>(host.Clients[1]));

        // No client has network id 9: after two ticks the RPC is gone from every world and player
        // 2 keeps 85.
        Host.Send(host.Clients[0], new AIPedHitRPC { playerNetworkId = 9, damage = 15 }, Host.Connection(host.Clients[0]));
        host.Tick(2);
        Assert.All(host.Clients.Append(host.Server), world => Assert.Empty(Host.All<AIPedHitRPC>(world)));
        Assert.Equal(85, host.Clients[1].EntityManager.GetComponentData<PlayerSyncedData>(player).hp);
    }

    [Fact]
    public void TheServerSpreadsAShotAndHurtsTheZombieItHits()
    {
        using var host = new Host(clients: 2);
        host.GoInGame();
        host.SpawnPeds();
        var shooter = host.Clients[0];
        // Queues times copies of one shot from network id 1, then updates the shooter and the
        // server once each, so all copies are handled in a single server update.
        void Shoot(UnifiedShootTargetType target, int hitNetworkId = 0, Entity hitEntity = default, bool headshot = false, int times = 1)
        {
            for (var i = 0; i < times; i++)
                Host.Send(shooter, new UnifiedShootRPC
                {
                    shooterNetworkId = 1, origin = new float3(0, 1, 0), direction = new float3(0, 0, 1), hitPosition = new float3(0, 1, 9),
                    targetType = target, hitNetworkId = hitNetworkId, hitEntity = hitEntity, headshot = headshot,
                }, Host.Connection(shooter));
            shooter.Update();
            host.Server.Update();
        }
        // For each client in order, how many T entities Host.Take returns.
        int[] Counts<T>() => host.Clients.Select(client => Host.Take<T>(client).Count).ToArray();

        // A hit on player 2: only client 1 gets a bullet to draw, both clients get blood, and the
        // shooter gets no echo of its own shot. Client 1's copy has hitEntity remapped to its own
        // ped 2, and a body hit makes no bullet hole.
        Shoot(UnifiedShootTargetType.Player, hitNetworkId: 2, hitEntity: Host.Ped(shooter, 2, PedType.PLAYER));
        Assert.Equal(new[] { 0, 1 }, Counts<SpawnOtherPlayerBullet>());
        Assert.Equal(new[] { 1, 1 }, Counts<SpawnBloodFx>());
        Assert.Empty(Host.Take<UnifiedShootRPC>(shooter));
        Assert.Equal(Host.Ped(host.Clients[1], 2, PedType.PLAYER), Assert.Single(Host.Take<UnifiedShootRPC>(host.Clients[1])).hitEntity);
        Assert.Equal(new[] { 0, 0 }, Counts<SpawnBulletHole>());

        var zombie = Host.Ped(host.Server, 2, PedType.AI);
        int ZombieHp() => host.Server.EntityManager.GetComponentData<AIPedSynced>(zombie).hp;
        // A headshot leaves the zombie at 50 hp, and each client gets one PedShotedAnim with
        // headshot set and pedHited remapped to its own copy of the zombie.
        Shoot(UnifiedShootTargetType.Zombie, hitEntity: Host.Ped(shooter, 2, PedType.AI), headshot: true);
        Assert.Equal(50, ZombieHp());
        foreach (var client in host.Clients)
        {
            var anim = Assert.Single(Host.Take<PedShotedAnim>(client));
            Assert.True(anim.headshot);
            Assert.Equal(Host.Ped(client, 2, PedType.AI), anim.pedHited);
        }
        Assert.Equal(new[] { 1, 1 }, Counts<SpawnBloodFx>());
        // A hitEntity that names a connection rather than a ped does no damage and plays no
        // animation.
        Shoot(UnifiedShootTargetType.Zombie, hitEntity: Host.Connection(shooter));
        Assert.Equal(50, ZombieHp());
        Assert.Equal(new[] { 0, 0 }, Counts<PedShotedAnim>());
        // A body shot takes 25: 50 to 25.
        Shoot(UnifiedShootTargetType.Zombie, hitEntity: Host.Ped(shooter, 2, PedType.AI));
        Assert.Equal(25, ZombieHp());
        Assert.Equal(new[] { 1, 1 }, Counts<PedShotedAnim>());
        // Two body shots in one server update: afterwards the zombie no longer exists, each client
        // got one animation rather than two, and the server holds no shot RPCs.
        Shoot(UnifiedShootTargetType.Zombie, hitEntity: Host.Ped(shooter, 2, PedType.AI), times: 2);
        Assert.False(host.Server.EntityManager.Exists(zombie));
        Assert.Empty(Host.All<UnifiedShootRPC>(host.Server));
        Assert.Equal(new[] { 1, 1 }, Counts<PedShotedAnim>());
        // One tick later the clients' zombie ghosts are gone, leaving only the two players.
        host.Tick();
        Assert.All(host.Clients, client => Assert.Equal(new[] { PedType.PLAYER, PedType.PLAYER }, Host.All<Ped>(client).Select(ped => ped.type)));

        // These are taken without asserting, so the counts below see only the world shot.
        Counts<SpawnOtherPlayerBullet>();
        Counts<SpawnBloodFx>();
        // A hit on the world gives both clients a bullet hole and an impact and no blood.
        Shoot(UnifiedShootTargetType.World);
        Assert.Equal(new[] { 1, 1 }, Counts<SpawnBulletHole>());
        Assert.Equal(new[] { 1, 1 }, Counts<SpawnBulletImpact>());
        Assert.Equal(new[] { 0, 0 }, Counts<SpawnBloodFx>());
        Assert.Empty(Host.All<UnifiedShootRPC>(host.Server));
    }

    [Fact]
    public void AClientShowsTheShotsItReceives()
    {
        using var host = new Host(clients: 2);
        var game = host.Game;
        host.GoInGame();
        host.SpawnPeds();
        var stain = Stain();
        var client = host.Client;
        var player = Host.Ped(client, 1, PedType.PLAYER);
        // Setting hp to 15 means one shot leaves 5 and two more take it below zero.
        client.EntityManager.SetComponentData(player, new PlayerSyncedData { hp = 15 });
        var toClient = Host.Connection(host.Server, 1);
        void Deliver()
        {
            host.Server.Update();
            client.Update();
        }

        // The server's shot on network id 1; each player shot the client receives takes 10 off its
        // copy: 15 to 5.
        var shot = new UnifiedShootRPC { targetType = UnifiedShootTargetType.Player, hitNetworkId = 1, hitEntity = Host.Ped(host.Server, 1, PedType.PLAYER) };
        Host.Send(host.Server, shot, toClient);
        Deliver();
        Assert.Equal(5, client.EntityManager.GetComponentData<PlayerSyncedData>(player).hp);
        Assert.Equal(0, client.EntityManager.GetComponentData<PlayerSyncedData>(player).playerSpectateNetworkId);
        Assert.True(stain.activeSelf);
        Host.Send(host.Server, shot, toClient);
        Host.Send(host.Server, shot, toClient);
        // Two more shots: 5 - 10 - 10 = -15, and playerSpectateNetworkId moves from 0 to 1.
        Deliver();
        Assert.Equal(-15, client.EntityManager.GetComponentData<PlayerSyncedData>(player).hp);
        Assert.Equal(1, client.EntityManager.GetComponentData<PlayerSyncedData>(player).playerSpectateNetworkId);

        // Each kind of hit gets a fresh zombie object and animator, linked to the client's zombie
        // through AnimatorReference, so each animator sees exactly one trigger: Headshoot for a
        // headshot, Hit otherwise.
        foreach (var headshot in new[] { true, false })
        {
            var root = new GameObject("Zombie");
            var ai = root.AddComponent<AIPedMonobehaviour>();
            var model = new GameObject("Model");
            model.transform.parent = root.transform;
            var animator = model.AddComponent<Animator>();
            client.EntityManager.AddComponentData(Host.Ped(client, 2, PedType.AI), new AnimatorReference { Animator = animator });
            Host.Send(host.Server, new PedShotedAnim { headshot = headshot, pedHited = Host.Ped(host.Server, 2, PedType.AI) }, toClient);
            Deliver();
            Assert.True(ai.triggered);
            Assert.Equal(headshot ? "Headshoot" : "Hit", Assert.Single(animator.Triggers));
        }

        game.bloodPrefab = new GameObject("Blood");
        game.bloodDecalePrefab = new GameObject("Decal");
        Host.Send(host.Server, new SpawnBloodFx { position = new float3(3, 1, 4), shootOriginPosition = new float3(0, 1, 0) }, toClient);
        Deliver();
        // Hit at (3,1,4) from (0,1,0): the direction (3,0,4) normalises to (0.6,0,0.8). The blood
        // sits at the hit facing that way. The decal sits one unit further along it, at x 3.6 and
        // z 4.8, turned by Euler(50,0,-90) on top.
        var facing = Quaternion.LookRotation(new Vector3(0.6f, 0f, 0.8f));
        var blood = GameObject.Find("Blood(Clone)");
        Assert.Equal(new Vector3(3f, 1f, 4f), blood.transform.position);
        AssertNear(facing, blood.transform.rotation);
        var decal = GameObject.Find("Decal(Clone)");
        Assert.Equal(3.6f, decal.transform.position.x, 4);
        Assert.Equal(4.8f, decal.transform.position.z, 4);
        AssertNear(facing * Quaternion.Euler(50, 0, -90), decal.transform.rotation);

        UnityEngine.Object.Destroy(blood);
        UnityEngine.Object.Destroy(decal);
        // With no blood prefab, only the decal is spawned.
        game.bloodPrefab = null;
        Host.Send(host.Server, new SpawnBloodFx { position = new float3(3, 1, 4), shootOriginPosition = new float3(0, 1, 0) }, toClient);
        Deliver();
        Assert.Null(GameObject.Find("Blood(Clone)"));
        var onlyDecal = GameObject.Find("Decal(Clone)");
        Assert.NotNull(onlyDecal);
        UnityEngine.Object.Destroy(onlyDecal);
        Game.Instance = null; // RequestSpawPoint, which needs Game too, throws and is logged; the next systems run
        Host.Send(host.Server, new SpawnBloodFx { position = new float3(3, 1, 4), shootOriginPosition = new float3(0, 1, 0) }, toClient);
        Deliver();
        Assert.Null(GameObject.Find("Decal(Clone)"));
        // Even when nothing spawns, the SpawnBloodFx entity is consumed.
        Assert.Empty(Host.All<SpawnBloodFx>(client));
    }

    /// <summary>
    /// Compares component by component to four decimals, so the same rotation with every sign
    /// flipped would not match.
    /// </summary>
    private static void AssertNear(Quaternion expected, Quaternion actual)
    {
        foreach (var (e, a) in new[] { (expected.x, actual.x), (expected.y, actual.y), (expected.z, actual.z), (expected.w, actual.w) })
            Assert.Equal(e, a, 4);
    }
}
